/*
 * Checks timetable entries against a list of ActionProperties. Validate walks the entries in
 * order, uses the first action whose ActionID matches, and stops at the first error. It returns
 * that message, or null when every entry passes. ValidateAction checks a single value according to
 * its action's ValueType.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Welravex.RCNet.DecadeElite.Timetable
{
    public class Validator
    {
        public static string Validate(IEnumerable<ActionProperties> actions, IEnumerable<TimeTableEntry> timeTable)
        {
            int actionNumber = 0;
            string errorStatus = null;

            foreach (var ttEntry in timeTable)
            {
                actionNumber++;
                try
                {
                    bool founded = false;
                    foreach (var action in actions)
                        if (action.ActionID == ttEntry.Action)
                        {
                            // A non-null result ends the loop, so later entries are never checked.
                            errorStatus = ValidateAction(action, ttEntry.ActionValue);
                            founded = true;
                            break;
                        }
                    if (!founded)
                        errorStatus = "action ID '" + ttEntry.Action + "' is not supported";
                }
                catch (Exception e)
                {
                    // Only an exception thrown during the check carries the 1-based step number;
                    // the other messages name no step.
                    errorStatus = "Error in time table step " + actionNumber + ": " + e.Message;
                }
                if (errorStatus != null)
                    break;

            }
            return errorStatus;
        }
        public static string ValidateAction(ActionProperties action, string value)
        {
            string errorStatus = null;

            // NoValue and StringValue clear this message below, so those types accept empty
            // values; the numeric branches replace it with their parse error.
            if (string.IsNullOrEmpty(value))
                errorStatus = "Value may not be empty";


            switch (action.ValueType)
            {
                case ActionProperties.EValueType.NoValue:
                case ActionProperties.EValueType.StringValue:
                    errorStatus = null; //nothing has to be checked
                    break;
                case ActionProperties.EValueType.IntegerValue:
                case ActionProperties.EValueType.IntChoiceValue:
                    int intValue;
                    if (!int.TryParse(value, out intValue))
                        errorStatus = "Invalid numeric format of action value";
                    else
                    {
                        Range range;
                        // The choice count bounds the index: a three-item ValueList allows 0 to 2,
                        // so "3" is out of range.
                        if (action.ValueType == ActionProperties.EValueType.IntChoiceValue)
                            range = new Range(0, action.ValueList.Count - 1);
                        else
                            range = action.ValueRange;

                        // The limit test and the message both use the chosen range.
                        if (range != null && (intValue < range.Minimum || intValue > range.Maximum))
                            errorStatus = "Value out of range [" + range.Minimum + " to " + range.Maximum + "]";
                    }
                    break;
                case ActionProperties.EValueType.FloatValue:
                    // Commas become points before the invariant parse: "0,75" gives 0.75, but
                    // "1,000.5" becomes "1.000.5" and fails.
                    value = value?.Replace(',', '.');
                    double doubleValue;
                    if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleValue))
                        errorStatus = "Invalid numeric format of action value";
                    else if (action.ValueRange != null && (doubleValue < action.ValueRange.Minimum || doubleValue > action.ValueRange.Maximum))
                        errorStatus = "Value out of range [" + action.ValueRange.Minimum + " to " + action.ValueRange.Maximum + "]";
                    break;
                case ActionProperties.EValueType.ChoiceValue:
                    bool founded = false;
                    // An exact, case-sensitive match against the listed texts, so "load" fails for
                    // the valve list.
                    foreach (var val in action.ValueList)
                        if (val == value)
                        {
                            founded = true;
                            break;
                        }
                    if (!founded)
                        errorStatus = "Action value is not allowed";
                    break;
            }
            return errorStatus;
        }
    }
}
