/*
 * Validates, shows and compares the per-cell method settings of a Windows Forms control that runs
 * each cell in DC or Pulse mode. ValidateMethodSettings checks the visible controls against limits
 * and allowed values from MethodDataObject and its CellDataObject. It shows a message box and
 * returns false at the first failure. The isDirty field is changed through SetDirty, and
 * CheckCellDirtyState compares the controls with the stored cell at a given index. SetModeVisible
 * and UpdateModeRelatedItems switch panels, sizes and combo box contents for the current mode, and
 * UpdateDCRate uses GetMatchingDCRate to tie the DC rate to the chosen filter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Agilent.RapidControl;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.MethodInterfaces;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.Timetable;
using Decade.Log;

namespace Welravex.RCNet.DecadeElite
{
    public partial class MethodUI : WinFormsControlBase, IRCUIMethodBase, IRCUIMethodBaseEvents, IRCIFBase, IRCUIMethodModifyState, IRCUIMethodModifyStateEvents, IRCUIMethodResolution, IRCUIMethodControlEvents, IRCUIMethodControl
    {
        #region IRCUIMethodBase Members
        
        /// <summary>
        /// Checks if the method settings are valid.
        /// </summary>
        /// <returns></returns>
        public bool ValidateMethodSettings()
        {
            DecadeLogger.Info("ValidateMethodSettings");
            // Re-runs the whole validation on the control's own thread and returns that result,
            // because every check reads Windows Forms controls. The log line above is written
            // before this step, so a call from another thread logs it twice.
            if (InvokeRequired)
                return (bool)Invoke(new Func<bool>(() => { return ValidateMethodSettings(); }));
            string[] possibleValues = null;
            int min = 0;
            int max = 0;

            // GetLimit fills min and max and returns whether the key has a limit; when it returns
            // false the temperature check is skipped. The accepted lower bound is one above the
            // stored minimum, e.g. min 4 and max 80 accept 5 through 80, and the message shows the
            // same 5 to 80.
            if (MethodDataObject.GetLimit<int>("OvenTemperature", ref min, ref max))
            {
                if (temperatureNumericUpDown.Value > max || temperatureNumericUpDown.Value < min + 1)
                {
                    MessageBox.Show(this, string.Format("The oven temperature is out of range. Valid range is {0} to {1} °C", min + 1, max));
                    return false;
                }
            }

            double tempDifMin = 0;
            double tempDifMax = 0;
            // Same pattern with double limits, cast to decimal because NumericUpDown.Value is
            // decimal; both ends are inclusive, so a value equal to tempDifMin or tempDifMax
            // passes.
            if (MethodDataObject.GetLimit<double>("TemperatureDifference", ref tempDifMin, ref tempDifMax))
            {
                if (temperatureDifferenceNumericUpDown.Value > (decimal)tempDifMax || temperatureDifferenceNumericUpDown.Value < (decimal)tempDifMin)
                {
                    MessageBox.Show(this, string.Format("The difference of temperature (control) is out of range. Valid range is {0} to {1} °C", tempDifMin, tempDifMax));
                    return false;
                }
            }
            // possibleValues is refilled by each GetPossibleValues call. Because of the &&
            // short-circuit, IsInArray only runs when the key has a value list, so a key without a
            // list accepts any selection.
            if (MethodDataObject.GetPossibleValues<string>("Mode", ref possibleValues) && !IsInArray((string)modeComboBox.SelectedItem, possibleValues))
            {
                // Cells are reported one-based: SelectedIndex 0 appears as cell 1 in every message
                // below.
                MessageBox.Show(this, string.Format("The mode of cell {0} is out of range. Valid values are {1}", selectedCellComboBox.SelectedIndex + 1, string.Join(", ",possibleValues)));
				return false;
            }
            if (MethodDataObject.GetPossibleValues<string>("Offset", ref possibleValues) && !IsInArray((string)offsetComboBox.SelectedItem, possibleValues))
			{
                MessageBox.Show(this, string.Format("The offset of cell {0} is out of range. Valid values are {1} (%)", selectedCellComboBox.SelectedIndex + 1, string.Join(", ",possibleValues)));
				return false;
			}

            double maxPotential;
            double minPotential;
            // The chosen minimum and maximum are used by the DC potential, by the five pulse type
            // 1 potentials in volts and by the pulse type 2 table, where they are scaled to
            // millivolts.
            if (configDataObject.IsROXY)
            {
                minPotential = MethodDataObject.CellDataObject.ROXYMINPOTENTIAL;
                maxPotential = MethodDataObject.CellDataObject.ROXYMAXPOTENTIAL;
            }
            else
            {
                minPotential = MethodDataObject.CellDataObject.MINPOTENTIAL;
                maxPotential = MethodDataObject.CellDataObject.MAXPOTENTIAL;
            }
            DecadeLogger.Info(string.Format("maxPotential={0}", maxPotential));
            // The "as string" cast gives null when nothing is selected; a null string matches no
            // case label, so it reaches default and validation fails.
            switch (modeComboBox.SelectedItem as string)
            {
                case "DC":
                    if (dcPotentialNumericUpDown.Value > (decimal)maxPotential || dcPotentialNumericUpDown.Value < (decimal)minPotential)
                    {
       				    MessageBox.Show(this, string.Format("The potential of cell {0} is out of range. Valid range is {1} to {2} (V)", selectedCellComboBox.SelectedIndex + 1, (decimal)minPotential, (decimal)maxPotential));
					    return false;
                    }
                    // Allowed filter values use '.' as decimal separator, while
                    // UpdateModeRelatedItems shows them with the current culture's separator, so a
                    // comma is turned back into a dot before Contains; e.g. "0,5" shown in a comma
                    // culture is tested as "0.5".
                    if (MethodDataObject.GetPossibleValues<string>("Filter", ref possibleValues) && !possibleValues.ToList().Contains(((string)filterComboBox.SelectedItem).Replace(",", ".")))
                    {
                        MessageBox.Show(this, string.Format("The filter of cell {0} is out of range. Valid values are {1} (Hz)", selectedCellComboBox.SelectedIndex + 1, string.Join(", ", possibleValues)));
			            return false;
                    }
                    // The "Range" key only decides whether a range check happens at all; the
                    // accepted list is the DC list from CellDataObject, chosen by IsROXY just as
                    // when the combo box was filled.
                    if (MethodDataObject.GetPossibleValues<string>("Range", ref possibleValues))
                    {
                        if (configDataObject.IsROXY)
                        {
                            if (!IsInArray((string)rangeComboBox.SelectedItem, MethodDataObject.CellDataObject.ROXYDCRanges))
                            {
                                MessageBox.Show(this, string.Format("The range of cell {0} is out of range. Valid values are {1}", selectedCellComboBox.SelectedIndex + 1, string.Join(", ", MethodDataObject.CellDataObject.ROXYDCRanges)));
                                return false;
                            }
                        }
                        else
                        {
                            if (!IsInArray((string)rangeComboBox.SelectedItem, MethodDataObject.CellDataObject.DCRanges))
                            {
                                MessageBox.Show(this, string.Format("The range of cell {0} is out of range. Valid values are {1}", selectedCellComboBox.SelectedIndex + 1, string.Join(", ", MethodDataObject.CellDataObject.DCRanges)));
                                return false;
                            }
                        }
                    }
                    // Unlike filter and range, the DC rate is checked on every call, with no key
                    // to gate it.
                    if (!IsInArray((string)dcRateComboBox.SelectedItem, MethodDataObject.CellDataObject.DataRates))
                    {
                        MessageBox.Show(this, string.Format("The DC rate of cell {0} is out of range. Valid values are {1} (Hz)", selectedCellComboBox.SelectedIndex + 1, string.Join(", ", MethodDataObject.CellDataObject.DataRates)));
                        return false;
                    }
                    // The time table is checked last. This message box is shown without an owner
                    // window, unlike the other messages here.
                    if (!timeTableEditorDC.IsValid())
                    {
                        MessageBox.Show("Some data in the time table editor are invalid!" + "\n\n" + "Check for red icons in the table and correct them..");
                        return false;
                    }
                    break;
                case "Pulse":
                    // Unchecked means pulse type 1 with five fixed potential/time pairs; checked
                    // means pulse type 2, a free table of time and potential rows in
                    // pulseType2DataGrid.
                    if (!pulse2CheckBox.Checked)
                    {
                        // t1 is checked against 0.1 s on its own before the shared time limits,
                        // because t1 also sets the upper bound of the sample time below.
                        if (t1NumericUpDown.Value < 0.1m)
                        {
                            MessageBox.Show(this, string.Format("The pulse time 1 of cell {0} must be above 0.1", selectedCellComboBox.SelectedIndex + 1));
                            return false;
                        }
                        // All five potentials share one inclusive range, and any one out of range
                        // gives the same message without naming which one.
                        if (e1NumericUpDown.Value > (decimal)maxPotential || e1NumericUpDown.Value < (decimal)minPotential
                         || e2NumericUpDown.Value > (decimal)maxPotential || e2NumericUpDown.Value < (decimal)minPotential
                         || e3NumericUpDown.Value > (decimal)maxPotential || e3NumericUpDown.Value < (decimal)minPotential
                         || e4NumericUpDown.Value > (decimal)maxPotential || e4NumericUpDown.Value < (decimal)minPotential
                         || e5NumericUpDown.Value > (decimal)maxPotential || e5NumericUpDown.Value < (decimal)minPotential)
                        {
       				        MessageBox.Show(this, string.Format("The potential of cell {0} is out of range. Valid range is {1} to {2} V", selectedCellComboBox.SelectedIndex + 1, minPotential, maxPotential));
					        return false;
                        }
                        // The five pulse times are in seconds and share one inclusive range from
                        // CellDataObject.
                        double pulseTimeMin = MethodDataObject.CellDataObject.MINPULSETIME;
                        double pulseTimeMax = MethodDataObject.CellDataObject.MAXPULSETIME;
                        if (t1NumericUpDown.Value > (decimal)pulseTimeMax || t1NumericUpDown.Value < (decimal)pulseTimeMin
                         || t2NumericUpDown.Value > (decimal)pulseTimeMax || t2NumericUpDown.Value < (decimal)pulseTimeMin
                         || t3NumericUpDown.Value > (decimal)pulseTimeMax || t3NumericUpDown.Value < (decimal)pulseTimeMin
                         || t4NumericUpDown.Value > (decimal)pulseTimeMax || t4NumericUpDown.Value < (decimal)pulseTimeMin
                         || t5NumericUpDown.Value > (decimal)pulseTimeMax || t5NumericUpDown.Value < (decimal)pulseTimeMin)
                        {
                            MessageBox.Show(this, string.Format("The pulse time of cell {0} is out of range. Valid range is {1} to {2} s", selectedCellComboBox.SelectedIndex + 1, pulseTimeMin, pulseTimeMax));
                            return false;
                        }
                        // The sample time is in milliseconds and must be a multiple of 20 from 20
                        // up to t1 in ms minus 60. For t1 = 0.5 s, maxST = 500 - 60 = 440, so 20,
                        // 40 … 440 pass, 450 fails the step test and 460 is above the bound.
                        int sampleTime = Convert.ToInt32(sampleTimeComboBox.SelectedItem);
                        decimal maxST = t1NumericUpDown.Value * 1000 - 60;
                        decimal minST = 20;
                        if (sampleTime % 20 != 0 || sampleTime < 0 || sampleTime < minST || sampleTime > maxST)
                        {
                            MessageBox.Show(this, string.Format("The sample time of cell {0} is out of range. Valid range is {1} to {2} (steps of 20ms)", selectedCellComboBox.SelectedIndex + 1, minST, maxST));
                            return false;
                        }
                    }
                    else
                    {
                        // Check that number of rows < max
                        if (pulseType2DataGrid.RowCount > 31)
                        {
                            // The loop below skips the final grid row, so a grid with 31 rows,
                            // i.e. 30 checked coordinates, still passes.
                            MessageBox.Show(this, string.Format("The pulse table of cell {0} is not valid. The table cannot contain more than 30 coordinates", selectedCellComboBox.SelectedIndex + 1));
                            return false;
                        }
                        // A value of -1 marks an unset begin or end of the sampling interval. Both
                        // must be set, and the next check also requires begin to be strictly
                        // before end, so begin == end fails.
                        if (type2PulseBegin == -1 || type2PulseEnd == -1)
                        {
                            MessageBox.Show(this, string.Format("The pulse table of cell {0} is not valid. It must contain a sampling interval", selectedCellComboBox.SelectedIndex + 1));
                            return false;
                        }
                        if (type2PulseBegin >= type2PulseEnd)
                        {
                            MessageBox.Show(this, string.Format("Invalid sampling interval for cell {0}", selectedCellComboBox.SelectedIndex + 1));
                            return false;
                        }
                        // Check new values
                        string pulseTimeString;
                        string potentialString;
                        int numVal;
                        // Sum of every parsed time in the table, used after the loop to require a
                        // positive total pulse length.
                        int pulseTime = 0;

                        // The last grid row is not checked. A row with a null formatted value in
                        // either column is skipped without an error and adds nothing to pulseTime.
                        for (int i = 0; i < pulseType2DataGrid.RowCount - 1; i++)
                        {
                            if (pulseType2DataGrid[0, i].FormattedValue != null && pulseType2DataGrid[1, i].FormattedValue != null)
                            {
                                pulseTimeString = pulseType2DataGrid[0, i].FormattedValue.ToString();
                                potentialString = pulseType2DataGrid[1, i].FormattedValue.ToString();

                                // The time cell's display text must parse as a whole number of
                                // milliseconds; text such as "12.5" or an empty string fails here.
                                if (!Int32.TryParse(pulseTimeString, out numVal))
                                {
                                    MessageBox.Show(this, string.Format("The pulse time of cell {0} must be an integer", selectedCellComboBox.SelectedIndex + 1));
                                    return false;
                                }
                                // The time is added before its range check, but every failed check
                                // returns at once, so the sum only matters when all rows pass.
                                pulseTime += numVal;
                                // Each time step must lie in 0..5000 ms inclusive and be a
                                // multiple of 10; e.g. 250 passes, while 255 passes the range and
                                // fails the step test.
                                if (numVal < 0 || numVal > 5000)
                                {
                                    MessageBox.Show(this, string.Format("The pulse time of cell {0} is out of range. Valid range is {1} to {2} ms", selectedCellComboBox.SelectedIndex + 1, 0, 5000));
                                    return false;
                                }
                                if (numVal % 10 > 0)
                                {
                                    MessageBox.Show(this, string.Format("The pulse time of cell {0} requires steps of 10 ms", selectedCellComboBox.SelectedIndex + 1));
                                    return false;
                                }

                                // numVal is reused for the potential column, which is a whole
                                // number of millivolts.
                                if (!Int32.TryParse(potentialString, out numVal))
                                {
                                    MessageBox.Show(this, string.Format("The potential time of cell {0} must be an integer", selectedCellComboBox.SelectedIndex + 1));
                                    return false;
                                }
                                // The limits are the volt limits scaled by 1000; e.g. limits of
                                // -2.0 V and 2.0 V accept -2000 to 2000 mV.
                                if (numVal < minPotential * 1000 || numVal > maxPotential * 1000)
                                {
                                    MessageBox.Show(this, string.Format("The pulse potential of cell {0} is out of range. Valid range is {1} to {2} mV", selectedCellComboBox.SelectedIndex + 1, minPotential * 1000, maxPotential * 1000));
                                    return false;
                                }
                                if (numVal % 10 > 0)
                                {
                                    MessageBox.Show(this, string.Format("The pulse potential of cell {0} requires step of 10 mV", selectedCellComboBox.SelectedIndex + 1));
                                    return false;
                                }
                            }
                        }
                        // If every row was skipped or every time was 0, the total stays 0 and
                        // validation fails, so a table without a positive duration is rejected.
                        if (pulseTime <= 0)
                        {
                            MessageBox.Show(this, string.Format("The max pulse time of cell {0} must be superior to 0", selectedCellComboBox.SelectedIndex + 1));
                            return false;
                        }
                    }
                    // The pulse filter is validated like the DC filter, with the same separator
                    // normalisation.
                    if (MethodDataObject.GetPossibleValues<string>("Filter", ref possibleValues) && !possibleValues.ToList().Contains(((string)filterComboBox.SelectedItem).Replace(",", ".")))
                    {
                        MessageBox.Show(this, string.Format("The filter of cell {0} is out of range. Valid values are {1} (Hz)", selectedCellComboBox.SelectedIndex + 1, string.Join(", ", possibleValues)));
                        return false;
                    }
                    // Same gating as in DC mode, but the accepted values come from the pulse range
                    // lists.
                    if (MethodDataObject.GetPossibleValues<string>("Range", ref possibleValues))
                    {
                        if (configDataObject.IsROXY)
                        {
                            if (!IsInArray((string)rangeComboBox.SelectedItem, MethodDataObject.CellDataObject.ROXYPulseRanges))
                            {
                                MessageBox.Show(this, string.Format("The range of cell {0} is out of range. Valid values are {1}", selectedCellComboBox.SelectedIndex + 1, string.Join(", ", MethodDataObject.CellDataObject.ROXYPulseRanges)));
                                return false;
                            }
                        }
                        else
                        {
                            if (!IsInArray((string)rangeComboBox.SelectedItem, MethodDataObject.CellDataObject.PulseRanges))
                            {
                                MessageBox.Show(this, string.Format("The range of cell {0} is out of range. Valid values are {1}", selectedCellComboBox.SelectedIndex + 1, string.Join(", ", MethodDataObject.CellDataObject.PulseRanges)));
                                return false;
                            }
                        }
                    }
                    if (!timeTableEditorPulse.IsValid())
                    {
                        MessageBox.Show("Some data in the time table editor are invalid!" + "\n\n" + "Check for red icons in the table and correct them..");
                        return false;
                    }
                    break;
                // Reached for any mode text other than "DC" or "Pulse", including no selection at
                // all.
                default:
                    MessageBox.Show(this, string.Format("Not supported mode", selectedCellComboBox.SelectedIndex + 1));
					return false;
            }
            return true;
        }

        /// <summary>
        /// Checks if the MethodUI has changes not saved yet.
        /// </summary>
        /// <returns></returns>
        public bool IsDirty()
        {
            // Logged before the thread check, so a call from another thread writes this line once
            // per pass.
            DecadeLogger.Info("IsDirty=" + isDirty);
            if (InvokeRequired)
                return (bool)Invoke(new Func<bool>(() => { return IsDirty(); }));
            return isDirty;
        }

        /// <summary>
        /// /// Sets the MethodUI to readonly/editable mode.
        /// </summary>
        /// <param name="readOnly">if set to <c>true</c> then the MethodUI is in readonly mode ;<c>false</c> for editable mode.</param>
        public void SetReadOnlyMode(bool readOnly)
        {
            DecadeLogger.Info("SetReadOnlyMode - readOnly=" + readOnly);
            // Invoke blocks until the UI thread has applied the mode. isReadOnly keeps the flag
            // for other code, and Enabled = false also disables all child controls in Windows
            // Forms.
            if (InvokeRequired)
                Invoke(new Action(() => { SetReadOnlyMode(readOnly); }));
            else
            {
                this.isReadOnly = readOnly;
                this.Enabled = !readOnly;
            }
        }

        /// <summary>
        /// Acts only when the state really changes. Going from clean to dirty with events unblocked
        /// raises DirtyEvent and returns, leaving the time table editors' flags alone. Going back
        /// to clean, or becoming dirty while doBlockDirtyEvent is set, resets both editors' IsDirty
        /// flags instead.
        /// </summary>
        private void SetDirty(bool dirty, string reason)
        {
            if (dirty != isDirty)
            {
                DecadeLogger.Info(string.Format("SetDirty - from {0} to {1}. reason={2}", isDirty, dirty, reason));
                isDirty = dirty;
                if (dirty && !doBlockDirtyEvent)
                {
                    DecadeLogger.Info("DirtyEvent(" + reason + ")");
                    DirtyEvent();
                    return;
                }
                timeTableEditorDC.IsDirty = false;
                timeTableEditorPulse.IsDirty = false;
            }
        }
        #endregion

        #region IRCUIMethodModifyState Members

        /// <summary>
        /// Resolves the method
        /// </summary>
        public void ResolveMethod(string xmlMethodSettings)
        {
            DecadeLogger.Info("ResolveMethod");
            // Applies the resolved XML through SetMethodSettings. Unlike the members above, it has
            // no thread check of its own.
            SetMethodSettings(xmlMethodSettings);
        }

        #endregion

        #region IRCUIMethodControl Members

        /// <summary>
        /// Both members are required by IRCUIMethodControl; their empty bodies ignore request
        /// responses and device status.
        /// </summary>
        public void ReturnedRequestResponse(string xmlResponse) { }
        public void SetDeviceStatus(string xmlStatus) { }

        #endregion

        /// <summary>
        /// Builds the sample time choices from t1. For t1 = 0.2 s, maxSampleTime = 200 - 60 = 140,
        /// giving 0, 20 … 140 (8 values); if t1 is below 0.06 s the bound is negative and the array
        /// is empty.
        /// </summary>
        private int[] GetSampleTimeArray()
        {
            List<int> values = new List<int>();

            int maxSampleTime = Convert.ToInt32(t1NumericUpDown.Value * 1000) - 60;

            // First value is 0, then in steps of 20 until max sample time
            for (int n = 0; n * 20 <= maxSampleTime; n++)
                values.Add(n * 20);

            return values.ToArray();
        }

        /// <summary>
        /// Shows the panels of the given mode and resizes all three tab pages to match. DC hides
        /// the pulse panels and subtracts their heights from tabControlPageHeight, with a floor of
        /// 252; e.g. 400 - 180 = 220 is raised to 252. Pulse subtracts the DC and pulse type 2
        /// panel heights with no floor. Any other mode throws RCFatalException before any size is
        /// changed.
        /// </summary>
        private void SetModeVisible(string mode)
        {
            int tempPageHeight;
            switch(mode)
            {
                case "DC":
                    pulse2CheckBox.Visible = pulse1PotentialPanel.Visible = pulse2PotentialPanel.Visible = pulseRatePanel.Visible = false;
                    dcPanel.Visible = true;
                    int panelHeights = pulse1PotentialPanel.Height + pulse2PotentialPanel.Height + pulseRatePanel.Height;
                    tempPageHeight = Math.Max(this.tabControlPageHeight - panelHeights, 252);
                    timeTableEditorDC.Visible = true;
                    timeTableEditorPulse.Visible = false;
                    break;

                case "Pulse":
                    pulse2CheckBox.Visible = pulseRatePanel.Visible = true;
                    dcPanel.Visible = false;
                    // The two pulse potential panels exclude each other and follow the pulse type
                    // 2 checkbox.
                    pulse1PotentialPanel.Visible = !pulse2CheckBox.Checked;
                    pulse2PotentialPanel.Visible = pulse2CheckBox.Checked;
                    int heights = dcPanel.Height + pulse2PotentialPanel.Height;
                    tempPageHeight = this.tabControlPageHeight - heights;
                    timeTableEditorDC.Visible = false;
                    timeTableEditorPulse.Visible = true;
                    break;
                default:
                    throw new RCFatalException("Invalid mode.");
            }
            // The tab control is made 30 pixels taller than its pages and keeps its width.
            Size TabPageSize = new Size(cellControl.Width, tempPageHeight);
            cellControl.TabPages[0].Size = cellControl.TabPages[1].Size = cellControl.TabPages[2].Size = TabPageSize;
            cellControl.Size = new Size(cellControl.Width, TabPageSize.Height + 30);
        }

        /// <summary>
        /// The temperature group box and the oven sub-panel are always enabled or disabled
        /// together.
        /// </summary>
        private void SetTemperatureActive(bool isOvenActive)
        {
            temperatureControlGroupBox.Enabled = isOvenActive;
            ovenSubPanel.Enabled = isOvenActive;
        }
      
        /// <summary>
        /// A comma is normalised to '.' so that GetMatchingDCRate matches its dot-based cases. The
        /// rate box can only be edited when filtering is on with "raw"; with the filter off the
        /// rate is forced to "10". E.g. filter on with "0,5" gives "0.5", rate "10", and a disabled
        /// combo box.
        /// </summary>
        private void UpdateDCRate(bool filterOn, string filter)
        {
            filter = filter.Replace(",", ".");
            dcRateComboBox.Enabled = filterOn && filter.ToLower() == "raw";
            dcRateComboBox.SelectedItem = filterOn ? GetMatchingDCRate(filter) : "10";
        }

        /// <summary>
        /// Gets the matching dc rate for the given filter.
        /// </summary>
        /// <param name="_filter">The _filter.</param>
        /// <returns></returns>
        private string GetMatchingDCRate(string _filter)
        {
            // Lower-casing lets "Raw" or "OFF" match their cases. For "raw" the rate is the combo
            // box item at the selected cell's stored DataRateIndex, so the saved rate comes back.
            // Every other known filter maps to a fixed rate, e.g. "0.02" gives "2", and an unknown
            // value throws RCFatalException.
            _filter = _filter.ToLower();

            switch (_filter)
            {
                case "raw":
                    return dcRateComboBox.Items[methodDataObject.CellObjects[SelectedCellIndex].DataRateIndex].ToString();
            
                case "10":
                    return "100";

                case "5":
                    return "50";

                case "1":
                case "2":
                    return "20";

                case "off":
                case "0.5":
                case "0.2":
                case "0.1":
                case "0":
                    return "10";

                case "0.05":
                    return "5";

                case "0.02":
                    return "2";

                case "0.01":
                case "0.005":
                case "0.002":
                case "0.001":
                    return "1";

                default:
                    throw new RCFatalException("Invalid filter value.");
            }
        }

        /// <summary>
        /// Refills the filter and range combo boxes for the mode text and selects the selected
        /// cell's stored values in them. The DC and pulse branches differ only in which lists,
        /// indexes and polarity they read.
        /// </summary>
        private void UpdateModeRelatedItems()
        {
            filterComboBox.Items.Clear();
            rangeComboBox.Items.Clear();

            int filterIndex;
            int offsetIndex;
            string selectedMode = modeComboBox.Text;

            switch (selectedMode)
            {
                case "DC":
                    // The loop stops at Length - 1, so the final entry of Filters is not added.
                    // The '.' in each value is swapped for the culture's decimal separator, e.g.
                    // "0.5" is shown as "0,5".
                    for (int i = 0; i < MethodDataObject.CellDataObject.Filters.Length - 1; i++)
                    {
                        filterComboBox.Items.Add(
                            MethodDataObject.CellDataObject.Filters[i].Replace(
                            ".",
                            CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                            );
                    }
                    rangeComboBox.Items.AddRange(configDataObject.IsROXY ?
                        MethodDataObject.CellDataObject.ROXYDCRanges.ArrayToObjArray() :
                        MethodDataObject.CellDataObject.DCRanges.ArrayToObjArray()
                        );
                    filterIndex = methodDataObject.CellObjects[SelectedCellIndex].FilterIndex;
                    offsetIndex = methodDataObject.CellObjects[SelectedCellIndex].OffsetIndex;

                    // A stored filter of "0" means filtering is off; the DC rate box is updated
                    // for that state before the filter selection below.
                    UpdateDCRate(methodDataObject.CellObjects[SelectedCellIndex].Filter != "0",
                        methodDataObject.CellObjects[SelectedCellIndex].Filter);

                    // The polarity field keeps the stored value so that CheckCellDirtyState can
                    // compare it later. A value of 1 checks polarity1RadioButton and any other
                    // value checks polarity0RadioButton.
                    polarity = methodDataObject.CellObjects[SelectedCellIndex].Polarity;
                    if (methodDataObject.CellObjects[SelectedCellIndex].Polarity == 1)
                        polarity1RadioButton.Checked = true;
                    else
                        polarity0RadioButton.Checked = true;
                    break;

                case "Pulse":
                    for (int i = 0; i < MethodDataObject.CellDataObject.PulseFilters.Length - 1; i++)
                    {
                        filterComboBox.Items.Add(
                            MethodDataObject.CellDataObject.PulseFilters[i].Replace(
                            ".",
                            CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                            );
                    }
                    rangeComboBox.Items.AddRange(configDataObject.IsROXY ?
                        MethodDataObject.CellDataObject.ROXYPulseRanges.ArrayToObjArray() :
                        MethodDataObject.CellDataObject.PulseRanges.ArrayToObjArray()
                        );
                    filterIndex = methodDataObject.CellObjects[SelectedCellIndex].FilterPulseIndex;
                    offsetIndex = methodDataObject.CellObjects[SelectedCellIndex].OffsetPulseIndex;
                    polarity = methodDataObject.CellObjects[SelectedCellIndex].PulsePolarity;
                    if (methodDataObject.CellObjects[SelectedCellIndex].PulsePolarity == 1)
                        polarity1RadioButton.Checked = true;
                    else
                        polarity0RadioButton.Checked = true;

                    // The pulse rate controls are refreshed for whichever pulse type is checked.
                    if (pulse2CheckBox.Checked)
                        UpdatePulse2Rate();
                    else
                        UpdatePulse1Rate();

                    break;

                default:
                    throw new RCFatalException("Invalid mode.");
            }


            // Both modes read the same Filter property here. "0" unchecks the filter and selects
            // the first item; any other value selects the stored index for the current mode.
            if (methodDataObject.CellObjects[SelectedCellIndex].Filter == "0")
            {
                filterCheckBox.Checked = false;
                filterComboBox.SelectedIndex = 0;
            }
            else
            {
                filterComboBox.SelectedIndex = filterIndex;
                filterCheckBox.Checked = true;
            }

            // The range is selected by its text, so it must equal an item in the list that was
            // just filled.
            rangeComboBox.SelectedItem = methodDataObject.CellObjects[SelectedCellIndex].Range;
            DecadeLogger.Info("methodDataObject.CellObjects[SelectedCellIndex].Range=" + methodDataObject.CellObjects[SelectedCellIndex].Range);
            offsetComboBox.SelectedIndex = offsetIndex;
        }

        /// <summary>
        /// Compares the controls with the stored cell at cellIndex and returns true at the first
        /// difference, logging which group of settings differs. The common settings come first, so
        /// a UI mode that differs from the stored one has already returned true before the switch.
        /// A stored mode other than DC or Pulse returns false once the common settings match.
        /// </summary>
        private bool CheckCellDirtyState(int cellIndex)
        {
            if (modeComboBox.SelectedItem.ToString() != methodDataObject.CellObjects[cellIndex].Mode ||
                cellOnCheckBox.Checked != methodDataObject.CellObjects[cellIndex].CellOn ||
                compensationCheckBox.Checked != methodDataObject.CellObjects[cellIndex].Compensation ||
                filterCheckBox.Checked != (methodDataObject.CellObjects[cellIndex].Filter != "0") ||
                autozeroCheckbox.Checked != methodDataObject.CellObjects[cellIndex].AutozeroAtStart)
            {
                DecadeLogger.Info(string.Format("CheckCellDirtyState({0})=True. Common mode settings", cellIndex));
                return true;
            }


            switch (methodDataObject.CellObjects[cellIndex].Mode)
            {
                case "DC":
                    // The filter index only counts while the filter box is checked. The time table
                    // lengths are compared here so that the element loop below stays inside the
                    // stored TimeTable array.
                    if (dcPotentialNumericUpDown.Value != Convert.ToDecimal(methodDataObject.CellObjects[cellIndex].CellPotential) ||
                        dcRateComboBox.SelectedIndex != methodDataObject.CellObjects[cellIndex].DataRateIndex ||
                        polarity != methodDataObject.CellObjects[cellIndex].Polarity ||
                        timeTableEditorDC.IsDirty ||
                        timeTableEditorDC.GetTimeTable().Length != methodDataObject.CellObjects[cellIndex].TimeTable.Length ||
                        (filterCheckBox.Checked && filterComboBox.SelectedIndex != methodDataObject.CellObjects[cellIndex].FilterIndex) ||
                        (string)rangeComboBox.SelectedItem != methodDataObject.CellObjects[cellIndex].Range ||
                        offsetComboBox.SelectedIndex != methodDataObject.CellObjects[cellIndex].OffsetIndex)
                    {
                        DecadeLogger.Info(string.Format("CheckCellDirtyState({0})=True. DC settings", cellIndex));
                        return true;
                    }
                    // Time table entries are compared pairwise with Equals, in order.
                    for (int i = 0; i < timeTableEditorDC.GetTimeTable().Length; i++)
                    {
                        if (!timeTableEditorDC.GetTimeTable()[i].Equals(methodDataObject.CellObjects[cellIndex].TimeTable[i]))
                        {
                            DecadeLogger.Info(string.Format("CheckCellDirtyState({0})=True. Time Table", cellIndex));
                            return true;
                        }
                    }
                    break;

                case "Pulse":
                    if (pulse2CheckBox.Checked != methodDataObject.CellObjects[cellIndex].IsPulseType2 ||
                        polarity != methodDataObject.CellObjects[cellIndex].PulsePolarity ||
                        timeTableEditorPulse.IsDirty ||
                        timeTableEditorPulse.GetTimeTable().Length != methodDataObject.CellObjects[cellIndex].TimeTable.Length ||
                        (filterCheckBox.Checked && filterComboBox.SelectedIndex != methodDataObject.CellObjects[cellIndex].FilterPulseIndex) ||
                        (string)rangeComboBox.SelectedItem != methodDataObject.CellObjects[cellIndex].Range ||
                        offsetComboBox.SelectedIndex != methodDataObject.CellObjects[cellIndex].OffsetPulseIndex)
                    {
                        DecadeLogger.Info(string.Format("CheckCellDirtyState({0})=True. Pulse settings", cellIndex));
                        return true;
                    }
                    for (int i = 0; i < timeTableEditorPulse.GetTimeTable().Length; i++)
                    {
                        if (!(timeTableEditorPulse.GetTimeTable()[i].Equals(methodDataObject.CellObjects[cellIndex].TimeTable[i])))
                        {
                            DecadeLogger.Info(string.Format("CheckCellDirtyState({0})=True. Time Table", cellIndex));
                            return true;
                        }
                    }
                    // Pulse type 1 compares the five potentials and five times as decimals, plus
                    // the sample time as an unsigned integer.
                    if (!pulse2CheckBox.Checked)
                    {
                        if (e1NumericUpDown.Value != Convert.ToDecimal(methodDataObject.CellObjects[cellIndex].PulsePotentials[0]) ||
                            e2NumericUpDown.Value != Convert.ToDecimal(methodDataObject.CellObjects[cellIndex].PulsePotentials[1]) ||
                            e3NumericUpDown.Value != Convert.ToDecimal(methodDataObject.CellObjects[cellIndex].PulsePotentials[2]) ||
                            e4NumericUpDown.Value != Convert.ToDecimal(methodDataObject.CellObjects[cellIndex].PulsePotentials[3]) ||
                            e5NumericUpDown.Value != Convert.ToDecimal(methodDataObject.CellObjects[cellIndex].PulsePotentials[4]) ||
                            t1NumericUpDown.Value != Convert.ToDecimal(methodDataObject.CellObjects[cellIndex].PulseTimes[0]) ||
                            t2NumericUpDown.Value != Convert.ToDecimal(methodDataObject.CellObjects[cellIndex].PulseTimes[1]) ||
                            t3NumericUpDown.Value != Convert.ToDecimal(methodDataObject.CellObjects[cellIndex].PulseTimes[2]) ||
                            t4NumericUpDown.Value != Convert.ToDecimal(methodDataObject.CellObjects[cellIndex].PulseTimes[3]) ||
                            t5NumericUpDown.Value != Convert.ToDecimal(methodDataObject.CellObjects[cellIndex].PulseTimes[4]) ||
                            Convert.ToUInt32(sampleTimeComboBox.SelectedItem) != methodDataObject.CellObjects[cellIndex].SampleTime)
                        {
                            DecadeLogger.Info(string.Format("CheckCellDirtyState({0})=True. Pulse 1 Settings", cellIndex));
                            return true;
                        }
                    }
                    else
                    {
                        // The grid's row count minus its final row must equal the stored count,
                        // and this check runs first so the row loop below stays inside both stored
                        // arrays.
                        int count = methodDataObject.CellObjects[cellIndex].PulsePotentials2.Length;
                        if (type2PulseBegin != methodDataObject.CellObjects[cellIndex].SampleTimeBegin ||
                            type2PulseEnd != methodDataObject.CellObjects[cellIndex].SampleTimeEnd ||
                            pulseType2DataGrid.Rows.Count - 1 != count)
                        {
                            DecadeLogger.Info(string.Format("CheckCellDirtyState({0})=True. Pulse 2 Settings", cellIndex));
                            return true;
                        }
                        for (int i = 0; i < count; i++)
                        {
                            // Each row's time and potential are compared as doubles with the
                            // stored PulseTimes2 and PulsePotentials2 entries at the same index.
                            if (Convert.ToDouble(pulseType2DataGrid[0, i].Value) != Convert.ToDouble(methodDataObject.CellObjects[cellIndex].PulseTimes2[i]) ||
                                Convert.ToDouble(pulseType2DataGrid[1, i].Value) != Convert.ToDouble(methodDataObject.CellObjects[cellIndex].PulsePotentials2[i]))
                            {
                                DecadeLogger.Info(string.Format("CheckCellDirtyState({0})=True. Pulse 2 Time Table", cellIndex));
                                return true;
                            }
                        }
                    }
                    break;
            }
            // No difference found in the common settings or in the stored mode's settings.
            return false;
        }
    }
}
