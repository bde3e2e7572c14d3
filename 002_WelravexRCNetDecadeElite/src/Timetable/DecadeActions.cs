/*
 * Builds the lists of timetable actions, each an ActionProperties with its ID, label, value type,
 * allowed values and unit, and converts entry values to typed values. GetDecadeAllActions returns
 * every action. The DC and pulse builders choose their range tables by isRoxy and add the valve
 * and digital-output actions only when isCell1 is set. Validator matches entries to these lists by
 * ActionID, and DecadeTimetableInterpreter switches on the same ID constants, so an ID string must
 * stay identical in both places.
 */
using static Welravex.RCNet.DecadeElite.MethodDataObject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welravex.RCNet.DecadeElite.Timetable
{
    internal class DecadeActions
    {
        /// <summary>
        /// These ID strings are stored as ActionID and compared by exact, case-sensitive equality
        /// in Validator and in the interpreter switch, so renaming one changes which timetable
        /// entries validate and convert.
        /// </summary>
        public const string sensorRange = "SensorRange";
        public const string sensorRangeUnit = "µA";
        public const string sensorFilter = "SensorFilter";
        public const string sensorFilterUnit = "Hz";
        public const string sensorOffset = "SensorOffset";
        public const string sensorOffsetUnit = "%";
        public const string sensorECell = "SensorECell";
        public const string sensorECellUnit = "V";
        public const string sensorAutozero = "SensorAutozero";
        public const string valvePosition = "ValvePosition";
        public const string sensorOutputAux1 = "SensorOutputAux1";
        public const string sensorOutputAux2 = "SensorOutputAux2";
        public const string sensorOutputAux3 = "SensorOutputAux3";
        public const string sensorOutputAux4 = "SensorOutputAux4";
        public const string sensorOutputRelay1 = "SensorOutputRelay1";
        public const string sensorOutputRelay2 = "SensorOutputRelay2";

        /// <summary>
        /// The ActionProperties constructor keeps the list reference it is given, so every action
        /// built from these static lists shares one instance, and element 0 ("Load", "Active")
        /// becomes each DefaultValue.
        /// </summary>
        private static List<string> listValvePosition = new List<string> { "Load", "Inject" };
        private static List<string> listDigOutputs = new List<string> { "Active", "Inactive" };


        public static List<ActionProperties> GetDecadeAllActions()
        {
            // An empty source collection makes the ActionProperties list constructor throw, and
            // the first range in the table becomes the action's default value.
            var ranges = CellDataObject.AllRanges.ToList();
            // The decimal point is swapped for the current culture's separator, so "0.5" becomes
            // "0,5 Hz" under a comma culture, and Validator's exact choice match then expects that
            // culture-specific text.
            var filters = CellDataObject.Filters.Select(filter => filter.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) + " Hz").ToList();
            var offsets = CellDataObject.Offsets.Select(offset => offset + " %").ToList();
            List<ActionProperties> actionProperties = new List<ActionProperties>();
            actionProperties.Add(new ActionProperties(sensorRange, "Sensor range", ActionProperties.EValueType.ChoiceValue, ranges, sensorRangeUnit));
            actionProperties.Add(new ActionProperties(sensorFilter, "Sensor filter", ActionProperties.EValueType.ChoiceValue, filters, sensorFilterUnit));
            actionProperties.Add(new ActionProperties(sensorOffset, "Sensor offset", ActionProperties.EValueType.ChoiceValue, offsets, "%"));
            // The Range constructor sets DefaultValue to the range minimum, and DecimalDigits = 2
            // matches the two decimals that DecadeTimetableInterpreter produces for this ID.
            actionProperties.Add(new ActionProperties(sensorECell, "Sensor E Cell", ActionProperties.EValueType.FloatValue, new Range(CellDataObject.MINPOTENTIAL, CellDataObject.MAXPOTENTIAL), "V") { DecimalDigits = 2 });
            actionProperties.Add(new ActionProperties(valvePosition, "Valve position", ActionProperties.EValueType.ChoiceValue, listValvePosition));
            // Built with the two-argument constructor, so ValueType is NoValue and Validator
            // accepts any value for it.
            actionProperties.Add(new ActionProperties(sensorAutozero, "Sensor autozero"));
            actionProperties.Add(new ActionProperties(sensorOutputAux1, "Sensor output aux 1", ActionProperties.EValueType.ChoiceValue, listDigOutputs));
            actionProperties.Add(new ActionProperties(sensorOutputAux2, "Sensor output aux 2", ActionProperties.EValueType.ChoiceValue, listDigOutputs));
            actionProperties.Add(new ActionProperties(sensorOutputAux3, "Sensor output aux 3", ActionProperties.EValueType.ChoiceValue, listDigOutputs));
            actionProperties.Add(new ActionProperties(sensorOutputAux4, "Sensor output aux 4", ActionProperties.EValueType.ChoiceValue, listDigOutputs));
            actionProperties.Add(new ActionProperties(sensorOutputRelay1, "Sensor output relay 1", ActionProperties.EValueType.ChoiceValue, listDigOutputs));
            actionProperties.Add(new ActionProperties(sensorOutputRelay2, "Sensor output relay 2", ActionProperties.EValueType.ChoiceValue, listDigOutputs));

            return actionProperties;
        }

        /// <summary>
        /// The resulting order is range, offset, E cell and autozero, then valve and outputs for
        /// cell 1; hasValve is consulted only inside the isCell1 branch.
        /// </summary>
        public static ActionProperties[] GetDecadeDCActions(bool hasValve = true, bool isCell1 = true, bool isRoxy = false)
        {
            var ranges = isRoxy ? CellDataObject.ROXYDCRanges.ToList() : CellDataObject.DCRanges.ToList();
            double minEcell = isRoxy ? CellDataObject.ROXYMINPOTENTIAL : CellDataObject.MINPOTENTIAL;
            double maxEcell = isRoxy ? CellDataObject.ROXYMAXPOTENTIAL : CellDataObject.MAXPOTENTIAL;
            var filters = CellDataObject.Filters.Select(filter => filter.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) + " Hz").ToList();

            var offsets = CellDataObject.Offsets.Select(offset => offset + " %").ToList();
            List<ActionProperties> ap = new List<ActionProperties>
            {
                new ActionProperties(sensorRange, "Sensor range", ActionProperties.EValueType.ChoiceValue, ranges, sensorRangeUnit),
                new ActionProperties(sensorOffset, "Sensor offset", ActionProperties.EValueType.ChoiceValue, offsets, "%"),
                new ActionProperties(sensorECell, "Sensor E Cell", ActionProperties.EValueType.FloatValue, new Range(minEcell, maxEcell), "V") { DecimalDigits = 2 },
                new ActionProperties(sensorAutozero, "Sensor autozero")
            };
            // Without isCell1, the valve and all six output actions are left out whatever hasValve
            // says.
            if (isCell1)
            {
                if (hasValve)
                    ap.Add(new ActionProperties(valvePosition, "Valve position", ActionProperties.EValueType.ChoiceValue, listValvePosition));
                ap = ap.Concat(new List<ActionProperties> {
                    new ActionProperties(sensorOutputAux1, "Sensor output aux 1", ActionProperties.EValueType.ChoiceValue, listDigOutputs),
                    new ActionProperties(sensorOutputAux2, "Sensor output aux 2", ActionProperties.EValueType.ChoiceValue, listDigOutputs),
                    new ActionProperties(sensorOutputAux3, "Sensor output aux 3", ActionProperties.EValueType.ChoiceValue, listDigOutputs),
                    new ActionProperties(sensorOutputAux4, "Sensor output aux 4", ActionProperties.EValueType.ChoiceValue, listDigOutputs),
                    new ActionProperties(sensorOutputRelay1, "Sensor output relay 1", ActionProperties.EValueType.ChoiceValue, listDigOutputs),
                    new ActionProperties(sensorOutputRelay2, "Sensor output relay 2", ActionProperties.EValueType.ChoiceValue, listDigOutputs)
                }).ToList();
            }

            return ap.ToArray();
        }

        /// <summary>
        /// Differs from the DC list in having a filter action from PulseFilters and no E-cell
        /// action; isRoxy changes only the range table here.
        /// </summary>
        public static ActionProperties[] GetDecadePulseActions(bool hasValve = true, bool isCell1 = true, bool isRoxy = false)
        {
            var ranges = isRoxy ? CellDataObject.ROXYPulseRanges.ToList() : CellDataObject.PulseRanges.ToList();
            var filters = CellDataObject.PulseFilters.Select(filter => filter.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) + " Hz").ToList();
            var offsets = CellDataObject.Offsets.Select(offset => offset + " %").ToList();
            List<ActionProperties> ap = new List<ActionProperties>
            {
                new ActionProperties(sensorRange, "Sensor range", ActionProperties.EValueType.ChoiceValue, ranges, sensorRangeUnit),
                new ActionProperties(sensorFilter, "Sensor filter", ActionProperties.EValueType.ChoiceValue, filters, sensorFilterUnit),
                new ActionProperties(sensorOffset, "Sensor offset", ActionProperties.EValueType.ChoiceValue, offsets, "%"),
                new ActionProperties(sensorAutozero, "Sensor autozero")
            };
            if (isCell1)
            {
                if (hasValve)
                    ap.Add(new ActionProperties(valvePosition, "Valve position", ActionProperties.EValueType.ChoiceValue, listValvePosition));
                ap = ap.Concat(new List<ActionProperties> {
                    new ActionProperties(sensorOutputAux1, "Sensor output aux 1", ActionProperties.EValueType.ChoiceValue, listDigOutputs),
                    new ActionProperties(sensorOutputAux2, "Sensor output aux 2", ActionProperties.EValueType.ChoiceValue, listDigOutputs),
                    new ActionProperties(sensorOutputAux3, "Sensor output aux 3", ActionProperties.EValueType.ChoiceValue, listDigOutputs),
                    new ActionProperties(sensorOutputAux4, "Sensor output aux 4", ActionProperties.EValueType.ChoiceValue, listDigOutputs),
                    new ActionProperties(sensorOutputRelay1, "Sensor output relay 1", ActionProperties.EValueType.ChoiceValue, listDigOutputs),
                    new ActionProperties(sensorOutputRelay2, "Sensor output relay 2", ActionProperties.EValueType.ChoiceValue, listDigOutputs)
                }).ToList();
            }

            return ap.ToArray();
        }

        public static object DecadeTimetableInterpreter(string actionID, object actionValue, bool isCell1 = true)
        {
            switch (actionID)
            {
                case sensorECell:
                    // A double such as 0.5 becomes "0.50" in the current culture; a string
                    // argument is not IFormattable, so it is passed through unchanged via
                    // ToString.
                    return string.Format("{0:F2}", actionValue);
                // Only the exact text "Load" maps to 0; any other value, including "load", maps to
                // 1.
                case valvePosition:return actionValue.ToString() == "Load" ? 0 : 1;
                case sensorOutputAux1:
                case sensorOutputAux2:
                case sensorOutputAux3:
                case sensorOutputAux4:
                case sensorOutputRelay1:
                case sensorOutputRelay2:
                    // Returns a bool that is true only for exact "Active", so "Inactive" and any
                    // misspelling both give false.
                    return actionValue.ToString() == "Active";
                
            }
            // Every other ID, autozero included, goes back as text; a null actionValue throws
            // here.
            return actionValue.ToString();
        }
    }
}
