/*
 * Multi-binding converter that decides whether a menu item is shown, driven by a parameter of the
 * form mode_cellNumber with an optional third part. For the cell modes values[0] is an array of
 * per-cell status strings; for the valve modes values[0] says whether a Valco valve exists and
 * values[1] whether the valve is in load position. Any exception inside the switch is swallowed,
 * leaving the item Collapsed.
 */
using Decade;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class MenuItemToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A parameter without an underscore leaves setup with one entry; reading setup[1] in
            // the cell modes then throws and the result is Collapsed.
            string[] setup = parameter.ToString().Split('_');
            string mode = setup[0];

            Visibility visibility = Visibility.Collapsed;
            try
            {
                int cellIndex;
                switch (mode)
                {
                    // The header is shown when there are at least two status strings; a null array
                    // counts as none.
                    case "header":
                        if ((values[0] as string[] ?? new string[0]).Length > 1)
                        {
                            visibility = Visibility.Visible;
                        }
                        break;
                    case "autozero":
                        if (setup[1] != null) cellIndex = (System.Convert.ToInt32(setup[1]) - 1); else cellIndex = 0;
                        // Example: for "autozero_2" with 3 status strings, cellIndex is 1 and 3 > 1, so
                        // the item is visible. "autozero_1_s" is visible when the array is null or
                        // has one entry.
                        if (((values[0] as string[]) == null && setup.Length > 2)
                            || (((values[0] as string[] ?? new string[0]).Length > cellIndex)
                            && ((setup.Length > 2 && (values[0] as string[] ?? new string[0]).Length <= 1)
                            || (setup.Length <= 2 && (values[0] as string[] ?? new string[0]).Length > 1))))
                        {
                            visibility = Visibility.Visible;
                        }
                        break;
                    // A third parameter part marks the single-cell variant, shown only when there
                    // are zero or one status strings; without it the item is shown only for two or
                    // more. Cell on additionally needs the cell's status to contain off, ignoring
                    // case; with ["On", "Off"], cellon_2 is visible and cellon_1 is not.
                    case "cellon":
                        if (setup[1] != null) cellIndex = (System.Convert.ToInt32(setup[1]) - 1); else cellIndex = 0;
                        if (((values[0] as string[]) == null && setup.Length > 2)
                            || (((values[0] as string[] ?? new string[0]).Length > cellIndex) && ((values[0] as string[] ?? new string[0])[cellIndex].ToLower().Contains("off"))
                            && ((setup.Length > 2 && (values[0] as string[] ?? new string[0]).Length <= 1)
                            || (setup.Length <= 2 && (values[0] as string[] ?? new string[0]).Length > 1))))
                        {
                            visibility = Visibility.Visible;
                        }
                        break;
                    // Cell off is the reverse test on the same string, and unlike cell on it has
                    // no case for a null status array, so the single-cell variant stays Collapsed
                    // then.
                    case "celloff":
                        if (setup[1] != null) cellIndex = (System.Convert.ToInt32(setup[1]) - 1); else cellIndex = 0;
                        if (((values[0] as string[] ?? new string[0]).Length > cellIndex) && !((values[0] as string[] ?? new string[0])[cellIndex].ToLower().Contains("off"))
                            && ((setup.Length > 2 && (values[0] as string[] ?? new string[0]).Length <= 1)
                            || (setup.Length <= 2 && (values[0] as string[] ?? new string[0]).Length > 1)))
                        {
                            visibility = Visibility.Visible;
                        }
                        break;
                    case "valveinject":
                        {
                            // An unset or null binding value counts as no valve; a null load flag
                            // counts as loading, so inject is offered. A non-bool value makes the
                            // cast throw, and the catch leaves the item Collapsed.
                            bool hasValcoValve = (values[0] == DependencyProperty.UnsetValue) ? false : (bool)(values[0] ?? false);
                            bool valveIsLoading = (bool)(values[1] ?? true);
                            if (hasValcoValve && valveIsLoading)
                            {
                                visibility = Visibility.Visible;
                            }
                        }
                        break;
                    case "valveload":
                        {
                            bool hasValcoValve = (values[0] == DependencyProperty.UnsetValue) ? false : (bool)(values[0] ?? false);
                            bool valveIsLoading = (bool)(values[1] ?? true);
                            if (hasValcoValve && !valveIsLoading)
                            {
                                visibility = Visibility.Visible;
                            }
                        }
                        break;
                }

            }
            catch { }
            return visibility;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
