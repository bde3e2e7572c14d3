/*
 * Turns an enum type into a list of name and value pairs, for use as a display source such as a
 * combo box.
 */
using System;
using System.Collections.Generic;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class EnumDisplayHelper<T> 
    {
        private EnumDisplayHelper(string displayName, T value) 
        {
            DisplayName = displayName;
            Value = value;
        }

        public string DisplayName { get; private set; }

        public T Value { get; private set; }

        public static IEnumerable<EnumDisplayHelper<T>> CreateAllEntries() 
        {
            var retVal = new List<EnumDisplayHelper<T>>();
            // T is not constrained, so a type that is not an enum makes Enum.GetNames throw an
            // ArgumentException.
            var names = Enum.GetNames(typeof(T));
            var values = Enum.GetValues(typeof(T));
            // Names and values are paired by position, as both Enum methods list members in the
            // same order; each call builds a new list.
            for (var offset = 0; offset < values.Length; ++offset)
                retVal.Add(new EnumDisplayHelper<T>(names[offset], (T)values.GetValue(offset)));
            return retVal;
        }
    }
}
