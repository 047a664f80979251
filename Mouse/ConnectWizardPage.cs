/*
 * A DevExpress user control that collects Oracle connection settings and tests them: an Oracle
 * home, a Connect As mode, a login and password, and either a TNS database picked from a list or a
 * direct host, port and service name or SID. The ConnParam property links the controls to a
 * ConnectParams object: its setter fills the controls, and its getter builds a new object from
 * them. DoConnect copies those settings into the MouseConnection supplied through MConnection and
 * runs VerifyConnect on a background thread. Results return to the UI thread through BeginInvoke
 * as the ConnectPassed and CompletedVerification events, while DoCancel aborts the thread and
 * raises CancelPassed. The Save methods load a Config, overwrite fields from the controls and save
 * it again.
 */
namespace Mouse {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Threading;

	using DevExpress.XtraEditors;

	/// <summary>
	/// Page for select Oracle Home, DB etc.
	/// </summary>
	public class ConnectWizardPage : DevExpress.XtraEditors.XtraUserControl {
		private DevExpress.XtraEditors.ComboBoxEdit cbHome;
		private DevExpress.XtraEditors.LabelControl lblHome;
		private DevExpress.XtraEditors.LabelControl lblDatabase;
		private DevExpress.XtraEditors.TextEdit teUser;
		private DevExpress.XtraEditors.LabelControl lblUser;
		private DevExpress.XtraEditors.TextEdit tePassword;
		private DevExpress.XtraEditors.LabelControl lblPassword;
		private DevExpress.XtraEditors.ComboBoxEdit cbDB;
		private DevExpress.XtraEditors.ComboBoxEdit cbConnectAs;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.PanelControl pnlConnectParams;
		private DevExpress.XtraEditors.PanelControl pnlProgress;
		private DevExpress.XtraEditors.SimpleButton btnStop;
		private DevExpress.XtraEditors.PanelControl pnlProgr;
		private DevExpress.XtraEditors.MarqueeProgressBarControl progress;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraTab.XtraTabControl tabConnectDB;
		private DevExpress.XtraTab.XtraTabPage tabPageTNS;
		private DevExpress.XtraTab.XtraTabPage tabPageDirect;
        private DevExpress.XtraEditors.LabelControl lblHost;
		private DevExpress.XtraEditors.CheckEdit ceSID;
		private DevExpress.XtraEditors.CheckEdit ceServiceName;
		private DevExpress.XtraEditors.TextEdit tePort;
		private DevExpress.XtraEditors.TextEdit teHost;
        private DevExpress.XtraEditors.TextEdit teServiceNameOrSID;
		private DevExpress.XtraEditors.LabelControl lblPort;
		private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProviderTNS;
		private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProviderDirect;
        private DevExpress.XtraEditors.SimpleButton sbTestConnect;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Assigned through MConnection. DoConnect and the MConnection getter overwrite its
		/// ConnInfo with the current control values before it is used, and VerifyConnect calls
		/// Connect on it from the worker thread.
		/// </summary>
		private MouseConnection	m_Connection;
		//current conneciton info.

		private Thread m_ConnectionThread;
		//used to cancel the connect.

		private bool mUseForReplay;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ConnectWizardPage() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Init must run after InitializeComponent because it fills combo boxes and subscribes
			// to events on the controls created there.
			Init();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Only the designer container is disposed here; ReleaseResources is what stops the
			// worker thread and disconnects.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule5 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule1 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule7 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule6 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule2 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule4 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule3 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            this.cbHome = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblHome = new DevExpress.XtraEditors.LabelControl();
            this.lblDatabase = new DevExpress.XtraEditors.LabelControl();
            this.teUser = new DevExpress.XtraEditors.TextEdit();
            this.lblUser = new DevExpress.XtraEditors.LabelControl();
            this.tePassword = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.cbDB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbConnectAs = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pnlConnectParams = new DevExpress.XtraEditors.PanelControl();
            this.tabConnectDB = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageTNS = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageDirect = new DevExpress.XtraTab.XtraTabPage();
            this.ceSID = new DevExpress.XtraEditors.CheckEdit();
            this.ceServiceName = new DevExpress.XtraEditors.CheckEdit();
            this.tePort = new DevExpress.XtraEditors.TextEdit();
            this.teHost = new DevExpress.XtraEditors.TextEdit();
            this.teServiceNameOrSID = new DevExpress.XtraEditors.TextEdit();
            this.lblPort = new DevExpress.XtraEditors.LabelControl();
            this.lblHost = new DevExpress.XtraEditors.LabelControl();
            this.pnlProgress = new DevExpress.XtraEditors.PanelControl();
            this.pnlProgr = new DevExpress.XtraEditors.PanelControl();
            this.progress = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.sbTestConnect = new DevExpress.XtraEditors.SimpleButton();
            this.btnStop = new DevExpress.XtraEditors.SimpleButton();
            this.dxValidationProviderTNS = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.dxValidationProviderDirect = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cbHome.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbConnectAs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlConnectParams)).BeginInit();
            this.pnlConnectParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabConnectDB)).BeginInit();
            this.tabConnectDB.SuspendLayout();
            this.tabPageTNS.SuspendLayout();
            this.tabPageDirect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceSID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceServiceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teServiceNameOrSID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgress)).BeginInit();
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgr)).BeginInit();
            this.pnlProgr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProviderTNS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProviderDirect)).BeginInit();
            this.SuspendLayout();
            // 
            // cbHome
            // 
            this.cbHome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dxValidationProviderDirect.SetIconAlignment(this.cbHome, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.dxValidationProviderTNS.SetIconAlignment(this.cbHome, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.cbHome.Location = new System.Drawing.Point(88, 9);
            this.cbHome.Name = "cbHome";
            this.cbHome.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHome.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbHome.Size = new System.Drawing.Size(226, 20);
            this.cbHome.TabIndex = 3;
            this.cbHome.SelectedValueChanged += new System.EventHandler(this.cbHome_SelectedValueChanged);
            // 
            // lblHome
            // 
            this.lblHome.Location = new System.Drawing.Point(0, 12);
            this.lblHome.Name = "lblHome";
            this.lblHome.Size = new System.Drawing.Size(31, 13);
            this.lblHome.TabIndex = 2;
            this.lblHome.Text = "Home:";
            // 
            // lblDatabase
            // 
            this.lblDatabase.Location = new System.Drawing.Point(3, 8);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(50, 13);
            this.lblDatabase.TabIndex = 4;
            this.lblDatabase.Text = "Database:";
            // 
            // teUser
            // 
            this.teUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.teUser.EditValue = "inputyouusername";
            this.dxValidationProviderDirect.SetIconAlignment(this.teUser, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.dxValidationProviderTNS.SetIconAlignment(this.teUser, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.teUser.Location = new System.Drawing.Point(88, 89);
            this.teUser.Name = "teUser";
            this.teUser.Size = new System.Drawing.Size(226, 20);
            this.teUser.TabIndex = 9;
            conditionValidationRule5.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule5.ErrorText = "This value is not valid";
            conditionValidationRule5.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            this.dxValidationProviderTNS.SetValidationRule(this.teUser, conditionValidationRule5);
            conditionValidationRule1.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule1.ErrorText = "This value is not valid";
            conditionValidationRule1.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            this.dxValidationProviderDirect.SetValidationRule(this.teUser, conditionValidationRule1);
            // 
            // lblUser
            // 
            this.lblUser.Location = new System.Drawing.Point(0, 92);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(26, 13);
            this.lblUser.TabIndex = 8;
            this.lblUser.Text = "User:";
            // 
            // tePassword
            // 
            this.tePassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tePassword.EditValue = "";
            this.dxValidationProviderTNS.SetIconAlignment(this.tePassword, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.dxValidationProviderDirect.SetIconAlignment(this.tePassword, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.tePassword.Location = new System.Drawing.Point(88, 129);
            this.tePassword.Name = "tePassword";
            this.tePassword.Properties.PasswordChar = '*';
            this.tePassword.Size = new System.Drawing.Size(226, 20);
            this.tePassword.TabIndex = 11;
            conditionValidationRule7.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule7.ErrorText = "This value is not valid";
            conditionValidationRule7.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            this.dxValidationProviderTNS.SetValidationRule(this.tePassword, conditionValidationRule7);
            conditionValidationRule6.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule6.ErrorText = "This value is not valid";
            conditionValidationRule6.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            this.dxValidationProviderDirect.SetValidationRule(this.tePassword, conditionValidationRule6);
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(0, 132);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(50, 13);
            this.lblPassword.TabIndex = 10;
            this.lblPassword.Text = "Password:";
            // 
            // cbDB
            // 
            this.cbDB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dxValidationProviderDirect.SetIconAlignment(this.cbDB, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.dxValidationProviderTNS.SetIconAlignment(this.cbDB, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.cbDB.Location = new System.Drawing.Point(3, 30);
            this.cbDB.Name = "cbDB";
            this.cbDB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDB.Size = new System.Drawing.Size(300, 20);
            this.cbDB.TabIndex = 5;
            // 
            // cbConnectAs
            // 
            this.cbConnectAs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbConnectAs.Location = new System.Drawing.Point(88, 49);
            this.cbConnectAs.Name = "cbConnectAs";
            this.cbConnectAs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbConnectAs.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbConnectAs.Size = new System.Drawing.Size(226, 20);
            this.cbConnectAs.TabIndex = 7;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(0, 52);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(59, 13);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Connect As:";
            // 
            // pnlConnectParams
            // 
            this.pnlConnectParams.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlConnectParams.Appearance.Options.UseBackColor = true;
            this.pnlConnectParams.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlConnectParams.Controls.Add(this.tabConnectDB);
            this.pnlConnectParams.Controls.Add(this.pnlProgress);
            this.pnlConnectParams.Controls.Add(this.cbConnectAs);
            this.pnlConnectParams.Controls.Add(this.cbHome);
            this.pnlConnectParams.Controls.Add(this.lblPassword);
            this.pnlConnectParams.Controls.Add(this.lblUser);
            this.pnlConnectParams.Controls.Add(this.teUser);
            this.pnlConnectParams.Controls.Add(this.labelControl1);
            this.pnlConnectParams.Controls.Add(this.tePassword);
            this.pnlConnectParams.Controls.Add(this.lblHome);
            this.pnlConnectParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConnectParams.Location = new System.Drawing.Point(0, 0);
            this.pnlConnectParams.Name = "pnlConnectParams";
            this.pnlConnectParams.Size = new System.Drawing.Size(314, 321);
            this.pnlConnectParams.TabIndex = 12;
            // 
            // tabConnectDB
            // 
            this.tabConnectDB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabConnectDB.Location = new System.Drawing.Point(0, 168);
            this.tabConnectDB.Name = "tabConnectDB";
            this.tabConnectDB.SelectedTabPage = this.tabPageTNS;
            this.tabConnectDB.Size = new System.Drawing.Size(314, 100);
            this.tabConnectDB.TabIndex = 18;
            this.tabConnectDB.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageTNS,
            this.tabPageDirect});
            // 
            // tabPageTNS
            // 
            this.tabPageTNS.Controls.Add(this.lblDatabase);
            this.tabPageTNS.Controls.Add(this.cbDB);
            this.tabPageTNS.Name = "tabPageTNS";
            this.tabPageTNS.Size = new System.Drawing.Size(307, 71);
            this.tabPageTNS.Text = "TNS";
            // 
            // tabPageDirect
            // 
            this.tabPageDirect.Controls.Add(this.ceSID);
            this.tabPageDirect.Controls.Add(this.ceServiceName);
            this.tabPageDirect.Controls.Add(this.tePort);
            this.tabPageDirect.Controls.Add(this.teHost);
            this.tabPageDirect.Controls.Add(this.teServiceNameOrSID);
            this.tabPageDirect.Controls.Add(this.lblPort);
            this.tabPageDirect.Controls.Add(this.lblHost);
            this.tabPageDirect.Name = "tabPageDirect";
            this.tabPageDirect.Size = new System.Drawing.Size(307, 71);
            this.tabPageDirect.Text = "Direct";
            // 
            // ceSID
            // 
            this.ceSID.Location = new System.Drawing.Point(230, 25);
            this.ceSID.Name = "ceSID";
            this.ceSID.Properties.Caption = "SID:";
            this.ceSID.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceSID.Properties.RadioGroupIndex = 8;
            this.ceSID.Size = new System.Drawing.Size(60, 19);
            this.ceSID.TabIndex = 8;
            this.ceSID.TabStop = false;
            // 
            // ceServiceName
            // 
            this.ceServiceName.EditValue = true;
            this.ceServiceName.Location = new System.Drawing.Point(2, 25);
            this.ceServiceName.Name = "ceServiceName";
            this.ceServiceName.Properties.Caption = "Service Name:";
            this.ceServiceName.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceServiceName.Properties.RadioGroupIndex = 8;
            this.ceServiceName.Size = new System.Drawing.Size(94, 19);
            this.ceServiceName.TabIndex = 7;
            // 
            // tePort
            // 
            this.tePort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tePort.EditValue = "1521";
            this.dxValidationProviderTNS.SetIconAlignment(this.tePort, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.dxValidationProviderDirect.SetIconAlignment(this.tePort, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.tePort.Location = new System.Drawing.Point(263, 2);
            this.tePort.Name = "tePort";
            this.tePort.Size = new System.Drawing.Size(40, 20);
            this.tePort.TabIndex = 6;
            conditionValidationRule2.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule2.ErrorText = "This value is not valid";
            conditionValidationRule2.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            this.dxValidationProviderDirect.SetValidationRule(this.tePort, conditionValidationRule2);
            this.tePort.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.tePort_EditValueChanging);
            this.tePort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tePort_KeyPress);
            // 
            // teHost
            // 
            this.dxValidationProviderTNS.SetIconAlignment(this.teHost, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.dxValidationProviderDirect.SetIconAlignment(this.teHost, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.teHost.Location = new System.Drawing.Point(33, 2);
            this.teHost.Name = "teHost";
            this.teHost.Size = new System.Drawing.Size(190, 20);
            this.teHost.TabIndex = 5;
            conditionValidationRule4.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule4.ErrorText = "This value is not valid";
            conditionValidationRule4.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            this.dxValidationProviderDirect.SetValidationRule(this.teHost, conditionValidationRule4);
            // 
            // teServiceNameOrSID
            // 
            this.teServiceNameOrSID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dxValidationProviderTNS.SetIconAlignment(this.teServiceNameOrSID, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.dxValidationProviderDirect.SetIconAlignment(this.teServiceNameOrSID, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.teServiceNameOrSID.Location = new System.Drawing.Point(3, 48);
            this.teServiceNameOrSID.Name = "teServiceNameOrSID";
            this.teServiceNameOrSID.Size = new System.Drawing.Size(300, 20);
            this.teServiceNameOrSID.TabIndex = 4;
            conditionValidationRule3.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule3.ErrorText = "This value is not valid";
            conditionValidationRule3.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            this.dxValidationProviderDirect.SetValidationRule(this.teServiceNameOrSID, conditionValidationRule3);
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(233, 4);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(24, 13);
            this.lblPort.TabIndex = 3;
            this.lblPort.Text = "Port:";
            // 
            // lblHost
            // 
            this.lblHost.Location = new System.Drawing.Point(3, 5);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(26, 13);
            this.lblHost.TabIndex = 2;
            this.lblHost.Text = "Host:";
            // 
            // pnlProgress
            // 
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            this.pnlProgress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlProgress.Controls.Add(this.pnlProgr);
            this.pnlProgress.Controls.Add(this.panelControl3);
            this.pnlProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlProgress.Location = new System.Drawing.Point(0, 274);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(314, 47);
            this.pnlProgress.TabIndex = 17;
            // 
            // pnlProgr
            // 
            this.pnlProgr.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgr.Appearance.Options.UseBackColor = true;
            this.pnlProgr.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlProgr.Controls.Add(this.progress);
            this.pnlProgr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProgr.Location = new System.Drawing.Point(0, 0);
            this.pnlProgr.Name = "pnlProgr";
            this.pnlProgr.Size = new System.Drawing.Size(314, 23);
            this.pnlProgr.TabIndex = 20;
            // 
            // progress
            // 
            this.progress.Dock = System.Windows.Forms.DockStyle.Top;
            this.progress.EditValue = 0;
            this.progress.Location = new System.Drawing.Point(0, 0);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(314, 18);
            this.progress.TabIndex = 15;
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.sbTestConnect);
            this.panelControl3.Controls.Add(this.btnStop);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl3.Location = new System.Drawing.Point(0, 23);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(314, 24);
            this.panelControl3.TabIndex = 18;
            // 
            // sbTestConnect
            // 
            this.sbTestConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbTestConnect.Location = new System.Drawing.Point(209, 1);
            this.sbTestConnect.Name = "sbTestConnect";
            this.sbTestConnect.Size = new System.Drawing.Size(96, 23);
            this.sbTestConnect.TabIndex = 13;
            this.sbTestConnect.Text = "Test Connection";
            this.sbTestConnect.Click += new System.EventHandler(this.sbTestConnect_Click);
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStop.Location = new System.Drawing.Point(83, 1);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 23);
            this.btnStop.TabIndex = 16;
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // dxValidationProviderTNS
            // 
            this.dxValidationProviderTNS.ValidateHiddenControls = false;
            // 
            // dxValidationProviderDirect
            // 
            this.dxValidationProviderDirect.ValidateHiddenControls = false;
            // 
            // ConnectWizardPage
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlConnectParams);
            this.Name = "ConnectWizardPage";
            this.Size = new System.Drawing.Size(314, 321);
            ((System.ComponentModel.ISupportInitialize)(this.cbHome.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbConnectAs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlConnectParams)).EndInit();
            this.pnlConnectParams.ResumeLayout(false);
            this.pnlConnectParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabConnectDB)).EndInit();
            this.tabConnectDB.ResumeLayout(false);
            this.tabPageTNS.ResumeLayout(false);
            this.tabPageTNS.PerformLayout();
            this.tabPageDirect.ResumeLayout(false);
            this.tabPageDirect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceSID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceServiceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teServiceNameOrSID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgress)).EndInit();
            this.pnlProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgr)).EndInit();
            this.pnlProgr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProviderTNS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProviderDirect)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Reloads the database list whenever the home changes. If the selected item is not a
		/// ToadOracleHome, for example a plain string chosen by the ConnParam setter, the cast
		/// yields null, databases stays null and cbDB keeps its previous items.
		/// </summary>
		private void cbHome_SelectedValueChanged(object sender, System.EventArgs e) {
			ToadOracleHome	home = ((ComboBoxEdit)sender).SelectedItem as ToadOracleHome;
			string[]		databases = null;

			if (home != null) {
				databases = OracleClientHelper.GetDatabases (home);
			}

			// An empty array still clears the list, leaving no database selected.
			if (databases != null) {
				cbDB.Properties.Items.Clear ();
				cbDB.Properties.Items.AddRange (databases);

				if (databases.Length > 0) {
					// Selecting the first entry means a new home always shows a selected database
					// when it has any; ConnParam and InitializePage may then replace that choice.
					cbDB.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Verify that all the connect parameters are filled in.
		/// </summary>
		public bool IsValidForConnect () {
          // Each term reads ConnParam, so a new ConnectParams is built from the controls four
          // times. On the Direct tab, Database is the composed host:port/name string, which always
          // contains ':' and '/', so the Database check passes there.
          return !string.IsNullOrEmpty(this.ConnParam.Home) &&
            !string.IsNullOrEmpty(this.ConnParam.Database) &&
            !string.IsNullOrEmpty(this.ConnParam.Login) &&
            !string.IsNullOrEmpty(this.ConnParam.Password);
		}

		/// <summary>
		/// When false, VerifyConnect accepts any successful Connect without querying the state.
		/// </summary>
		private bool mCheckPrivileges;
		/// <summary>
		/// Turn on teh check privs.
		/// </summary>
		public bool CheckPrivileges {
			set {
				mCheckPrivileges = value;
			}
			get {
				return mCheckPrivileges;
			}
		}

		/// <summary>
		/// Runs on m_ConnectionThread. Returns true for Connected, or for Running when UseForReplay
		/// is set. For the other listed states it posts MouseStateAdv to the UI thread and returns
		/// false; any unlisted state returns false with no event.
		/// </summary>
		private bool VerifyConnect () {
			try {
				m_Connection.Connect ();

				if (this.mCheckPrivileges) {
					MouseStateInd state = m_Connection.GetMouseState (false);
					switch (state) {
                        case MouseStateInd.Connected:
							return true;
                        case MouseStateInd.NoPreveleges:
                        case MouseStateInd.NoPackage:
                        case MouseStateInd.Running:
                        case MouseStateInd.OutOfDate:
                        case MouseStateInd.NoJobProcess:
                        case MouseStateInd.NoExpImpTable:
                        case MouseStateInd.IncompatibleOracleVersion:
                            // Example: a Running state with UseForReplay true returns true; with
                            // UseForReplay false it falls through, raises MouseStateAdv and
                            // returns false.
                            if (UseForReplay &&
                                state == MouseStateInd.Running) {
                                  return true;
                            }
                            // BeginInvoke does not wait, so the warning appears on the UI thread
                            // while this thread goes on to return false and post
                            // CompletedVerification.
                            this.BeginInvoke(new ThreadStart(
							() => {
								if (MouseStateAdv != null) {
									MouseStateAdv (this, new EventArgsAdv (state));
								}
							}));

							return false;
						default:
							return false;
					}
				}

				return true;
			} catch (ThreadAbortException) {
				// An abort from DoCancel lands here. The runtime raises ThreadAbortException again
				// at the end of each catch block, so the thread ends instead of posting completion
				// events; DoCancel raises them itself.
				return false;
			}
			catch(Exception e) {
				PLHelper.HandleException (this, e, ExceptionInd.Log);
				// Invoke blocks the worker until the message box is closed, so
				// CompletedVerification fires only after the user dismisses the error.
				this.Invoke (new ThreadStart(() => XtraMessageBox.Show (this, e.Message, "Connect Fails", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error)));

				return false;
			}
		}

		/// <summary>
		/// Subscribed in Init, so it runs together with any outside MouseStateAdv handlers. It
		/// reads the state back from e.Tag and turns it into a warning message.
		/// </summary>
		void ConnectWizardPage_MouseStateAdv (object sender, EventArgsAdv e) {
			MouseStateInd state = (MouseStateInd)e.Tag;
			// NoPreveleges and the NoPackage/OutOfDate pair get their own wording; Running,
			// NoJobProcess, NoExpImpTable and IncompatibleOracleVersion show the enum name.
			string reason = state == MouseStateInd.NoPreveleges ? "the login lacks the privileges Benchmark Factory needs"
				: state == MouseStateInd.NoPackage || state == MouseStateInd.OutOfDate ? "the Benchmark Factory objects are missing or out of date" : state.ToString ();
			XtraMessageBox.Show (string.Format ("This connection cannot be used: {0}.", reason), "Connect Fails", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Thread entry started by DoConnect. Both outcomes are posted to the UI thread, because
		/// Connecting touches controls. A pass raises ConnectPassed and then CompletedVerification,
		/// and a failure raises only CompletedVerification.
		/// </summary>
		private void TryConnectVerification () {
			try {
				if (VerifyConnect ()) {
					this.BeginInvoke (new ThreadStart(
						() => {
							try {
								Connecting = false;

								if (ConnectPassed != null) {
									ConnectPassed (this, new System.EventArgs ());
								}

								if (CompletedVerification != null) {
									CompletedVerification (this, new System.EventArgs ());
								}
							}catch (Exception e) {
                                // Exceptions from subscribers are logged here, so they never reach
                                // the message loop.
                                PLHelper.HandleException(this, e, ExceptionInd.Log);
							}
						}));
				}
				else {
					this.BeginInvoke (new ThreadStart(
						() => {
							try {
								Connecting = false;

								if (CompletedVerification != null) {
									CompletedVerification (this, new System.EventArgs ());
								}
							}catch (Exception e) {
								PLHelper.HandleException(this, e, ExceptionInd.Log);
							}
						}));
				}
			} catch (Exception e) {
				PLHelper.HandleException(this, e, ExceptionInd.Log);
			}
		}

		/// <summary>
		/// Write-only. It disables every input editor and shows the progress bar during an attempt,
		/// and must be set on the UI thread.
		/// </summary>
		private bool Connecting {
			set {
				cbHome.Enabled = !value;
				cbDB.Enabled = !value;
				cbConnectAs.Enabled = !value;
				teUser.Enabled = !value;
				tePassword.Enabled = !value;
				tabConnectDB.Enabled = !value;

				ShowProgress = value;
			}
		}

		private void btnStop_Click(object sender, System.EventArgs e) {
			DoCancel ();
		}

		/// <summary>
		/// Fired when the we are done verification.
		/// </summary>
		public event EventHandler CompletedVerification;

		/// <summary>
		/// Fired when the connect is passed.
		/// </summary>
		public event EventHandler ConnectPassed;

		/// <summary>
		/// Fired when the connect is canceled.
		/// </summary>
		public event EventHandler CancelPassed;		

		/// <summary>
		/// Fired when there is an issue with the mouse schmea.
		/// </summary>
		public event EventHandlerAdv MouseStateAdv;

		/// <summary>
		/// Upper-cases with the current culture; for example, a typed "abc" returns "ABC".
		/// </summary>
		public string GetLoginUserName () {
			return teUser.Text.ToUpper ();
		}

		/// <summary>
		/// Empty arguments mean leave unchanged, so only the connection fields are written and the
		/// shared directory, sys user, capture list and perfstat password keep their stored values.
		/// </summary>
		public void SaveConnectPageInfo () {
			SaveWizardPageInfo (string.Empty, string.Empty, string.Empty,string.Empty);
		}

		/// <summary>
		/// Save SysUserName
		/// </summary>
		/// <param name="sysUsrName"></param>
		public void SaveSysUserName(string sysUsrName)
		{
            // Writes the sys user name together with the connection fields; the capture settings
            // stay as stored.
            SaveWizardPageInfo(sysUsrName, string.Empty, string.Empty, string.Empty);
		}

		/// <summary>
		/// Save capture setting info.
		/// 1. the shared directory
		/// 2. Default Directory For Capture Files Of Other Users
		/// 3. perfstat password
		/// </summary>
		/// <param name="serverShareDir">The shared directory will be set to this.</param>
		/// <param name="captureName">DefaultDirectoryForCaptureFilesOfOtherUsers will be set to this captureName checking exits in RecentFiveCaptureName</param>
		public void SaveCaptureSettingInfo (string serverShareDir, string captureName,string perfstatPwd) {
            // Any argument passed as empty leaves its stored setting untouched.
            SaveWizardPageInfo(string.Empty, serverShareDir, captureName, perfstatPwd);
		}

		/// <summary>
		/// 2. Default Directory For Capture Files Of Other Users
		/// 3. perfstat password
		/// </summary>
		/// <param name="sysUsrName"></param>
		/// <param name="sharedDirectory"></param>
		/// <param name="captureName"></param>
        private void SaveWizardPageInfo(string sysUsrName,string sharedDirectory,string captureName, string perfstatPwd) {
			try {
                // Nothing is saved unless both login and password are filled in.
                if (!string.IsNullOrEmpty(teUser.Text) && !string.IsNullOrEmpty(tePassword.Text)) {
					Config conf = new Config ();
					// Loading first means settings not touched below keep their stored values
					// after SaveOptions.
					conf.LoadOptions();

					string captureNames = conf.RecentFiveCaptureNames;

					if(!string.IsNullOrEmpty(sharedDirectory))
					{
						conf.SharedDirectory = sharedDirectory;
						// RecentServerInfo changes only together with a shared directory. It holds
						// the TNS entry on the TNS tab and the host name otherwise.
						if( this.tabConnectDB.SelectedTabPage.Name == "tabPageTNS")
							conf.RecentServerInfo = this.cbDB.SelectedItem == null ? "" : this.cbDB.SelectedItem.ToString();
						else
							conf.RecentServerInfo = this.teHost.Text;
					}

					if (!string.IsNullOrEmpty(sysUsrName))
					{
						conf.ConnectPara.SysUerName = sysUsrName;
					}

					// The recent list is comma-separated and holds up to five names. "a,b" plus
					// "f" becomes "a,b,f"; a name already present leaves the list as it is.
					if(!string.IsNullOrEmpty(captureName))
					{
						if(string.IsNullOrEmpty(captureNames))
							conf.RecentFiveCaptureNames = captureName;
						else if(Array.IndexOf(captureNames.Split(','), captureName) < 0)
						{
							//remove the oldest capture name with its path
							if((System.Text.RegularExpressions.Regex.Matches(captureNames,",")).Count == 4)
							{
								// With four commas there are five names. Example: "a,b,c,d,e" plus
								// "f" drops the text up to and including the first comma, giving
								// "b,c,d,e,f".
								int index = captureNames.IndexOf(",");
								conf.RecentFiveCaptureNames = captureNames.Substring(index+1,captureNames.Length - index - 1) + "," + captureName;
							}
							else
								conf.RecentFiveCaptureNames = conf.RecentFiveCaptureNames + "," + captureName;
						}						
					}

					// With no home selected an empty string is stored; with no Connect As
					// selection Normal is stored.
					conf.ConnectPara.Home = cbHome.SelectedItem == null ? "" : cbHome.SelectedItem.ToString();
					conf.ConnectPara.ConnectAs = cbConnectAs.SelectedItem == null ? ConnectTypeInd.Normal : (ConnectTypeInd)cbConnectAs.SelectedItem;
					conf.ConnectPara.Login = teUser.Text;
					conf.ConnectPara.Password = tePassword.Text;

					if(!string.IsNullOrEmpty(perfstatPwd))
						conf.ConnectPara.PerfstatPwd = perfstatPwd;

					// The branch is chosen by comparing the page's Name with the designer name, so
					// renaming the tab page would change which branch runs.
					if( this.tabConnectDB.SelectedTabPage.Name == "tabPageTNS")
					{
						conf.ConnectPara.Database = cbDB.SelectedItem == null ? "" : cbDB.SelectedItem.ToString();						
						conf.ConnectPara.UseTNS = true;
					}
					else
					{
						conf.ConnectPara.UseTNS = false;
						conf.ConnectPara.HostName = teHost.Text;
						int port;
						// If the port text does not parse, for example when it is empty or larger
						// than int allows, the Port loaded from the config is kept.
						if(int.TryParse(tePort.Text, out port))
							conf.ConnectPara.Port = port;
						if(this.ceServiceName.Checked)
						{
							conf.ConnectPara.UseServiceName = true;
							conf.ConnectPara.ServiceName = this.teServiceNameOrSID.Text;
						}
						else
						{
							conf.ConnectPara.UseServiceName = false;
							conf.ConnectPara.SID =  this.teServiceNameOrSID.Text;
						}
					}

					conf.SaveOptions();
				}
			} catch(Exception e) {
				// Failures are only logged; callers get no sign that nothing was saved.
				PLHelper.HandleException (this, e, ExceptionInd.Log);
			}
		}

		/// <summary>
		/// Unlike the ConnParam setter, a home must match home.Home.Name exactly, with no fallback,
		/// and a database is selected only if it is in the list.
		/// </summary>
		public void InitializePage(ConnectParams connectPara)
		{
			try
			{
				foreach (ToadOracleHome home in cbHome.Properties.Items) {
					if (home.Home.Name == connectPara.Home) {
						// Selecting the home first fires cbHome_SelectedValueChanged, which
						// reloads cbDB before the database lookup below.
						cbHome.SelectedItem = home;
						break;
					}
				}

				cbConnectAs.SelectedItem = connectPara.ConnectAs;
				teUser.Text = connectPara.Login;
				tePassword.Text = connectPara.Password;

				// Example: UseTNS false with an empty HostName still opens the TNS tab; UseTNS
				// false with HostName "db1" opens Direct.
				if(connectPara.UseTNS || (!connectPara.UseTNS &&string.IsNullOrEmpty(connectPara.HostName)))
				{
					this.tabConnectDB.SelectedTabPage = this.tabPageTNS;
					if (cbDB.Properties.Items.Contains(connectPara.Database)) 
						cbDB.SelectedItem = connectPara.Database;
				}
				else
				{
                    this.tabConnectDB.SelectedTabPage = this.tabPageDirect;					
					teHost.Text = connectPara.HostName;
					tePort.Text = connectPara.Port.ToString();
					if(connectPara.UseServiceName)
					{
						ceServiceName.Checked = true;
						teServiceNameOrSID.Text = connectPara.ServiceName;
					}
					else
					{
						ceSID.Checked = true;
						teServiceNameOrSID.Text = connectPara.SID;
					}
				}
			}
			catch(Exception e)
			{
				PLHelper.HandleException(this, e, ExceptionInd.Log);
			}
		}

		/// <summary>
		/// Checking the connection information whether the valid or not.
		/// </summary>
		/// <returns>true if all the information is valid else return false</returns>
		public bool IsValidInput()
		{
            // Only the visible tab's provider is checked. The TNS provider has rules for user and
            // password only; the Direct provider also requires host, port and service name or SID.
            if (this.tabConnectDB.SelectedTabPage == this.tabPageTNS)
            {
                // Auto mode makes error icons update as the user edits after this first explicit
                // check.
                dxValidationProviderTNS.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
                return dxValidationProviderTNS.Validate();
            }
            else
            {
                dxValidationProviderDirect.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
                return dxValidationProviderDirect.Validate();
            }
		}


		/// <summary>
		/// Do the connect based on the values of controls with background
		/// thread.
		/// </summary>
		public void DoConnect () {
			// Connecting is set first, so the inputs are already disabled while ConnParam is read
			// here on the UI thread. MConnection must be set beforehand; otherwise VerifyConnect's
			// Connect call throws, and its catch logs and reports the error.
			try {
				Connecting = true;

				ShowWarning = false;

				// the parameters are read from the controls here, on the UI thread; VerifyConnect runs on m_ConnectionThread
				if (m_Connection != null)
					m_Connection.ConnInfo = ConnParam;
				m_ConnectionThread = new Thread(new ThreadStart(TryConnectVerification));
				// As a background thread it does not keep the process alive if the window closes
				// during an attempt.
				m_ConnectionThread.IsBackground = true;
				m_ConnectionThread.Name = "TryingToConnect";
				m_ConnectionThread.Start ();
			}
			catch (Exception e) {
				PLHelper.HandleException (this, e, ExceptionInd.Log);
			}
		}

		/// <summary>
		/// Cancel the current connection.
		/// </summary>
		public void DoCancel () {
			// Call on the UI thread, because Connecting touches controls. CancelPassed and then
			// CompletedVerification are raised synchronously here, even when no attempt was
			// running.
			if (m_ConnectionThread != null &&
				m_ConnectionThread.IsAlive == true){
					m_ConnectionThread.Abort ();
			}

			if (CancelPassed != null) {
				CancelPassed (this, new System.EventArgs ());
			}

			if (CompletedVerification != null) {
				CompletedVerification (this, new System.EventArgs ());
			}

			Connecting = false;
			ShowWarning = false;
		}

		/// <summary>
		/// Release all the resources.
		/// </summary>
		public void ReleaseResources () {
			if (m_ConnectionThread != null &&
				m_ConnectionThread.IsAlive == true){
				m_ConnectionThread.Abort ();
			}
			// The MConnection getter first copies the current control values into ConnInfo, then
			// the connection is disconnected.
			if (MConnection != null) MConnection.Disconnect ();
		}

		#region Members Area
		/// <summary>
		/// Initi the page.
		/// </summary>
		public void Init () {
			try {
				// Each call adds another subscription; the Count guards below keep repeated calls
				// from duplicating combo items.
				MouseStateAdv += new EventHandlerAdv(ConnectWizardPage_MouseStateAdv);

				ShowWarning = false;
				if (cbConnectAs.Properties.Items.Count == 0) {
					// When empty, Normal is the only Connect As choice offered.
					cbConnectAs.Properties.Items.AddRange (new object[] {ConnectTypeInd.Normal});
				}
				cbConnectAs.SelectedIndex = 0;

                Connecting = false;

				// A home flagged DefaultHome is selected, and if several are flagged the last one
				// wins. A single home is selected whether or not it is flagged. Each selection
				// reloads cbDB through cbHome_SelectedValueChanged.
				ArrayList	homes = OracleClientHelper.ConvertOracleHomes ();
				if (cbHome.Properties.Items.Count == 0) {
					foreach (ToadOracleHome home in homes) {
						cbHome.Properties.Items.Add (home);

						if (home.DefaultHome == true) {
							cbHome.SelectedItem = home;
						}
					}

					if (homes.Count == 1) {
						cbHome.SelectedIndex = 0;
					}
				}
			} catch (Exception e) {
				// Logged with no owner control; construction carries on with whatever was filled
				// in.
				PLHelper.HandleException (null, e, ExceptionInd.Log);
			}
		}

		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public ConnectParams ConnParam {
			// A null value is ignored. A home is chosen by name first, then by an equal plain
			// item, then by the default home; an empty Home clears the selection.
			set {
				if (value != null) {
					bool homeFound = false;
					if (string.IsNullOrEmpty (value.Home) == false) {
						foreach (ToadOracleHome home in cbHome.Properties.Items) {
							if(home.Home.Name == value.Home) {
								cbHome.SelectedItem = home;
								homeFound = true;
								break;
							}
						}

						if (homeFound == false) {
							if (cbHome.Properties.Items.Contains (value.Home)) {
								cbHome.SelectedItem = value.Home;
							}
							else if (cbHome.Properties.Items.Count > 0)
							{
								foreach (ToadOracleHome home in cbHome.Properties.Items) {
									if (home.DefaultHome == true) {
										cbHome.SelectedItem = home;
										break;
									}
								}
							}
						}
					}
					else {
						cbHome.SelectedItem = null;
					}
					if (value.UseTNS || (!value.UseTNS && string.IsNullOrEmpty(value.HostName)))
					{
						tabConnectDB.SelectedTabPage = this.tabPageTNS;
						    
						// An entry in the list is selected; an unknown non-empty name is written
						// as Text, which works from code even though typing is disabled; an empty
						// name falls back to the first entry.
						if (cbDB.Properties.Items.Contains(value.Database))
						{
							cbDB.SelectedItem = value.Database;
						}
						else if (string.IsNullOrEmpty(value.Database) == false) {
							cbDB.Text = value.Database;
						}
						else if (cbDB.Properties.Items.Count > 0) {
							cbDB.SelectedIndex = 0;
						}
					}
					else
					{
						// This branch is reached only with a non-empty HostName, so it switches to
						// the Direct tab and fills the port.
						teHost.Text = value.HostName;
						if(!string.IsNullOrEmpty(value.HostName))
						{
							tabConnectDB.SelectedTabPage = this.tabPageDirect;
							tePort.Text = value.Port.ToString();
						}

						if (value.UseServiceName)
						{
							teServiceNameOrSID.Text = value.ServiceName;
							ceServiceName.Checked = true;
						}
						else
						{
							teServiceNameOrSID.Text = value.SID;
							ceSID.Checked = true;
						}
					}
					cbConnectAs.SelectedItem = value.ConnectAs;
					teUser.Text = value.Login;
					tePassword.Text = value.Password;
				}
			}
			// Each read builds a new snapshot, so later edits do not change objects already
			// returned.
			get {
				ConnectParams connectParams = new ConnectParams ();
				connectParams.Home = cbHome.SelectedItem == null ? "" : cbHome.SelectedItem.ToString ();
				connectParams.ConnectAs = cbConnectAs.SelectedItem == null ? ConnectTypeInd.Normal : (ConnectTypeInd)cbConnectAs.SelectedItem;
				connectParams.Login = teUser.Text;
				connectParams.Password = tePassword.Text;

				if (this.tabConnectDB.SelectedTabPage.Name == "tabPageTNS")
				{                    
                    // On the TNS tab HostName, Port, ServiceName and SID keep the ConnectParams
                    // defaults.
                    connectParams.Database = cbDB.SelectedItem == null ? "" : cbDB.SelectedItem.ToString();
					connectParams.UseTNS = true;
				}
                else
                {
                    connectParams.UseTNS = false;
                    connectParams.HostName = teHost.Text;
                    int port;
                    // An unparsable port leaves Port at its default.
                    if (int.TryParse(tePort.Text, out port))
                        connectParams.Port = port;
                    if (ceServiceName.Checked)
                    {
                        connectParams.UseServiceName = true;
                        connectParams.ServiceName = teServiceNameOrSID.Text;
                    }
                    else
                    {
                        connectParams.UseServiceName = false;
                        connectParams.SID = teServiceNameOrSID.Text;
                    }                    
                    // Example: host "db1", port "1521" and name "ORCL" give Database
                    // "db1:1521/ORCL".
                    connectParams.Database = teHost.Text + ":" + tePort.Text + "/" + teServiceNameOrSID.Text;
                }
				return connectParams;
			}
		}

		/// <summary>
		/// The mouse connection associated with.
		/// </summary>
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public MouseConnection MConnection {
			// Besides storing the connection, this fills the controls from its ConnInfo; null
			// clears the reference but leaves the controls as they are.
			set {
				m_Connection = value;
				if (value != null) {
					ConnParam = value.ConnInfo;
				}
			}

			// Reading has a side effect: ConnInfo is overwritten with the current control values,
			// so callers such as sbTestConnect_Click connect with what is on screen.
			get {
				if (m_Connection != null) {
					m_Connection.ConnInfo = ConnParam;
				}

				return m_Connection;
			}
		}

		/// <summary>
		/// Show the connect status.
		/// </summary>
		public bool ShowProgress {
			// The test button is disabled while progress is shown, so a manual test cannot overlap
			// a background attempt.
			set {
				progress.Visible = value;
				btnStop.Visible = value;
                sbTestConnect.Enabled = !value;
			}
			get {
				// True only when both the bar and the Stop button are visible.
				return progress.Visible && btnStop.Visible;
			}
		}

		/// <summary>
		/// Set this to true if used for replay.
		/// </summary>
		public bool UseForReplay {
			get {
				return mUseForReplay;
			}

			set {
				mUseForReplay = value;
			}
		}

        /// <summary>
        /// Write-only. It toggles the same editors as Connecting but leaves the progress bar and
        /// buttons alone.
        /// </summary>
        public bool EnabledState
        {
            set
            {
                cbHome.Enabled = value;
                cbDB.Enabled = value;
                cbConnectAs.Enabled = value;
                teUser.Enabled = value;
                tePassword.Enabled = value;
                tabConnectDB.Enabled = value;
            }

        }
		#endregion
		#region code for directly login
        /// <summary>
        /// Cleared by Init, DoConnect and DoCancel.
        /// </summary>
        public bool ShowWarning;

        private void tePort_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
        }

        private void tePort_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The key is rejected by default and let through only for digits or backspace; for
            // example, typing "a" is dropped.
            e.Handled = true;
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == (char)System.Windows.Forms.Keys.Back)
                e.Handled = false;
        }

        /// <summary>
        /// Runs Connect on the UI thread, so the window stays unresponsive until it returns. Checks
        /// run in order and only the first missing field is reported; on the TNS tab only user and
        /// password are checked.
        /// </summary>
        private void sbTestConnect_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                
                string message = string.Empty;
                bool inputMissing = false;
                if (string.IsNullOrEmpty(this.tePassword.Text) || string.IsNullOrEmpty(this.teUser.Text))
                {
                    message = "The username and password must be specified.";
                    inputMissing = true;
                }
                else if (this.tabConnectDB.SelectedTabPage.Name =="tabPageDirect")
                {                    
                    if (string.IsNullOrEmpty(this.teHost.Text))
                    {
                        message = "The host name must be specified.";
                        inputMissing = true;
                    }
                    else if (string.IsNullOrEmpty(this.tePort.Text))
                    {
                        message = "The port must be specified.";
                        inputMissing = true;
                    }
                    else if (string.IsNullOrEmpty(this.teServiceNameOrSID.Text))
                    {
                        if (this.ceServiceName.Checked)
                            message = "The service name must be specified.";
                        else
                            message = "The SID must be specified.";
                        inputMissing = true;
                    }
                }

                if (inputMissing)
                {
                    message = "Connect Failed!" + Environment.NewLine + message;
                    XtraMessageBox.Show(this, message, "Test Connection", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else
                {
                    // The MConnection getter copies the current entries into ConnInfo first; a
                    // null connection throws and is reported by the catch below.
                    MConnection.Connect();
                    XtraMessageBox.Show(this,"Connect Successfully!","Test Connection",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                // Any failure, including a null connection, is shown as a warning and the cursor
                // is reset.
                string msg = "Connect Failed!" + Environment.NewLine + ex.Message;
                XtraMessageBox.Show(this, msg, "Test Connection", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
		#endregion
	}
}
