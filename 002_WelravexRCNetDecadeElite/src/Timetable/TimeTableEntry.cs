/*
 * A mutable timetable step: a due time in seconds, an action ID and a value. Entries sort by Time,
 * and two entries are equal when all three fields match. The copy constructor lets Processor keep
 * its own instances.
 */
using System;
using System.Collections.Generic;


namespace Welravex.RCNet.DecadeElite.Timetable
{
    public class TimeTableEntry : IComparable
    {
        public int Time { get; set; }
        public string Action { get; set; }
        public string ActionValue { get; set; }

        public TimeTableEntry()
        {
            Time = 0;
            Action = null;
            ActionValue = null;
        }

        public TimeTableEntry(TimeTableEntry rhs)
        {
            Time = rhs.Time;
            Action = rhs.Action;
            ActionValue = rhs.ActionValue;
        }

        public TimeTableEntry(int time, string action, string value)
        {
            Time = time;
            Action = action;
            ActionValue = value;
        }

        /// <summary>
        /// Time 10 against 4 gives 6, so the later entry sorts after; null sorts first, and any
        /// other type throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            var entry = obj as TimeTableEntry;
            if (entry != null)
                return (this.Time - entry.Time);
            else
                throw new Exception("Compared object is not a TimeTableEntry");
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || this.GetType() != obj.GetType())
                return false;

            TimeTableEntry ttEntry = (TimeTableEntry)obj;

            // The string fields use ordinal, case-sensitive comparison.
            if (Action != ttEntry.Action || ActionValue != ttEntry.ActionValue || Time != ttEntry.Time)
                return false;

            return true;
        }

        /// <summary>
        /// Hashes the same three fields that Equals compares, null strings included; changing a
        /// property after the entry goes into a hashed set breaks lookup.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = -2093778641;
            hashCode = hashCode * -1521134295 + Time.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Action);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ActionValue);
            return hashCode;
        }
    }
}
