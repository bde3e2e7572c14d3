/*
 * Code-behind for a WPF user control that applies the current culture to its bound content and
 * exposes a CellIdx dependency property with a default of 0. On Loaded, it walks from its
 * DataContext, which must be a DecadeElitePlugIn, to that object's RuntimeHelper. It then listens
 * to the helper's PropertyChanged event.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    /// <summary>
    /// Interaction logic for DecadeEliteSubPlugInControl.xaml
    /// </summary>
    public partial class SubPlugInControl : UserControl
    {
        public SubPlugInControl()
        {
            // This runs before InitializeComponent, so the XAML content is built with the user's
            // culture for formatting instead of WPF's en-US default.
            this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag);
            InitializeComponent();
        }

        public int CellIdx
        {
            get { return (int)GetValue(CellProperty); }
            set { SetValue(CellProperty, value); }
        }

        /// <summary>
        /// The dependency property is registered as "CellIdx", the same name as the wrapper, so
        /// bindings and SetValue refer to the same slot.
        /// </summary>
        public static readonly DependencyProperty CellProperty =
            DependencyProperty.Register("CellIdx", typeof(int), typeof(SubPlugInControl), new PropertyMetadata(0));

        /// <summary>
        /// No subscription happens unless the DataContext is a DecadeElitePlugIn and its
        /// RuntimeHelper is of the concrete RuntimeHelper type.
        /// </summary>
        private void UserControlLoaded(object sender, RoutedEventArgs e)
        {
            DecadeElitePlugIn plugIn = this.DataContext as DecadeElitePlugIn;
            if (plugIn == null)
            {
                return;
            }
            RuntimeHelper helper = plugIn.RuntimeHelper as RuntimeHelper;
            if (helper == null)
            {
                return;
            }
            // Removed first, so loading the control again keeps a single subscription.
            helper.PropertyChanged -= RuntimeHelperPropertyChanged;
            helper.PropertyChanged += RuntimeHelperPropertyChanged;
        }
        /// <summary>
        /// Each change notification re-fetches the plug-in from DataContext and stops if it is no
        /// longer a DecadeElitePlugIn.
        /// </summary>
        private void RuntimeHelperPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DecadeElitePlugIn plugIn = this.DataContext as DecadeElitePlugIn;
            if (plugIn == null)
            {
                return;
            }
        }
    }
}
