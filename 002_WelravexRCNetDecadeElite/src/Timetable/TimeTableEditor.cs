/*
 * A user control for editing a timetable of rows that each hold a time, an action and a value,
 * shown in a DataGridView bound to a BindingSource of TimeTableHelper rows. SetTimeTable loads the
 * allowed actions and the entries, turning stored values into display text. GetTimeTable turns the
 * rows back into TimeTableEntry objects, writing floats in invariant culture and choice values as
 * indexes. Grid event handlers re-sort rows when a time changes, switch each value cell's editor
 * to suit its action, and validate and format values. Edits set IsDirty, which raises DataChanged
 * unless ignoreDirtyChanges is set; SetTimeTable must supply at least one action before Add is
 * used, because Add reads allActions[0].
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows;
using System.ComponentModel;
using Welravex.DEliteProtocol;

namespace Welravex.RCNet.DecadeElite.Timetable
{
    /// <summary>
	/// Control for editing a timetable
	/// </summary>		
	public class TimeTableEditor : System.Windows.Forms.UserControl
	{
		#region Nested type definitions

		/// <summary>
		/// Represents a method that will handle an Changed events of the timetable editor
		/// </summary>
		/// <param name="sender">the source of the event</param>
		/// <param name="args">args of the event</param>		
		public delegate void DataChangedHandler(object sender, EventArgs args);

		#endregion

		#region Constant definitions
		/// <summary>
		/// These indexes follow the order in which InitializeComponent adds the columns (time,
		/// action, value); every handler compares e.ColumnIndex against them.
		/// </summary>
		const int timeColumnIndex = 0;
		const int actionColumnIndex = 1;
		const int valueColumnIndex = 2;		
		#endregion

		#region Constructor

		public TimeTableEditor()
		{
			// This must run first because it creates the grid and its columns; the templates
			// replaced below apply to rows the grid creates afterwards.
			InitializeComponent();
			isDirty = false;
			// set time cell validator
			gridTimeTable.Columns[timeColumnIndex].CellTemplate = new TimeColumnCell();			
			// set action cell handler
			gridTimeTable.Columns[valueColumnIndex].CellTemplate = new FlexibleControlCell();
        }

		#endregion

		#region API

		/// <summary>
		/// Sets timetable editor items and data.
		/// This method does not raise the DataChanged event
		/// and does not set 'dirty' flag.
		/// </summary>
		/// <param name="actions">list of defined actions</param>		
		/// <param name="timeTable">time table entries</param>
		/// <exception cref="System.Exception">
		/// if cannot add item into editor</exception> 
		public void SetTimeTable( IEnumerable<ActionProperties> actions, 
								 IEnumerable<TimeTableEntry> timeTable)
		{			
			try
			{
				// Suppresses DataChanged while the binding source is refilled; the finally block
				// clears it even when a duplicate action throws.
				this.ignoreDirtyChanges = true;
				List<string> guiNames = new List<string>();
				allActions.Clear();
				// Set available actions
				foreach (ActionProperties item in actions)
				{					
					// Each new action is checked against all earlier ones, and the first repeated
					// ID or display name throws; allActions then keeps only the actions added
					// before the duplicate.
					foreach (ActionProperties existingItem in allActions)
					{
						if (existingItem.ActionID == item.ActionID)
						{               										
							throw new Exception("Cannot add action to editor data, ID already exists");
						}
						if (existingItem.DisplayName == item.DisplayName)
						{							
							throw new Exception("Cannot add action to editor data, name already exists");
						}
					}
					allActions.Add(item);
					guiNames.Add(item.DisplayName);
				}
				// register available actions for combobox
				((DataGridViewComboBoxColumn)(gridTimeTable.Columns[actionColumnIndex])).DataSource = guiNames;

                // Clean-up binding source before setting new timetable onto grid
                bindingSource.Clear();

                // fill table with entries
                foreach (TimeTableEntry entry in timeTable)
				{
					// Throws if an entry names an action ID that is not in the list just loaded.
					ActionProperties action = FindActionByID(entry.Action);
					string value = entry.ActionValue;
                    if (action.ValueType == ActionProperties.EValueType.FloatValue)
                    {
                        // Stored float values use '.', so the separator is swapped for the current
                        // culture's one, which the current-culture parsing in the formatting and
                        // export code expects; for example "1.5" becomes "1,5" where the separator
                        // is a comma.
                        value = value.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                    }
                    else if (action.ValueType == ActionProperties.EValueType.IntChoiceValue)
                    {
                        int index;
                        // The stored choice value is an index into ValueList; unparsable or
                        // out-of-range text falls back to 0, so "7" with three items shows
                        // ValueList[0].
                        if (!int.TryParse(value, out index))
                        {
                            index = 0;
                        }
                        if ((index < 0) || (index >= action.ValueList.Count))
                        {
                            index = 0;
                        }
                        value = action.ValueList[index];
                    }
                    // The time goes in as text, and the TimeTableHelper Time setter parses it and
                    // records any format error.
                    bindingSource.Add(new TimeTableHelper(entry.Time.ToString(), action.DisplayName, value));					
				}
				// Binding raises DataBindingComplete, which numbers the rows and sets each value
				// cell's type.
				gridTimeTable.DataSource = bindingSource;				
			}
			finally
			{
				this.ignoreDirtyChanges = false;
			}
			// Set after the flag is cleared; because the value is false, no event is raised.
			this.IsDirty = false;				
		} // SetTimeTable

		/// <summary>
		/// Validates the timetable.
		/// </summary>
		/// <returns>true if timetable is valid, false otherwise</returns>
		public bool IsValid()
		{
			// Commits the cell being edited so that its validation runs before error texts are
			// scanned.
			gridTimeTable.EndEdit();
			foreach (DataGridViewRow row in gridTimeTable.Rows)
			{
				foreach (DataGridViewCell cell in row.Cells)
				{
					// Any non-empty error text makes the table invalid, whether OnCellValidating
					// set it or OnCellErrorTextNeeded supplied it for a time cell.
					if (!string.IsNullOrEmpty(cell.ErrorText))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Gets or sets the flag which indicates that some timetable item has changed
		/// </summary>
		public bool IsDirty
		{
			get { return isDirty; }
			set 
			{
				isDirty = value;
				// The event fires on every assignment of true while not suppressed, not only when
				// the flag changes from false.
				if (isDirty && !ignoreDirtyChanges)
				{
					if (DataChanged != null)
					{
						DataChanged(this, new EventArgs());
					}					
				}
			}
		}

		/// <summary>
		/// Gets actual time table.
		/// </summary>
		/// <returns>array of time table entries</returns>
		/// <exception cref="System.Exception">
		/// if time table contains invalid items
		/// </exception>
		public TimeTableEntry[] GetTimeTable()
		{
			// One entry for each bound row, in grid order, which the time-column handler keeps
			// sorted.
			TimeTableEntry[] resultTemp = new TimeTableEntry[this.bindingSource.Count];
			for (int i = 0; i < resultTemp.Length; i++)
			{
				TimeTableHelper entryHelper = this.bindingSource[i] as TimeTableHelper;
				// Throws if the row's action name matches no loaded action.
				ActionProperties action = FindActionByGuiName(entryHelper?.Action);
				string value = entryHelper?.ActionValue;
				if (action.ValueType == ActionProperties.EValueType.FloatValue)
				{
					double newValue;
					// The display text is parsed in the current culture and written back in
					// invariant culture: with DecimalDigits 2, "1,5" under a comma culture gives
					// "1.50". Text that does not parse is passed on unchanged.
					if (double.TryParse(value, out newValue))
					{
						string formatString;
						if (action.DecimalDigits >= 0)
						{
							// The doubled braces make the format "{0:F2}" when DecimalDigits is 2;
							// a negative DecimalDigits uses the general "{0}" instead.
							formatString = string.Format("{{0:F{0}}}", action.DecimalDigits);
						}
						else
						{
							formatString = "{0}";
						}
						value = string.Format(System.Globalization.CultureInfo.InvariantCulture, formatString, newValue);
					}
				}
				else if (action.ValueType == ActionProperties.EValueType.IntChoiceValue)
				{
					// The display string is mapped back to its index: "Off" in ["On","Off"] gives
					// "1", and text not found in the list gives "0".
					int actionValueIndex = 0;
					for (int j = 0; j < action.ValueList.Count; j++)
					{
						if (action.ValueList[j] == value)
						{
							actionValueIndex = j;
							break;
						}						
					}
					value = actionValueIndex.ToString();
				}
				// TimeInSeconds is 0 for a row whose time text failed to parse, so callers should
				// check IsValid before exporting.
				if (entryHelper != null) resultTemp[i] = new TimeTableEntry(entryHelper.TimeInSeconds(), action.ActionID, value);
			}
			return resultTemp;
		}

		#endregion

		#region Private methods

		private void OnAddClicked(object sender, EventArgs e)
		{
			try
			{
				this.ignoreDirtyChanges = true;
				// The new row's time is one past the largest existing time, or 0 when the table is
				// empty; times 10, 30 and 20 give 31, so the appended row stays in sorted order.
				int lastRowTime = 0;
				foreach (TimeTableHelper row in this.bindingSource)
				{
					if (row.TimeInSeconds() > lastRowTime) lastRowTime = row.TimeInSeconds();
				}
				if (this.bindingSource.Count > 0) lastRowTime++;
				TimeTableHelper newRow = new TimeTableHelper(lastRowTime.ToString(), allActions[0].DisplayName, allActions[0].DefaultValue);							
				this.bindingSource.Add(newRow);
				// The new row is last in the binding source, so its grid row is at Count - 1; its
				// value cell is set up for the first action's value type.
				SetCellType(newRow, this.gridTimeTable.Rows[this.bindingSource.Count - 1].Cells[valueColumnIndex]);
			}
			finally
			{
				this.ignoreDirtyChanges = false;
			}
			IsDirty = true;
		}// Onadd click

		private void OnRemoveClicked(object sender, EventArgs e)
		{
			try
			{
				this.ignoreDirtyChanges = true;
				List<TimeTableHelper> rowsToRemove = new List<TimeTableHelper>();
				// When no whole row is selected, only the row holding the current cell is removed,
				// and nothing is removed if there is no current cell.
				if (this.gridTimeTable.SelectedRows.Count == 0)
				{
					DataGridViewCell cell = this.gridTimeTable.CurrentCell;
					if (cell != null) rowsToRemove.Add((TimeTableHelper)this.bindingSource[cell.RowIndex]);
				}
				else
				{
					// Rows are collected first and then removed by reference, because removing
					// while iterating by index would shift the positions.
					foreach (DataGridViewRow row in this.gridTimeTable.SelectedRows)
					{
						rowsToRemove.Add((TimeTableHelper)this.bindingSource[row.Index]);
					}
				}
				foreach (TimeTableHelper row in rowsToRemove)
				{
					this.bindingSource.Remove(row);
				}	
				// The header label shows the row count, so it is refreshed after removal.
				UpdateTableHeader();			
			}
			finally
			{
				this.ignoreDirtyChanges = false;
			}
			IsDirty = true;
		}//onremove click

		private void OnClearAllClicked(object sender, EventArgs e)
		{
			try
			{
				this.ignoreDirtyChanges = true;
				this.bindingSource.Clear();
				// Resets the label to "empty" after the binding source is emptied.
				UpdateTableHeader();
			}
			finally
			{
				this.ignoreDirtyChanges = false;
			}
			IsDirty = true;
		}//onclear click

		/// <summary>
		/// Called when the content of the time table was modified
		/// </summary>
		private void UpdateTableHeader()
		{
			// For example, three rows give "Time Table (3 entries)".
			int numOfItems = this.bindingSource.Count;
			string itemsDescription = null;
			if (numOfItems == 0)
			{
				itemsDescription = "empty";
			}
			else if (numOfItems == 1)
			{
				itemsDescription = "1 entry";
			}
			else
			{
				itemsDescription = string.Format("{0} entries", numOfItems);
			}
			labelTableHeader.Text = "Time Table (" + itemsDescription + ")";
		}

		/// <summary>
		/// Converts action id into the gui name
		/// </summary>
		/// <param name="actionID">id of the action</param>
		/// <returns>gui name of the action</returns>
		private string GuiNameOfId(string actionID)
		{		
			// Throws through FindActionByID when the ID is unknown.
			return FindActionByID(actionID).DisplayName;
		}

		/// <summary>
		/// Converts gui name of an action into the action id
		/// </summary>
		/// <param name="guiName">gui name of the action</param>
		/// <returns>id of the action</returns>
		private string IdOfGuiName(string guiName)
		{		
			// Throws through FindActionByGuiName when the name is unknown.
			return FindActionByGuiName(guiName).ActionID;
		}

        /// <summary>
        /// Finds action properties by its ID
        /// </summary>
        /// <param name="actionID">action id</param>
        /// <returns>action properties</returns>
        /// <exception cref="System.Exception">if id not found</exception>
        private ActionProperties FindActionByID(string actionID)
		{
			// Linear search returning the first match; SetTimeTable rejects duplicate IDs, so the
			// match is unique.
			foreach (ActionProperties item in this.allActions)
			{
				if (item.ActionID == actionID) return item;
			}
			throw new Exception("Action id not found in EditorData: " + actionID);
		}

		/// <summary>
		/// Finds action properties by its name
		/// </summary>
		/// <param name="guiName">action name</param>
		/// <returns>action properties</returns>
		/// <exception cref="System.Exception">if action name not found</exception>
		private ActionProperties FindActionByGuiName(string guiName)
		{
			foreach (ActionProperties item in this.allActions)
			{
				// Display names are unique because SetTimeTable rejects duplicates; a null name
				// matches only an action whose DisplayName is null.
				if (item.DisplayName == guiName) return item;
			}
			throw new Exception("GUI name not found in EditorData: " + guiName);
		}

		/// <summary>
		/// Called when cell type of cells in value column should be changed according to an action
		/// </summary>		
		/// <param name="te">table row</param>
		/// <param name="cell">cell to set</param>
		private void SetCellType(TimeTableHelper te, DataGridViewCell cell)
		{
			FlexibleControlCell flexibleCell = cell as FlexibleControlCell;
			// Cells that are not FlexibleControlCell are left as they are.
			if (flexibleCell == null) return;

			ActionProperties action = FindActionByGuiName(te.Action);
			switch (action.ValueType)
			{
				// Actions without a value get a read-only cell; both choice kinds use a combo box,
				// and every other value type uses a text edit box.
				case ActionProperties.EValueType.NoValue:
					cell.ReadOnly = true;
					flexibleCell.CellType = FlexibleControlCell.ECellType.Other;
					break;
				case ActionProperties.EValueType.ChoiceValue:
				case ActionProperties.EValueType.IntChoiceValue:
					cell.ReadOnly = false;
					flexibleCell.CellType = FlexibleControlCell.ECellType.Combo;															
					break;
				default:
					cell.ReadOnly = false;
					flexibleCell.CellType = FlexibleControlCell.ECellType.Edit;					
					break;
			}
		}

		private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Header-row events carry a row index of -1 and are ignored.
			if (e.RowIndex < 0) return;
			
			if (e.ColumnIndex == timeColumnIndex)
			{
				// Set timetable always to be sorted by time
				List<TimeTableHelper> rowsInOrder = new List<TimeTableHelper>();
				foreach (TimeTableHelper row in this.bindingSource)
				{
					rowsInOrder.Add(row);
				}
				// Sorting uses TimeTableHelper.CompareTo, which treats a row with an invalid time
				// as equal to any other row, so such rows can end up anywhere; refilling the
				// source rebinds the grid, and DataBindingComplete then renumbers the rows.
				rowsInOrder.Sort();
				this.bindingSource.Clear();
				foreach (TimeTableHelper row in rowsInOrder)
				{
					this.bindingSource.Add(row);
				}				
			}
			else if (e.ColumnIndex == actionColumnIndex)
			{
				// Set combo box for new action and reset value
				TimeTableHelper te = this.bindingSource[e.RowIndex] as TimeTableHelper;
				// A changed action needs a different editor, and its old value may not fit, so the
				// cell type is switched and the value reset to the new action's default.
				SetCellType(te, this.gridTimeTable.Rows[e.RowIndex].Cells[valueColumnIndex]);
				ActionProperties action = FindActionByGuiName(te?.Action);
                if (te != null) te.ActionValue = action.DefaultValue;				
			}						
			IsDirty = true;			
		}

		private void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// Starting from an empty text clears an earlier error once the value becomes valid;
			// time errors come from OnCellErrorTextNeeded instead.
			string errorText = string.Empty;
			if (e.ColumnIndex == timeColumnIndex) { }			
			else if (e.ColumnIndex == valueColumnIndex)
			{
				// The formatted value may carry the unit suffix added in OnCellFormatting, so the
				// unit is stripped first: "1.50 V" becomes "1.50".
				string valueString = e.FormattedValue.ToString().Trim();
				TimeTableHelper te = this.bindingSource[e.RowIndex] as TimeTableHelper;
				ActionProperties action = FindActionByGuiName(te?.Action);
				if (!string.IsNullOrEmpty(action.Unit))
				{
					valueString = valueString.Replace(action.Unit, string.Empty).Trim();
				}				
				// Only float and integer values go through Validator.ValidateAction, and its
				// returned text becomes the cell's error; choice values come from a list and are
				// not checked.
				switch (action.ValueType)
				{
					case ActionProperties.EValueType.FloatValue:
					case ActionProperties.EValueType.IntegerValue:
						errorText = Validator.ValidateAction(action, valueString);
						break;
				}
				// The edit is not cancelled, so the user can leave the cell; the error icon stays
				// visible and IsValid reports it.
				this.gridTimeTable.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = errorText;
			}			
		}

		private void OnDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// Binding can complete inside SetTimeTable or a button handler that has already set
			// the flag; restoring the saved value, rather than false, keeps that caller's
			// suppression.
			bool originalIgnoreFlag = this.ignoreDirtyChanges;
			try
			{
				this.ignoreDirtyChanges = true;
				// Fix top row header regarding its formatting and indicate that time table is empty
				this.gridTimeTable.TopLeftHeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;				
				this.gridTimeTable.TopLeftHeaderCell.Value = "#";
				// Set row enumeration
				for (int i = 0; i < this.bindingSource.Count; i++)
				{
					// Row headers count from 1, and each value cell's type is refreshed because
					// rebinding recreates the rows.
					this.gridTimeTable.Rows[i].HeaderCell.Value = (i + 1).ToString();
					SetCellType(this.bindingSource[i] as TimeTableHelper, this.gridTimeTable.Rows[i].Cells[valueColumnIndex]);
				}
				UpdateTableHeader();
			}
			finally
			{
				this.ignoreDirtyChanges = originalIgnoreFlag;
			}
		}

		private void OnCellErrorTextNeeded(object sender, DataGridViewCellErrorTextNeededEventArgs e)
		{
			if (e.ColumnIndex == timeColumnIndex)
			{
				// time column, show wrong time format
				TimeTableHelper te = (TimeTableHelper)this.bindingSource[e.RowIndex];
				// GetTimeFormatError returns null for a valid time, so no error icon is shown.
				e.ErrorText = te.GetTimeFormatError();
			}			
		}

        private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			// Called when control is loaded into a cell			
            ComboBox combo = e.Control as ComboBox;
			// Only the value column's combo box is filled here; the action column's combo takes
			// its list from the DataSource set in SetTimeTable.
			if ((combo != null) && (this.gridTimeTable.CurrentCell.ColumnIndex == valueColumnIndex))
			{
				// Load appropriate selection into selection combo box				
				TimeTableHelper te = this.bindingSource[this.gridTimeTable.CurrentCell.RowIndex] as TimeTableHelper;
				ActionProperties action = FindActionByGuiName(te?.Action);
				combo.DataSource = action.ValueList;
				combo.SelectedItem = te?.ActionValue;
				// DropDownList prevents typing free text, so the value stays one of the ValueList
				// entries.
				combo.DropDownStyle = ComboBoxStyle.DropDownList;                
			}
		}

		private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Only float values with a non-negative DecimalDigits that parse in the current
			// culture are reformatted; all other values keep their default display.
			e.FormattingApplied = false;
			if ((e.ColumnIndex == valueColumnIndex) && (e.Value != null))
			{
				string value = e.Value.ToString().Trim();
				TimeTableHelper te = this.bindingSource[e.RowIndex] as TimeTableHelper;
				ActionProperties action = FindActionByGuiName(te?.Action);
				if (action.ValueType == ActionProperties.EValueType.FloatValue)
				{
					double number;
                    if (action.DecimalDigits >= 0 && Double.TryParse(value, out number))
                    {
                        // Formatting uses the current culture, matching the separator SetTimeTable
                        // wrote in; 1.5 with two digits and unit "V" shows "1.50 V".
                        value = String.Format(String.Format("{{0:F{0}}}", action.DecimalDigits), number);
                        if (!string.IsNullOrEmpty(action.Unit))
                        {
                            value = value + " " + action.Unit;
                        }

                        e.Value = value;
                        e.FormattingApplied = true;
                    }
				}
			}
		}

		private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == valueColumnIndex)
			{
				// The unit suffix added for display is removed so that the stored value stays
				// plain numeric text that GetTimeTable can parse.
				string value = this.gridTimeTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
				TimeTableHelper te = this.bindingSource[e.RowIndex] as TimeTableHelper;
				ActionProperties action = FindActionByGuiName(te?.Action);
                if (action.ValueType == ActionProperties.EValueType.FloatValue)
				{
					if (!string.IsNullOrEmpty(action.Unit))
					{
						value = value.Replace(action.Unit, "");
					}
					value = value.Trim();
					this.gridTimeTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = value;
				}
			}
		}

		#endregion
		
		#region Private part
	
		/// <summary>
		/// Overridden to ensure that any containing controls are also disposed
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// components is only disposed when Dispose is called explicitly, not from a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	
		/// <summary>
		/// Sets up the user interface
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonClearAll = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.gridTimeTable = new System.Windows.Forms.DataGridView();
            this.timeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.actionColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.valueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.labelTableHeader = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTimeTable)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.Controls.Add(this.buttonClearAll, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonRemove, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.gridTimeTable, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonAdd, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelTableHeader, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(442, 270);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonClearAll.Location = new System.Drawing.Point(330, 244);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(75, 23);
            this.buttonClearAll.TabIndex = 14;
            this.buttonClearAll.Text = "Clear All";
            this.buttonClearAll.UseVisualStyleBackColor = true;
            this.buttonClearAll.Click += new System.EventHandler(this.OnClearAllClicked);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonRemove.Location = new System.Drawing.Point(183, 244);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 13;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.OnRemoveClicked);
            // 
            // gridTimeTable
            // 
            this.gridTimeTable.AllowUserToAddRows = false;
            this.gridTimeTable.AllowUserToDeleteRows = false;
            this.gridTimeTable.AllowUserToResizeRows = false;
            this.gridTimeTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridTimeTable.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridTimeTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTimeTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTimeTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.timeColumn,
            this.actionColumn,
            this.valueColumn});
            this.tableLayoutPanel1.SetColumnSpan(this.gridTimeTable, 3);
            this.gridTimeTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTimeTable.Location = new System.Drawing.Point(5, 18);
            this.gridTimeTable.Margin = new System.Windows.Forms.Padding(5);
            this.gridTimeTable.Name = "gridTimeTable";
            dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridTimeTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTimeTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.gridTimeTable.Size = new System.Drawing.Size(432, 218);
            this.gridTimeTable.TabIndex = 11;
            this.gridTimeTable.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellEndEdit);
            this.gridTimeTable.CellErrorTextNeeded += new System.Windows.Forms.DataGridViewCellErrorTextNeededEventHandler(this.OnCellErrorTextNeeded);
            this.gridTimeTable.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnCellFormatting);
            this.gridTimeTable.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.OnCellValidating);
            this.gridTimeTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellValueChanged);
            this.gridTimeTable.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.OnDataBindingComplete);
            this.gridTimeTable.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.OnEditingControlShowing);
            // 
            // timeColumn
            // 
            this.timeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.timeColumn.DataPropertyName = "Time";
            dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0, 0, 25, 0);
            this.timeColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.timeColumn.HeaderText = "Time [s]";
            this.timeColumn.MaxInputLength = 10;
            this.timeColumn.Name = "timeColumn";
            this.timeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.timeColumn.Width = 75;
            // 
            // actionColumn
            // 
            this.actionColumn.DataPropertyName = "Action";
            this.actionColumn.DisplayStyleForCurrentCellOnly = true;
            this.actionColumn.HeaderText = "Action";
            this.actionColumn.Name = "actionColumn";
            // 
            // valueColumn
            // 
            this.valueColumn.DataPropertyName = "ActionValue";
            this.valueColumn.HeaderText = "Action Value";
            this.valueColumn.Name = "valueColumn";
            this.valueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonAdd.Location = new System.Drawing.Point(36, 244);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 12;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.OnAddClicked);
            // 
            // labelTableHeader
            // 
            this.labelTableHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTableHeader.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.labelTableHeader, 3);
            this.labelTableHeader.Location = new System.Drawing.Point(3, 0);
            this.labelTableHeader.Name = "labelTableHeader";
            this.labelTableHeader.Size = new System.Drawing.Size(436, 13);
            this.labelTableHeader.TabIndex = 15;
            this.labelTableHeader.Text = "Time table";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Time";
            dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0, 0, 25, 0);
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn1.HeaderText = "Time [s]";
            this.dataGridViewTextBoxColumn1.MaxInputLength = 10;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "ActionValue";
            this.dataGridViewTextBoxColumn2.HeaderText = "Action Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 73;
            // 
            // TimeTableEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TimeTableEditor";
            this.Size = new System.Drawing.Size(442, 270);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTimeTable)).EndInit();
            this.ResumeLayout(false);

		}
		/// <summary>
		/// True while code changes the rows itself, so that the IsDirty setter does not raise
		/// DataChanged for those changes.
		/// </summary>
		private bool ignoreDirtyChanges;
		private bool isDirty;
		/// <summary>
		/// The actions loaded by SetTimeTable; lookups by ID and by display name search this list.
		/// </summary>
		private List<ActionProperties> allActions = new List<ActionProperties>();
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Button buttonClearAll;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.DataGridView gridTimeTable;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Label labelTableHeader;
    	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn timeColumn;
        private DataGridViewComboBoxColumn actionColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn valueColumn;
		/// <summary>
		/// Holds the TimeTableHelper rows; the grid columns bind to its Time, Action and
		/// ActionValue properties through DataPropertyName.
		/// </summary>
		private BindingSource bindingSource = new BindingSource();
        #endregion

        #region Events

        /// <summary>
        /// Occurs when data in the timetable have changed
        /// </summary>
        [Description("Occurs when data in the time table have changed")]
		[Browsable(true)]
		public event DataChangedHandler DataChanged = delegate {} ;

		#endregion
    }
}
