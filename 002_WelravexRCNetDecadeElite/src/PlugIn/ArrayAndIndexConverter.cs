/*
 * Picks one element out of a bound array for display, using the binding's first value as the index
 * and the converter parameter to choose which array type to read and what to return. Each branch
 * falls back to a fixed default when the array is missing, has the wrong element type or is
 * shorter than the index, so a short list never makes the binding throw.
 */
using System;
using System.Windows.Data;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class ArrayAndIndexConverter : IMultiValueConverter
    {
        /// <summary>
        /// Need up to 3 values, the parameter gives the return type
        /// 0 index
        /// 1 list of values
        /// 2 list of flags (mode only)
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {            
            // The parameter must be non-null; a selector matching no case reaches the final return
            // and yields null.
            string type = parameter.ToString();
            // A null index counts as position 0; a boxed value that is not an int fails the cast.
            int index = values[0] == null ? 0 : (int)values[0];
            switch (type)
            {
                case "double":
                    var data = values[1] as double[];
                    return data != null && data.Length > index ? data[index] : 0.0;
                case "string":
                    var str = values[1] as string[];
                    if (str == null || str.Length <= index)
                        return string.Empty;

                    return str[index];
                case "visibility":
                    var visible = values[1] as bool[];
                    return visible != null && visible.Length > index && visible[index] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                case "mode":
                    var modeStr = values[1] as string[];
                    var modeBool = values[2] as bool[];
                    if (modeStr == null || modeBool == null || modeStr.Length <= index || modeBool.Length <= index)
                        return "DC";
                    // Example: "Pulse" with flag true gives "Pulse 2", with false "Pulse 1"; "DC"
                    // ignores the flag and gives "DC" followed by a space.
                    return string.Format(
                        "{0} {1}", 
                        modeStr[index], 
                        modeStr[index] == "DC" ? "" : modeBool[index]? "2": "1");
                case "mode_initials":
                    var modeStr2 = values[1] as string[];
                    var modeBool2 = values[2] as bool[];
                    if (modeStr2 == null || modeBool2 == null || modeStr2.Length <= index || modeBool2.Length <= index)
                        return "D";
                    return string.Format("{0}", modeStr2[index] == "DC" ? "D" : modeBool2[index] ? "I":"P");
                case "units":
                    var unitStr = values[1] as string[];                    
                    if (unitStr == null || unitStr.Length <= index)
                        return "nA";
                    return unitStr[index];
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion runs only one way, so bindings using this converter must be one-way.
            throw new NotImplementedException();
        }
        
    }
}
