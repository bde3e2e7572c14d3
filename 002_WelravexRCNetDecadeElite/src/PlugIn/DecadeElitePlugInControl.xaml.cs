/*
 * WPF code-behind for the detector plug-in's control panel: it routes command-bound buttons and
 * menu items to the plug-in found in DataContext and decides when each command is enabled. Both
 * command handlers need DataContext to be a DecadeElitePlugIn whose RuntimeHelper is a
 * RuntimeHelper, and do nothing otherwise. On load the control subscribes to the helper's
 * PropertyChanged, and each change asks WPF to re-query every command's CanExecute, so enabled
 * states follow the running and permission flags. Failures while executing a command are shown in
 * an error message box instead of propagating.
 */
using Agilent.RapidControl.Logging;
using Decade.Log;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.Helper;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public partial class DecadeElitePlugInControl : System.Windows.Controls.UserControl
    {
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool DeleteObject(IntPtr hObject);

        public DecadeElitePlugInControl()
        {
            // Set before InitializeComponent so bindings created from the XAML format numbers and
            // dates with the current culture; a FrameworkElement's Language otherwise defaults to
            // en-US.
            this.Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);
            this.InitializeComponent();
        }

        /// <summary>
        /// Commands are told apart by reference comparison against the shared CommandLibrary
        /// instances, checked in order; a command matching none of them falls through and does
        /// nothing.
        /// </summary>
        private void CommandBindingExecuted(object sender, ExecutedRoutedEventArgs args)
        {
            if (!(this.DataContext is DecadeElitePlugIn plugin))
            {
                return;
            }

            if (!(plugin.RuntimeHelper is RuntimeHelper helper))
            {
                return;
            }

            try
            {
                if (args.Command == CommandLibrary.CommandEditMethod)
                {
                    ConfigurationObject config = plugin.GetConfig();
                    MethodDataObject method = plugin.GetMethod();
                    // The method is edited as XML: config and method are serialized, handed to the
                    // editor, and a non-null result is deserialized back and stored; on a null
                    // result nothing is written, so the plug-in keeps its current method.
                    SerializableHelper.GetXml(config, out string configXml);
                    SerializableHelper.GetXml(method, out string methodXml);
                    string editedMethodXml = EditMethodHelper.EditMethod(configXml, methodXml);
                    if (editedMethodXml != null)
                    {
                        SerializableHelper.SetXml(out method, editedMethodXml);
                        plugin.SetMethod(method);
                    }
                }
                else if (args.Command == CommandLibrary.CommandControls)
                {
                    ConfigurationObject config = plugin.GetConfig();
                    SerializableHelper.GetXml(config, out string configXml);
                }
                else if (args.Command == CommandLibrary.CommandAutoZero1 || args.Command == CommandLibrary.CommandAutoZero2 || args.Command == CommandLibrary.CommandAutoZero3 ||
                    args.Command == CommandLibrary.CommandAutoZero4)
                {
                    // The cell number comes from the command parameter, not from which of the four
                    // commands fired; Convert.ToInt32 turns a null parameter into 0, and a
                    // non-numeric one throws FormatException, which the catch below reports.
                    int cell = Convert.ToInt32(args.Parameter);
                    plugin.AutoZero(cell);
                }
                else if (args.Command == CommandLibrary.CommandMarker)
                {
                    DirectControl dc = new DirectControl(plugin.CellIsCo, "Send Marker");
                    if (sender is FrameworkElement fw)
                    {
                        if (fw != null)
                        {
                            // Places the dialog's top-left corner at the center of the clicked
                            // element in screen coordinates; for a 100 x 40 button at screen (300,
                            // 200) that is (350, 220).
                            Point pos = fw.PointToScreen(new Point(0, 0));
                            dc.Left = pos.X + fw.ActualWidth / 2;
                            dc.Top = pos.Y + fw.ActualHeight / 2;
                        }
                    }
                    // The marker goes out only when the dialog result is true, to the cell chosen
                    // in the dialog.
                    if ((bool)dc.ShowDialog())
                    {
                        plugin.Marker(dc.GetCell());
                    }
                }
                else if (args.Command == CommandLibrary.CommandCell1On || args.Command == CommandLibrary.CommandCell2On ||
                    args.Command == CommandLibrary.CommandCell3On || args.Command == CommandLibrary.CommandCell4On)
                {
                    int cell = Convert.ToInt32(args.Parameter);
                    plugin.CellOnOff(cell, true);
                }
                else if (args.Command == CommandLibrary.CommandCell1Off || args.Command == CommandLibrary.CommandCell2Off ||
                    args.Command == CommandLibrary.CommandCell3Off || args.Command == CommandLibrary.CommandCell4Off)
                {
                    int cell = Convert.ToInt32(args.Parameter);
                    plugin.CellOnOff(cell, false);
                }
                else if (args.Command == CommandLibrary.CommandValveInject)
                {
                    // Valve position 1 is used for inject and 0 for load.
                    plugin.Valve(1);
                }
                else if (args.Command == CommandLibrary.CommandValveLoad)
                {
                    plugin.Valve(0);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    "Application Error",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Leaves CanExecute at its default false when the plug-in or helper is missing. AutoZero
        /// and marker depend only on IsAutozeroAllowed, so they can stay enabled during a run;
        /// method editing, controls and cell on/off also need the device not running; the valve
        /// commands further need HasValcoValve.
        /// </summary>
        private void CommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DecadeElitePlugIn plugin = this.DataContext as DecadeElitePlugIn;
            if (plugin == null)
            {
                return;
            }

            RuntimeHelper helper = plugin.RuntimeHelper as RuntimeHelper;
            if (helper == null)
            {
                return;
            }

            if (e.Command == CommandLibrary.CommandAutoZero1 || e.Command == CommandLibrary.CommandAutoZero2 || e.Command == CommandLibrary.CommandAutoZero3 || e.Command == CommandLibrary.CommandAutoZero4 ||
                e.Command == CommandLibrary.CommandMarker)
            {
                e.CanExecute = helper.IsAutozeroAllowed;
            }
            else if (e.Command == CommandLibrary.CommandControls || e.Command == CommandLibrary.CommandEditMethod ||
                e.Command == CommandLibrary.CommandCell1On || e.Command == CommandLibrary.CommandCell2On || e.Command == CommandLibrary.CommandCell3On || e.Command == CommandLibrary.CommandCell4On ||
                e.Command == CommandLibrary.CommandCell1Off || e.Command == CommandLibrary.CommandCell2Off || e.Command == CommandLibrary.CommandCell3Off || e.Command == CommandLibrary.CommandCell4Off)
            {
                e.CanExecute = !helper.IsRunning && helper.IsControlAllowed;
            }
            else if (e.Command == CommandLibrary.CommandValveInject || e.Command == CommandLibrary.CommandValveLoad)
            {
                e.CanExecute = (!helper.IsRunning && helper.IsControlAllowed && helper.HasValcoValve);
            }
        }

        private void UserControlLoaded(object sender, RoutedEventArgs e)
        {
            DecadeElitePlugIn plugin = this.DataContext as DecadeElitePlugIn;
            if (plugin == null)
            {
                return;
            }

            RuntimeHelper helper = plugin.RuntimeHelper as RuntimeHelper;
            if (helper == null)
            {
                return;
            }

            // Removed first, so loading the control again keeps a single subscription.
            helper.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.RuntimeHelperPropertyChanged);
            helper.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.RuntimeHelperPropertyChanged);
        }

        private void RuntimeHelperPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            DecadeElitePlugIn plugin = this.DataContext as DecadeElitePlugIn;
            if (plugin == null)
            {
                return;
            }

            RuntimeHelperEx helper = plugin.RuntimeHelper as RuntimeHelperEx;
            if (helper == null)
            {
                return;
            }

            // Any property change of the helper triggers a requery, so CommandBindingCanExecute
            // runs again for all commands; this only happens when RuntimeHelper is a
            // RuntimeHelperEx.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
