/*
 * Dialog that shows the valve's current position as two radio buttons and reports the chosen one
 * after OK.
 */
using System.Windows;
using System.Windows.Controls;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public partial class DirectControlValveDlg : Window
    {
        public DirectControlValveDlg(bool isLoad)
        {
            InitializeComponent();
            if (isLoad)
            {
                radioBLoad.IsChecked = true;
            }
            else
                radioBInject.IsChecked = true;
        }

        public bool GetValvePosition()
        {
            // True means Load; an unset button state also counts as Load.
            return radioBLoad.IsChecked ?? true;
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
