using System;
using Welravex.RCNet.DecadeElite.Properties;
using Welravex.RCNet.DecadeElite.Helper;
using System.Collections.Generic;
using System.Reflection;

namespace Welravex.RCNet.DecadeElite.Attributes
{
    /// <summary>
    /// Common lookup methods for Attributes
    /// </summary>
    static class AttributeHelper
    {
        /// <summary>
        /// Gets a specific custom attribute from a member
        /// </summary>
        public static bool GetCustomAttribute<P,T>(this P attributeProvider, out T attribute)
            where P : ICustomAttributeProvider
            where T : Attribute
        {
            // inherit is true, so attributes declared on base members are found as well; when
            // several are found, only the first is used.
            var results = attributeProvider.GetCustomAttributes(typeof(T), true);
            if (results.Length > 0)
                attribute = (T)results[0];
            else
                attribute = null;

            // Reports whether the out value is non-null; it is false when no matching attribute
            // exists.
            return attribute != null;
        }

        /// <summary>
        /// Checks if a member has a specific custom attribute
        /// </summary>
        public static bool HasCustomAttribute<P>(this P attributeProvider, Type attribute)
            where P : ICustomAttributeProvider
        {
            return attributeProvider.IsDefined(attribute, true);
        }
    }

    /// <summary>
    /// Indicates the parameter is a 'virtual' parameter that holds the resource instance index 
    /// (only needed for resource instance element parameters).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = false)]
    public class DriverResourceIgnoreAttribute : System.Attribute
    {
        /// <summary>
        /// Indicates the parameter is a 'virtual' parameter that holds the resource instance index 
        /// (only needed for resource instance element parameters).
        /// </summary>
        public DriverResourceIgnoreAttribute()
        {}
    }

    /// <summary>Defines the name used for the UI</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property, AllowMultiple = false)]
    public class NameAttribute : System.Attribute
    {
        private string name;

        /// <summary>Sets the name to the resource string of the given ID</summary>
        public NameAttribute(string resourceId)
        {
            // ResourceManager returns null for an unknown id, so Name can be null.
            name = Resources.ResourceManager.GetString(resourceId);
        }

        /// <summary>
        /// returns the resource string of the resourceId supplied in the constructor.
        /// </summary>
        public string Name { get { return name; } }
        
    }

    /// <summary>Defines a valid range to setting the associated parameter.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class LimitAttribute : Attribute
    {
        /// <summary> Defines the limit range as integers</summary>
        public LimitAttribute(int min, int max)
        {
            // The bounds are stored boxed as int or double, depending on which constructor the
            // declaration picked; readers must unbox to that same type.
            MinValue = min;
            MaxValue = max;
        }
        /// <summary> Defines the limit range as doubles</summary>
        public LimitAttribute(double min, double max)
        {
            MinValue = min;
            MaxValue = max;
        }
        /// <summary>Returns min value object</summary>
        public object MinValue { get; private set; }
        /// <summary>returns max value object</summary>
        public object MaxValue { get; private set; }
    }

    /// <summary>Defines the formatting properties on some numeric parameters.</summary>
    [AttributeUsage( AttributeTargets.Property, AllowMultiple=false)]
    public class FormattingAttribute : System.Attribute
    {
        /// <summary>Sets the Increment to the given value and the precision (number of digits) to 0</summary>
        public FormattingAttribute(int increment)
        {
            // An int increment always means whole numbers, so the number of decimal places is
            // fixed at 0.
            Increment = increment;
            DecimalPlaces = 0;
        }
        /// <summary>Sets the Increment and precision (number of digits after the decimal point) to the given values.</summary>
        public FormattingAttribute(double increment, int decimalPlaces)
        {
            Increment = increment;
            DecimalPlaces = decimalPlaces;
        }
        /// <summary> Returns the Increment</summary>
        public double Increment { get; private set; }
        /// <summary> Returns the precision (number of digits after the decimal points) </summary>
        public int DecimalPlaces { get; private set; }
    }

    /// <summary>
    /// Defines the possible units for other parameters
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class UnitAttribute : Attribute
    {
        /// <summary>
        /// Defines the possible units for other parameters
        /// </summary>
        public UnitAttribute(string resourceId)
        {
            // An unknown resource id gives a null Unit.
            Unit = Resources.ResourceManager.GetString(resourceId);
        }
        /// <summary>Return units.</summary>
        public string Unit { get; private set; }
    }

    /// <summary> Map to identify valid parameters that may appear with a given command.</summary>
    [AttributeUsage(AttributeTargets.Property)] //not AllowMultiple
    public class ModesAttribute : Attribute
    {
        /// <summary>Return modes.</summary>
        public string[] Modes { get; private set; }

        /// <summary>
        /// ModesAttribute is not AllowMultiple by default; one list of modes per property.
        /// </summary>
        public ModesAttribute(params string[] modes)
        {
            Modes = modes;
        }
    }

    /// <summary>Defines a default value for the associated parameter</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DefaultValueAttribute : Attribute
    {
        /// <summary>Default integer parameter value.</summary>
        public DefaultValueAttribute(int defaultValue)
        {
            // Default is boxed as the constructor's own type; for example, 1 is stored as int, not
            // double.
            Default = defaultValue;
        }

        /// <summary>Default double parameter value.</summary>
        public DefaultValueAttribute(double defaultValue)
        {
            Default = defaultValue;
        }

        /// <summary>Default bool parameter value.</summary>
        public DefaultValueAttribute(bool defaultValue)
        {
            Default = defaultValue;
        }

        /// <summary>Default string parameter value.</summary>
        public DefaultValueAttribute(string defaultValue)
        {
            Default = defaultValue;
        }

        /// <summary>Returns the default value</summary>
        public object Default { get; private set; }

    }

    /// <summary>
    /// Defines the parameter as containing one or more ';' delimited values, 
    /// or where delimiter is supplied, those delimited values.  
    /// The PossibleValue list is a list of Individual values (not sets) that can be used in the method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PossibleValuesAttribute : Attribute
    {
        /// <summary>
        /// Values are kept boxed; a copy is returned on every read.
        /// </summary>
        private readonly List<object> possibleValues = new List<object>();

        /// <summary>Supports lists of void, int, double or string.</summary>
        public PossibleValuesAttribute(params int[] possibleValues)
            : this((Array)possibleValues)
        {}

        /// <summary>Supports lists of void, int, double or string.</summary>
        public PossibleValuesAttribute(double[] possibleValues)
            : this((Array)possibleValues)
        {}

        /// <summary>Supports lists of void, int, double or string.</summary>
        public PossibleValuesAttribute(string[] possibleValues, char[] delimiter = null)
        {
            // The string constructor defaults to ";"; the int and double constructors leave
            // Delimiter null.
            Delimiter = delimiter ?? ";".ToCharArray();
            this.possibleValues.AddRange(possibleValues.ArrayToObjArray());
        }

        /// <summary>Method for generalization.</summary>
        private PossibleValuesAttribute(Array possibleValues)
        {
            // Numeric arrays are boxed element by element into the shared list.
            this.possibleValues.AddRange(possibleValues.ArrayToObjArray());
        }

        /// <summary> Returns possible values object</summary>
        public object[] PossibleValues
        {
            get { return possibleValues.ToArray(); }
        }

        /// <summary>
        /// String array where every n value must be parsable with respect to
        /// the associated output parameter.
        /// </summary>
        public char[] Delimiter { get; private set; }
    }

    /// <summary>
    /// A decorator attribute used to further delimit how a specific command with respect to the associated RCNet interface
    /// method.
    /// </summary>
    /// <remarks>
    /// "Required" is implied unless this atttribute specified it as Optional.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class QualifierAttribute : Attribute
    {
        /// <summary>Used to decorate properties of serializable commands</summary>
        public QualifierAttribute(bool optional = false, bool unique = true)
        {
            // Both defaults together mean required and unique.
            Optional = optional;
            Unique = unique;
        }

        /// <summary>Property defined as optional</summary>
        public bool Optional { get; private set; }

        /// <summary>Property defined as unique</summary>
        public bool Unique { get; private set; }
    }

    /// <summary>
    /// The HideFromReportAttribute may be associated with commands that can have optional parameter types to indicate whether the
    /// associated command should be included in the Report of Methods.  If the attribute is not
    /// associated with the RCNet interface method, the command will be included in the report of methods.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = false)]
    public class HideFromReportAndAuditTrailAttribute : Attribute
    {
        /// <summary>Hide attribute from User interface</summary>
        public HideFromReportAndAuditTrailAttribute()
        {
        }
    }

    /// <summary>Defines the named parameters who's initial value can be modified using the Method menu.</summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
    public class ParameterDirectionAttribute : Attribute
    {
        /// <summary>Indicates if this property contains input, output or optional or any flag combination of the enum</summary>
        [Flags]
        public enum DirectionFlag
        {
            /// <summary>In</summary>
            In = 1,
            /// <summary>Out. Unused</summary>
            Out = 4,
            /// <summary>Optional</summary>
            Optional = 8
        }

        /// <summary>Initializes a new instance of the ParameterDirectionAttribute class with the specified direction.</summary>
        public ParameterDirectionAttribute(DirectionFlag directionFlag)
        {
            // The flags can be combined; for example, In | Optional gives 9.
            Direction = directionFlag;
        }
        /// <summary> Returns In / Out direction.</summary>
        public DirectionFlag Direction { get; private set; }
    }
}
