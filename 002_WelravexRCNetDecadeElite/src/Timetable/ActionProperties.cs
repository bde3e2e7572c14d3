using System;
using System.Collections.Generic;

namespace Welravex.RCNet.DecadeElite.Timetable
{
    /// <summary>
    /// Plain description of one action: its ID, label, value kind, allowed values and default.
    /// </summary>
    public class ActionProperties //vlastnosti akci, jednoduché pouzdro na data, vzdy se poskytuje jako hodnota otypovatelna
                                  // ovsem to je jen teoreticky, v praxi pouze retezce a cisla formatu double
    {
        public string ActionID { get; private set; }
        public string DisplayName { get; private set; }
        public EValueType ValueType { get; private set; }
        public string DefaultValue { get;  private set; }
        public string Unit { get; private set; }            //the unit, in which the value is given
        /// <summary>
        /// -1 means no limit on displayed decimals. The E cell actions set 2.
        /// </summary>
        public int DecimalDigits { get; set; }             //hlidat presnost vypisu hodnot maximalne do -1 = vsechny, do 0 jen cele, 1 jeno na 1 desetinne mista, atd
        public Range ValueRange { get; private set; }
        public List<string> ValueList{ get; private set; }
       
 
        public enum EValueType
        {
            NoValue = 0,
            StringValue = 1,
            IntegerValue = 2,
            FloatValue = 3,
            ChoiceValue = 4, //hodnota z vycetu daneho konstruktorem hodnotou typu List<string>
            IntChoiceValue = 5
        };


   
        public ActionProperties(string id, string guiName)
        {
            ActionID = id;
            DisplayName = guiName;
            ValueType = EValueType.NoValue;
            // Actions without a value get an empty 0..0 range.
            ValueRange = new Range( 0, 0);
            ValueList = null;
            DefaultValue = null;
            Unit = null;
            DecimalDigits = -1;
        }

        public ActionProperties(string id, string guiName, EValueType valueType, string defaultValue)
        {
            ActionID = id;
            DisplayName = guiName;
            ValueType = valueType;
            // A typed value with no limits: the range spans the whole double domain.
            ValueRange = new Range(double.MinValue, double.MaxValue);
            ValueList = null;
            DefaultValue = defaultValue;
            Unit = null;
            DecimalDigits = -1;
        }


        public ActionProperties(string id, string guiName, EValueType valueType, Range range, string unit)
        {
            ActionID = id;
            DisplayName = guiName;
            ValueType = valueType;
            ValueRange = range;
            ValueList = null;
            // The default is the range minimum formatted with the current culture.
            DefaultValue = range.Minimum.ToString();
            Unit = unit;
            DecimalDigits = -1;
        }

        public ActionProperties(string id, string guiName, EValueType valueType, List<string> values, string unit = null)
        {
            ActionID = id;
            DisplayName = guiName;
            ValueType = valueType;
            // This line runs before the null check, so a null list throws NullReferenceException
            // rather than the message below. The range covers the indices 0..Count-1.
            ValueRange = new Range(0, values.Count - 1);
            if (values == null || values.Count == 0)
                throw new Exception("ActionProperties values must have at least one value!");
            ValueList = values;
            // The first choice in the list is the default.
            DefaultValue = values[0];
            Unit = unit;
            DecimalDigits = -1;
        }
    }
}
