/*
 * Multi-binding converter that picks a 64 x 64 image for a status icon from per-device icon
 * objects. values[0] is either an array of DecadeIconsObject, indexed by values[1], or a single
 * DecadeIconsObjectMinimal, and the converter parameter names which icon to return. Anything it
 * cannot match yields null, and conversion back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class IconToImageSourceConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] is DecadeIconsObject[])
            {
                // Without a second binding value the first entry is used; for two objects,
                // values[1] = 1 and parameter "mode", the result is the second object's Icon_Mode.
                int index = 0;
                if (values.Length > 1)
                {
                    index = System.Convert.ToInt32(values[1]);
                }
                DecadeIconsObject[] dios = values[0] as DecadeIconsObject[];
                // An index at or beyond the array length skips this block and reaches the final
                // return of null.
                if (dios != null && dios.Length > index)
                {
                    if (parameter is string iconName)
                    {
                        switch (iconName)
                        {
                            case "oven":
                                return dios[index].GetImageSourceFromIcon(dios[index].Icon_Temperature, 64, 64);
                            case "uncomp":
                                return dios[index].GetImageSourceFromIcon(dios[index].Icon_Cell, 64, 64);
                            case "mode":
                                return dios[index].GetImageSourceFromIcon(dios[index].Icon_Mode, 64, 64);
                            case "ic":
                                return dios[index].GetImageSourceFromIcon(dios[index].Icon_Acqui, 64, 64);
                        }
                    }
                    return null;
                }
            }
            else if (values[0] is DecadeIconsObjectMinimal)
            {
                DecadeIconsObjectMinimal dio = values[0] as DecadeIconsObjectMinimal;
                if (dio != null)
                {
                    if (parameter is string iconName)
                    {
                        // The minimal object only knows the oven and uncomp icons; mode and ic
                        // return null here.
                        switch (iconName)
                        {
                            case "oven":
                                return dio.GetImageSourceFromIcon(dio.Icon_Temperature, 64, 64);
                            case "uncomp":
                                return dio.GetImageSourceFromIcon(dio.Icon_Cell, 64, 64);
                        }
                    }
                    return null;
                }
            }
            return null;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
