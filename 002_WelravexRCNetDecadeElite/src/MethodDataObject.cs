/*
 * Holds one detector method: run and post times, oven temperature, temperature control, valve
 * position, relays, aux outputs and an array of per-cell settings in the nested CellDataObject. A
 * static constructor builds one name-to-PropertyInfo map over the public properties of both
 * classes, and the generic GetDefault, GetLimit and GetPossibleValues helpers read the Default,
 * Limit and PossibleValues attributes through it. CopyFrom in each class rebuilds every array, so
 * a copy can be edited without touching its source. Inside a cell, Mode chooses which of the
 * paired DC or pulse index fields the string-facing properties read and write. Equals compares
 * only the fields that matter for the current Mode.
 */
using Agilent.RapidControl.Types;
using Welravex.RCNet.DecadeElite.Attributes;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.ResourceProvider;
using Welravex.RCNet.DecadeElite.Timetable;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// Method data object of the detector.
    /// </summary>

    public sealed class MethodDataObject : CustomAttributeProviderBase, IResourcePropertyProvider
    {
        #region Constants

        /// <summary>
        /// Bounds for OvenTemperature, applied through its Limit attribute;
        /// GetLimit&lt;int&gt;("OvenTemperature", ref min, ref max) returns 14 and 60.
        /// </summary>
        public const int TEMPERATURE_MIN = 14;
        public const int TEMPERATURE_MAX = 60;
        /// <summary>
        /// Bounds for RunTime and PostTime, which are in seconds because RunTimeMin and PostTimeMin
        /// divide them by 60: the minimum of 10 s is about 0.17 min, and the maximum of 5999940 s
        /// is 99999 min.
        /// </summary>
        public const int RUNTIME_MIN = 10;
        public const int RUNTIME_MAX = 5999940;
        /// <summary>
        /// Written into VersionNumber by the parameterless constructor.
        /// </summary>
        public const int VERSIONNUMBER = 1;
        /// <summary>
        /// Bounds for TemperatureDifference, in the same temperature unit as OvenTemperature.
        /// </summary>
        public const double CONTROL_TEMPERATURE_MIN = 0.1;
        public const double CONTROL_TEMPERATURE_MAX = 10.0;
        /// <summary>
        /// Bounds for ControlDuration in seconds, from 1 s up to 3600 s, which ControlDurationMin
        /// shows as 60 min.
        /// </summary>
        public const double CONTROL_DURATION_MIN = 1.0;
        public const double CONTROL_DURATION_MAX = 3600.0;

        #endregion Constants

        #region Constructors

        /// <summary>
        /// Creates a new Method Object.
        /// </summary>
        public MethodDataObject(string resourceId)
            : this()
        {
            // Runs after this(), so every default from the parameterless constructor is already in
            // place and only ResourceId is added on top.
            this.ResourceId = resourceId;
        }

        /// <summary>
        /// Creates a new Method Object.
        /// </summary>
        public MethodDataObject()
        {
            // Two cells, matching the two CellDataObjects that CellObjects creates on first read;
            // GetChromatogramTraceAcquire checks trace numbers against this count.
            NumberOfAvailableCells = 2;

            // These defaults are assigned directly and do not come from the DefaultValue
            // attributes. ValvePosition is not set here and stays null, while Aux, Relays and
            // CellObjects are created on their first read.
            OvenTemperature = 35;
            // 60 s, which RunTimeMin reports as 1.0 min; PostTime uses the same value.
            RunTime = 60;
            RunTimeAsPumpInjector = false;
            UsePostTime = false;
            PostTime = 60;
            VersionNumber = VERSIONNUMBER;
            UseExternControl = false;
            UseTemperatureControl = true;
            TemperatureDifference = 1;
            // 60 s, which ControlDurationMin reports as 1.0 min.
            ControlDuration = 60;
        }

        /// <summary>
        /// Creates a new MethodDataObject using the given MethodDataObject as a template.
        /// </summary>
        /// <param name="methodDataObject">A MethodDataObject used as a template.</param>
        public MethodDataObject(MethodDataObject methodDataObject)
        {
            // This constructor does not chain to this(), so every value comes from the template
            // through CopyFrom. A null template fails with a NullReferenceException on the first
            // member read.
            this.CopyFrom(methodDataObject);
        }

        #endregion Constructors
        #region ParentObject

        /// <summary>
        /// XmlSerializer neither writes nor reads ResourceId. Within this class it is set by the
        /// resourceId constructor, by CopyFrom and by GetDefaultMethod.
        /// </summary>
        [XmlIgnore]
        [DriverResourceIgnore]
        public string ResourceId { get; internal set; }

        #endregion

        #region Attributes
        /// <summary>
        /// One map shared by every instance, keyed by plain property name, with the public
        /// properties of MethodDataObject and CellDataObject in a single key space. GetDefault,
        /// GetLimit and GetPossibleValues look names up here, so a cell property such as "Mode" is
        /// found by the same calls as a method property such as "RunTime".
        /// </summary>
        private static Dictionary<string, PropertyInfo> propertyInfos;

        /// <summary>
        /// Runs once, before the type is first used, so the map is full before any static helper
        /// reads it. Dictionary.Add throws on a duplicate key, and the runtime then reports a
        /// TypeInitializationException, so a property added to either class must not reuse a name
        /// from the other.
        /// </summary>
        static MethodDataObject()
        {
            //alle Properties sammlen
            propertyInfos = new Dictionary<string, PropertyInfo>();
            PropertyInfo[] publicPropertyInfos = typeof(MethodDataObject).GetPublicInstProperties();
            PropertyInfo[] cellPropertyInfos = typeof(MethodDataObject.CellDataObject).GetPublicInstProperties();
            foreach (PropertyInfo propertyInfo in publicPropertyInfos)
            {
                propertyInfos.Add(propertyInfo.Name, propertyInfo);
            }

            foreach (PropertyInfo propertyInfo in cellPropertyInfos)
            {
                propertyInfos.Add(propertyInfo.Name, propertyInfo);
            }
        }

        /// <summary>
        /// Returns default(T) (0, false or null) when the name is unknown or the property has no
        /// DefaultValue attribute, so a caller cannot tell a missing default from a real zero or
        /// false. T has to fit the value stored in the attribute: for "RunTime" that value is 60.0,
        /// read as double.
        /// </summary>
        public static T GetDefault<T>(string propertyName)
        {
            T value = default(T);
            PropertyInfo pi;
            DefaultValueAttribute da;
            if (propertyInfos.TryGetValue(propertyName, out pi)
                && AttributeHelper.GetCustomAttribute<PropertyInfo, DefaultValueAttribute>(pi, out da))
            {
                value = (T)da.Default;
            }
            return value;
        }

        /// <summary>
        /// Returns true and writes the Limit attribute's bounds into min and max; otherwise it
        /// returns false and leaves both untouched, so callers should seed them first. Example:
        /// "OvenTemperature" gives 14 and 60; "UsePostTime" has no Limit and returns false.
        /// </summary>
        public static bool GetLimit<T>(string propertyName, ref T min, ref T max)
        {
            bool hasLimit = false;
            PropertyInfo pi;
            if (propertyInfos.TryGetValue(propertyName, out pi))
            {
                LimitAttribute la;
                hasLimit = AttributeHelper.GetCustomAttribute<PropertyInfo, LimitAttribute>(pi, out la);
                if (hasLimit)
                {
                    min = (T)la.MinValue;
                    max = (T)la.MaxValue;
                }
            }
            return hasLimit;
        }

        /// <summary>
        /// Casts each attribute value to T into a new array. "ValvePosition" yields {"Load",
        /// "Inject"} and "Polarity" yields {1, -1}. When the attribute is missing, it returns false
        /// and possibleValues keeps whatever the caller passed in.
        /// </summary>
        public static bool GetPossibleValues<T>(string propertyName, ref T[] possibleValues)
        {
            bool hasPossibleValues = false;
            PropertyInfo pi;
            if (propertyInfos.TryGetValue(propertyName, out pi))
            {
                PossibleValuesAttribute pva;
                hasPossibleValues = AttributeHelper.GetCustomAttribute<PropertyInfo, PossibleValuesAttribute>(pi, out pva);
                if (hasPossibleValues)
                {
                    List<T> values = new List<T>();
                    foreach (var v in pva.PossibleValues)
                    {
                        values.Add((T)v);
                    }
                    possibleValues = values.ToArray();
                }
            }
            return hasPossibleValues;
        }
        #endregion

        #region Default Methods

        /// <summary>
        /// Starts from the constructor defaults, then overwrites RunTime and UseExternControl with
        /// their attribute defaults (60.0 and false, the same values the constructor assigns) and
        /// sets ResourceId to "method". Changing either attribute therefore changes this method's
        /// result but not a plain new MethodDataObject().
        /// </summary>
        public static MethodDataObject GetDefaultMethod()
        {
            return new MethodDataObject()
            {
                RunTime = MethodDataObject.GetDefault<double>("RunTime"),
                UseExternControl = MethodDataObject.GetDefault<bool>("UseExternControl"),
                ResourceId = "method"
            };
        }

        #endregion Default Methods

        #region Parameters

        /// <summary>
        /// The number of configured cells.
        /// </summary>
        [Name("Attribute_Name_Method_NumberOfCells")]
        [DefaultValue(1)]
        [DriverResourceIgnore]
        public int NumberOfAvailableCells { get; set; }

        /// <summary>
        /// The version number of method.
        /// </summary>
        [Name("Attribute_Name_Method_VersionNumber")]
        [DefaultValue(1)]
        [DriverResourceIgnore]
        public int VersionNumber { get; set; }

        /// <summary>
        /// The temperature of the oven.
        /// </summary>		
        [Name("Attribute_Name_Method_OvenTemperature")]
        [Unit("Attribute_Unit_Temperature")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DefaultValue(35)]
        [Limit(TEMPERATURE_MIN, TEMPERATURE_MAX)]
        [DriverResourceIgnore]
        public int OvenTemperature { get; set; }

        /// <summary>
        /// Indicates wether or not to use runtime from the pump or the injector
        /// If true the runtime from the pump will be used, else the runtime from the injector will be used
        /// </summary>
        [Name("Attribute_Name_Method_RunTimeAsPumpInjector")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DefaultValue(false)]
        public bool RunTimeAsPumpInjector
        {
            // The getter returns false whatever the setter stored, so CopyFrom, XML output and
            // every other reader see false.
            get { return false; } //always false
            set { runTimeAsPumpInjector = value; }
        }
        private bool runTimeAsPumpInjector;

        /// <summary>
        /// The logfile length beginning with injection. 
        /// </summary>
        [Formatting(RUNTIME_MIN)]
        [DefaultValue(60.0)]
        [Limit(RUNTIME_MIN, RUNTIME_MAX)]
        [DriverResourceIgnore]
        [HideFromReportAndAuditTrail]
        public double RunTime { get; set; }

        /// <summary>
        /// The unit functional facade for <see cref="RunTime" />.
        /// </summary>
        [Name("Attribute_Name_Method_Runtime")]
        [Unit("Attribute_Unit_Min")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DefaultValue(1.0)]
        [Formatting(1.0, 2)]
        public double RunTimeMin
        {
            // Read-only and computed on each call, so it always follows RunTime: 90 s gives 1.5
            // min.
            get { return RunTime / 60.0; }
        }

        /// <summary>
        /// Indicates wether or not to use postrun (heatup / post acqn. time). 
        /// </summary>
        [Name("Attribute_Name_Method_UsePostTime")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DefaultValue(false)]
        public bool UsePostTime { get; set; }

        /// <summary>
        /// Length of the postrun. 
        /// </summary>
        [DefaultValue(60.0)]
        [Limit(RUNTIME_MIN, RUNTIME_MAX)]
        [DriverResourceIgnore]
        [HideFromReportAndAuditTrail]
        [Formatting(RUNTIME_MIN)]
        public double PostTime { get; set; }

        /// <summary>
        /// The unit functional facade for <see cref="PostTime" />.
        /// </summary>
        [Name("Attribute_Name_Method_Posttime")]
        [Unit("Attribute_Unit_Min")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DefaultValue(1.0)]
        [Formatting(1.0, 2)]
        public double PostTimeMin
        {
            // Computed from PostTime on each call; the default of 60 s gives 1.0 min.
            get { return PostTime / 60.0; }
        }

        /// <summary>
        /// Indicates wether or not to use external control (Run ready). 
        /// </summary>
        [Name("Attribute_Name_Method_UseExternControl")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DefaultValue(false)]
        public bool UseExternControl { get; set; }

        /// <summary>
        /// Indicates whether or not to use temperature control. 
        /// Has no effect if not supported. 
        /// </summary>
        [Name("Attribute_Name_Method_UseTemperatureControl")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DefaultValue(true)]
        [DriverResourceIgnore]
        public bool UseTemperatureControl { get; set; }

        /// <summary>
        /// Temperature difference to start temperature for the run to start.
        /// </summary>
        [Name("Attribute_Name_Method_TemperatureDifference")]
        [Unit("Attribute_Unit_Temperature")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DefaultValue(1.0)]
        [Limit(CONTROL_TEMPERATURE_MIN, CONTROL_TEMPERATURE_MAX)]
        [DriverResourceIgnore]
        public double TemperatureDifference { get; set; }

        /// <summary>
        /// The unit functional facade for <see cref="ControlDuration" />.
        /// </summary>
        [Name("Attribute_Name_Method_ControlDuration")]
        [Unit("Attribute_Unit_Min")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DefaultValue(1.0)]
        [Formatting(1.0, 2)]
        public double ControlDurationMin
        {
            // Computed from ControlDuration on each call: 60 s gives 1.0 and 3600 s gives 60.0.
            get { return ControlDuration / 60.0; }
        }

        /// <summary>
        /// Duration control. 
        /// </summary>
        [Name("Attribute_Name_Method_ControlDuration")]
        [Unit("Attribute_Unit_Second")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DefaultValue(60)]
        [Limit(CONTROL_DURATION_MIN, CONTROL_DURATION_MAX)]
        [HideFromReportAndAuditTrail]
        [DriverResourceIgnore]
        public double ControlDuration { get; set; }

        /// <summary>
        /// The valve position. 
        /// </summary>
        [Name("Attribute_Name_Method_ValvePosition")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DefaultValue("Load")]
        [PossibleValues(new string[] { "Load", "Inject" })]
        [DriverResourceIgnore]
        public String ValvePosition { get; set; }

        /// <summary>
        /// Stays null until Aux is first read or assigned.
        /// </summary>
        private bool[] aux = null;
        /// <summary>
        /// Auxiliary Drivers. 
        /// </summary>
        [Name("Attribute_Name_Method_Aux")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DriverResourceIgnore]
        public bool[] Aux
        {
            get
            {
                // On first read the array is filled with four false entries. After null is
                // assigned, the next read builds those four entries again. The setter does not
                // check length, so an array of any size can be stored.
                if (aux == null)
                {
                    aux = new bool[4] { false, false, false, false };
                }
                return aux;
            }
            set { aux = value; }
        }

        /// <summary>
        /// Stays null until Relays is first read or assigned.
        /// </summary>
        private bool[] relays = null;
        /// <summary>
        /// Relays.
        /// </summary>
        [Name("Attribute_Name_Method_Relays")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DriverResourceIgnore]
        public bool[] Relays
        {
            get
            {
                // Same lazy pattern as Aux, but with two entries; assigning null brings back two
                // false entries on the next read.
                if (relays == null)
                {
                    relays = new bool[2] { false, false };
                }
                return relays;
            }
            set { relays = value; }
        }

        /// <summary>
        /// Cell objects.
        /// </summary>
        [Name("Attribute_Name_Method_cellObjects")]
        [Modes("DC", "Pulse", "Pulse2")]
        [DriverResourceIgnore]
        [XmlElement("cellObjects")]
        public MethodDataObject.CellDataObject[] CellObjects
        {
            get
            {
                // On first read this creates two default cells. The setter accepts an array of any
                // length, even one that differs from NumberOfAvailableCells.
                if (cellObjects == null)
                {
                    cellObjects = new CellDataObject[2];
                    for (int ii = 0; ii < 2; ii++)
                    {
                        cellObjects[ii] = new CellDataObject();
                    }
                }
                return cellObjects;
            }
            set { cellObjects = value; }
        }
        private CellDataObject[] cellObjects = null;

        #endregion

        #region operative Methods
        /// <summary>
        /// Return the acquisition flag for the specified cell.
        /// </summary>
        /// <param name="traceNumber">trace number 1 or 2</param>
        /// <returns></returns>
        public bool GetChromatogramTraceAcquire(int traceNumber)
        {
            // Trace numbers are 1-based, so trace 1 reads CellObjects[0]. Only the upper bound is
            // checked here: 0 or a negative number, or a count larger than the CellObjects array,
            // fails with the array's IndexOutOfRangeException instead of RCFatalException.
            if (traceNumber > NumberOfAvailableCells)
                throw new RCFatalException(new ArgumentOutOfRangeException("traceNumber"));
            return CellObjects[traceNumber - 1].CellOn;
        }

        #endregion

        #region CopyFrom

        /// <summary>
        /// Overwrites every value the constructors set with the source's value, building new arrays
        /// for cells, relays and aux. Reading the source's CellObjects, Relays and Aux getters
        /// creates their default arrays on the source if they were still null.
        /// </summary>
        public void CopyFrom(MethodDataObject methodDataObject)
        {
            this.ResourceId = methodDataObject.ResourceId;

            // Cell Properties
            this.NumberOfAvailableCells = methodDataObject.NumberOfAvailableCells;
            this.VersionNumber = methodDataObject.VersionNumber;

            // Detector Properties
            this.RunTime = methodDataObject.RunTime;
            // The source getter always yields false, so this copies false.
            this.RunTimeAsPumpInjector = methodDataObject.RunTimeAsPumpInjector;
            this.UsePostTime = methodDataObject.UsePostTime;
            this.PostTime = methodDataObject.PostTime;
            this.UseExternControl = methodDataObject.UseExternControl;
            this.OvenTemperature = methodDataObject.OvenTemperature;
            this.UseTemperatureControl = methodDataObject.UseTemperatureControl;
            this.TemperatureDifference = methodDataObject.TemperatureDifference;
            this.ControlDuration = methodDataObject.ControlDuration;

            // Cell Properties
            this.CellObjects = new CellDataObject[methodDataObject.CellObjects.Length];
            // The loop bound is the array just assigned, so it matches the source's cell count.
            // Assigning the array first also keeps the getter from building its two default cells
            // here.
            for (int cellNumber = 0; cellNumber < CellObjects.Length; cellNumber++)
            {

                // Each cell goes through the copy constructor, so the cells are not shared between
                // the two method objects.
                CellObjects[cellNumber] = new CellDataObject(methodDataObject.CellObjects[cellNumber]);
            }

            //valve, relays and aux
            this.Relays = (bool[])methodDataObject.Relays.Clone();
            // Clone on a bool array gives a new array of the same length, so later changes to
            // either object's Relays or Aux do not reach the other.
            this.Aux = (bool[])methodDataObject.Aux.Clone();
            // Copies the string as it is, including null when the source never had a valve
            // position set.
            this.ValvePosition = methodDataObject.ValvePosition;
        }

        #endregion

        #region Cell Data Object
        /// <summary>
        /// Settings for one detector cell. Each setting the string-facing properties use comes in a
        /// DC form and a pulse form (RangeIndex/RangePulseIndex, OffsetIndex/OffsetPulseIndex,
        /// FilterIndex/FilterPulseIndex, compensation/pulseCompensation). Mode chooses which form
        /// Filter, Range, Offset and Compensation read and write.
        /// </summary>
        public class CellDataObject
        {
            #region c'tors
            /// <summary>
            /// Mode must be set before Compensation, because the Compensation setter writes the DC
            /// flag only while Mode is "DC". In this order, compensation becomes true and
            /// pulseCompensation stays false.
            /// </summary>
            public CellDataObject()
            {
                Mode = "DC";
                AutozeroAtStart = false;
                CellOn = true;

                // DC
                DataRateIndex = 4;
                OffsetIndex = 6;
                RangeIndex = 4;
                RangePulseIndex = 4;
                FilterIndex = 6;
                Compensation = true;

                //Pulse
                Polarity = PulsePolarity = 1;
                SampleTime = 20;
                IsPulseType2 = false;
                // Pulse2 defaults: potentials in mV and times in ms. Their largest time, 300 ms,
                // makes GetDataRate return 1 / 300 * 1000, about 3.33, once Mode is "Pulse" and
                // IsPulseType2 is true.
                PulsePotentials2 = new int[] { 150, 500, -500, -150 };
                PulseTimes2 = new int[] { 0, 100, 200, 300 };
                SampleTimeBegin = 1;
                SampleTimeEnd = 2;

                // An empty array rather than null, because CopyFrom, Equals and GetHashCode all
                // read TimeTable without a null check.
                TimeTable = new TimeTableEntry[0];
            }

            /// <summary>
            /// Skips the default constructor. CopyFrom then sets every field, and PulsePotentials
            /// and PulseTimes are created by their lazy getters during the copy.
            /// </summary>
            public CellDataObject(CellDataObject cellDataObject)
            {
                CopyFrom(cellDataObject);
            }
            #endregion c'tors

            #region constants

            
            internal static readonly string[] DataRates = { "100", "50", "20", "10", "5", "2", "1" };

            /// <summary>
            /// The single table that RangeIndex and RangePulseIndex index in both modes: 26 entries
            /// in descending order from "100 mA" down to "10 pA". It holds every entry of the four
            /// smaller range tables below. Matching is exact string equality, including the "µ"
            /// character and the single space.
            /// </summary>
            internal static readonly string[] AllRanges =
				{   "100 mA",
                    "10 mA",
				    "1 mA",
                    "200 µA",
				    "100 µA",
				    "50 µA",
				    "20 µA",
				    "10 µA",
				    "5 µA",
				    "2 µA",
				    "1 µA" ,
				    "500 nA",
				    "200 nA",
				    "100 nA",
				    "50 nA",
				    "20 nA",
				    "10 nA",
				    "5 nA",
				    "2 nA",
				    "1 nA",
				    "500 pA",
					"200 pA",
				    "100 pA",
				    "50 pA",
				    "20 pA",
					"10 pA"
				};

            /// <summary>
            /// A subset of AllRanges, and its positions are not AllRanges positions: "200 µA" is 0
            /// here but 3 in AllRanges. An index from this table therefore has to be turned back
            /// into its string before it can be stored in RangeIndex.
            /// </summary>
            internal static readonly string[] DCRanges = {
                "200 µA",
   				"100 µA",
   				"50 µA",
   				"20 µA",
   				"10 µA",
   				"5 µA",
   				"2 µA",
   				"1 µA",
   				"500 nA",
   				"200 nA",
   				"100 nA",
   				"50 nA",
   				"20 nA",
   				"10 nA",
   				"5 nA",
   				"2 nA",
   				"1 nA",
                "500 pA",
				"200 pA",
   				"100 pA",
                "50 pA",
                "20 pA",
				"10 pA"
            };

            /// <summary>
            /// Decade steps from "100 mA" down to "1 nA"; every entry also appears in AllRanges, at
            /// a different position.
            /// </summary>
            internal static readonly string[] ROXYDCRanges = { 
				"100 mA",
				"10 mA",
   				"1 mA",
				"100 µA",
   				"10 µA",
				"1 µA",
				"100 nA",
				"10 nA",
				"1 nA",
            };

            
            /// <summary>
            /// The first 14 entries of DCRanges, from "200 µA" down to "10 nA".
            /// </summary>
            internal static readonly string[] PulseRanges = {
				"200 µA",
   				"100 µA",
   				"50 µA",
   				"20 µA",
   				"10 µA",
   				"5 µA",
   				"2 µA",
   				"1 µA",
   				"500 nA",
   				"200 nA",
   				"100 nA",
   				"50 nA",
   				"20 nA",
				"10 nA"
            };

            /// <summary>
            /// The first six entries of ROXYDCRanges, from "100 mA" down to "1 µA".
            /// </summary>
            internal static readonly string[] ROXYPulseRanges = { 
				"100 mA",
				"10 mA",
   				"1 mA",
				"100 µA",
   				"10 µA",
				"1 µA"
            };

            /// <summary>
            /// 21 offsets from "50" down to "-50" in steps of 5, so index 10 is "0"; OffsetIndex
            /// and OffsetPulseIndex both index this table.
            /// </summary>
            internal static readonly string[] Offsets = 
                { "50", "45", "40", "35", "30", "25", "20", "15", "10", "5", "0", "-5", "-10", "-15", "-20", "-25", "-30", "-35", "-40", "-45", "-50" };

            /// <summary>
            /// The DC filter table for FilterIndex, 15 entries; "Raw" and "10" through "1" appear
            /// only here.
            /// </summary>
            internal static readonly string[] Filters = 
                { "Raw", "10", "5", "2", "1", "0.5", "0.2", "0.1", "0.05", "0.02", "0.01", "0.005", "0.002", "0.001", "0" };

            /// <summary>
            /// Equal to Filters from "0.5" onward, so a value's position here is 5 less than in
            /// Filters: "0.2" is 1 here and 6 there.
            /// </summary>
            internal static readonly string[] PulseFilters = 
                { "0.5", "0.2", "0.1", "0.05", "0.02", "0.01", "0.005", "0.002", "0.001", "0" };

            /// <summary>
            /// Lists two modes, while the Mode property's PossibleValues also offers "Scan".
            /// </summary>
            internal static readonly string[] Modes = { "DC", "Pulse" };

            /// <summary>
            /// Bounds for CellPotential in volts, applied through its Limit attribute.
            /// </summary>
            public const double MINPOTENTIAL = -2.5;
            public const double MAXPOTENTIAL = 2.5;
            /// <summary>
            /// A wider pair of potential bounds, ±4.9 V.
            /// </summary>
            public const double ROXYMINPOTENTIAL = -4.9;
            public const double ROXYMAXPOTENTIAL = 4.9;
 
            /// <summary>
            /// Pulse time range in seconds, from 0 to 2.0.
            /// </summary>
            public const double MINPULSETIME = 0;			// Sek
            public const double MAXPULSETIME = 2.0;         // Sek

            #endregion constants

            #region Parameters

            /// <summary>
            /// The cell's mode (DC, Pulse). 
            /// </summary>
            [Name("Attribute_Name_Method_Mode")]
            [Modes("DC", "Pulse", "Pulse2")]
            [PossibleValues(new string[] { "DC", "Pulse", "Scan" })]
            [DefaultValue("DC")]
            [DriverResourceIgnore]
            public string Mode { get; set; }

            /// <summary>
            /// Autozero at start. 
            /// </summary>
            [Name("Attribute_Name_Method_AutozeroAtStart")]
            [Modes("DC", "Pulse", "Pulse2")]
            [DefaultValue(false)]
            [DriverResourceIgnore]
            public bool AutozeroAtStart { get; set; }

            /// <summary>
            /// If true cell will be on, else off. 
            /// </summary>
            [Name("Attribute_Name_Method_CellOn")]
            [Modes("DC", "Pulse", "Pulse2")]
            [DefaultValue(false)]
            public bool CellOn { get; set; }

            /// <summary>
            /// If true pulse type2 will be on, else off. 
            /// </summary>
            [Name("Attribute_Name_Method_IsPulseType2")]
            [Modes("Pulse", "Pulse2")]
            [DefaultValue(false)]
            public bool IsPulseType2 { get; set; }

            /// <summary>
            /// Data rate index of <see cref="DataRates"/> to be used for a new run.
            /// </summary>
            [Name("Attribute_Name_Method_DataRateIndex")]
            [DefaultValue(4)]
            [DriverResourceIgnore]
            public int DataRateIndex { get; set; }

            /// <summary>
            /// Filter index.
            /// </summary>
            [Name("Attribute_Name_Method_FilterIndex")]
            [DefaultValue(6)]
            [DriverResourceIgnore]
            public int FilterIndex { get; set; }

            /// <summary>
            /// Filter pulse index.
            /// </summary>
            [Name("Attribute_Name_Method_FilterPulseIndex")]
            [DefaultValue(6)]
            [DriverResourceIgnore]
            public int FilterPulseIndex { get; set; }

            /// <summary>
            /// Range index of <see cref="AllRanges"/> to be used for a new run.
            /// </summary>
            [Name("Attribute_Name_Method_RangeIndex")]
            [DefaultValue(11)]
            [DriverResourceIgnore]
            public int RangeIndex { get; set; }

            /// <summary>
            /// Range pulse index of <see cref="AllRanges"/> to be used for a new run.
            /// </summary>
            [Name("Attribute_Name_Method_RangePulseIndex")]
            [DefaultValue(11)]
            [DriverResourceIgnore]
            public int RangePulseIndex { get; set; }

            /// <summary>
            /// Index of offset table to be used for a new run.
            /// </summary>
            [Name("Attribute_Name_Method_OffsetIndex")]
            [DefaultValue(6)]
            [DriverResourceIgnore]
            public int OffsetIndex { get; set; }

            /// <summary>
            /// Index of offset pulse table to be used for a new run.
            /// </summary>
            [Name("Attribute_Name_Method_OffsetPulseIndex")]
            [DefaultValue(6)]
            [DriverResourceIgnore]
            public int OffsetPulseIndex { get; set; }

            /// <summary>
            /// The functional unit facade for <see cref="DataRateIndex" />.
            /// </summary>
            [Name("Attribute_Name_Method_DataRate")]
            [Unit("Attribute_Unit_Frequency")]
            [Modes("DC", "Pulse", "Pulse2")]
            [DefaultValue(1)]
            public double DataRate
            {
                // Not stored: each read recomputes the rate from the current mode and settings.
                get { return GetDataRate(); }
                set
                {
                    // Every mode except "Pulse" (so "DC" and "Scan" too) looks the value up in
                    // DataRates. In "Pulse" mode the value is dropped without error, and the rate
                    // stays derived from the pulse times.
                    if (Mode != "Pulse")
                    {
                        for (int i = 0; i < DataRates.Length; i++)
                        {
                            // Exact double comparison against the parsed table: 5.0 matches "5"
                            // and gives index 4, while 4.0 matches nothing and ends in the
                            // exception below.
                            if (System.Convert.ToDouble(DataRates[i]) == value)
                            {
                                DataRateIndex = i;
                                return;
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                    // Reached only in a non-pulse mode when no table entry equalled the value;
                    // DataRateIndex keeps its old value.
                    throw new RCFatalException(new ArgumentOutOfRangeException("data rate is out of allowed range"));
                }
            }


            /// <summary>
            /// The potential for the current cell in V.
            /// </summary>
            [Name("Attribute_Name_Method_CellPotential")]
            [Unit("Attribute_Unit_Volt")]
            [Modes("DC")]
            [DefaultValue(0.0)]
            [Limit(MINPOTENTIAL, MAXPOTENTIAL)]
            [DriverResourceIgnore]
            public double CellPotential { get; set; }

            private double[] pulsePotentials = null;

            /// <summary>
            /// The pulse potentials for pulse mode in V.
            /// </summary>
            [Name("Attribute_Name_Method_PulsePotentials")]
            [Unit("Attribute_Unit_Volt")]
            [Modes("Pulse")]
            [XmlElement("pulsePotential")]
            [DriverResourceIgnore]
            public double[] PulsePotentials
            {
                get
                {
                    // First read creates five 0.0 entries. The setter accepts any length, but
                    // CopyFrom copies into whatever array this getter returns.
                    int len = 5;
                    if (pulsePotentials == null)
                    {
                        pulsePotentials = new double[len];
                        for (int pos = 0; pos < len; pos++)
                        {
                            pulsePotentials[pos] = 0.0;
                        }
                    }
                    return pulsePotentials;
                }
                set { pulsePotentials = value; }
            }

            private double[] pulseTimes = null;

            /// <summary>
            /// The times for pulse potentials in pulse mode in sec.
            /// </summary>
            [Name("Attribute_Name_Method_PulseTimes")]
            [Unit("Attribute_Unit_Second")]
            [Modes("Pulse")]
            [XmlElement("pulseTime")]
            [DriverResourceIgnore]
            public double[] PulseTimes
            {
                get
                {
                    int len = 5;
                    if (pulseTimes == null)
                    {
                        // First read creates {1.0, 0, 0, 0, 0}. Its sum of 1.0 makes GetDataRate
                        // return 1.0 for a fresh pulse cell instead of dividing by zero.
                        pulseTimes = new double[len];
                        for (int pos = 0; pos < len; pos++)
                        {
                            if (pos == 0)
                            {
                                pulseTimes[pos] = 1.0;
                            }
                            else
                            {
                                pulseTimes[pos] = 0.0;
                            }
                        }
                    }
                    return pulseTimes;
                }
                set { pulseTimes = value; }
            }

            private int[] pulsePotentials2 = null;

            /// <summary>
            /// The pulse2 potentials for pulse mode in mV.
            /// </summary>
            [Name("Attribute_Name_Method_PulsePotentials2")]
            [Unit("Attribute_Unit_MilliVolt")]
            [Modes("Pulse2")]
            [XmlElement("pulsePotential2")]
            [DriverResourceIgnore]
            public int[] PulsePotentials2
            {
                get
                {
                    // Falls back to an empty array when null; the default constructor sets four
                    // entries instead.
                    if (pulsePotentials2 == null)
                    {
                        pulsePotentials2 = new int[0];
                    }
                    return pulsePotentials2;
                }
                set { pulsePotentials2 = value; }
            }

            private int[] pulseTimes2 = null;

            /// <summary>
            /// The times for pulse2 potentials in pulse mode in ms.
            /// </summary>
            [Name("Attribute_Name_Method_PulseTimes2")]
            [Unit("Attribute_Unit_MilliSecond")]
            [Modes("Pulse2")]
            [XmlElement("pulseTime2")]
            [DriverResourceIgnore]
            public int[] PulseTimes2
            {
                get
                {
                    // Falls back to an empty array when null. GetDataRate reads the field
                    // pulseTimes2 directly, so this fallback does not apply there.
                    if (pulseTimes2 == null)
                    {
                        pulseTimes2 = new int[0];
                    }
                    return pulseTimes2;
                }
                set { pulseTimes2 = value; }
            }

            /// <summary>
            /// Pulse2 sample window; the default constructor sets 1 and 2. Equals compares
            /// SampleTimeBegin and SampleTimeEnd only for pulse type 2.
            /// </summary>
            [Name("Attribute_Name_Method_SampleTimeBegin")]
            [Modes("Pulse2")]
            [DriverResourceIgnore]
            public int SampleTimeBegin { get; set; }

            [Name("Attribute_Name_Method_SampleTimeEnd")]
            [Modes("Pulse2")]
            [DriverResourceIgnore]
            public int SampleTimeEnd { get; set; }

            /// <summary>
            /// Sampletime in pulse mode in ms.
            /// </summary> 
            [Name("Attribute_Name_Method_SampleTime")]
            [Unit("Attribute_Unit_MilliSecond")]
            [Modes("Pulse")]
            [DefaultValue(20)]
            [DriverResourceIgnore]
            public int SampleTime { get; set; }

            /// <summary>
            /// If true input/output compensation, else off. 
            /// </summary>
            [Name("Attribute_Name_Method_Compensation")]
            [Modes("DC", "Pulse", "Pulse2")]
            [DefaultValue(true)]
            [DriverResourceIgnore]
            public bool Compensation
            {
                // "DC" uses compensation and every other mode, "Scan" included, uses
                // pulseCompensation. Changing Mode can change what this property returns without
                // either flag changing.
                get { return Mode == "DC" ? compensation : pulseCompensation; }
                set
                {
                    if (Mode == "DC")
                    {
                        this.compensation = value;
                    }
                    else
                    {
                        this.pulseCompensation = value;
                    }
                }
            }
            private bool compensation;
            private bool pulseCompensation;	//  Pulsemode 


            /// <summary>
            /// The filter for DC mode.
            /// </summary>
            [Name("Attribute_Name_Method_Filter")]
            [Unit("Attribute_Unit_Frequency")]
            [Modes("DC", "Pulse", "Pulse2")]
            [PossibleValues(new string[] { "Raw", "10", "5", "2", "1", "0.5", "0.2", "0.1", "0.05", "0.02", "0.01", "0.005", "0.002", "0.001", "0" })]
            [DefaultValue(true)]
            [DriverResourceIgnore]
            public string Filter
            {
                get
                {
                    // Indexes the table for the current mode without a bounds check, so an index
                    // outside its table throws IndexOutOfRangeException here.
                    return Mode == "DC" ? Filters[FilterIndex] : PulseFilters[FilterPulseIndex];
                }

                set
                {
                    // Searches only the current mode's table with exact string equality. "Raw" is
                    // accepted in DC but throws in pulse mode, and "0.50" never matches "0.5".
                    if (Mode == "DC")
                    {
                        for (int i = 0; i < Filters.Length; i++)
                        {
                            if (Filters[i] == value)
                            {
                                FilterIndex = i;
                                return;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < PulseFilters.Length; i++)
                        {
                            if (PulseFilters[i] == value)
                            {
                                FilterPulseIndex = i;
                                return;
                            }
                        }
                    }
                    // Reached when the value matched no entry; the stored index is left unchanged.
                    throw new RCFatalException(new ArgumentOutOfRangeException("filter is out of allowed range"));
                }
            }


            /// <summary>
            /// The range for DC and pulse mode in A.
            /// </summary>
            [Name("Attribute_Name_Method_Range")]
            [Modes("DC", "Pulse", "Pulse2")]
            [PossibleValues(new string[] { "200 µA", "100 µA", "50 µA", "20 µA", "10 µA", "5 µA", "2 µA", "1 µA", "500 nA", "200 nA", "100 nA", "50 nA", "20 nA", "10 nA", "5 nA", "2 nA", "1 nA", "500 pA", "200 pA", "100 pA", "50 pA", "20 pA", "10 pA" })]
            [DefaultValue(true)]
            [DriverResourceIgnore]
            public string Range
            {
                get {
                    // Declared outside the try so the catch block can log the index that failed.
                    int index = 0;
                    try
                    {
                        if (Mode == "DC")
                        {
                            index = this.RangeIndex;
                        }
                        else
                        {
                            index = this.RangePulseIndex;
                        }
                        // Both modes index AllRanges, not DCRanges or PulseRanges, so the stored
                        // index is always a position in AllRanges.
                        return AllRanges[index];
                    }
                    catch (System.Exception)
                    {
                        // Logs the failing index, then rethrows the original exception with its
                        // stack trace.
                        Decade.Log.DecadeLogger.Error(string.Format("Exception: index={0}", index));
                        throw;
                    }
                }

                set
                {
                    // Both modes search AllRanges; "10 nA" is found at 16 and stored in RangeIndex
                    // for DC, otherwise in RangePulseIndex.
                    for (int i = 0; i < AllRanges.Length; i++)
                    {
                        if (AllRanges[i] == value)
                        {
                            if (Mode == "DC")
                            {
                                RangeIndex = i;
                            }
                            else
                            {
                                RangePulseIndex = i;
                            }
                            return;
                        }
                    }
                    // Unlike Filter and Offset, an unmatched range does not throw: the index for
                    // the current mode falls back to 0, which reads back as "100 mA".
                    if (Mode == "DC")
                    {
                        RangeIndex = 0;
                    }
                    else
                    {
                        RangePulseIndex = 0;
                    }
                }
            }

            /// <summary>
            /// The offset for DC and pulse mode in %.
            /// </summary>
            [Name("Attribute_Name_Method_Offset")]
            [Unit("Attribute_Unit_Percentage")]
            [Modes("DC", "Pulse", "Pulse2")]
            [PossibleValues(new string[] { "50", "45", "40", "35", "30", "25", "20", "15", "10", "5", "0", "-5", "-10", "-15", "-20", "-25", "-30", "-35", "-40", "-45", "-50" })]
            [DefaultValue(true)]
            [DriverResourceIgnore]
            public string Offset
            {
                get {
                    int index;
                    // DC reads OffsetIndex, and every other mode reads OffsetPulseIndex; neither
                    // is bounds-checked before indexing Offsets.
                    if (Mode == "DC")
                    {
                        index = this.OffsetIndex;
                    }
                    else
                    {
                        index = this.OffsetPulseIndex;
                    }

                    return Offsets[index];
                }

                set
                {
                    // Exact string match: "0" gives index 10 and "-5" gives 11; "+5" or "5 %"
                    // match nothing.
                    for (int i = 0; i < Offsets.Length; i++)
                    {
                        if (Offsets[i] == value)
                        {
                            if (Mode == "DC")
                            {
                                OffsetIndex = i;
                            }
                            else
                            {
                                OffsetPulseIndex = i;
                            }

                            return;
                        }
                    }

                    // Reached when the value matched no entry; neither offset index changes.
                    throw new RCFatalException(new ArgumentOutOfRangeException("offset is out of allowed range"));
                }
            }

            /// <summary>
            /// The polarity for DC mode.
            /// </summary>
            [Name("Attribute_Name_Method_Polarity")]
            [Modes("DC")]
            [PossibleValues(1, -1)]
            [DefaultValue(1)]
            [DriverResourceIgnore]
            public int Polarity { get; set; }

            /// <summary>
            /// The polarity for pulse mode.
            /// </summary>
            [Name("Attribute_Name_Method_PulsePolarity")]
            [Modes("Pulse", "Pulse2")]
            [PossibleValues(1, -1)]
            [DefaultValue(1)]
            [DriverResourceIgnore]
            public int PulsePolarity { get; set; }

            #region TimeTable

            /// <summary>
            /// The timetable for this cell.
            /// </summary>
            [Name("Attribute_Name_Method_TimeTable")]
            [Modes("DC", "Pulse", "Pulse2")]
            public TimeTableEntry[] TimeTable { get; set; }

            #endregion TimeTable

            #endregion Parameters

            #region private Methods

            /// <summary>
            /// The rate comes from the pulse timing in "Pulse" mode and from the DataRates table in
            /// any other mode.
            /// </summary>
            private double GetDataRate()
            {
                if (Mode == "Pulse")
                {
                    if (!IsPulseType2)
                    {
                        // PulseTimes are in seconds, so the rate is one over one full pulse cycle:
                        // {0.5, 0.5, 0, 0, 0} gives 1.0. If every time is 0, the double division
                        // returns positive infinity.
                        return 1 / PulseTimes.Sum();
                    }
                    else
                    {
                        // Reads the field, not the lazy property. The largest time in ms,
                        // converted to a rate: 300 gives 1 / 300 * 1000, about 3.33. An empty
                        // array makes Max throw InvalidOperationException.
                        return 1 / Convert.ToDouble(pulseTimes2.Max()) * 1000;
                    }
                }
                else
                {
                    // Parses the entry at DataRateIndex; index 4 gives 5.0.
                    return System.Convert.ToDouble(DataRates[DataRateIndex]);
                }
            }


            #endregion private Methods
            #region CopyFrom
            /// <summary>
            /// Reads every source value and writes it here, rebuilding the variable-length arrays.
            /// The two compensation flags are written as fields rather than through Compensation,
            /// whose setter would write only the one chosen by Mode.
            /// </summary>
            public void CopyFrom(CellDataObject cellDataObject)
            {
                #region copy
                this.CellOn = cellDataObject.CellOn;
                this.DataRateIndex = cellDataObject.DataRateIndex;
                // Both compensation flags are copied, the DC one and the pulse one, whatever the
                // Mode.
                this.Mode = cellDataObject.Mode;
                this.AutozeroAtStart = cellDataObject.AutozeroAtStart;
                this.compensation = cellDataObject.compensation;
                this.pulseCompensation = cellDataObject.pulseCompensation;
                this.Polarity = cellDataObject.Polarity;
                this.PulsePolarity = cellDataObject.PulsePolarity;
                this.OffsetIndex = cellDataObject.OffsetIndex;
                this.OffsetPulseIndex = cellDataObject.OffsetPulseIndex;
                this.RangeIndex = cellDataObject.RangeIndex;
                this.RangePulseIndex = cellDataObject.RangePulseIndex;
                this.FilterIndex = cellDataObject.FilterIndex;
                this.FilterPulseIndex = cellDataObject.FilterPulseIndex;
                this.CellPotential = cellDataObject.CellPotential;
                // CopyTo writes into this object's existing or lazily created five-entry array. A
                // longer source array throws ArgumentException, and a shorter one leaves the
                // remaining target entries as they were.
                cellDataObject.PulsePotentials.CopyTo(this.PulsePotentials, 0);
                cellDataObject.PulseTimes.CopyTo(this.PulseTimes, 0);
                this.SampleTime = cellDataObject.SampleTime;
                this.IsPulseType2 = cellDataObject.IsPulseType2;
                // New arrays sized to the source mean Pulse2 sequences of any length copy whole.
                this.PulsePotentials2 = new int[cellDataObject.PulsePotentials2.Length];
                this.PulseTimes2 = new int[cellDataObject.PulseTimes2.Length];
                cellDataObject.PulsePotentials2.CopyTo(this.PulsePotentials2, 0);
                cellDataObject.PulseTimes2.CopyTo(this.PulseTimes2, 0);
                this.SampleTimeBegin = cellDataObject.SampleTimeBegin;
                this.SampleTimeEnd = cellDataObject.SampleTimeEnd;

                // A new array of the same length receives the source entries through Array.Copy,
                // so replacing or resizing TimeTable here does not affect the source; the source's
                // TimeTable must not be null.
                this.TimeTable = new TimeTableEntry[cellDataObject.TimeTable.Length];
                Array.Copy(cellDataObject.TimeTable, TimeTable, cellDataObject.TimeTable.Length);
                #endregion copy
            }
            #endregion //CopyFrom

            #region Equals and HashCode
            /// <summary>
            /// Determines whether the <see cref="CellDataObject" /> is equal to the current <see cref="object" />.
            /// </summary>
            /// <param name="obj">The <see cref="object" /> to compare with the current <see cref="object" />.</param>
            /// <returns>True if the specified <see cref="object" /> is equal to the current <see cref="object" />; otherwise, false.</returns>
            /// <seealso cref="object.GetHashCode()" />
            public override bool Equals(object obj)
            {
                // An exact type check, so only another CellDataObject can compare equal.
                if (obj == null || this.GetType() != obj.GetType())
                    return false;

                CellDataObject cdo = (CellDataObject)obj;

                // Compared in every mode. Compensation returns the flag for each object's own
                // Mode, and the Modes are already known to match, so only the active flag is
                // compared.
                if (this.Mode != cdo.Mode
                    || this.AutozeroAtStart != cdo.AutozeroAtStart
                    || this.CellOn != cdo.CellOn
                    || this.Compensation != cdo.Compensation
                    || this.TimeTable.Length != cdo.TimeTable.Length
                    )
                {
                    return false;
                }
                // The lengths were checked above, so indexing cdo.TimeTable stays in range; each
                // entry is compared with its own Equals.
                for (int i = 0; i < TimeTable.Length; i++)
                {
                    if (!this.TimeTable[i].Equals(cdo.TimeTable[i]))
                        return false;
                }

                // DC compares only the DC fields, so a different pulse setting does not make two
                // DC cells unequal. A mode that is neither "DC" nor "Pulse", such as "Scan",
                // matches neither case nor the pulse block below, so only the common fields are
                // compared.
                switch (Mode)
                {
                    case "DC":
                        {
                            if (this.DataRateIndex != cdo.DataRateIndex
                                || this.Polarity != cdo.Polarity
                                || this.OffsetIndex != cdo.OffsetIndex
                                || this.RangeIndex != cdo.RangeIndex
                                || this.FilterIndex != cdo.FilterIndex
                                || this.CellPotential != cdo.CellPotential
                                )
                            {
                                return false;
                            }
                            break;
                        }
                    case "Pulse":
                        {
                            // Two pulse cells of different pulse types are unequal before any
                            // array is compared.
                            if (IsPulseType2 != cdo.IsPulseType2)
                                return false;
                            break;
                        }
                }

                // The pulse-side index fields and polarity apply to both pulse types; the arrays
                // compared next depend on IsPulseType2.
                if (Mode == "Pulse")
                {
                    if (this.PulsePolarity != cdo.PulsePolarity
                        || this.OffsetPulseIndex != cdo.OffsetPulseIndex
                        || this.RangePulseIndex != cdo.RangePulseIndex
                        || this.FilterPulseIndex != cdo.FilterPulseIndex
                        )
                    {
                        return false;
                    }

                    // Type 1 compares the five-slot potentials and times plus SampleTime. The
                    // length check comes first, so the element loops can index cdo's arrays
                    // safely.
                    if (!IsPulseType2)
                    {
                        if (this.PulsePotentials.Length != cdo.PulsePotentials.Length
                            || this.PulseTimes.Length != cdo.PulseTimes.Length
                            || this.SampleTime != cdo.SampleTime
                            )
                        {
                            return false;
                        }
                        for (int i = 0; i < this.PulsePotentials.Length; i++)
                        {
                            if (this.PulsePotentials[i] != cdo.PulsePotentials[i])
                                return false;
                        }
                        for (int i = 0; i < this.PulseTimes.Length; i++)
                        {
                            if (this.PulseTimes[i] != cdo.PulseTimes[i])
                                return false;
                        }
                    }
                    else
                    {
                        // Type 2 compares the variable-length Pulse2 arrays and the sample window.
                        // The lengths are checked before the loops index cdo's arrays.
                        if (this.PulsePotentials2.Length != cdo.PulsePotentials2.Length
                            || this.PulseTimes2.Length != cdo.PulseTimes2.Length
                            || this.SampleTimeBegin != cdo.SampleTimeBegin
                            || this.SampleTimeEnd != cdo.SampleTimeEnd
                            )
                        {
                            return false;
                        }
                        for (int i = 0; i < this.PulsePotentials2.Length; i++)
                        {
                            if (this.PulsePotentials2[i] != cdo.PulsePotentials2[i])
                                return false;
                        }
                        for (int i = 0; i < this.PulseTimes2.Length; i++)
                        {
                            if (this.PulseTimes2[i] != cdo.PulseTimes2[i])
                                return false;
                        }
                    }
                }
                return true;

            }

            /// <summary>
            /// Returns a hash code for this <see cref="object" /> that is suitable for use in hashing algorithms and data structures such as a hash table.
            /// </summary>
            /// <returns>A hash code for this <see cref="object" />.</returns>
            /// <seealso cref="object.Equals(object)" />
            public override int GetHashCode()
            {
                // Each step multiplies the running value by the same constant and adds the next
                // member's hash; unchecked lets the multiplication wrap on overflow instead of
                // throwing in a checked build.
                unchecked
                {
                    int hashCode = -1105383790;
                    hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Mode);
                    hashCode = hashCode * -1521134295 + AutozeroAtStart.GetHashCode();
                    hashCode = hashCode * -1521134295 + CellOn.GetHashCode();
                    hashCode = hashCode * -1521134295 + IsPulseType2.GetHashCode();
                    hashCode = hashCode * -1521134295 + DataRateIndex.GetHashCode();
                    hashCode = hashCode * -1521134295 + FilterIndex.GetHashCode();
                    hashCode = hashCode * -1521134295 + FilterPulseIndex.GetHashCode();
                    hashCode = hashCode * -1521134295 + RangeIndex.GetHashCode();
                    hashCode = hashCode * -1521134295 + RangePulseIndex.GetHashCode();
                    hashCode = hashCode * -1521134295 + OffsetIndex.GetHashCode();
                    hashCode = hashCode * -1521134295 + OffsetPulseIndex.GetHashCode();
                    // DataRate is computed by GetDataRate, so hashing throws wherever that method
                    // does, such as an empty pulseTimes2 in type-2 pulse mode.
                    hashCode = hashCode * -1521134295 + DataRate.GetHashCode();
                    hashCode = hashCode * -1521134295 + CellPotential.GetHashCode();
                    // Arrays are hashed by their contents, as Equals compares them.
                    hashCode = hashCode * -1521134295 + System.Collections.StructuralComparisons.StructuralEqualityComparer.GetHashCode(this.pulsePotentials);
                    hashCode = hashCode * -1521134295 + System.Collections.StructuralComparisons.StructuralEqualityComparer.GetHashCode(PulsePotentials);
                    hashCode = hashCode * -1521134295 + System.Collections.StructuralComparisons.StructuralEqualityComparer.GetHashCode(this.pulseTimes);
                    hashCode = hashCode * -1521134295 + System.Collections.StructuralComparisons.StructuralEqualityComparer.GetHashCode(PulseTimes);
                    hashCode = hashCode * -1521134295 + System.Collections.StructuralComparisons.StructuralEqualityComparer.GetHashCode(this.pulsePotentials2);
                    hashCode = hashCode * -1521134295 + System.Collections.StructuralComparisons.StructuralEqualityComparer.GetHashCode(PulsePotentials2);
                    hashCode = hashCode * -1521134295 + System.Collections.StructuralComparisons.StructuralEqualityComparer.GetHashCode(this.pulseTimes2);
                    hashCode = hashCode * -1521134295 + System.Collections.StructuralComparisons.StructuralEqualityComparer.GetHashCode(PulseTimes2);
                    hashCode = hashCode * -1521134295 + SampleTimeBegin.GetHashCode();
                    hashCode = hashCode * -1521134295 + SampleTimeEnd.GetHashCode();
                    hashCode = hashCode * -1521134295 + SampleTime.GetHashCode();
                    hashCode = hashCode * -1521134295 + this.compensation.GetHashCode();
                    hashCode = hashCode * -1521134295 + this.pulseCompensation.GetHashCode();
                    hashCode = hashCode * -1521134295 + Compensation.GetHashCode();
                    // Filter, Range and Offset are computed by their getters, so an index outside
                    // its table makes hashing throw, and the Range getter also logs the index
                    // first.
                    hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Filter);
                    hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Range);
                    hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Offset);
                    hashCode = hashCode * -1521134295 + Polarity.GetHashCode();
                    hashCode = hashCode * -1521134295 + PulsePolarity.GetHashCode();
                    // The structural comparer hashes TimeTable by its entries, using each entry's
                    // own GetHashCode.
                    hashCode = hashCode * -1521134295 + System.Collections.StructuralComparisons.StructuralEqualityComparer.GetHashCode(TimeTable);
                    return hashCode;
                }
            }

            #endregion Equals and HashCode
        }
        #endregion
    }
}
