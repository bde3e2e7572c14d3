/*
 * Builds a label from a name given as the converter parameter and a zero-based index, numbering it
 * only when the bound list has more than one entry.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Effects;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class TextCellIndexConverter : IMultiValueConverter
    {
        /// <summary>
        /// need 2 parameters
        /// 0 the index
        /// 1 index list located
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = string.Empty;
            int index = values[0] == null ? 0 : (int)values[0];
            string pName = parameter.ToString();

            if (values[1] != null && values[1] is Array)
            {
                var entries = values[1] as Array;                
                // Example: parameter "Cell" with index 1 and three entries gives "Cell 2", and
                // with one entry it gives an empty string; any other name, such as "Detector",
                // stays unnumbered when there is only one entry.
                if (pName != "Cell") result = pName;
                if (entries != null && entries.Length > 1)  result = string.Format("{0} {1}", pName, index + 1);
            }
            else
            {
                if (pName != "Cell") result = pName;
            }            
            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion runs only one way, so bindings using this converter must be one-way.
            throw new NotImplementedException();
        }
        
    }
}
