using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Agilent.RapidControl.Types;
using Welravex.RCNet.DecadeElite;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.Attributes;
using Decade.Log;
using Welravex.RCNet.DecadeElite.ResourceProvider;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// Stores all of the configuration information of the DECADE Eliteinstance.
    /// </summary>
    public sealed class ConfigurationObject : CustomAttributeProviderBase
            ,IResourcePropertyProvider
    {
        #region Private constants
        /// <summary>
        /// Current version number of configuration file.
        /// </summary>
        internal const int VERSIONNUMBER = 1;
        #endregion  // Private constants

        #region PositionID constants
        /// <summary>
        /// Device position ID
        /// </summary>
        internal const string DEVICEPOSITIONFRONT = "Front";
        #endregion

        #region UI string constants
        /// <summary>
        /// Long part of device Name displayed in the UI
        /// </summary>
        internal const string DELITE_NAME = "DECADE Elite";

        internal const string DLITE_NAME = "DECADE Lite";

        /// <summary>
        /// Short part of device Name displayed in the UI
        /// </summary>
        internal const string DEVICE_SHORT_NAME = "ECD";
        #endregion

        #region Uncompensated Current Unit constant
        /// <summary>
        /// Name of Uncompensated Current Units
        /// </summary>
        /// CR 3995 The base unit is nA. The unit is always nA.
        internal const string UncompensatedCurrentUnit = "nA";
        #endregion // Uncompensated Current Unit constant

        /// <summary>
        /// Number of cells
        /// </summary>
        private int _numberOfCells;

        /// <summary>
        /// Property storage for Uncompensated current unit of the detector
        /// </summary>
        private string[] _uncompICUnits;

        /// <summary>
        /// Current Units - such as nA, uAV or mAV dep. on output
        /// </summary>
        private string[] _iCUnits;

        /// <summary>
        /// Initializes the instance with default values and the id of the resource provider
        /// containing the configuration information.
        /// </summary>
        /// <param name="resourceProviderId">Id of the resource provider containing the configuration information</param>
        public ConfigurationObject(string resourceProviderId) : this()
        {
            // ResourceId is only set here or through CopyFrom. The default constructor leaves it
            // null.
            this.ResourceId = resourceProviderId;
        }

        /// <summary>
        /// Create configuration initializing with default properties
        /// Initializes the instance of the ConfigurationObject class with default values.
        /// </summary>
        public ConfigurationObject()
        {
            // The defaults set here can differ from the DefaultValue attributes. For example,
            // DeviceType starts as an empty string, not "DECADE". Vendor and PartNumber are left
            // null here.
            DeviceName = DEVICE_SHORT_NAME;
            this.DeviceType = string.Empty;
            this.DevicePositionID = DEVICEPOSITIONFRONT;
            this.ConnectionInfo = new DEliteConnectionInfo();
            this.DetectorSerialNumber = string.Empty;
            this.ControlBoardSerialNumber = string.Empty;
            this.SensorBoardSerialNumber = string.Empty;
            this.FirmwareRev = string.Empty;
            this.FirmwareChksum = 0;
            this.BootVersion = string.Empty;
            this.VersionNumber = VERSIONNUMBER;
            this.ElValcoValve = false;
            // Since _numberOfCells starts at 0, this assignment always counts as a change and runs
            // the setter's reallocation.
            this.NumberOfCells = 1;
            this.NumberOfBoards = 1;

            //CR 4045 usb : Address insted of USB
            //CR 4078 remark : address is deleted from Raw View
            this.Address = string.Empty;

            // The NumberOfCells setter above has cleared the array. This line allocates it for the
            // count so the loop below can fill every cell with the nA default.
            _uncompICUnits = new string[NumberOfCells];
            this.CRCCheck = false;

            for( int i = 0; i < _uncompICUnits.Length; i++ ) {
                _uncompICUnits[i] = UncompensatedCurrentUnit;
            }
        }

        /// <summary>
        /// Initializes the instance of the ConfigurationObject class with the specified parameters.
        /// </summary>
        /// <param name="configurationObject">configurationObject</param>
        public ConfigurationObject( ConfigurationObject configurationObject )
        {
            // This constructor does not run the default constructor. Every field comes from the
            // source, and a null source makes CopyFrom throw NullReferenceException.
            this.CopyFrom(configurationObject);
        }

        #region Resource Properties
        /// <summary>
        /// DLL Version number
        /// </summary>
        [DriverResourceIgnore]
        public int VersionNumber
        {
            get;
            set;
        }

        /// <summary>
        /// User label
        /// </summary>
        [Name("Attribute_Name_Config_DeviceName")]
        [DefaultValue("")]
        public string DeviceName
        {
            get;
            set;
        }

        /// <summary>
        /// Device type
        /// </summary>
        [Name("Attribute_Name_Config_DeviceType")]
        [DefaultValue("DECADE")]
        public string DeviceType
        {
            get;
            set;
        }

        /// <summary>
        /// Device full type
        /// </summary>
        [Name("Attribute_Name_Config_DeviceFullType")]
        [DefaultValue("ECD")]
        public string DeviceFullType
        {
            get;
            set;
        }

        /// <summary>
        /// Decce short name
        /// </summary>
        [XmlIgnore]
        [DriverResourceIgnore]
        public string DeviceShortName
        {
            get
            {
                return ConfigurationObject.DEVICE_SHORT_NAME;
            }
        }

        /// <summary>
        /// The device position id
        /// </summary>
        [XmlIgnore]
        [DriverResourceIgnore]
        public string DevicePositionID
        {
            get;
            set;
        }

        /// <summary>
        /// Connection info
        /// </summary>
        [DriverResourceIgnore]
        public DEliteConnectionInfo ConnectionInfo
        {
            get;
            set;
        }

        /// <summary>
        /// USB Address
        /// </summary>
        /// 
        //CR 4045 usb : Address instead of USB
        [Name("Attribute_Name_Config_Address")]
        [DefaultValue("")]
        public string Address
        {
            get
            {
                // Address is not stored on this object. It reads and writes the connection info,
                // so copying ConnectionInfo carries the address with it.
                return this.ConnectionInfo.Address;
            }
            set
            {
                this.ConnectionInfo.Address = value;
            }
        }

        /// <summary>
        /// COM port
        /// </summary>
        [Name( "Attribute_Name_Config_COM" )]
        [DefaultValue( "" )]
        public string COMPort
        {
            get
            {
                return this.ConnectionInfo.COMPort;
            }
            set
            {
                this.ConnectionInfo.COMPort = value;
            }
        }

        /// <summary>
        /// Port number of the connection.
        /// </summary>
        [Formatting( 10 )]
        [Limit( 1, 99 )]
        [Name( "Attribute_Name_Config_Port" )]
        [DefaultValue( 1 )]
        [DriverResourceIgnore]
        public int Port
        {
            get
            {
                return this.ConnectionInfo.Port;
            }
            set
            {
                this.ConnectionInfo.Port = value;
            }
        }

        /// <summary>
        /// The detector serial number
        /// </summary>
        [Name("Attribute_Name_Config_Detector_SerialNumber")]
        [DefaultValue("")]
        public string DetectorSerialNumber
        {
            get;
            set;
        }

        /// <summary>
        ///The control board serial number
        /// </summary>
        [Name("Attribute_Name_Config_CB_SerialNumber")]
        [DefaultValue("")]
        public string ControlBoardSerialNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The sensor board serial number.
        /// </summary>
        [Name("Attribute_Name_Config_SensorBoard_SerialNumber")]
        [DefaultValue("")]
        public string SensorBoardSerialNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Vendor
        /// </summary>
        [Name("Attribute_Name_Config_Vendor")]
        [DefaultValue("Cymetra Scientific")]
        public string Vendor
        {
            get;
            set;
        }

        /// <summary>
        /// ECD part number
        /// </summary>
        [Name("Attribute_Name_Config_PartNumber")]
        [DefaultValue("175.0035")]
        public string PartNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Firmware revision
        /// </summary>
        [Name("Attribute_Name_Config_FirmwareRev")]
        [DefaultValue("")]
        public string FirmwareRev
        {
            get;
            set;
        }

        /// <summary>
        /// Firmware checksum
        /// </summary>
        [Name("Attribute_Name_Config_FirmwareChksum")]
        [DefaultValue(0)]
        public int FirmwareChksum
        {
            get;
            set;
        }

        /// <summary>
        /// Boot Version
        /// </summary>
        [Name("Attribute_Name_Config_BootVersion")]
        [DefaultValue("")]
        public string BootVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Is there a cell with a Valco Valve.
        /// </summary>
        [Name("Attribute_Name_Config_ValcoValve")]
        [DefaultValue(false)]
        public bool ElValcoValve
        {
            get;
            set;
        }

        /// <summary>
        /// Is the checksum enabled?
        /// </summary>
        [Name("Attribute_Name_Config_CRCCheck")]
        [DefaultValue(false)]
        public bool CRCCheck
        {
            get;
            set;
        }

        /// <summary>
        /// Automatic detection. If no, the following Elements must not be shown.
        /// </summary>
        /// <remarks>[for Editor]</remarks>
        [Name("Attribute_Name_Config_ShowValve")]
        [DefaultValue(false)]
        public bool ShowValve
        {
            get;
            set;
        }

        /// <summary>
        /// Automatic detection. If no, the following Elements must not be shown.
        /// </summary>
        /// <remarks>[for Editor]</remarks>
        [Name("Attribute_Name_Config_ShowOutpus")]
        [DefaultValue(false)]
        public bool ShowOutpus
        {
            get;
            set;
        }

        /// <summary>
        /// Number of boards, Number of cells
        /// </summary>
        /// <remarks>[for Editor]</remarks>
        [Name("Attribute_Name_Config_Boards")]
        [DefaultValue(1)]
        public int NumberOfBoards
        {
            get;
            set;
        }

        /// <summary>
        /// Number of cells
        /// </summary>
        [Name("Attribute_Name_Config_Cells")]
        [DefaultValue(1)]
        public int NumberOfCells
        {
            get {
                return _numberOfCells;
            }
            set
            {
                if( value != _numberOfCells ) {
                    // A change of cell count throws away every stored unit, so the getters fill
                    // both arrays again with the default unit, one entry per cell. An equal value
                    // keeps the arrays.
                    _uncompICUnits = null;
                    _iCUnits = null;
                    _numberOfCells = value;
                }
            }
        }

        /// <summary>
        /// Current Units array
        /// </summary>
        [Name("Attribute_Name_UncompICUnits")]
        [DriverResourceIgnore]
        [XmlElement( "UncompICUnits" )] // Changed for serialization for CORE CR
        public string[] UncompICUnits
        {
            get
            {
                if( _uncompICUnits == null )
                {
                    // This lazy fill covers the null case, for example after deserialization
                    // leaves the field unset or the NumberOfCells setter has cleared it.
                    _uncompICUnits = new string[this.NumberOfCells];
                    for( int i = 0; i < this.UncompICUnits.Length; i++ ) {
                        UncompICUnits[i] = UncompensatedCurrentUnit;
                    }
                }
                return _uncompICUnits;
            }
            set
            {
                // The array is stored as given, with no length check against NumberOfCells. Aux
                // trace n reads element n-2, so a shorter array makes GetAuxYAxisTitle throw
                // IndexOutOfRangeException.
                _uncompICUnits = value; //especially 0'th element is UncompensatedCurrentUnit
            }
        }

        /// <summary>
        /// iCUnits array
        /// </summary>
        [Name("Attribute_Name_ICUnits")]
        [DriverResourceIgnore]
        [XmlElement( "ICUnits" )] // Changed for serialization for CORE CR
        public string[] ICUnits
        {
            get
            {
                if( _iCUnits == null )
                {
                    // The ICUnits array is sized from NumberOfCells when it is first read after
                    // a change of the count. Its default entries are also nA, the uncompensated
                    // unit.
                    _iCUnits = new string[this.NumberOfCells];
                    for( int i = 0; i < this.ICUnits.Length; i++ ) {
                        ICUnits[i] = UncompensatedCurrentUnit;
                    }
                }
                return _iCUnits;
            }
            set
            {
                // The array is stored as given, with no length check. Chromatogram trace n reads
                // element n-1.
                _iCUnits = value; //especially 0'th element is UncompensatedCurrentUnit
            }
        }

        /// <summary>
        /// return NumberOfCells
        /// </summary>
        [XmlIgnore]
        [Name("Attribute_Name_Config_NumChromTraces")]
        public int NumChromTraces
        {
            get
            {
                return NumberOfCells;
            }
        }

        /// <summary>
        /// return NumChromTraces+1
        /// </summary>
        [XmlIgnore]
        [Name("Attribute_Name_Config_NumAuxTraces")]
        public int NumAuxTraces
        {
            get
            {
                // The extra aux trace is the oven temperature, in addition to one uncompensated
                // current trace per cell.
                return 1 + NumChromTraces;
            }
        }

        /// <summary>
        /// Resource Id
        /// </summary>
        [XmlIgnore]
        [DriverResourceIgnore]
        public string ResourceId
        {
            get;
            internal set;
        }

        /// <summary>
        /// Is this a ROXY detector type
        /// </summary>
        public bool IsROXY
        {
            get
            {
                // This is an exact, case-sensitive match on DeviceType, which the constructor sets
                // to an empty string.
                return this.DeviceType == "ROXY Exceed";
            }
        }
        #endregion Resource Properties

        #region Static methods
        /// <summary>
        /// Used to cache the serializable properties of this type. This saves us calling Type.GetProperty() every time.
        /// </summary>
        private static Dictionary<string, PropertyInfo> propertyInfos = new Dictionary<string, PropertyInfo>();

        /// <summary>
        /// Initialize static fields of this class.
        /// </summary>
        static ConfigurationObject()
        {
            // This fills the lookup used by GetDefault and GetLimit once per AppDomain. If two
            // properties had the same name, Add would throw and the type could not be used.
            foreach( PropertyInfo pi in SampleDetectorDriverExtensions.GetPublicInstProperties( typeof( ConfigurationObject ) ) ) {
                propertyInfos.Add( pi.Name, pi );
            }
        }

        /// <summary>
        /// Gets the default value of a property if the DefaultValueAttribute attribute
        /// has been declared against that property, and the type can be converted to the return type.
        /// </summary>
        /// <typeparam name="T">The type of value to return</typeparam>
        /// <param name="propertyName">The name of the property we need a default value for.</param>
        /// <returns>The default value of the property in the specified type.</returns>
        public static T GetDefault<T>( string propertyName )
        {
            T toReturn = default( T );
            PropertyInfo pi;
            DefaultValueAttribute dvAttrib;
            if( propertyInfos.TryGetValue( propertyName, out pi ) && AttributeHelper.GetCustomAttribute( pi, out dvAttrib ) ) {
                // The cast is a direct unboxing, so T must match the attribute's stored type
                // exactly. For example, Port's default is an int, so GetDefault<long>("Port")
                // throws InvalidCastException. When the property or attribute is missing,
                // default(T) is returned.
                toReturn = (T)dvAttrib.Default;
            }
            return toReturn;
        }

        /// <summary>
        /// Gets the limit for running an analysis for a property if the LimitAttribute has been declared against that property.
        /// </summary>
        /// <typeparam name="T">The type of the min and max values.</typeparam>
        /// <param name="propertyName">The property name to get the range min and max values from.</param>
        /// <param name="min">[out] The minimum value of the range.</param>
        /// <param name="max">[out] The maximum value of the range.</param>
        /// <returns>Returns true if this range attribute was declared, otherwise false.</returns>
        public static bool GetLimit<T>( string propertyName, ref T min, ref T max )
        {
            bool toReturn = false;
            PropertyInfo pi;
            // min and max are only written when the attribute exists, so callers should preset
            // them. For Port this gives 1 and 99.
            if( propertyInfos.TryGetValue( propertyName, out pi ) ) {
                LimitAttribute rangeAttrib;
                toReturn = AttributeHelper.GetCustomAttribute( pi, out rangeAttrib );
                if( toReturn ) {
                    min = (T)rangeAttrib.MinValue;
                    max = (T)rangeAttrib.MaxValue;
                }
            }
            return toReturn;
        }
        #endregion Static methods

        #region Public methods

        // CR3374 for Diag
        /// <summary>
        /// Returns the index of the given chrom trace within the total list of all signals from the instrument
        /// (given the current configuration of said instrument).
        /// </summary>
        /// <param name="traceNumber">The Trace Number</param>
        /// <returns>An index into SignalInfo for the given trace (see also SignalInfo.SignalList</returns>
        /// <remarks>
        /// signum = index into SignalInfo.SIGNAL_STRUCTURE, signalData = index into SignalInfo.SIGNAL_STRUCTURE + 8
        /// </remarks>
        // CR 3995
        // Change the methodospace of this instance.
        // DEVICE_SIGNAL_! channel was overlapped with DEVICE_SIGNAL_COMPENSATION_CURRENT. 
        public int GetChromatogramSignalIndex( int traceNumber )
        {
            // Only the upper bound depends on the cell count. Zero, negative numbers and numbers
            // above 4 fall through the switch to the same exception, so the valid range is
            // 1..min(NumberOfCells, 4).
            if( traceNumber <= this.NumberOfCells ) {
                switch( traceNumber ) {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        return SignalSupport.GetUniqueTraceDataSignalIndex(
                                TraceBase.TraceDataType.ChromTrace, traceNumber, this.NumberOfCells);
                }
            }
            throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
        }

        // OPTIMIZED implementation
        /// <summary>
        /// Returns the chromatogram signal ID string that is associated with a particular trace number.
        /// This should match 'SignalID' attribute of the ICPNN 'Signal' key associated with the specified 'TraceNumber'.
        /// </summary>
        /// <param name="traceNumber">The Chromatogram trace number</param>
        /// <returns>Chromatogram signal ID</returns>
        public string GetChromatogramSignalID( int traceNumber )
        {
            if( traceNumber <= this.NumberOfCells ) {
                string signalID;
                switch( traceNumber ) {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        signalID = "Channel " + traceNumber.ToString();
                        break;
                    default:
                        DecadeLogger.Debug( string.Format( "[GetChromatogramSignalID] ArgumentOutOfRangeException traceNumber={0}", traceNumber ) );
                        throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
                }
                DecadeLogger.Debug( string.Format( "[GetChromatogramSignalID] traceNumber={0}, signalID={1}", traceNumber, signalID ) );
                return signalID;
            }
            DecadeLogger.Debug( string.Format( "[GetChromatogramSignalID] ArgumentOutOfRangeException NumberOfCells={0}, traceNumber={1}", NumberOfCells, traceNumber ) );
            throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
        }

        // OPTIMIZED implementation
        /// <summary>
        /// Returns the chromatogram trace name for a given trace number.
        /// </summary>
        /// <param name="traceNumber">Trace number from 1-4</param>
        /// <returns>Trace name</returns>
        public string GetChromatogramTraceName( int traceNumber )
        {
            if( traceNumber <= this.NumberOfCells ) {
                string traceName;
                switch( traceNumber ) {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        traceName = string.Format( "ECD: Channel {0}", traceNumber );
                        break;
                    default:
                        DecadeLogger.Debug( string.Format( "[GetChromatogramTraceName] ArgumentOutOfRangeException traceNumber={0}", traceNumber ) );
                        throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
                }
                DecadeLogger.Debug( string.Format( "[GetChromatogramTraceName] traceNumber={0}, traceName={1}", traceNumber, traceName ) );
                return traceName;
            }
            DecadeLogger.Debug( string.Format( "[GetChromatogramTraceName] ArgumentOutOfRangeException NumberOfCells={0}, traceNumber={1}", NumberOfCells, traceNumber ) );
            throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
        }

        // OPTIMIZED implementation
        /// <summary>
        /// Returns the Y-axis title for a given channel to plot given the specified configuration
        /// </summary>
        /// <param name="traceNumber">The chromatogram trace-number to get a title for, starting from 1</param>
        /// <returns>Y-axis title</returns>
        public string GetChromatogramYAxisTitle( int traceNumber )
        {
            if( traceNumber <= this.NumberOfCells ) {
                switch( traceNumber ) {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        // Trace numbers start at 1 and array elements at 0, so trace 1 reads
                        // ICUnits[0]. This needs ICUnits to have at least traceNumber entries.
                        return ICUnits[traceNumber - 1];
                    default:
                        throw(new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
                }
            }
            throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
        }

        // OPTIMIZED implementation
        /// <summary>
        /// Returns a multiplier to the Y-axis value. CURRENTLY ALWAYS returns 1.0
        /// </summary>
        /// <param name="traceNumber">The trace number</param>
        /// <returns>Y-axis multiplier (always 1.0)</returns>
        public double GetChromatogramYAxisMultiplier( int traceNumber )
        {
            if( traceNumber <= this.NumberOfCells ) {
                switch( traceNumber ) {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        return 1d;
                    default:
                        throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
                }
            }
            throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
        }

        // CR3374 for Diag
        /// <summary>
        /// Returns the index of the given chrom trace within the total list of all signals from the instrument
        /// (given the current configuration of said instrument).
        /// </summary>
        /// <param name="traceNumber">The Trace Number</param>
        /// <returns>An index into SignalInfo for the given trace (see also SignalInfo.SignalList</returns>
        /// <remarks>
        /// signum = index into SignalInfo.SIGNAL_STRUCTURE, signalData = index into SignalInfo.SIGNAL_STRUCTURE + 8
        /// </remarks>
        public int GetAuxSignalIndex( int traceNumber )
        {
            // Aux traces are one more than the cells because trace 1 is the oven temperature. With
            // 4 cells the valid range is 1..5. With 2 cells it is 1..3.
            if( traceNumber <= (1 + this.NumberOfCells) ) {
                switch( traceNumber ) {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        return SignalSupport.GetUniqueTraceDataSignalIndex(
                                TraceBase.TraceDataType.AuxTrace, traceNumber, this.NumberOfCells);
                }
            }
            throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
        }

        /// <summary>
        /// Returns the Aux signal ID string that is associated with a particular trace number.
        /// This should match 'SignalID' attribute of the ICPNN 'Signal' key associated with the specified 'TraceNumber'.
        /// </summary>
        /// <param name="traceNumber">The Aux trace number</param>
        /// <returns>Aux signal ID</returns>
        public string GetAuxSignalID( int traceNumber )
        {
            if( traceNumber <= (1 + this.NumberOfCells) ) {
                string traceID;
                switch( traceNumber ) {
                    case 1:
                        traceID = "Oven temperature";
                        break;
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        // Uncompensated current numbering is shifted down by one, so it matches
                        // the cell numbers. For example, aux trace 3 gives "Uncompensated current
                        // 2".
                        traceID = "Uncompensated current " + (traceNumber - 1).ToString();
                        break;
                    default:
                        DecadeLogger.Debug( string.Format( "[GetAuxSignalID] ArgumentOutOfRangeException traceNumber={0}", traceNumber ) );
                        throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
                }
                DecadeLogger.Debug( string.Format( "[GetAuxSignalID] traceNumber={0}, traceID={1}", traceNumber, traceID ) );
                return traceID;
            }
            DecadeLogger.Debug( string.Format( "[GetAuxSignalID] ArgumentOutOfRangeException NumberOfCells={0}, traceNumber={1}", NumberOfCells, traceNumber ) );
            throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
        }

        /// <summary>
        /// Returns the Aux trace name for a given trace number.
        /// </summary>
        /// <param name="traceNumber">Trace number from 1-5</param>
        /// <returns>Trace name</returns>
        public string GetAuxTraceName( int traceNumber )
        {
            if( traceNumber <= (1 + this.NumberOfCells) ) {
                string traceName;
                switch( traceNumber ) {
                    case 1:
                        traceName = "Oven temperature";
                        break;
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        traceName = string.Format( "ECD: Uncompensated current {0}", traceNumber - 1 );
                        break;
                    default:
                        DecadeLogger.Debug( string.Format( "[GetAuxTraceName] ArgumentOutOfRangeException traceNumber={0}", traceNumber ) );
                        throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
                }
                DecadeLogger.Debug( string.Format( "[GetAuxTraceName] traceNumber={0}, traceName={1}", traceNumber, traceName ) );
                return traceName;
            }
            DecadeLogger.Debug( string.Format( "[GetAuxTraceName] ArgumentOutOfRangeException NumberOfCells={0}, traceNumber={1}", NumberOfCells, traceNumber ) );
            throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
        }

        /// <summary>
        /// Returns the Y-axis title for a given channel to plot given the specified configuration
        /// </summary>
        /// <param name="traceNumber">The aux trace-number to get a title for, starting from 1</param>
        /// <returns>Y-axis title</returns>
        public string GetAuxYAxisTitle( int traceNumber )
        {
            if( traceNumber <= (1 + this.NumberOfCells) ) {
                switch( traceNumber ) {
                    case 1:
                        // The temperature trace has a fixed unit and never reads UncompICUnits.
                        return "°C";
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        // Aux trace 2 is the first current trace and reads element 0, so trace 5
                        // reads element 3. Trace 1 returns its fixed temperature unit and never
                        // touches the array.
                        return UncompICUnits[traceNumber - 2];
                    default:
                        throw(new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
                }
            }
            throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
        }

        /// <summary>
        /// Returns a multiplier to the Y-axis value. CURRENTLY ALWAYS returns 1.0
        /// Function returns always 1.0 -> this.UncompICUnits == global constant
        /// ref 1)this.UncompICUnits & 2) "nA" always
        /// </summary>
        /// <param name="traceNumber">The trace number</param>
        /// <returns>Y-axis multiplier (always 1.0)</returns>
        public double GetAuxYAxisMultiplier( int traceNumber )
        {
            if( traceNumber <= (1 + this.NumberOfCells) ) {
                switch( traceNumber ) {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        // The multiplier is the same for every valid aux trace, so the titles in
                        // UncompICUnits never change the scaling.
                        return 1d; // base unit is nA, and 'No support' for change unit in CORE. i.e) always 1.0 in this function
                    default:
                        throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
                }
            }
            throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
        }

        // CR3374 for Diag
        /// <summary>
        /// Returns the TraceType of the trace in a certain position when
        /// ignoring whether or not the trace is actually present in the chromatogram.
        /// </summary>
        /// <param name="traceNumber">
        /// The position in the chromatogram (i.e. channel 1, channel 2, aux 1, aux 2, etc).
        /// </param>
        /// <returns>A DeviceTraceDataType</returns>
        public TraceBase.TraceDataType GetMonitorTraceType(int traceNumber)
        {
            //check recieved chrom or aux.
            if( traceNumber <= 0 || traceNumber > (NumChromTraces + NumAuxTraces)) {
                throw new RCFatalException(new ArgumentOutOfRangeException("traceNumber"));
            }
            if( traceNumber <= this.NumChromTraces) {
                return TraceBase.TraceDataType.ChromTrace;
            }
            return TraceBase.TraceDataType.AuxTrace;
        }

        // CR3374 for Diag
        /// <summary>
        /// Returns the index of the given trace within the total list of all signals from the instrument
        /// (given the current configuration of said instrument).
        /// </summary>
        /// <param name="traceNumber">The trace number</param>
        /// <returns>An index into SignalInfo for the given trace (see also SignalInfo.SignalList)</returns>
        /// <remarks>
        /// signum = index into SignalInfo.SIGNAL_STRUCTURE, signalData = index into SignalInfo.SIGNAL_STRUCTURE + 8
        /// </remarks>
        public int GetMonitorSignalIndex(int traceNumber)
        {
            // GetMonitorTraceType rejects out-of-range numbers first, so the default branch is
            // only reached if the enum has other members.
            switch( GetMonitorTraceType( traceNumber ) ) {
                case TraceBase.TraceDataType.ChromTrace:
                    // return the SignalInfo list index of the signal data
                    return SignalSupport.GetUniqueMonitorTraceSignalIndex(
                            TraceBase.TraceDataType.ChromTrace, traceNumber, this.NumberOfCells);
                case TraceBase.TraceDataType.AuxTrace:
                    // return the SignalInfo list index of the signal data
                    return SignalSupport.GetUniqueMonitorTraceSignalIndex(
                            TraceBase.TraceDataType.AuxTrace, traceNumber - this.NumChromTraces, this.NumberOfCells);
                default:
                    throw( new RCFatalException(new ArgumentOutOfRangeException("traceNumber")) );
            }
        }

        /// <summary>
        /// Returns the Signal ID string that is associated with a particular trace number.
        /// This should match 'SignalID' attribute of the ICPNN 'Signal' key associated with the specified 'TraceNumber'.
        /// </summary>
        /// <param name="traceNumber">The chrom or monitor signal trace number</param>
        /// <returns>The signal id</returns>
        public string GetMonitorSignalID( int traceNumber )
        {
            string signalID;
            switch( GetMonitorTraceType( traceNumber ) ) {
                case TraceBase.TraceDataType.ChromTrace:
                    // A chromatogram trace keeps the same number in the monitor range, so it is
                    // passed through unchanged.
                    signalID = GetChromatogramSignalID( traceNumber );
                    break;
                case TraceBase.TraceDataType.AuxTrace:
                    signalID = GetAuxSignalID( traceNumber - this.NumChromTraces );
                    break;
                default:
                    DecadeLogger.Debug( "Unknown TraceType" );
                    throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
            }
            DecadeLogger.Debug( string.Format( "[GetMonitorSignalID] traceNumber={0}, signalID={1}", traceNumber, signalID ) );
            return signalID;
        }

        /// <summary>
        /// Returns a trace name for a given chromatogram or monitor trace.
        /// </summary>
        /// <param name="traceNumber">The 1-based chrom or aux trace number to return a name for.</param>
        /// <returns>The trace name.</returns>
        public string GetMonitorTraceName( int traceNumber )
        {
            string traceName;
            //check recieved chrom or aux.
            switch( GetMonitorTraceType( traceNumber ) ) {
                case TraceBase.TraceDataType.ChromTrace:
                    traceName = GetChromatogramTraceName( traceNumber );
                    break;
                case TraceBase.TraceDataType.AuxTrace:
                    traceName = GetAuxTraceName( traceNumber - this.NumChromTraces );
                    break;
                default:
                    throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
            }
            DecadeLogger.Debug( string.Format( "[GetMonitorTraceName] traceNumber={0}, traceName={1}", traceNumber, traceName ) );
            return traceName;
        }

        /// <summary>
        /// Gets the Y axis title for a given trace.
        /// </summary>
        /// <param name="traceNumber">The trace.</param>
        /// <returns>The Y axis title of the specified trace.</returns>
        public string GetMonitorYAxisTitle( int traceNumber )
        {
            switch( GetMonitorTraceType( traceNumber ) ) {
                case TraceBase.TraceDataType.ChromTrace:
                    return GetChromatogramYAxisTitle( traceNumber );
                case TraceBase.TraceDataType.AuxTrace:
                    return GetAuxYAxisTitle( traceNumber - this.NumChromTraces );
                default:
                    throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
            }
        }

        /// <summary>
        /// Gets a multiplier value for the Y-axis of the given trace number. CURRENTLY ALWAYS returns 1.0
        /// </summary>
        /// <param name="traceNumber">The trace number.</param>
        /// <returns>Returns 1.0 - always for a multiplier to the Y-axis value</returns>
        public double GetMonitorYAxisMultiplier( int traceNumber )
        {
            switch( GetMonitorTraceType( traceNumber ) ) {
                case TraceBase.TraceDataType.ChromTrace:
                    return GetChromatogramYAxisMultiplier( traceNumber );
                case TraceBase.TraceDataType.AuxTrace:
                    return GetAuxYAxisMultiplier( traceNumber - this.NumChromTraces );
                default:
                    throw (new RCFatalException(new ArgumentOutOfRangeException("traceNumber")));
            }
        }

        #region Copy
        /// <summary>
        /// Copies a configuration object into this configuration object.
        /// </summary>
        /// <param name="configurationObject">configurationObject</param>
        public void CopyFrom(ConfigurationObject configurationObject)
        {
            this.VersionNumber = configurationObject.VersionNumber;
            this.DeviceType = configurationObject.DeviceType;
            this.DeviceFullType = configurationObject.DeviceFullType;
            this.DeviceName = configurationObject.DeviceName;
            this.DevicePositionID = configurationObject.DevicePositionID;
            // The connection info is rebuilt from the source rather than shared, so later edits to
            // Address, COMPort or Port on either object go through separate ConnectionInfo
            // instances.
            this.ConnectionInfo = new DEliteConnectionInfo( configurationObject.ConnectionInfo );
            this.DetectorSerialNumber = configurationObject.DetectorSerialNumber;
            this.ControlBoardSerialNumber = configurationObject.ControlBoardSerialNumber;
            this.SensorBoardSerialNumber = configurationObject.SensorBoardSerialNumber;
            this.Vendor = configurationObject.Vendor;
            this.PartNumber = configurationObject.PartNumber;
            this.FirmwareChksum = configurationObject.FirmwareChksum;
            this.BootVersion = configurationObject.BootVersion;
            this.FirmwareRev = configurationObject.FirmwareRev;
            this.ResourceId = configurationObject.ResourceId;
            this.ElValcoValve = configurationObject.ElValcoValve;
            // Setting NumberOfCells before the unit arrays are copied matters: a changed count
            // resizes both unit arrays, so it must happen before CopyTo fills them.
            this.NumberOfCells = configurationObject.NumberOfCells;
            this.NumberOfBoards = configurationObject.NumberOfBoards;
            this.CRCCheck = configurationObject.CRCCheck;
            this.ShowValve = configurationObject.ShowValve;
            this.ShowOutpus = configurationObject.ShowOutpus;
            // CopyTo writes into this object's existing arrays, which NumberOfCells (set above)
            // sized from the source's count. This only works when the source arrays are no longer
            // than that count, or an ArgumentException is thrown. Longer target arrays keep their
            // old tail values.
            configurationObject.UncompICUnits.CopyTo( this.UncompICUnits, 0 );
            configurationObject.ICUnits.CopyTo( this.ICUnits, 0 );
        }
        #endregion
        #endregion Public methods
    }
}
