namespace Mouse
{
    partial class StatusInfo
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblRemainingInfo = new DevExpress.XtraEditors.LabelControl();
            lblCaptureStartInfo = new DevExpress.XtraEditors.LabelControl();
            lblRemaining = new DevExpress.XtraEditors.LabelControl();
            lblCaptureStart = new DevExpress.XtraEditors.LabelControl();
            lblStateInfo = new DevExpress.XtraEditors.LabelControl();
            lblStatus = new DevExpress.XtraEditors.LabelControl();
            lblLine0 = new DevExpress.XtraEditors.LabelControl();
            lblLine1 = new DevExpress.XtraEditors.LabelControl();
            lblLine2 = new DevExpress.XtraEditors.LabelControl();
            pbGreen = new System.Windows.Forms.PictureBox();
            pbRed = new System.Windows.Forms.PictureBox();
            pbYellow = new System.Windows.Forms.PictureBox();
            pbState = new System.Windows.Forms.PictureBox();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            lblExportStart = new DevExpress.XtraEditors.LabelControl();
            lblExportStartInfo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(pbGreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbRed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbYellow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbState)).BeginInit();
            SuspendLayout();
            // 
            // lblRemainingInfo
            // 
            this.lblRemainingInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblRemainingInfo.Appearance.Options.UseTextOptions = true;
            this.lblRemainingInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblRemainingInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRemainingInfo.Location = new System.Drawing.Point(368, 84);
            this.lblRemainingInfo.Name = "lblRemainingInfo";
            this.lblRemainingInfo.Size = new System.Drawing.Size(217, 13);
            this.lblRemainingInfo.TabIndex = 13;
            this.lblRemainingInfo.Text = "Manual";
            // 
            // lblCaptureStartInfo
            // 
            this.lblCaptureStartInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblCaptureStartInfo.Appearance.Options.UseTextOptions = true;
            this.lblCaptureStartInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblCaptureStartInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblCaptureStartInfo.Location = new System.Drawing.Point(311, 57);
            this.lblCaptureStartInfo.Name = "lblCaptureStartInfo";
            this.lblCaptureStartInfo.Size = new System.Drawing.Size(274, 13);
            this.lblCaptureStartInfo.TabIndex = 12;
            this.lblCaptureStartInfo.Text = "10:10 AM 16-DEC-2009";
            // 
            // lblRemaining
            // 
            this.lblRemaining.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.lblRemaining.Appearance.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblRemaining.Appearance.Options.UseFont = true;
            this.lblRemaining.Appearance.Options.UseForeColor = true;
            this.lblRemaining.Location = new System.Drawing.Point(3, 82);
            this.lblRemaining.Name = "lblRemaining";
            this.lblRemaining.Size = new System.Drawing.Size(155, 16);
            this.lblRemaining.TabIndex = 14;
            this.lblRemaining.Text = "Capture Remaining Time";
            // 
            // lblCaptureStart
            // 
            this.lblCaptureStart.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.lblCaptureStart.Appearance.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblCaptureStart.Appearance.Options.UseFont = true;
            this.lblCaptureStart.Appearance.Options.UseForeColor = true;
            this.lblCaptureStart.Location = new System.Drawing.Point(3, 55);
            this.lblCaptureStart.Name = "lblCaptureStart";
            this.lblCaptureStart.Size = new System.Drawing.Size(90, 16);
            this.lblCaptureStart.TabIndex = 16;
            this.lblCaptureStart.Text = "Capture Start";
            // 
            // lblStateInfo
            // 
            this.lblStateInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblStateInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            this.lblStateInfo.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblStateInfo.Appearance.ImageIndex = 0;
            this.lblStateInfo.Appearance.Options.UseFont = true;
            this.lblStateInfo.Appearance.Options.UseTextOptions = true;
            this.lblStateInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblStateInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblStateInfo.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.TopRight;
            this.lblStateInfo.Location = new System.Drawing.Point(407, 5);
            this.lblStateInfo.Name = "lblStateInfo";
            this.lblStateInfo.Size = new System.Drawing.Size(156, 14);
            this.lblStateInfo.TabIndex = 15;
            this.lblStateInfo.Text = "Idle";
            // 
            // lblStatus
            // 
            this.lblStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.lblStatus.Appearance.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblStatus.Appearance.Options.UseFont = true;
            this.lblStatus.Appearance.Options.UseForeColor = true;
            this.lblStatus.Location = new System.Drawing.Point(3, 3);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(43, 16);
            this.lblStatus.TabIndex = 11;
            this.lblStatus.Text = "Status";
            // 
            // lblLine0
            // 
            this.lblLine0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLine0.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLine0.LineVisible = true;
            this.lblLine0.Location = new System.Drawing.Point(0, 19);
            this.lblLine0.Name = "lblLine0";
            this.lblLine0.Size = new System.Drawing.Size(586, 5);
            this.lblLine0.TabIndex = 8;
            // 
            // lblLine1
            // 
            this.lblLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLine1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLine1.LineVisible = true;
            this.lblLine1.Location = new System.Drawing.Point(0, 71);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(586, 5);
            this.lblLine1.TabIndex = 9;
            // 
            // lblLine2
            // 
            this.lblLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLine2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLine2.LineVisible = true;
            this.lblLine2.Location = new System.Drawing.Point(0, 98);
            this.lblLine2.Name = "lblLine2";
            this.lblLine2.Size = new System.Drawing.Size(586, 5);
            this.lblLine2.TabIndex = 10;
            // 
            // pbGreen
            // 
            this.pbGreen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pbGreen.Image = global::Mouse.Properties.Resources._1;
            this.pbGreen.Location = new System.Drawing.Point(243, 0);
            this.pbGreen.Name = "pbGreen";
            this.pbGreen.Size = new System.Drawing.Size(16, 16);
            this.pbGreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbGreen.TabIndex = 7;
            this.pbGreen.TabStop = false;
            this.pbGreen.Visible = false;
            // 
            // pbRed
            // 
            this.pbRed.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pbRed.Image = global::Mouse.Properties.Resources.circle_warning;
            this.pbRed.Location = new System.Drawing.Point(265, 0);
            this.pbRed.Name = "pbRed";
            this.pbRed.Size = new System.Drawing.Size(16, 16);
            this.pbRed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbRed.TabIndex = 7;
            this.pbRed.TabStop = false;
            this.pbRed.Visible = false;
            // 
            // pbYellow
            // 
            this.pbYellow.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pbYellow.Image = global::Mouse.Properties.Resources.circle_critical;
            this.pbYellow.Location = new System.Drawing.Point(287, 0);
            this.pbYellow.Name = "pbYellow";
            this.pbYellow.Size = new System.Drawing.Size(16, 16);
            this.pbYellow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbYellow.TabIndex = 7;
            this.pbYellow.TabStop = false;
            this.pbYellow.Visible = false;
            // 
            // pbState
            // 
            this.pbState.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pbState.Image = global::Mouse.Properties.Resources.circle_critical;
            this.pbState.Location = new System.Drawing.Point(567, 3);
            this.pbState.Name = "pbState";
            this.pbState.Size = new System.Drawing.Size(16, 16);
            this.pbState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbState.TabIndex = 7;
            this.pbState.TabStop = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.LineVisible = true;
            this.labelControl1.Location = new System.Drawing.Point(0, 44);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(586, 5);
            this.labelControl1.TabIndex = 10;
            // 
            // lblExportStart
            // 
            this.lblExportStart.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.lblExportStart.Appearance.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblExportStart.Appearance.Options.UseFont = true;
            this.lblExportStart.Appearance.Options.UseForeColor = true;
            this.lblExportStart.Location = new System.Drawing.Point(3, 28);
            this.lblExportStart.Name = "lblExportStart";
            this.lblExportStart.Size = new System.Drawing.Size(80, 16);
            this.lblExportStart.TabIndex = 14;
            this.lblExportStart.Text = "Export Start";
            // 
            // lblExportStartInfo
            // 
            this.lblExportStartInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblExportStartInfo.Appearance.Options.UseTextOptions = true;
            this.lblExportStartInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblExportStartInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblExportStartInfo.Location = new System.Drawing.Point(311, 30);
            this.lblExportStartInfo.Name = "lblExportStartInfo";
            this.lblExportStartInfo.Size = new System.Drawing.Size(274, 13);
            this.lblExportStartInfo.TabIndex = 13;
            this.lblExportStartInfo.Text = "Manual";
            // 
            // StatusInfo
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblExportStartInfo);
            this.Controls.Add(this.lblRemainingInfo);
            this.Controls.Add(this.lblExportStart);
            this.Controls.Add(this.lblCaptureStartInfo);
            this.Controls.Add(this.lblRemaining);
            this.Controls.Add(this.lblCaptureStart);
            this.Controls.Add(this.lblStateInfo);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblLine0);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lblLine1);
            this.Controls.Add(this.lblLine2);
            this.Controls.Add(this.pbGreen);
            this.Controls.Add(this.pbRed);
            this.Controls.Add(this.pbState);
            this.Controls.Add(this.pbYellow);
            this.Name = "StatusInfo";
            this.Size = new System.Drawing.Size(588, 258);
            ((System.ComponentModel.ISupportInitialize)(pbGreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbRed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbYellow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbState)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblRemainingInfo;
        private DevExpress.XtraEditors.LabelControl lblCaptureStartInfo;
        private DevExpress.XtraEditors.LabelControl lblRemaining;
        private DevExpress.XtraEditors.LabelControl lblCaptureStart;
        private DevExpress.XtraEditors.LabelControl lblStateInfo;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.LabelControl lblLine0;
        private DevExpress.XtraEditors.LabelControl lblLine1;
        private DevExpress.XtraEditors.LabelControl lblLine2;
        private System.Windows.Forms.PictureBox pbYellow;
        private System.Windows.Forms.PictureBox pbRed;
        private System.Windows.Forms.PictureBox pbGreen;
        private System.Windows.Forms.PictureBox pbState;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblExportStart;
        private DevExpress.XtraEditors.LabelControl lblExportStartInfo;
    }
}
