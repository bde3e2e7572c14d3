/*
 * Lets the user pick one row from a list of devices that the caller fills. The caller adds rows
 * with Add, shows the form modally and, after OK, reads the chosen row index with GetSelection. OK
 * is enabled only while a row is selected. That state is rechecked at construction, on every
 * selection change and after Shown selects the first row.
 */
using System;
using System.Windows.Forms;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// Lists the devices found by Find Device and lets the user pick one. The caller adds the
    /// devices with Add, shows the dialog and, after OK, reads the picked row with GetSelection.
    /// Rows keep the order in which they were added, so the index matches the caller's list.
    /// </summary>
    public class DeviceSelectionDialog : Form
    {
        public DeviceSelectionDialog()
        {
            InitializeComponent();
            // The list is still empty here, so OK starts disabled until Shown or the user selects
            // a row.
            UpdateOkButton();
        }

        /// <summary>
        /// Adds one device as a row showing product and id. When the dialog opens, the first row
        /// is selected, so OK can be pressed at once.
        /// </summary>
        public void Add(string id, string product)
        {
            // A null product or id becomes an empty cell rather than skipping the row, so row
            // indices stay aligned with the caller's list.
            ListViewItem item = new ListViewItem(product ?? string.Empty);
            item.SubItems.Add(id ?? string.Empty);
            this.listDevices.Items.Add(item);
        }

        /// <summary>
        /// Index of the selected row, in the order of Add, or -1 when no row is selected.
        /// </summary>
        public int GetSelection()
        {
            if (this.listDevices.SelectedIndices.Count == 0)
            {
                return -1;
            }

            // MultiSelect is false, so at most one index is ever selected.
            return this.listDevices.SelectedIndices[0];
        }

        private void UpdateOkButton()
        {
            this.buttonOk.Enabled = this.listDevices.SelectedIndices.Count > 0;
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateOkButton();
        }

        private void OnItemActivate(object sender, EventArgs e)
        {
            // A double click or Enter on a row confirms it like OK.
            if (GetSelection() >= 0)
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void OnShown(object sender, EventArgs e)
        {
            // Selecting is done once the list exists on screen; before that, a selection is not
            // reliably reported back by SelectedIndices.
            if (this.listDevices.Items.Count > 0 && this.listDevices.SelectedIndices.Count == 0)
            {
                this.listDevices.Items[0].Selected = true;
                this.listDevices.Items[0].Focused = true;
            }

            this.listDevices.Focus();
            // With no rows added, nothing gets selected, OK stays disabled and only Cancel or
            // Escape ends the dialog.
            UpdateOkButton();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelPrompt = new System.Windows.Forms.Label();
            this.listDevices = new System.Windows.Forms.ListView();
            this.columnProduct = new System.Windows.Forms.ColumnHeader();
            this.columnId = new System.Windows.Forms.ColumnHeader();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelPrompt
            //
            this.labelPrompt.AutoSize = true;
            this.labelPrompt.Location = new System.Drawing.Point(12, 9);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.TabIndex = 0;
            this.labelPrompt.Text = "Select the device to configure:";
            //
            // listDevices
            //
            this.listDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnProduct,
            this.columnId});
            this.listDevices.FullRowSelect = true;
            this.listDevices.GridLines = true;
            this.listDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listDevices.HideSelection = false;
            this.listDevices.Location = new System.Drawing.Point(12, 29);
            this.listDevices.MultiSelect = false;
            this.listDevices.Name = "listDevices";
            this.listDevices.Size = new System.Drawing.Size(360, 160);
            this.listDevices.TabIndex = 1;
            this.listDevices.UseCompatibleStateImageBehavior = false;
            this.listDevices.View = System.Windows.Forms.View.Details;
            this.listDevices.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            this.listDevices.ItemActivate += new System.EventHandler(this.OnItemActivate);
            //
            // columnProduct
            //
            this.columnProduct.Text = "Device";
            this.columnProduct.Width = 170;
            //
            // columnId
            //
            this.columnId.Text = "ID";
            this.columnId.Width = 170;
            //
            // buttonOk
            //
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(216, 198);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 198);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // DeviceSelectionDialog
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 233);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.listDevices);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "DeviceSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Detection";
            this.Shown += new System.EventHandler(this.OnShown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelPrompt;
        private System.Windows.Forms.ListView listDevices;
        private System.Windows.Forms.ColumnHeader columnProduct;
        private System.Windows.Forms.ColumnHeader columnId;
        /// <summary>
        /// Its DialogResult of OK makes a click close the modal dialog with OK without a handler.
        /// </summary>
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}
