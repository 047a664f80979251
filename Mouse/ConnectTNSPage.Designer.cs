using System.ComponentModel.Design;

namespace Mouse
{
    partial class ConnectTNSPage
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
            cbHome = new DevExpress.XtraEditors.ComboBoxEdit();
            lblHome = new DevExpress.XtraEditors.LabelControl();
            lblDatabase = new DevExpress.XtraEditors.LabelControl();
            teUser = new DevExpress.XtraEditors.TextEdit();
            lblUser = new DevExpress.XtraEditors.LabelControl();
            tePassword = new DevExpress.XtraEditors.TextEdit();
            lblPassword = new DevExpress.XtraEditors.LabelControl();
            cbDB = new DevExpress.XtraEditors.ComboBoxEdit();
            cbConnectAs = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            pnlConnecting = new DevExpress.XtraEditors.PanelControl();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            btnOk = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            pnlConnectParams = new DevExpress.XtraEditors.PanelControl();
            tabConnectDB = new DevExpress.XtraTab.XtraTabControl();
            tabPageTNS = new DevExpress.XtraTab.XtraTabPage();
            tabPageDirect = new DevExpress.XtraTab.XtraTabPage();
            ceServiceName = new DevExpress.XtraEditors.CheckEdit();
            ceSID = new DevExpress.XtraEditors.CheckEdit();
            teServiceNameOrSID = new DevExpress.XtraEditors.TextEdit();
            tePort = new DevExpress.XtraEditors.TextEdit();
            teHost = new DevExpress.XtraEditors.TextEdit();
            lblPort = new DevExpress.XtraEditors.LabelControl();
            lblHost = new DevExpress.XtraEditors.LabelControl();
            wiPrivileges = new Mouse.WarningInfo();
            panelControl2 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(cbHome.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(teUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tePassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbDB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbConnectAs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlConnecting)).BeginInit();
            pnlConnecting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlConnectParams)).BeginInit();
            pnlConnectParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tabConnectDB)).BeginInit();
            tabConnectDB.SuspendLayout();
            tabPageTNS.SuspendLayout();
            tabPageDirect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ceServiceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ceSID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(teServiceNameOrSID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tePort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(teHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
            panelControl2.SuspendLayout();
            SuspendLayout();
            // 
            // cbHome
            // 
            cbHome.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cbHome.Enabled = false;
            cbHome.Location = new System.Drawing.Point(85, 9);
            cbHome.Name = "cbHome";
            cbHome.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down) });
            cbHome.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbHome.Size = new System.Drawing.Size(226, 20);
            cbHome.TabIndex = 3;
            cbHome.EditValueChanged += new System.EventHandler(ConnectParam_EditValueChanged);
            cbHome.SelectedValueChanged += new System.EventHandler(cbHome_SelectedValueChanged);
            // 
            // lblHome
            // 
            lblHome.Location = new System.Drawing.Point(9, 12);
            lblHome.Name = "lblHome";
            lblHome.Size = new System.Drawing.Size(31, 13);
            lblHome.TabIndex = 2;
            lblHome.Text = "Home:";
            // 
            // lblDatabase
            // 
            lblDatabase.Location = new System.Drawing.Point(3, 8);
            lblDatabase.Name = "lblDatabase";
            lblDatabase.Size = new System.Drawing.Size(50, 13);
            lblDatabase.TabIndex = 4;
            lblDatabase.Text = "Database:";
            // 
            // teUser
            // 
            teUser.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            teUser.Location = new System.Drawing.Point(85, 67);
            teUser.Name = "teUser";
            teUser.Size = new System.Drawing.Size(226, 20);
            teUser.TabIndex = 9;
            teUser.EditValueChanged += new System.EventHandler(ConnectParam_EditValueChanged);
            // 
            // lblUser
            // 
            lblUser.Location = new System.Drawing.Point(9, 70);
            lblUser.Name = "lblUser";
            lblUser.Size = new System.Drawing.Size(26, 13);
            lblUser.TabIndex = 8;
            lblUser.Text = "User:";
            // 
            // tePassword
            // 
            tePassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tePassword.Location = new System.Drawing.Point(85, 93);
            tePassword.Name = "tePassword";
            tePassword.Properties.PasswordChar = '*';
            tePassword.Size = new System.Drawing.Size(226, 20);
            tePassword.TabIndex = 11;
            tePassword.EditValueChanged += new System.EventHandler(ConnectParam_EditValueChanged);
            // 
            // lblPassword
            // 
            lblPassword.Location = new System.Drawing.Point(9, 96);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(50, 13);
            lblPassword.TabIndex = 10;
            lblPassword.Text = "Password:";
            // 
            // cbDB
            // 
            cbDB.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cbDB.Location = new System.Drawing.Point(3, 30);
            cbDB.Name = "cbDB";
            cbDB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down) });
            cbDB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbDB.Size = new System.Drawing.Size(300, 20);
            cbDB.TabIndex = 5;
            cbDB.EditValueChanged += new System.EventHandler(ConnectParam_EditValueChanged);
            // 
            // cbConnectAs
            // 
            cbConnectAs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cbConnectAs.Location = new System.Drawing.Point(85, 41);
            cbConnectAs.Name = "cbConnectAs";
            cbConnectAs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down) });
            cbConnectAs.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbConnectAs.Size = new System.Drawing.Size(226, 20);
            cbConnectAs.TabIndex = 7;
            cbConnectAs.EditValueChanged += new System.EventHandler(ConnectParam_EditValueChanged);
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(9, 44);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(59, 13);
            labelControl1.TabIndex = 6;
            labelControl1.Text = "Connect As:";
            // 
            // pnlConnecting
            // 
            pnlConnecting.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlConnecting.Controls.Add(pictureBox1);
            pnlConnecting.Controls.Add(labelControl2);
            pnlConnecting.Dock = System.Windows.Forms.DockStyle.Left;
            pnlConnecting.Location = new System.Drawing.Point(2, 2);
            pnlConnecting.Name = "pnlConnecting";
            pnlConnecting.Size = new System.Drawing.Size(145, 35);
            pnlConnecting.TabIndex = 0;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Mouse.Properties.Resources.connection_prop;
            pictureBox1.Location = new System.Drawing.Point(9, 2);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(32, 32);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(47, 17);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(66, 13);
            labelControl2.TabIndex = 0;
            labelControl2.Text = "Connecting...";
            // 
            // btnOk
            // 
            btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOk.Location = new System.Drawing.Point(153, 11);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 0;
            btnOk.Text = "Ok";
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(234, 11);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // pnlConnectParams
            // 
            pnlConnectParams.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlConnectParams.Controls.Add(tabConnectDB);
            pnlConnectParams.Controls.Add(wiPrivileges);
            pnlConnectParams.Controls.Add(cbConnectAs);
            pnlConnectParams.Controls.Add(cbHome);
            pnlConnectParams.Controls.Add(lblPassword);
            pnlConnectParams.Controls.Add(lblUser);
            pnlConnectParams.Controls.Add(teUser);
            pnlConnectParams.Controls.Add(labelControl1);
            pnlConnectParams.Controls.Add(tePassword);
            pnlConnectParams.Controls.Add(lblHome);
            pnlConnectParams.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlConnectParams.Location = new System.Drawing.Point(0, 0);
            pnlConnectParams.Name = "pnlConnectParams";
            pnlConnectParams.Size = new System.Drawing.Size(314, 282);
            pnlConnectParams.TabIndex = 12;
            // 
            // tabConnectDB
            // 
            tabConnectDB.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabConnectDB.Location = new System.Drawing.Point(0, 125);
            tabConnectDB.Name = "tabConnectDB";
            tabConnectDB.SelectedTabPage = tabPageTNS;
            tabConnectDB.Size = new System.Drawing.Size(314, 100);
            tabConnectDB.TabIndex = 13;
            tabConnectDB.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabPageTNS, tabPageDirect });
            tabConnectDB.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(tabConnectDB_SelectedPageChanged);
            // 
            // tabPageTNS
            // 
            tabPageTNS.Controls.Add(lblDatabase);
            tabPageTNS.Controls.Add(cbDB);
            tabPageTNS.Name = "tabPageTNS";
            tabPageTNS.Size = new System.Drawing.Size(307, 71);
            tabPageTNS.Text = "TNS";
            // 
            // tabPageDirect
            // 
            tabPageDirect.Controls.Add(ceServiceName);
            tabPageDirect.Controls.Add(ceSID);
            tabPageDirect.Controls.Add(teServiceNameOrSID);
            tabPageDirect.Controls.Add(tePort);
            tabPageDirect.Controls.Add(teHost);
            tabPageDirect.Controls.Add(lblPort);
            tabPageDirect.Controls.Add(lblHost);
            tabPageDirect.Name = "tabPageDirect";
            tabPageDirect.Size = new System.Drawing.Size(307, 71);
            tabPageDirect.Text = "Direct";
            // 
            // ceServiceName
            // 
            ceServiceName.EditValue = true;
            ceServiceName.Location = new System.Drawing.Point(2, 25);
            ceServiceName.Name = "ceServiceName";
            ceServiceName.Properties.Caption = "Service Name:";
            ceServiceName.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            ceServiceName.Properties.RadioGroupIndex = 1;
            ceServiceName.Size = new System.Drawing.Size(94, 19);
            ceServiceName.TabIndex = 8;
            // 
            // ceSID
            // 
            ceSID.Location = new System.Drawing.Point(230, 25);
            ceSID.Name = "ceSID";
            ceSID.Properties.Caption = "SID:";
            ceSID.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            ceSID.Properties.RadioGroupIndex = 1;
            ceSID.Size = new System.Drawing.Size(60, 19);
            ceSID.TabIndex = 7;
            ceSID.TabStop = false;
            // 
            // teServiceNameOrSID
            // 
            teServiceNameOrSID.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            teServiceNameOrSID.Location = new System.Drawing.Point(3, 48);
            teServiceNameOrSID.Name = "teServiceNameOrSID";
            teServiceNameOrSID.Size = new System.Drawing.Size(300, 20);
            teServiceNameOrSID.TabIndex = 6;
            teServiceNameOrSID.EditValueChanged += new System.EventHandler(ConnectParam_EditValueChanged);
            // 
            // tePort
            // 
            tePort.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tePort.EditValue = "1521";
            tePort.Location = new System.Drawing.Point(263, 2);
            tePort.Name = "tePort";
            tePort.Size = new System.Drawing.Size(40, 20);
            tePort.TabIndex = 5;
            tePort.EditValueChanged += new System.EventHandler(ConnectParam_EditValueChanged);
            tePort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tePort_KeyPress);
            // 
            // teHost
            // 
            teHost.Location = new System.Drawing.Point(33, 2);
            teHost.Name = "teHost";
            teHost.Size = new System.Drawing.Size(190, 20);
            teHost.TabIndex = 4;
            teHost.EditValueChanged += new System.EventHandler(ConnectParam_EditValueChanged);
            // 
            // lblPort
            // 
            lblPort.Location = new System.Drawing.Point(233, 4);
            lblPort.Name = "lblPort";
            lblPort.Size = new System.Drawing.Size(24, 13);
            lblPort.TabIndex = 3;
            lblPort.Text = "Port:";
            // 
            // lblHost
            // 
            lblHost.Location = new System.Drawing.Point(3, 5);
            lblHost.Name = "lblHost";
            lblHost.Size = new System.Drawing.Size(26, 13);
            lblHost.TabIndex = 2;
            lblHost.Text = "Host:";
            // 
            // wiPrivileges
            // 
            wiPrivileges.Dock = System.Windows.Forms.DockStyle.Bottom;
            wiPrivileges.Location = new System.Drawing.Point(0, 250);
            wiPrivileges.Message = "Warning: Selected user must have enougth preveleges to process capture";
            wiPrivileges.Name = "wiPrivileges";
            wiPrivileges.Size = new System.Drawing.Size(314, 32);
            wiPrivileges.TabIndex = 12;
            wiPrivileges.Warning = WarningInd.Warning;
            // 
            // panelControl2
            // 
            panelControl2.Controls.Add(btnCancel);
            panelControl2.Controls.Add(btnOk);
            panelControl2.Controls.Add(pnlConnecting);
            panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelControl2.Location = new System.Drawing.Point(0, 282);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new System.Drawing.Size(314, 39);
            panelControl2.TabIndex = 13;
            // 
            // ConnectTNSPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlConnectParams);
            Controls.Add(panelControl2);
            Name = "ConnectTNSPage";
            Size = new System.Drawing.Size(314, 321);
            ((System.ComponentModel.ISupportInitialize)(cbHome.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(teUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tePassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbDB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbConnectAs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlConnecting)).EndInit();
            pnlConnecting.ResumeLayout(false);
            pnlConnecting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlConnectParams)).EndInit();
            pnlConnectParams.ResumeLayout(false);
            pnlConnectParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(tabConnectDB)).EndInit();
            tabConnectDB.ResumeLayout(false);
            tabPageTNS.ResumeLayout(false);
            tabPageTNS.PerformLayout();
            tabPageDirect.ResumeLayout(false);
            tabPageDirect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(ceServiceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ceSID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(teServiceNameOrSID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tePort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(teHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).EndInit();
            panelControl2.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion



        private DevExpress.XtraEditors.ComboBoxEdit cbHome;
        private DevExpress.XtraEditors.LabelControl lblHome;
        private DevExpress.XtraEditors.LabelControl lblDatabase;
        private DevExpress.XtraEditors.TextEdit teUser;
        private DevExpress.XtraEditors.LabelControl lblUser;
        private DevExpress.XtraEditors.TextEdit tePassword;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.ComboBoxEdit cbConnectAs;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl pnlConnecting;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl pnlConnectParams;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        protected internal DevExpress.XtraEditors.SimpleButton btnOk;
        protected internal DevExpress.XtraEditors.SimpleButton btnCancel;
        private WarningInfo wiPrivileges;
        private DevExpress.XtraEditors.ComboBoxEdit cbDB;

        #region Extended IS
        private DevExpress.XtraTab.XtraTabControl tabConnectDB;
        private DevExpress.XtraTab.XtraTabPage tabPageTNS;
        private DevExpress.XtraTab.XtraTabPage tabPageDirect;
        private DevExpress.XtraEditors.CheckEdit ceServiceName;
        private DevExpress.XtraEditors.CheckEdit ceSID;
        private DevExpress.XtraEditors.TextEdit teServiceNameOrSID;
        private DevExpress.XtraEditors.TextEdit tePort;
        private DevExpress.XtraEditors.TextEdit teHost;
        private DevExpress.XtraEditors.LabelControl lblPort;
        private DevExpress.XtraEditors.LabelControl lblHost;
        #endregion
    }
}
