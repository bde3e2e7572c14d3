namespace Welravex.RCNet.DecadeElite.UserControls
{
    partial class DeviceNamePanel
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.companyLogoPictureBox = new System.Windows.Forms.PictureBox();
            this.deviceNameLabel = new System.Windows.Forms.Label();
            this.deviceImagePictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.companyLogoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceImagePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // companyLogoPictureBox
            // 
            this.companyLogoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.companyLogoPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.companyLogoPictureBox.InitialImage = null;
            this.companyLogoPictureBox.Location = new System.Drawing.Point(5, 0);
            this.companyLogoPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.companyLogoPictureBox.Name = "companyLogoPictureBox";
            this.companyLogoPictureBox.Size = new System.Drawing.Size(165, 38);
            this.companyLogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.companyLogoPictureBox.TabIndex = 1;
            this.companyLogoPictureBox.TabStop = false;
            this.companyLogoPictureBox.Visible = false;
            // 
            // deviceNameLabel
            // 
            this.deviceNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.deviceNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            this.deviceNameLabel.Location = new System.Drawing.Point(80, 0);
            this.deviceNameLabel.Margin = new System.Windows.Forms.Padding(0);
            this.deviceNameLabel.Name = "deviceNameLabel";
            this.deviceNameLabel.Padding = new System.Windows.Forms.Padding(5);
            this.deviceNameLabel.Size = new System.Drawing.Size(140, 40);
            this.deviceNameLabel.TabIndex = 0;
            this.deviceNameLabel.Text = "Name";
            this.deviceNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // deviceImagePictureBox
            // 
            this.deviceImagePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceImagePictureBox.BackColor = System.Drawing.Color.Transparent;
            this.deviceImagePictureBox.InitialImage = null;
            this.deviceImagePictureBox.Location = new System.Drawing.Point(190, 0);
            this.deviceImagePictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.deviceImagePictureBox.Name = "deviceImagePictureBox";
            this.deviceImagePictureBox.Size = new System.Drawing.Size(105, 38);
            this.deviceImagePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.deviceImagePictureBox.TabIndex = 1;
            this.deviceImagePictureBox.TabStop = false;
            this.deviceImagePictureBox.Visible = false;
            // 
            // DeviceNamePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.Controls.Add(this.companyLogoPictureBox);
            this.Controls.Add(this.deviceNameLabel);
            this.Controls.Add(this.deviceImagePictureBox);
            this.Name = "DeviceNamePanel";
            this.Size = new System.Drawing.Size(300, 40);
            ((System.ComponentModel.ISupportInitialize)(this.companyLogoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceImagePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox companyLogoPictureBox;
        private System.Windows.Forms.Label deviceNameLabel;
        private System.Windows.Forms.PictureBox deviceImagePictureBox;
    }
}
