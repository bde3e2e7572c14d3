/*
 * Lets the user edit a per-cell detector method in a WinForms control and keeps methodDataObject
 * and a dirty flag in step with the controls. Most input handlers end in MethodChanged, which
 * compares the shown control values against methodDataObject and passes the result to SetDirty,
 * while doBlockChangeEvent mutes it whenever code itself rewrites controls. Per-cell settings move
 * through GetCellMethod (controls into methodDataObject.CellObjects) and SetCellMethod (back into
 * the controls), and switching cell or mode calls them in that order against one shared set of
 * controls. The pulse type 2 grid holds rows of time, potential and an optional Begin or End
 * marker, and its handlers keep type2PulseBegin, type2PulseEnd, the row headers and the chart
 * series aligned with the rows.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Agilent.RapidControl;
using Agilent.RapidControl.UI.MethodInterfaces;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;

using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.Timetable;

using Decade.Log;


namespace Welravex.RCNet.DecadeElite {
	public partial class MethodUI : Helper.WinFormsControlBase, IRCUIMethodBase, IRCUIMethodBaseEvents, IRCIFBase, IRCUIMethodModifyState, IRCUIMethodModifyStateEvents, IRCUIMethodResolution, IRCUIMethodControlEvents, IRCUIMethodControl {

		#region Event Handler


		/// <summary>
		/// Recomputes the whole dirty state on each call rather than toggling it, so putting an
		/// edited value back makes the method clean again unless areCellsDirty is already set.
		/// Stored run, duration and post times are divided by 60 before comparing with the up-down
		/// controls, so a RunTime of 600 matches a displayed 10. The || chain stops at the first
		/// difference. The whole check is skipped while doBlockChangeEvent is set.
		/// </summary>
		private void MethodChanged(object sender, EventArgs e) {			
			if(!doBlockChangeEvent){
				// Picks which temperature term applies: when active the control must equal
				// OvenTemperature, and when inactive the method stays clean only while the stored
				// OvenTemperature is 14.
				bool temperatureActive = temperatureActiveCheckBox.Checked;

				// Produce the dirty flag for the method data.  Some things in order
				// are quicker to compare first.
				bool methodDataIsDirty =
					// Check the Cell Scan itself	
					areCellsDirty
					|| (stoptimeNumericUpDown.Value != System.Convert.ToDecimal(methodDataObject.RunTime / 60.0)) 	// stop time  
					|| (stoptimeAsPumpInjectorRadioButton.Checked != methodDataObject.RunTimeAsPumpInjector)      // pump/injector
					|| (temperatureDurationControlNumericUpDown.Value != System.Convert.ToDecimal(methodDataObject.ControlDuration / 60.0)) // t/d
					|| (temperatureControlRadioButton.Checked != methodDataObject.UseTemperatureControl)  // temp control active
					|| (temperatureDifferenceNumericUpDown.Value != System.Convert.ToDecimal(methodDataObject.TemperatureDifference)) // t/d
					|| (posttimeNumericUpDown.Value != System.Convert.ToDecimal(methodDataObject.PostTime / 60.0)) // post time  
                    || (temperatureActive && temperatureNumericUpDown.Value != methodDataObject.OvenTemperature) // temperature 
					|| (!temperatureActive && System.Convert.ToDecimal(methodDataObject.OvenTemperature) != 14m) // temperature 
					|| (valveLoadRadioButton.Checked != (methodDataObject.ValvePosition == "Load")) // valve position
					|| (methodDataObject.Relays[0] != ckblRelays.GetItemChecked(0)) // relay 0
					|| (methodDataObject.Relays[1] != ckblRelays.GetItemChecked(1)) // relay 1
					|| (methodDataObject.Aux[0] != ckblAux.GetItemChecked(0)) // aux 0
					|| (methodDataObject.Aux[1] != ckblAux.GetItemChecked(1)) // aux 1						
					|| (methodDataObject.Aux[2] != ckblAux.GetItemChecked(2)) // aux 2						
					|| (methodDataObject.Aux[3] != ckblAux.GetItemChecked(3)) // aux 3
					|| CheckCellDirtyState(SelectedCellIndex);

				// The sender's name only labels the SetDirty reason text; a sender that is not a
				// Control leaves it empty.
				String controlName = string.Empty; 

				Control senderControl = sender as Control;
				if (senderControl != null) {
					controlName = senderControl.Name;
				}
				SetDirty(methodDataIsDirty, "MethodChanged controlName=" + controlName);
			 }
			 
			
		}

		/// <summary>
		/// Refreshes the rate label from t1..t5 first, then re-evaluates the dirty state.
		/// </summary>
		private void OnPulse1PotentialChanged(object sender, EventArgs e) {
			UpdatePulse1Rate();
			MethodChanged(sender, e);
		}


		/// <summary>
		/// Shows the pulse 1 repetition rate as the inverse of the summed times t1..t5 with two
		/// decimals; for example 0.2, 0.2, 0.1, 0 and 0 sum to 0.5 and show "2.00". A zero total
		/// shows "-" instead of dividing by zero.
		/// </summary>
		private void UpdatePulse1Rate()  {
			double total = 0;
			total += Convert.ToDouble(t1NumericUpDown.Value);
			total += Convert.ToDouble(t2NumericUpDown.Value);
			total += Convert.ToDouble(t3NumericUpDown.Value);
			total += Convert.ToDouble(t4NumericUpDown.Value);
			total += Convert.ToDouble(t5NumericUpDown.Value);
			if(total == 0) {
				pulseRateValueLabel.Text = "-";
				return;
			}
			pulseRateValueLabel.Text = string.Format("{0:0.00}", 1/total);
		}


		private void UpdatePulse2Rate() {
            // RowCount includes the trailing new-row placeholder, so RowCount - 1 is the number of
            // real rows and RowCount - 2 is the last real row. With no real rows the label shows
            // "-".
            if (pulseType2DataGrid.RowCount - 1 > 0) {
                // The last row's time is treated as the period and scaled by 1000, so a last time
                // of 500 shows 2.00; zero or a negative value shows "undefined".
                double lastTime = Convert.ToDouble(pulseType2DataGrid.Rows[pulseType2DataGrid.RowCount - 2].Cells[0].Value);
                if (lastTime > 0)
                    pulseRateValueLabel.Text = string.Format("{0:F2}", 1.0 / lastTime * 1000.0);
				else
					pulseRateValueLabel.Text = "undefined";
            } else {
                pulseRateValueLabel.Text = "-";
            }
		}

		
		/// <summary>
		/// Switches the selected cell's mode. The controls are first saved with getForMode true,
		/// which keeps the cell's stored mode and time table, then the new mode is written into the
		/// cell and the controls are reloaded for it.
		/// </summary>
		private void OnModeChanged(object sender, EventArgs e) {


			// Nothing happens while no mode item is selected.
			if(modeComboBox.SelectedItem != null) {

				
				DecadeLogger.Info("OnModeChanged");						

					GetCellMethod(SelectedCellIndex, true);
					MethodChanged(sender, e);

					methodDataObject.CellObjects[SelectedCellIndex].Mode = modeComboBox.SelectedItem.ToString();

					// Blocks MethodChanged while SetCellMethod and the mode-related updates
					// rewrite the controls, so their own change events do not re-run it halfway
					// through the reload.
					doBlockChangeEvent = true;
					SetCellMethod(SelectedCellIndex, true);
					SetModeVisible(modeComboBox.SelectedItem.ToString());
					UpdateModeRelatedItems();
					doBlockChangeEvent = false;
			}
		}

		
		/// <summary>
		/// Shows either the fixed five-step pulse panel or the type 2 grid panel, following
		/// pulse2CheckBox. Both modes write pulseRateValueLabel, so the rate for the visible panel
		/// is recomputed on every switch.
		/// </summary>
		private void OnPulseType2ValueChanged(object sender, EventArgs e) {
			if(pulse2CheckBox.Checked) {
				pulse1PotentialPanel.Visible = false;
				pulse2PotentialPanel.Visible = true;
				UpdatePulse2Rate();
				MethodChanged(sender, e);
			}
			else {
				pulse1PotentialPanel.Visible = true;
				pulse2PotentialPanel.Visible = false;
				OnPulse1PotentialChanged(sender, e);
			}
		}


		private void OnActiveOvenChanged(object sender, EventArgs e) {
			SetTemperatureActive(temperatureActiveCheckBox.Checked);
			MethodChanged(sender, e);
		}


		/// <summary>
		/// In DC mode the shown data rate depends on the filter, so it is refreshed here; an
		/// unselected filter item is passed on as "0". modeComboBox must have a selected item when
		/// this runs.
		/// </summary>
		private void OnActiveFilterChanged(object sender, EventArgs e) {
			bool activeFilter = filterCheckBox.Checked;
			filterComboBox.Enabled = activeFilter;
			if(modeComboBox.SelectedItem.ToString() == "DC") {
				UpdateDCRate(activeFilter, (filterComboBox.SelectedItem ?? 0).ToString());
			}
					MethodChanged(sender, e);
		}


		/// <summary>
		/// Same refresh as for the filter check box, but filterComboBox must have a selected item
		/// in DC mode.
		/// </summary>
		private void OnFilterChanged(object sender, EventArgs e) {
			if(modeComboBox.SelectedItem.ToString() == "DC") {
				UpdateDCRate(filterCheckBox.Checked, filterComboBox.SelectedItem.ToString());
			}

			MethodChanged(sender, e);
		}


		/// <summary>
		/// polarity holds 1 or -1 and is written into the cell by GetCellMethod, as Polarity in DC
		/// mode or PulsePolarity in Pulse mode. Only the button that becomes checked changes it;
		/// the unchecked partner's event just re-evaluates the dirty state.
		/// </summary>
		private void OnPolarity1Changed(object sender, EventArgs e) {
			if(polarity1RadioButton.Checked) {
				polarity = 1;
			}
			MethodChanged(sender, e);
		}


		private void OnPolarity0Changed(object sender, EventArgs e) {
			if(polarity0RadioButton.Checked) {
				polarity = -1;
			}
			MethodChanged(sender, e);
		}


		/// <summary>
		/// Saves the controls into the old cell before SelectedCellIndex changes, then loads the
		/// new cell. The order matters because every cell shares the same controls, so loading
		/// first would lose the old cell's edits. Change events are blocked so that loading is not
		/// counted as an edit, and a SelectedIndex of -1 is ignored.
		/// </summary>
		private void OnSelectedCellChanged(object sender, EventArgs e) {

			// If the current cell index is different and the new cell index
			// if valid, sync the local cell index and the combo box to the new value
            if (SelectedCellIndex != selectedCellComboBox.SelectedIndex 
                && selectedCellComboBox != null
                && selectedCellComboBox.SelectedIndex != -1)
            {
                doBlockChangeEvent = true;
                GetCellMethod(SelectedCellIndex, false);
                SelectedCellIndex = selectedCellComboBox.SelectedIndex;
                SetCellMethod(SelectedCellIndex, false);
                doBlockChangeEvent = false;
            }
		}
		#endregion

		#region Datagrid event handling


		/// <summary>
		/// Displays the time and potential columns rounded down to a multiple of 10: 1237 shows as
		/// 1230, and -15 shows as -20 because Math.Floor rounds toward negative infinity. Only the
		/// displayed value changes, while the cell's Value keeps its digits. Values that do not
		/// parse, and the new-row placeholder, are left alone.
		/// </summary>
		private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			if(e.ColumnIndex == 0 || e.ColumnIndex == 1) {
				double res;
				if(e.RowIndex != pulseType2DataGrid.NewRowIndex && e.Value != null && double.TryParse(e.Value.ToString(), out res)) {
					res = Math.Floor(res / 10) * 10;
					e.Value = res;
				}
			}
		}


        /// <summary>
        /// Commits an edit in the marker column at once instead of waiting for the cell to lose
        /// focus, so CellValueChanged and OnValueChanged run as soon as Begin or End is picked.
        /// </summary>
        private void TriggerValueUpdate(object sender, EventArgs e)
        {
            if (pulseType2DataGrid.CurrentCell.ColumnIndex == 2 && pulseType2DataGrid.IsCurrentCellDirty)
                pulseType2DataGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }


        /// <summary>
        /// Reacts to a committed grid value. The work is queued with BeginInvoke so that sorting
        /// and moving CurrentCell happen after the grid has finished raising this event. The null
        /// check is repeated inside the delegate because the current cell can change before it
        /// runs.
        /// </summary>
        private void OnValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (pulseType2DataGrid.CurrentCell == null || pulseType2DataGrid.CurrentCell.Value == null)
                return;
            this.BeginInvoke(new MethodInvoker(
            () =>
            {
                if (pulseType2DataGrid.CurrentCell == null || pulseType2DataGrid.CurrentCell.Value == null)
                    return;
                // Branches on the current cell's column rather than on e.ColumnIndex.
                switch (pulseType2DataGrid.CurrentCell.ColumnIndex)
                {
                    case 0:
                        // A time edit re-sorts the rows by time. Formatting and validation are
                        // detached during the sort, and the row header numbers are rebuilt
                        // afterwards because the row order has changed.
                        pulseType2DataGrid.CellFormatting -= OnCellFormatting;
                        pulseType2DataGrid.CellValidating -= OnCellValidating;
                        pulseType2DataGrid.Sort(pulseType2DataGrid.Columns[0], ListSortDirection.Ascending);

                        headersUpdated = false;
                        UpdateCellHeaders();

                        pulseType2DataGrid.CellFormatting += OnCellFormatting;
                        pulseType2DataGrid.CellValidating += OnCellValidating;

                        // Sorting can move the marker rows, so their indices are found again by
                        // scanning column 2.
                        for (int i = 0; i < pulseType2DataGrid.RowCount; i++)
                        {
                            if (pulseType2DataGrid[2, i].Value != null)
                            {
                                if (pulseType2DataGrid[2, i].Value.ToString() == "Begin")
                                {
                                    type2PulseBegin = i;
                                }
                                else if (pulseType2DataGrid[2, i].Value.ToString() == "End")
                                {
                                    type2PulseEnd = i;
                                }
                            }
                        }
                        // Adds a chart point when the series has fewer than e.RowIndex + 1 points;
                        // otherwise it moves the existing point's X and keeps its Y. X is the time
                        // divided by 1000, so 250 plots at 0.25.
                        if (e.RowIndex + 1 > pulse2Chart.Series["Pulses"].Points.Count)
                        {
                            pulse2Chart.Series["Pulses"].Points.Add(new DataPoint(Convert.ToDouble(pulseType2DataGrid[0, e.RowIndex].Value) / 1000, 0));
                        }
                        else
                        {
                            pulse2Chart.Series["Pulses"].Points[e.RowIndex].SetValueXY(Convert.ToDouble(pulseType2DataGrid[0, e.RowIndex].Value) / 1000, pulse2Chart.Series["Pulses"].Points[e.RowIndex].YValues[0]);
                        }
                        // With both markers set, each marker cell is opened for editing and then
                        // left, so the grid validates it again and OnCellValidating resets its
                        // ErrorText for the new order.
                        if (type2PulseEnd != -1 && type2PulseBegin != -1)
                        {
                            pulseType2DataGrid.CurrentCell = pulseType2DataGrid[2, type2PulseBegin];
                            pulseType2DataGrid.BeginEdit(true);
                            pulseType2DataGrid.EndEdit();
                            pulseType2DataGrid.CurrentCell = null;
                            pulseType2DataGrid.CurrentCell = pulseType2DataGrid[2, type2PulseEnd];
                            pulseType2DataGrid.BeginEdit(true);
                            pulseType2DataGrid.EndEdit();
                            pulseType2DataGrid.CurrentCell = null;
                        }
                        UpdatePulse2Rate();
                        break;
                    // Choosing Begin or End moves that marker. The old marker cell is cleared, the
                    // index is set to this row, and if this row held the other marker, that marker
                    // drops to -1. For example, with Begin at 1 and End at 3, picking Begin on row
                    // 3 clears row 1, sets Begin to 3 and End to -1.
                    case 2:
                        switch (pulseType2DataGrid.CurrentCell.Value.ToString())
                        {
                            case "Begin":
                                // Picking the marker a row already has returns before the dirty
                                // flag and chart updates.
                                if (type2PulseBegin == pulseType2DataGrid.CurrentCell.RowIndex)
                                    return;
                                if (type2PulseBegin != -1)
                                {
                                    pulseType2DataGrid[2, type2PulseBegin].Value = string.Empty;
                                    pulseType2DataGrid[2, type2PulseBegin].ErrorText = string.Empty;
                                }
                                type2PulseBegin = pulseType2DataGrid.CurrentCell.RowIndex;
                                if (type2PulseBegin == type2PulseEnd)
                                {
                                    type2PulseEnd = -1;
                                }
                                else if (type2PulseEnd > 0 && type2PulseBegin < type2PulseEnd)
                                {
                                    pulseType2DataGrid[2, type2PulseEnd].ErrorText = string.Empty;
                                }
                                break;
                            case "End":
                                if (type2PulseEnd == pulseType2DataGrid.CurrentCell.RowIndex)
                                    return;
                                if (type2PulseEnd != -1)
                                {
                                    pulseType2DataGrid[2, type2PulseEnd].Value = string.Empty;
                                    pulseType2DataGrid[2, type2PulseEnd].ErrorText = string.Empty;
                                }
                                type2PulseEnd = pulseType2DataGrid.CurrentCell.RowIndex;
                                if (type2PulseBegin == type2PulseEnd)
                                {
                                    type2PulseBegin = -1;
                                }
                                else if (type2PulseBegin > 0 && type2PulseBegin < type2PulseEnd)
                                {
                                    pulseType2DataGrid[2, type2PulseBegin].ErrorText = string.Empty;
                                }
                                break;
                        }
                        break;
                }
                // Every path except the early returns marks the cells dirty, re-evaluates the
                // method and redraws both chart series.
                SetCellsDirtyFlag(true, "OnValueChanged");
                MethodChanged(sender, e);
                UpdateSeries(pulse2Chart.Series["Pulses"]);
                UpdateSeries(pulse2Chart.Series["Sampling"]);
            }));
        }

        /// <summary>
        /// Validates a grid cell before it is committed. It only sets ErrorText and never sets
        /// e.Cancel, so an out-of-range value is still accepted but flagged. The column is read
        /// from CurrentCell, while the error is written to e.ColumnIndex and e.RowIndex.
        /// </summary>
        private void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string errorText = string.Empty;
            // Column 1 allows -2500..2500, widened to -4900..4900 when IsROXY is set; column 0
            // allows 0..5000.
            double minPotential = configDataObject.IsROXY ? -4900.0 : -2500.0;
            double maxPotential = configDataObject.IsROXY ? 4900.0 : 2500.0;
            if (e == null || e.FormattedValue == null) {
				return;
			}

            switch (pulseType2DataGrid.CurrentCell.ColumnIndex)
            {
                case 0:
                    if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
                    {
                        errorText = "Pulse potential must not be empty";
                        break;
                    }
                    double parsedTime;
                    if (!double.TryParse(e.FormattedValue.ToString(), out parsedTime))
                    {
                        errorText = "Value must be an integer";
                        break;
                    }
                    if (double.Parse(e.FormattedValue.ToString()) < 0.0 || double.Parse(e.FormattedValue.ToString()) > 5000.0)
                    {
                        errorText = "Value must be ranged between 0 and 5000";
                    }
                    break;

                case 1:
                    if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
                    {
                        errorText = "Pulse time must not be empty";
                        break;
                    }
                    double parsedPotential;
                    if (!double.TryParse(e.FormattedValue.ToString(), out parsedPotential))
                    {
                        errorText = "Value must be an integer";
                        break;
                    }
                    if (double.Parse(e.FormattedValue.ToString()) < minPotential || double.Parse(e.FormattedValue.ToString()) > maxPotential)
                    {
                        errorText = string.Format("Value must be ranged between {0} and {1}", minPotential, maxPotential);
                    }
                    break;

                case 2:

                    // Compares the marker indices as they stood before this edit, because
                    // validation runs before OnValueChanged updates them. A value that is neither
                    // Begin nor End passes.
                    switch (e.FormattedValue.ToString())
                    {
                        case "Begin":
                            if (type2PulseEnd != -1 && type2PulseBegin != -1 && type2PulseBegin > type2PulseEnd)
                            {
                                errorText = "Begin time must be prior end time";
                                break;
                            }
                            break;
                        case "End":
                            if (type2PulseEnd != -1 && type2PulseBegin != -1 && type2PulseBegin > type2PulseEnd)
                            {
                                errorText = "End time must be after begin time";
                                break;
                            }
                            break;
                    }
                    break;
            }

			// An empty errorText clears any earlier error on the cell.
			pulseType2DataGrid[e.ColumnIndex, e.RowIndex].ErrorText = errorText;
		}


		private void OnCellValidated(object sender, DataGridViewCellEventArgs e) {
			UpdateCellHeaders();
		}


		/// <summary>
		/// Sorts the time column numerically on the displayed, rounded values, so "100" comes after
		/// "20" instead of before it as text would. If a value does not parse as an int, the
		/// exception is swallowed before Handled is set and the grid falls back to its own
		/// comparison. A null time leaves SortResult at 0.
		/// </summary>
		void OnSortCompare(object sender, DataGridViewSortCompareEventArgs e) {

			try {
				// Try to sort based on the time column.
				if(e.Column.Index == 0) {
					object time1 = pulseType2DataGrid[0, e.RowIndex1].FormattedValue;
					if(time1 != null) {
						object time2 = pulseType2DataGrid[0, e.RowIndex2].FormattedValue;
						if(time2 != null) {
							e.SortResult = int.Parse(time1.ToString()).CompareTo(int.Parse(time2.ToString()));
						}
					}
					e.Handled = true;
				}
			}
			catch {
			}
		}


		/// <summary>
		/// Fills a new row's defaults. The first row gets time 0, and later rows get the previous
		/// row's displayed time rounded down to a multiple of 10 plus 10: 1237 gives 1240 and 40
		/// gives 50, while a negative previous time gives 10. Potential starts at "0".
		/// OnValueChanged is detached so the defaults do not count as an edit, and headersUpdated
		/// is cleared so the new row gets numbered.
		/// </summary>
		private void SetDefaultValues(object sender, DataGridViewRowEventArgs e) {
			if(!(e.Row.IsNewRow)) {
				return;
			}

			pulseType2DataGrid.CellValueChanged -= OnValueChanged;
			headersUpdated = false;
			if(e.Row.Index < 1) {
				e.Row.Cells[0].Value = "0";
			}
			else {
				int time = Convert.ToInt32(pulseType2DataGrid.Rows[e.Row.Index - 1].Cells[0].FormattedValue);
				if(time<0) {
					e.Row.Cells[0].Value = 10;
				}
				else { 
					e.Row.Cells[0].Value = ((time / 10) * 10) + 10;
				}
			}
			e.Row.Cells[1].Value = "0";
			pulseType2DataGrid.CellValueChanged += OnValueChanged;
		}


		/// <summary>
		/// Runs before a row is removed. A marker on that row drops to -1 and the other marker's
		/// error is cleared, and markers on later rows move up one index to follow their rows. For
		/// example, with Begin 2 and End 5, deleting row 3 leaves End at 4.
		/// </summary>
		private void OnDeleteRow(object sender, DataGridViewRowCancelEventArgs e) {
			if(e.Row.Index == type2PulseBegin) {
				type2PulseBegin = -1;
				if(type2PulseEnd != -1) {
					pulseType2DataGrid[2, type2PulseEnd].ErrorText = string.Empty;
				}
			}
			else if(e.Row.Index == type2PulseEnd) {
				type2PulseEnd = -1;
				if(type2PulseBegin != -1) {
					pulseType2DataGrid[2, type2PulseBegin].ErrorText = string.Empty;
				}
			}
			if(e.Row.Index < type2PulseBegin) {
				type2PulseBegin--;
			}
			if(e.Row.Index < type2PulseEnd) {
				type2PulseEnd--;
			}
			pulseType2DataGrid.CurrentCell = null;
		}


        /// <summary>
        /// After a deletion, renumbers the headers, marks the cells dirty, re-evaluates the method
        /// and redraws both series.
        /// </summary>
        private void OnDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            headersUpdated = false;
            UpdateCellHeaders();
            SetCellsDirtyFlag(true, "OnDeletedRow");
            MethodChanged(sender, e);
            UpdateSeries(pulse2Chart.Series["Pulses"]);
            UpdateSeries(pulse2Chart.Series["Sampling"]);
        }


		/// <summary>
		/// Numbers the real rows 1..n in their header cells, skipping the new-row placeholder.
		/// headersUpdated caches the result, so callers that change the row order or count clear it
		/// first. OnValueChanged is detached while the headers are written.
		/// </summary>
		private void UpdateCellHeaders() {
			if(headersUpdated) {
				return;
			}

			pulseType2DataGrid.CellValueChanged -= OnValueChanged;
            
			for(int i = 0; i < pulseType2DataGrid.RowCount - 1; i++) {
				pulseType2DataGrid.Rows[i].HeaderCell.Value = (i + 1).ToString();
			}
			headersUpdated = true;
			pulseType2DataGrid.CellValueChanged += OnValueChanged;
		}
			

		/// <summary>
		/// Ctrl+V pastes into the type 2 grid and Ctrl+C copies from it, just as the menu handlers
		/// below do.
		/// </summary>
		private void OnKeyPressed(object sender, KeyEventArgs e) {
			if((e.KeyCode == Keys.V && e.Control)) {
				PasteFromClipboard(pulseType2DataGrid);
			}
			if((e.KeyCode == Keys.C && e.Control)) {
				CopyToClipboard(pulseType2DataGrid);
			}
		}


		private void OnPulse2Copy(object sender, EventArgs e) {
			CopyToClipboard(pulseType2DataGrid);
		}


		private void OnPulse2Paste(object sender, EventArgs e) {
			PasteFromClipboard(pulseType2DataGrid);
		}

		#endregion

		/// <summary>
		/// Resetting SelectedIndex to -1 leaves no item highlighted. The check states are what
		/// MethodChanged compares with Relays and Aux.
		/// </summary>
		void ckblRelays_SelectedIndexChanged(object sender, System.EventArgs e) {
			ckblRelays.SelectedIndex = -1;
			MethodChanged(sender, e);
		}


		void ckblAux_SelectedIndexChanged(object sender, System.EventArgs e) {
			ckblAux.SelectedIndex = -1;
			MethodChanged(sender, e);
		}
        #region Methods
				
		/// <summary>
		/// Logs each change of areCellsDirty with its reason. In the calls shown, the flag is set
		/// to true or keeps its value, and MethodChanged ORs it into its result.
		/// </summary>
		private void SetCellsDirtyFlag(bool dirty, string reason) {
			Decade.Log.DecadeLogger.Info(String.Format("SetCellsDirtyFlag({0}, {1})", dirty, reason));
			areCellsDirty = dirty;
		}

		/// <summary>
		/// Copies the shared controls into CellObjects[cellIndex]. With getForMode false it also
		/// records the cell dirty check, the mode from modeComboBox and the active time table. With
		/// getForMode true, used on a mode switch, the stored Mode and TimeTable are kept.
		/// </summary>
		private void GetCellMethod(int cellIndex, bool getForMode = false) {
			if (!getForMode) {
				// Runs the dirty check before any values are overwritten, since it has to compare
				// the controls with the stored cell.
				SetCellsDirtyFlag(areCellsDirty || CheckCellDirtyState(cellIndex), "GetCellMethod");
				methodDataObject.CellObjects[cellIndex].Mode = modeComboBox.SelectedItem.ToString();
			}


			methodDataObject.CellObjects[cellIndex].Compensation = compensationCheckBox.Checked;
			methodDataObject.CellObjects[cellIndex].CellOn = cellOnCheckBox.Checked;
			methodDataObject.CellObjects[cellIndex].AutozeroAtStart = autozeroCheckbox.Checked;
			methodDataObject.CellObjects[cellIndex].DataRateIndex = dcRateComboBox.SelectedIndex;
			methodDataObject.CellObjects[cellIndex].CellPotential = (double)dcPotentialNumericUpDown.Value;
			methodDataObject.CellObjects[cellIndex].IsPulseType2 = pulse2CheckBox.Checked;
			methodDataObject.CellObjects[cellIndex].PulsePotentials[0] = (double)e1NumericUpDown.Value;
			methodDataObject.CellObjects[cellIndex].PulsePotentials[1] = (double)e2NumericUpDown.Value;
			methodDataObject.CellObjects[cellIndex].PulsePotentials[2] = (double)e3NumericUpDown.Value;
			methodDataObject.CellObjects[cellIndex].PulsePotentials[3] = (double)e4NumericUpDown.Value;
			methodDataObject.CellObjects[cellIndex].PulsePotentials[4] = (double)e5NumericUpDown.Value;
			methodDataObject.CellObjects[cellIndex].PulseTimes[0] = (double)t1NumericUpDown.Value;
			methodDataObject.CellObjects[cellIndex].PulseTimes[1] = (double)t2NumericUpDown.Value;
			methodDataObject.CellObjects[cellIndex].PulseTimes[2] = (double)t3NumericUpDown.Value;
			methodDataObject.CellObjects[cellIndex].PulseTimes[3] = (double)t4NumericUpDown.Value;
			methodDataObject.CellObjects[cellIndex].PulseTimes[4] = (double)t5NumericUpDown.Value;
			// RowCount - 1 leaves out the placeholder row, so an empty grid gives zero-length
			// arrays.
			methodDataObject.CellObjects[cellIndex].PulsePotentials2 = new Int32[pulseType2DataGrid.RowCount - 1];
			methodDataObject.CellObjects[cellIndex].PulseTimes2 = new Int32[pulseType2DataGrid.RowCount - 1];
			// A marker whose row was deleted is cleared (-1, as in the grid).
			methodDataObject.CellObjects[cellIndex].SampleTimeBegin = -1;
			methodDataObject.CellObjects[cellIndex].SampleTimeEnd = -1;

			for(int i = 0; i < pulseType2DataGrid.RowCount - 1; i++) {
				// Reads the raw cell Value and not the rounded display, so a time of 1237 is
				// stored as 1237.
				methodDataObject.CellObjects[cellIndex].PulseTimes2[i] = Convert.ToInt32(pulseType2DataGrid[0, i].Value);
				methodDataObject.CellObjects[cellIndex].PulsePotentials2[i] = Convert.ToInt32(pulseType2DataGrid[1, i].Value);
				if(pulseType2DataGrid[2, i].Value != null) {
					if(pulseType2DataGrid[2, i].Value.ToString() == "Begin") {
						methodDataObject.CellObjects[cellIndex].SampleTimeBegin = i;
					}
					else if(pulseType2DataGrid[2, i].Value.ToString() == "End") {
						methodDataObject.CellObjects[cellIndex].SampleTimeEnd = i;
					}
				}
			}
			methodDataObject.CellObjects[cellIndex].SampleTime = Convert.ToInt32(sampleTimeComboBox.SelectedItem);
			
			// DC and Pulse write polarity, offset and filter into separate fields, so switching
			// mode keeps the other mode's choices. An unchecked filter writes Filter "0" and
			// leaves the index unchanged. Any other mode throws RCFatalException.
			switch(methodDataObject.CellObjects[cellIndex].Mode) {
				case "DC":
					methodDataObject.CellObjects[cellIndex].Polarity = polarity;
					methodDataObject.CellObjects[cellIndex].OffsetIndex = offsetComboBox.SelectedIndex;
					methodDataObject.CellObjects[cellIndex].Range = (string)rangeComboBox.SelectedItem;
					if(filterCheckBox.Checked) {
						methodDataObject.CellObjects[cellIndex].FilterIndex = filterComboBox.SelectedIndex;
					}
					else {
						methodDataObject.CellObjects[cellIndex].Filter = "0";
					}
					if(!getForMode) {							
						methodDataObject.CellObjects[cellIndex].TimeTable = timeTableEditorDC.GetTimeTable();
					}
					break;

				case "Pulse":
					methodDataObject.CellObjects[cellIndex].PulsePolarity = polarity;
					methodDataObject.CellObjects[cellIndex].OffsetPulseIndex = offsetComboBox.SelectedIndex;
					methodDataObject.CellObjects[cellIndex].Range = (string)rangeComboBox.SelectedItem;
					if(filterCheckBox.Checked) {
						methodDataObject.CellObjects[cellIndex].FilterPulseIndex = filterComboBox.SelectedIndex;
					}
					else {
						methodDataObject.CellObjects[cellIndex].Filter = "0";
					}
					if(!getForMode) {						
						methodDataObject.CellObjects[cellIndex].TimeTable = timeTableEditorPulse.GetTimeTable();
					}
					break;


				default:
					throw new Agilent.RapidControl.Types.RCFatalException("Invalid mode.");

			}

		}

        /// <summary>
        /// Loads CellObjects[cellIndex] into the shared controls, the reverse of GetCellMethod. The
        /// grid is rebuilt from the stored arrays, and the marker indices come back as Begin and
        /// End text.
        /// </summary>
        private void SetCellMethod(int cellIndex, bool getForMode = false)
        {
			cellOnCheckBox.Checked = methodDataObject.CellObjects[cellIndex].CellOn;
			autozeroCheckbox.Checked = methodDataObject.CellObjects[cellIndex].AutozeroAtStart;
			compensationCheckBox.Checked = methodDataObject.CellObjects[cellIndex].Compensation;
			dcRateComboBox.SelectedIndex = methodDataObject.CellObjects[cellIndex].DataRateIndex;
            
			// A stored value outside an up-down control's Minimum..Maximum makes this assignment
			// throw ArgumentOutOfRangeException.
			dcPotentialNumericUpDown.Value = (decimal)methodDataObject.CellObjects[cellIndex].CellPotential;
            
			pulse2CheckBox.Checked = methodDataObject.CellObjects[cellIndex].IsPulseType2;
			e1NumericUpDown.Value = (decimal)methodDataObject.CellObjects[cellIndex].PulsePotentials[0];
			e2NumericUpDown.Value = (decimal)methodDataObject.CellObjects[cellIndex].PulsePotentials[1];
			e3NumericUpDown.Value = (decimal)methodDataObject.CellObjects[cellIndex].PulsePotentials[2];
			e4NumericUpDown.Value = (decimal)methodDataObject.CellObjects[cellIndex].PulsePotentials[3];
			e5NumericUpDown.Value = (decimal)methodDataObject.CellObjects[cellIndex].PulsePotentials[4];
			t1NumericUpDown.Value = (decimal)methodDataObject.CellObjects[cellIndex].PulseTimes[0];
			t2NumericUpDown.Value = (decimal)methodDataObject.CellObjects[cellIndex].PulseTimes[1];
			t3NumericUpDown.Value = (decimal)methodDataObject.CellObjects[cellIndex].PulseTimes[2];
			t4NumericUpDown.Value = (decimal)methodDataObject.CellObjects[cellIndex].PulseTimes[3];
			t5NumericUpDown.Value = (decimal)methodDataObject.CellObjects[cellIndex].PulseTimes[4];
			// The rate is taken from the stored times and not from the controls. A zero total shows "-".
			pulseRateValueLabel.Text = methodDataObject.CellObjects[cellIndex].PulseTimes.Sum() == 0 ? "-" : string.Format("{0:0.00}", 1 / methodDataObject.CellObjects[cellIndex].PulseTimes.Sum());
			
			// Refills the sample time list. If the stored value is not in the list,
			// FindStringExact returns -1 and nothing is selected.
			sampleTimeComboBox.Items.Clear();
			sampleTimeComboBox.Items.AddRange(GetSampleTimeArray().ArrayToObjArray());
			sampleTimeComboBox.SelectedIndex = sampleTimeComboBox.FindStringExact(methodDataObject.CellObjects[cellIndex].SampleTime.ToString());
			
			pulseType2DataGrid.Rows.Clear();
			// The marker indices are restored before the rows are added, so a later edit in
			// OnValueChanged sees the stored markers.
			type2PulseBegin = methodDataObject.CellObjects[cellIndex].SampleTimeBegin;
			type2PulseEnd = methodDataObject.CellObjects[cellIndex].SampleTimeEnd;
			
            for (int i = 0; i < methodDataObject.CellObjects[cellIndex].PulseTimes2.Count(); i++)
            {
				string rowMode = string.Empty;
				if(methodDataObject.CellObjects[cellIndex].SampleTimeBegin == i) {
					rowMode = "Begin";
				}
				else if(methodDataObject.CellObjects[cellIndex].SampleTimeEnd == i) {
					rowMode = "End";
				}
				pulseType2DataGrid.Rows.Add(new object[] {
					methodDataObject.CellObjects[cellIndex].PulseTimes2[i].ToString(),
					methodDataObject.CellObjects[cellIndex].PulsePotentials2[i].ToString(),
					(rowMode == string.Empty) ? null : rowMode
				});
			}
			// Row count and order changed, so the header cache is cleared before renumbering and
			// the chart is redrawn.
			headersUpdated = false;
			UpdateCellHeaders();
			UpdateSeries(pulse2Chart.Series["Pulses"]);
			UpdateSeries(pulse2Chart.Series["Sampling"]);

			if(!getForMode) {

				// OnModeChanged is detached so that selecting the stored mode does not start its
				// save-and-reload.
				modeComboBox.SelectedValueChanged -= OnModeChanged;
				modeComboBox.SelectedIndex = modeComboBox.FindStringExact(methodDataObject.CellObjects[cellIndex].Mode);
				SetModeVisible(modeComboBox.SelectedItem.ToString());
				modeComboBox.SelectedValueChanged += OnModeChanged;
				UpdateModeRelatedItems();
			
                switch (methodDataObject.CellObjects[cellIndex].Mode)
                {
					case "DC":
						// The editor for the cell's mode gets the stored table and the other
						// editor an empty one; both get the action list for cell 0 or for the
						// other cells.
						timeTableEditorDC.SetTimeTable(
							DecadeActions.GetDecadeDCActions(configDataObject.ElValcoValve, cellIndex == 0, configDataObject.IsROXY),
							methodDataObject.CellObjects[cellIndex].TimeTable
						);
                        timeTableEditorPulse.SetTimeTable(
                            DecadeActions.GetDecadePulseActions(configDataObject.ElValcoValve, cellIndex == 0, configDataObject.IsROXY),
                            new Timetable.TimeTableEntry[] {}
                        );
                        break;
                    case "Pulse":

                        timeTableEditorPulse.SetTimeTable(
                            DecadeActions.GetDecadePulseActions(configDataObject.ElValcoValve, cellIndex == 0, configDataObject.IsROXY),
                            methodDataObject.CellObjects[cellIndex].TimeTable
                        );
                        timeTableEditorDC.SetTimeTable(
                            DecadeActions.GetDecadeDCActions(configDataObject.ElValcoValve, cellIndex == 0, configDataObject.IsROXY),
                            new Timetable.TimeTableEntry[] {}
                        );
                        break;
                }

				// Loading is not an edit, so both editors start clean.
				timeTableEditorDC.IsDirty = false;
				timeTableEditorPulse.IsDirty = false;

            }
			else {
				// On a mode switch the combo box already shows the new mode, so only its index is
				// set.
				modeComboBox.SelectedIndex = modeComboBox.FindStringExact(methodDataObject.CellObjects[cellIndex].Mode);
			}
		}

		/// <summary>
		/// Linear search using item.Equals(val); an empty array returns false.
		/// </summary>
		internal bool IsInArray<T>(T val, T[] array) 
        {
			foreach(T item in array) {
				if(item.Equals(val)) {
					return true;
				}
			}
			return false;
		}
		#endregion
}
}
