/*
 * Dialog that asks which cell a command applies to and, for switching commands, whether it should
 * be on. The combo box lists only cells flagged in cellsCo, plus "All" when more than one is
 * listed; the caller reads GetCell and GetCheckBoxState after OK closes the window with a true
 * DialogResult.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public partial class DirectControl : Window
    {
        bool[] onOff;

        public DirectControl(bool[] cellsCo, string commandTitle, bool[] onOff = null)
        {
            InitializeComponent();

            // A title containing "on" or "off" in any letter case shows the checkbox and widens
            // the window.
            if (commandTitle.ToLower().Contains("on") || commandTitle.ToLower().Contains("off"))
            {
                checkbox.Visibility = Visibility.Visible;
                this.Main.Width = 280;
            }
            else
            {
                checkbox.Visibility = Visibility.Collapsed;
                this.Main.Width = 240;
            }
            this.Main.Title = commandTitle;
            for (int i = 0; i < cellsCo.Length; i++)
            {
                if (cellsCo[i])
                    cellsCBB.Items.Add(string.Format("Cell {0}", i + 1));
            }
            if (cellsCBB.Items.Count > 1)
            {
                cellsCBB.Items.Add("All");
            }
            if (cellsCBB.Items.Count > 0)
            {
                cellsCBB.SelectedIndex = 0;
            }
            else
            {
                OkButton.IsEnabled = false;
            }
            this.onOff = onOff;
            if (onOff != null) checkbox.IsChecked = onOff[0];
        }

        /// <summary>
        /// Returns the position in the combo list plus one, not the cell number: with cellsCo
        /// {false, true, true} the items are Cell 2, Cell 3 and All, so Cell 2 gives 1 and All
        /// gives 3.
        /// </summary>
        public int GetCell()
        {
            return cellsCBB.SelectedIndex + 1;
        }

        public bool GetCheckBoxState()
        {
            return checkbox.IsChecked ?? false;
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void cellsCBB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (onOff == null)
                return;
            // For All the box is checked when any cell is on; otherwise onOff is read at the list
            // position.
            if (cellsCBB.SelectedItem.ToString() == "All")
            {
                checkbox.IsChecked = onOff.Any(x => x);
            }
            else
            {                
                checkbox.IsChecked = onOff[cellsCBB.SelectedIndex];
            }
        }
    }
}
