using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Agilent.RapidControl;
using Agilent.RapidControl.PlugInTypes;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.Utilities;
using Agilent.RapidControl.UI.MethodInterfaces;

using Welravex.DEliteProtocol;
using Welravex.RCNet.DecadeElite.Helper;
using Decade.Log;

namespace Welravex.RCNet.DecadeElite
{
	public partial class MethodUI : WinFormsControlBase,
		IRCUIMethodBase,
		IRCUIMethodModifyState,
		IRCUIMethodResolution,
		IRCUIMethodControl
	{
		#region Initialize
		/// <summary>
		/// paste cells value from clipboard
		/// </summary>
		private void PasteFromClipboard(DataGridView targetDataGrid)
		{
			DataObject clipboardData = (DataObject)Clipboard.GetDataObject(); // get data from Clipboard
			if (clipboardData != null && clipboardData.GetDataPresent(DataFormats.Text))
			{
				if (targetDataGrid.RowCount > 0)
				{
					// Pasting replaces the whole table instead of merging into it.
					targetDataGrid.Rows.Clear();
				}

				string[] rows = System.Text.RegularExpressions.Regex.Split(
					clipboardData.GetData(DataFormats.Text).ToString().TrimEnd("\r\n".ToCharArray()), // remove trailing line feeds
					"\r\n"); // line feed code

				int skipped = 0;
				for (int rowIndex = 0; rowIndex < rows.Length; rowIndex++)
				{
					try
					{
						string[] cols = rows[rowIndex]
							.Split(new char[] { '\t' }) // tab code
							.Take(4) // pick elements 0-3
							.ToArray(); // list to array

						double firstValue;
						// Four columns start with the grid's header column, so the first value is
						// the second one.
						if (string.IsNullOrEmpty(string.Join("", cols).Trim()) || !double.TryParse(cols[cols.Length == 4 ? 1 : 0], out firstValue))
						{
							// skip leading rows that are empty or not numeric
							if (skipped == rowIndex)
							{
								skipped++;
								continue;
							}
						}

						// fill new elements at the front if less than 4
						if (cols.Length < 4)
						{
							// Short rows are padded at the front, so their last values stay in the
							// right columns; "5\t200" gives [null, null, "5", "200"], so time
							// becomes 0.
							cols = new string[4 - cols.Length].Concat(cols).ToArray();
						}

						targetDataGrid.Rows.Add();
						// The grid was cleared above, so rowIndex - skipped is the row just added.
						using (DataGridViewRow targetRow = targetDataGrid.Rows[rowIndex - skipped]) // clipboard data write to target cells
						{
							// Clipboard column 0 is never written; cell i takes clipboard column i
							// + 1.
							for (int i = 0; i < cols.Length - 1; i++)
							{
								string text = string.Empty;
								if (i == 0 || i == 1) // time & duration column
								{
									// check input string can convert to double or not
									double value;
									// An unparsable value stays 0, and F0 rounds it to a whole
									// number.
									double.TryParse((string.IsNullOrEmpty(cols[i + 1]) ? "0" : cols[i + 1]), out value);

									text = string.Format("{0:F0}", value); // to integer string
								}
								else // type column
								{
									if (!string.IsNullOrEmpty(cols[i + 1]))
									{
										// Only "Begin" or "End" is kept as a type; anything else
										// becomes empty.
										if (cols[i + 1] == "Begin" || cols[i + 1] == "End")
										{
											text = cols[i + 1];
										}
									}
								}
								targetRow.Cells[i].Value = text;
							}
						}
					}
					catch (Exception)
					{
						// Any failing row ends the paste, and rows already added are kept.
						break;
					}
				}
			}
		}

		/// <summary>
		/// copy cells value to clipboard
		/// </summary>
		private void CopyToClipboard(DataGridView targetDataGrid)
		{
			targetDataGrid.SelectAll();
			if (targetDataGrid.GetCellCount(DataGridViewElementStates.Selected) > 0)
			{
				// The new row is last; copying it would add an empty line.
				targetDataGrid.Rows[targetDataGrid.RowCount - 1].Selected = false; // exclude the new row
				Clipboard.SetDataObject(targetDataGrid.GetClipboardContent(), true);
			}
			targetDataGrid.ClearSelection();
		}

		/// <summary>
		/// set ContextMenu to Pulse DataGrid
		/// </summary>
		private void SetPulse2ContextMenu()
		{
			this.tsiCopy.Click += this.OnPulse2Copy;
			this.tsiPaste.Click += this.OnPulse2Paste;

			ContextMenuStrip cm = new ContextMenuStrip();
			cm.Items.Add(this.tsiCopy);
			cm.Items.Add(this.tsiPaste);
			this.pulseType2DataGrid.ContextMenuStrip = cm;
		}
		#endregion

		#region Event Handler (Designer/ControlCorrection)
		private void stoptimeNumericUpDown_TextChanged(object sender, EventArgs e)
		{
			if (!this.doBlockDirtyEvent)
			{
				DecadeLogger.Info("DirtyEvent(stoptimeNumericUpDown_TextChanged)");
				this.DirtyEvent();
			}
		}

		private void UpdateSeries(Series series)
		{
			double pulseTime = 0.0;
			double potential = 0.0;
			series.Points.Clear();
			foreach (DataGridViewRow row in this.pulseType2DataGrid.Rows)
			{
				if ((series.Name == "Pulses")
					 || (series.Name == "Sampling" && (row.Index >= this.type2PulseBegin && row.Index <= this.type2PulseEnd)))
				{
					if (row.Index != (this.pulseType2DataGrid.RowCount - 1))
					{
						pulseTime = Convert.ToDouble(row.Cells[0].Value);
						// For example, 500 mV plots as 0.5 V.
						potential = (Convert.ToDouble(row.Cells[1].Value) / 1000.0);  // milli-volt -> volt

						series.Points.Add(new DataPoint(pulseTime, potential));
					}
				}
			}
			this.pulse2Chart.Refresh();
		}
		#endregion

		#region  Dispose
		/// <summary>
		/// Dispose the view.
		/// </summary>
		/// <param name="disposing">Indicates whether this object is being disposed.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion
	}
}
