/*
 * Modal Windows Forms dialog around a MethodUI editor. EditMethod creates the form, whose
 * constructor loads the configuration XML and then the method XML into MethodUI and places it in
 * the top panel. It then shows the dialog and, after OK, reads the edited method XML back. Closing
 * with OK is blocked while MethodUI reports invalid settings, so the user stays in the dialog. The
 * window resizes to follow the editor panel.
 */
using System;
using System.Windows.Forms;

namespace Welravex.RCNet.DecadeElite.Helper
{
    /// <summary>
    /// Dialog to edit method and to return prepared method XML
    /// </summary>
    internal class EditMethodHelper : Form
    {
        /// <summary>
        /// Use it to edit method and to return prepared method XML
        /// </summary>
        /// <param name="xmlConfig">configuration XML</param>
        /// <param name="xmlMethod">method XML</param>
        /// <returns>prepared method XML</returns>
        public static String EditMethod(string xmlConfig, string xmlMethod)
        {
            // This stays null when the dialog ends with anything but OK, so callers receive null
            // on Cancel.
            string method = null;
            // The settings are read inside the using block, while the form and its MethodUI still
            // exist. The form is disposed when the block ends.
            using (EditMethodHelper editMethodFrm = new EditMethodHelper(xmlConfig, xmlMethod))
            {
                if (System.Windows.Forms.DialogResult.OK == editMethodFrm.ShowDialog())
                {
                    // This point is reached only after FormClosing has accepted the OK, so
                    // MethodUI has already validated these settings.
                    method = editMethodFrm.GetMethodSettings();
                }
            }
            return method;
        }

        private MethodUI methodUI;

        /// <summary>
        /// Instance new EditMethodHelper with configuration XML and method XML
        /// </summary>
        /// <param name="xmlConfig">configuration XML</param>
        /// <param name="xmlMethod">method XML</param>
        public EditMethodHelper(string xmlConfig, string xmlMethod)
        {
            InitializeComponent();
            this.methodUI = new MethodUI();
            this.methodUI.Location = new System.Drawing.Point(2, 0);
            this.methodUI.SetConfigSettings(xmlConfig);
            this.methodUI.SetMethodSettings(xmlMethod);
            // The panel is AutoSize, so adding the editor can grow it and raise the panel's Resize
            // event, which fits the dialog to the editor.
            this.panelMethodEditor.Controls.Add(this.methodUI);
        }

        private String GetMethodSettings()
        {
            string methodxml;
            this.methodUI.GetMethodSettings(out methodxml);
            return methodxml;
        }

        #region GUI Initialization Code

        /// <summary>
        /// Initialize usercontrol
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMethodEditor = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMethodEditor
            // 
            this.panelMethodEditor.AutoSize = true;
            this.panelMethodEditor.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMethodEditor.Location = new System.Drawing.Point(0, 0);
            this.panelMethodEditor.Name = "panelMethodEditor";
            this.panelMethodEditor.Size = new System.Drawing.Size(502, 0);
            this.panelMethodEditor.TabIndex = 0;
            this.panelMethodEditor.Resize += new System.EventHandler(this.panelMethodEditor_Resize);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonOK);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 349);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(502, 68);
            this.panelButtons.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(415, 26);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(323, 26);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // EditMethodHelper
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoSize = true;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(502, 417);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelMethodEditor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditMethodHelper";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Method";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditMethodHelper_FormClosing);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Control Event Handler

        // Auto resize dialog size
        private void panelMethodEditor_Resize(object sender, EventArgs e)
        {
            // The width is the editor width plus 20. The height is the editor panel plus the
            // 68-pixel button panel plus 20. For an editor 480 wide in a 300-high panel, the
            // dialog becomes 500 by 388.
            Size = new System.Drawing.Size(this.methodUI.Width + 20, this.panelMethodEditor.Height + this.panelButtons.Height + 20);
        }

        // Validating before close it
        private void EditMethodHelper_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK is validated. Cancel and the window close box always close the dialog.
            if (DialogResult == DialogResult.OK && !this.methodUI.ValidateMethodSettings())
            {
                // Cancelling the close keeps the dialog open, so ShowDialog does not return OK
                // until the settings pass validation.
                e.Cancel = true;
            }
        }

        #endregion

        #region Control Variables
        private System.Windows.Forms.Panel panelMethodEditor;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        #endregion
    }
}
