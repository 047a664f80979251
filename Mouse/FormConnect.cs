/*
 * Shows a modal connection dialog that places a ConnectTNSPage under a header panel and turns the
 * page's pass and cancel events into the form's dialog result. One static instance is built once
 * and reused: Exec resets the page, hands it the connection and the privilege flag, shows it
 * modally and reports whether it closed with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mouse
{
    public class FormConnect : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Created when the type is first used, so every Exec call shows this same instance instead
        /// of building a new form.
        /// </summary>
        static FormConnect s_form = new FormConnect();

        private System.ComponentModel.IContainer components;
        private ConnectTNSPage connectTNSPage;
        private Panel pnlTop;
        private Label lblMainHeader;
        private Label lblHeader;
        private Label label6;
        private bool mCheckPrivileges = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblMainHeader = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.connectTNSPage = new Mouse.ConnectTNSPage();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.SystemColors.Window;
            this.pnlTop.Controls.Add(this.lblMainHeader);
            this.pnlTop.Controls.Add(this.lblHeader);
            this.pnlTop.Controls.Add(this.label6);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(347, 58);
            this.pnlTop.TabIndex = 43;
            // 
            // lblMainHeader
            // 
            this.lblMainHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMainHeader.Location = new System.Drawing.Point(16, 9);
            this.lblMainHeader.Name = "lblMainHeader";
            this.lblMainHeader.Size = new System.Drawing.Size(256, 17);
            this.lblMainHeader.TabIndex = 2;
            this.lblMainHeader.Text = "Choose Database.";
            this.lblMainHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(32, 26);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(240, 23);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "Provide information to connect.";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label6.Location = new System.Drawing.Point(0, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(347, 3);
            this.label6.TabIndex = 42;
            // 
            // connectTNSPage
            // 
            this.connectTNSPage.CheckPrivileges = false;
            this.connectTNSPage.DisableDatabase = false;
            this.connectTNSPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectTNSPage.Location = new System.Drawing.Point(0, 58);
            this.connectTNSPage.Name = "connectTNSPage";
            this.connectTNSPage.ShowWarning = false;
            this.connectTNSPage.Size = new System.Drawing.Size(347, 290);
            this.connectTNSPage.TabIndex = 2;
            // 
            // FormConnect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(347, 348);
            this.Controls.Add(this.connectTNSPage);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConnect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Benchmark Factory Login";
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public FormConnect()
        {
            InitializeComponent();
            Init();            
        }

        private void Init()
        {
            connectTNSPage.ConnectPassed += 
                new EventHandler(connectTNSPage_ConnectPassed);
            connectTNSPage.CancelPassed += 
                new EventHandler(connectTNSPage_CancelPassed);
            connectTNSPage.NotEnoughPrivileges +=
                new EventHandler(connectTNSPage_NotEnoughPrivileges);

            // Lets Enter and Escape anywhere on the form press the page's OK and Cancel buttons.
            this.AcceptButton = connectTNSPage.btnOk;
            this.CancelButton = connectTNSPage.btnCancel;
            this.Closed += new EventHandler(FormConnect_Closed);
        }

        private void FormConnect_Closed(object sender, EventArgs e)
        {
            // Runs each time the reused dialog closes, so the page frees what it holds between
            // Exec calls.
            connectTNSPage.ReleaseResources();
        }

        void connectTNSPage_NotEnoughPrivileges(object sender, 
            EventArgs e)
        {            
        }

        void connectTNSPage_ConnectPassed(object sender, 
            EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and Exec reads this value back from
            // ShowDialog.
            DialogResult = DialogResult.OK;
        }

        void connectTNSPage_CancelPassed(object sender, 
            EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        public static bool Exec(IWin32Window owner, MouseConnection mPreservedParams, bool checkPriv)
        {
            bool isOk = false;
            try
            {
                s_form.connectTNSPage.Init();
                s_form.connectTNSPage.MConnection = mPreservedParams;
                s_form.connectTNSPage.CheckPrivileges = checkPriv;
                s_form.connectTNSPage.DisableDatabase = false;
                isOk = DialogResult.OK == s_form.ShowDialog(owner);
            }
            catch (Exception ex)
            {
                // Any exception from setting up or showing the dialog is reported through PLHelper
                // with the owner window, and Exec then returns false.
                PLHelper.HandleException(owner, ex);
            }            
            return isOk;
        }

        public bool CheckPrivileges
        {
            get { return mCheckPrivileges; }
            set { mCheckPrivileges = value; }
        }
    }
}
