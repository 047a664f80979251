using System.ComponentModel;
using System.Windows.Forms;

namespace Mouse
{
    partial class FormCaptureWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();

            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mouse.FormCaptureWizard));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule1 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule2 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule3 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            this.wcCapture = new DevExpress.XtraWizard.WizardControl();
            this.wpCapture = new DevExpress.XtraWizard.WizardPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gbAutoSchemas = new GroupBox();
            this.btnAutoSchemas = new DevExpress.XtraEditors.SimpleButton();
            this.btnAutoRoles = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.ceExportAutoSchemas = new DevExpress.XtraEditors.CheckEdit();
            this.ceExportSelectedSchema = new DevExpress.XtraEditors.CheckEdit();
            this.ceExportEntireDB = new DevExpress.XtraEditors.CheckEdit();
            this.pnlSelection = new DevExpress.XtraEditors.PanelControl();
            this.pnlMove = new DevExpress.XtraEditors.PanelControl();
            this.btnRefreshSchemas = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new ImageList(this.components);
            this.btnRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddOne = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveOne = new DevExpress.XtraEditors.SimpleButton();
            this.gcAllSchemas = new DevExpress.XtraGrid.GridControl();
            this.gvAllSchemas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAllSchemas = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSelectedSchemas = new DevExpress.XtraGrid.GridControl();
            this.gvSelectedSchemas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSchemas = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ceSchemas = new DevExpress.XtraEditors.CheckEdit();
            this.ceCaptureDatabase = new DevExpress.XtraEditors.CheckEdit();
            this.wiCapture = new WarningInfo();
            this.wpSchedule = new DevExpress.XtraWizard.WizardPage();
            this.lblMaxMinutes = new DevExpress.XtraEditors.LabelControl();
            this.lblMinMinutes = new DevExpress.XtraEditors.LabelControl();
            this.lblMaxHours = new DevExpress.XtraEditors.LabelControl();
            this.lblMinHours = new DevExpress.XtraEditors.LabelControl();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.lblSeparateMid = new DevExpress.XtraEditors.LabelControl();
            this.zTBCMinutes = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.lblStart = new DevExpress.XtraEditors.LabelControl();
            this.zTBCHours = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.lblCapStart = new DevExpress.XtraEditors.LabelControl();
            this.lblCaptureStartWithExport = new DevExpress.XtraEditors.LabelControl();
            this.lblSeparateStop = new DevExpress.XtraEditors.LabelControl();
            this.ceImmediateCaptureAfterExport = new DevExpress.XtraEditors.CheckEdit();
            this.lblStartCapture = new DevExpress.XtraEditors.LabelControl();
            this.deDate = new DevExpress.XtraEditors.DateEdit();
            this.lblDate = new DevExpress.XtraEditors.LabelControl();
            this.lblStopCapture = new DevExpress.XtraEditors.LabelControl();
            this.lblCurrOraDate = new DevExpress.XtraEditors.LabelControl();
            this.lblCurrOraTimeDescr = new DevExpress.XtraEditors.LabelControl();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.lblTime = new DevExpress.XtraEditors.LabelControl();
            this.teDescription = new DevExpress.XtraEditors.TextEdit();
            this.teTime = new DevExpress.XtraEditors.TimeEdit();
            this.teJobName = new DevExpress.XtraEditors.TextEdit();
            this.ceManuallyStartCaptureAfterExport = new DevExpress.XtraEditors.CheckEdit();
            this.ceLater = new DevExpress.XtraEditors.CheckEdit();
            this.ceImmediately = new DevExpress.XtraEditors.CheckEdit();
            this.lblCaptureStopTime = new DevExpress.XtraEditors.LabelControl();
            this.lblJobName = new DevExpress.XtraEditors.LabelControl();
            this.wpFilter = new DevExpress.XtraWizard.WizardPage();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.lblFilterNote = new DevExpress.XtraEditors.LabelControl();
            this.btnRestoreDefaults = new DevExpress.XtraEditors.SimpleButton();
            this.lblExcludeFilter = new DevExpress.XtraEditors.LabelControl();
            this.peFilter = new DevExpress.XtraEditors.PictureEdit();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.gcFilter = new DevExpress.XtraGrid.GridControl();
            this.filterItemBindingSource = new BindingSource(this.components);
            this.gvFilter = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFilterName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repAttribute = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colCondition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repCondition = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repValue = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.wiFilter = new WarningInfo();
            this.wpTrace = new DevExpress.XtraWizard.WizardPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.peADDM = new DevExpress.XtraEditors.PictureEdit();
            this.ceADDM = new DevExpress.XtraEditors.CheckEdit();
            this.peNone = new DevExpress.XtraEditors.PictureEdit();
            this.ceNone = new DevExpress.XtraEditors.CheckEdit();
            this.peAWR = new DevExpress.XtraEditors.PictureEdit();
            this.peStatspack = new DevExpress.XtraEditors.PictureEdit();
            this.peCaptureName = new DevExpress.XtraEditors.PictureEdit();
            this.lblTraceFileNamePattern = new DevExpress.XtraEditors.LabelControl();
            this.teReportCommand = new DevExpress.XtraEditors.ButtonEdit();
            this.lblRepCommand = new Label();
            this.label4 = new Label();
            this.ceAWR = new DevExpress.XtraEditors.CheckEdit();
            this.ceStatsPack = new DevExpress.XtraEditors.CheckEdit();
            this.teTracePattern = new DevExpress.XtraEditors.ComboBoxEdit();
            this.wiTraceSettings = new WarningInfo();
            this.wpSubmit = new DevExpress.XtraWizard.WizardPage();
            this.vgSummary = new DevExpress.XtraVerticalGrid.VGridControl();
            this.erDatabase = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erLoggedInAs = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erState = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erEndTime = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.crTrace = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.erTracePattern = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erSharedDir = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erClientSharedDir = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erLocalAccessOnly = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.crReportType = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.erAWR = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erSTATSPACK = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erADDM = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.crExport = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.erExportType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erExportSchemas = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erExportAddRelated = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.crCapture = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.erCaptureMethod = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erCaptureType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erSchemas = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.crFilter = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.crSchedule = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.erScheduleType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erScheduleStartName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erStartTime = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erManuallyStartCaptureAfterExport = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erScheduleStopAfter = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erDropPackageAtCompletion = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erHost = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erPort = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erServiceName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erSID = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.wiSubmit = new WarningInfo();
            this.wpConnect = new DevExpress.XtraWizard.WizardPage();
            this.connectTNSPage2 = new Mouse.ConnectWizardPage();
            this.wpCaptureType = new DevExpress.XtraWizard.WizardPage();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.ceAutoDropPackage = new CheckBox();
            this.pcWarnCapMethod = new DevExpress.XtraEditors.PanelControl();
            this.sbDoActionOne = new DevExpress.XtraEditors.SimpleButton();
            this.pbCaptureMethodPage = new PictureBox();
            this.sbDoActionTwo = new DevExpress.XtraEditors.SimpleButton();
            this.lblWarnCaptureMethodPage = new Label();
            this.cbTablespace = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTablespace = new DevExpress.XtraEditors.LabelControl();
            this.llblMoreInfo = new LinkLabel();
            this.peFGA = new DevExpress.XtraEditors.PictureEdit();
            this.lblFGA = new Label();
            this.ceTraceFile = new DevExpress.XtraEditors.CheckEdit();
            this.ceFGA = new DevExpress.XtraEditors.CheckEdit();
            this.lblTraceFile = new Label();
            this.peTraceFiles = new DevExpress.XtraEditors.PictureEdit();
            this.wpDirectory = new DevExpress.XtraWizard.WizardPage();
            this.peClientDir = new DevExpress.XtraEditors.PictureEdit();
            this.peServerDir = new DevExpress.XtraEditors.PictureEdit();
            this.lblManual = new Label();
            this.lblAutoReplay = new Label();
            this.ceAutoReplay = new DevExpress.XtraEditors.CheckEdit();
            this.ceLocalAccess = new DevExpress.XtraEditors.CheckEdit();
            this.lblManualReplay = new Label();
            this.lblServerDes = new Label();
            this.lblServerDir = new DevExpress.XtraEditors.LabelControl();
            this.lblClientDir = new DevExpress.XtraEditors.LabelControl();
            this.beSharedDir = new DevExpress.XtraEditors.ButtonEdit();
            this.beClientDir = new DevExpress.XtraEditors.ButtonEdit();
            this.wiCaptureType = new WarningInfo();
            this.wpApplyPrivilege = new DevExpress.XtraWizard.WizardPage();
            this.gbSysdbaAccount = new GroupBox();
            this.sbTestConnect = new DevExpress.XtraEditors.SimpleButton();
            this.lblInstance = new DevExpress.XtraEditors.LabelControl();
            this.lblConnectRole = new DevExpress.XtraEditors.LabelControl();
            this.lblConnectAs = new DevExpress.XtraEditors.LabelControl();
            this.tePwd = new DevExpress.XtraEditors.TextEdit();
            this.lblInstanceName = new DevExpress.XtraEditors.LabelControl();
            this.teUser = new DevExpress.XtraEditors.TextEdit();
            this.lblUsername = new DevExpress.XtraEditors.LabelControl();
            this.lblPwd = new DevExpress.XtraEditors.LabelControl();
            this.pcWarnApplyPriv = new DevExpress.XtraEditors.PanelControl();
            this.sbDoAction1 = new DevExpress.XtraEditors.SimpleButton();
            this.pbWarningNote = new PictureBox();
            this.sbDoAction2 = new DevExpress.XtraEditors.SimpleButton();
            this.lblWarnAppPri = new Label();
            this.sbScript = new DevExpress.XtraEditors.SimpleButton();
            this.dxValidationProviderCapture = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.dxValidationProviderStatspack = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.dxValidationProviderCaptureName = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.imageList2 = new ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wcCapture)).BeginInit();
            this.wcCapture.SuspendLayout();
            this.wpCapture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.gbAutoSchemas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceExportAutoSchemas.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceExportSelectedSchema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceExportEntireDB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSelection)).BeginInit();
            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMove)).BeginInit();
            this.pnlMove.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcAllSchemas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAllSchemas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSelectedSchemas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSelectedSchemas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSchemas.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCaptureDatabase.Properties)).BeginInit();
            this.wpSchedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zTBCMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zTBCMinutes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zTBCHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zTBCHours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceImmediateCaptureAfterExport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teJobName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceManuallyStartCaptureAfterExport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLater.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceImmediately.Properties)).BeginInit();
            this.wpFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.peFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repAttribute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repValue)).BeginInit();
            this.wpTrace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.peADDM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceADDM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peNone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceNone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peAWR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peStatspack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peCaptureName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teReportCommand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAWR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceStatsPack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTracePattern.Properties)).BeginInit();
            this.wpSubmit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vgSummary)).BeginInit();
            this.wpConnect.SuspendLayout();
            this.wpCaptureType.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcWarnCapMethod)).BeginInit();
            this.pcWarnCapMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaptureMethodPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTablespace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peFGA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceTraceFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceFGA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peTraceFiles.Properties)).BeginInit();
            this.wpDirectory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.peClientDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peServerDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAutoReplay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLocalAccess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beSharedDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beClientDir.Properties)).BeginInit();
            this.wpApplyPrivilege.SuspendLayout();
            this.gbSysdbaAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tePwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcWarnApplyPriv)).BeginInit();
            this.pcWarnApplyPriv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarningNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProviderCapture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProviderStatspack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProviderCaptureName)).BeginInit();
            this.SuspendLayout();
            // 
            // wcCapture
            // 
            this.wcCapture.Appearance.AeroWizardTitle.BackColor = System.Drawing.Color.Transparent;
            this.wcCapture.Appearance.AeroWizardTitle.Options.UseBackColor = true;
            this.wcCapture.Appearance.ExteriorPage.BackColor = System.Drawing.Color.Transparent;
            this.wcCapture.Appearance.ExteriorPage.Options.UseBackColor = true;
            this.wcCapture.Appearance.ExteriorPageTitle.BackColor = System.Drawing.Color.Transparent;
            this.wcCapture.Appearance.ExteriorPageTitle.Options.UseBackColor = true;
            this.wcCapture.Appearance.Page.BackColor = System.Drawing.Color.Transparent;
            this.wcCapture.Appearance.Page.Options.UseBackColor = true;
            this.wcCapture.Appearance.Page.Options.UseTextOptions = true;
            this.wcCapture.Appearance.Page.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.wcCapture.Controls.Add(this.wpCapture);
            this.wcCapture.Controls.Add(this.wpSchedule);
            this.wcCapture.Controls.Add(this.wpFilter);
            this.wcCapture.Controls.Add(this.wpTrace);
            this.wcCapture.Controls.Add(this.wpSubmit);
            this.wcCapture.Controls.Add(this.wpConnect);
            this.wcCapture.Controls.Add(this.wpCaptureType);
            this.wcCapture.Controls.Add(this.wpDirectory);
            this.wcCapture.Controls.Add(this.wpApplyPrivilege);
            this.wcCapture.HeaderImage = global::Mouse.Properties.Resources.st_wiz_header;
            this.wcCapture.Name = "wcCapture";
            this.wcCapture.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.wpConnect,
            this.wpCaptureType,
            this.wpApplyPrivilege,
            this.wpDirectory,
            this.wpTrace,
            this.wpCapture,
            this.wpFilter,
            this.wpSchedule,
            this.wpSubmit});
            this.wcCapture.UseCancelButton = false;
            this.wcCapture.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wcCapture_SelectedPageChanging);
            this.wcCapture.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wcCapture_SelectedPageChanged);
            this.wcCapture.Click += new System.EventHandler(this.wcCapture_Click);
            this.wcCapture.CancelClick += new System.ComponentModel.CancelEventHandler(this.wcCapture_CancelClick);
            // 
            // wpCapture
            // 
            this.wpCapture.Controls.Add(this.panelControl2);
            this.wpCapture.Controls.Add(this.wiCapture);
            this.wpCapture.DescriptionText = "Select schemas for Capture & Export.Note that in many applications the database " +
    "object owner and the user connection schemas are different. Think of this as “Who" +
    " to watch”.";
            this.wpCapture.Name = "wpCapture";
            this.wpCapture.Size = new System.Drawing.Size(550, 376);
            this.wpCapture.Text = "Capture and Export Scope";
            ((DevExpress.XtraWizard.BaseWizardPage)(this.wpCapture)).PageCommit += new System.EventHandler(this.wpCapture_PageCommit);
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.gbAutoSchemas);
            this.panelControl2.Controls.Add(this.ceExportSelectedSchema);
            this.panelControl2.Controls.Add(this.ceExportEntireDB);
            this.panelControl2.Controls.Add(this.pnlSelection);
            this.panelControl2.Controls.Add(this.ceSchemas);
            this.panelControl2.Controls.Add(this.ceCaptureDatabase);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(550, 344);
            this.panelControl2.TabIndex = 0;
            // 
            // gbAutoSchemas
            // 
            this.gbAutoSchemas.Controls.Add(this.btnAutoSchemas);
            this.gbAutoSchemas.Controls.Add(this.btnAutoRoles);
            this.gbAutoSchemas.Controls.Add(this.labelControl3);
            this.gbAutoSchemas.Controls.Add(this.ceExportAutoSchemas);
            this.gbAutoSchemas.Dock = DockStyle.Bottom;
            this.gbAutoSchemas.Location = new System.Drawing.Point(0, 273);
            this.gbAutoSchemas.Name = "gbAutoSchemas";
            this.gbAutoSchemas.Size = new System.Drawing.Size(550, 71);
            this.gbAutoSchemas.TabIndex = 18;
            this.gbAutoSchemas.TabStop = false;
            this.gbAutoSchemas.Text = "Auto Included Schemas";
            // 
            // btnAutoSchemas
            // 
            this.btnAutoSchemas.Location = new System.Drawing.Point(453, 45);
            this.btnAutoSchemas.Name = "btnAutoSchemas";
            this.btnAutoSchemas.Size = new System.Drawing.Size(75, 23);
            this.btnAutoSchemas.TabIndex = 23;
            this.btnAutoSchemas.Text = "Schemas";
            this.btnAutoSchemas.Click += new System.EventHandler(this.btnAutoSchemas_Click);
            // 
            // btnAutoRoles
            // 
            this.btnAutoRoles.Location = new System.Drawing.Point(327, 45);
            this.btnAutoRoles.Name = "btnAutoRoles";
            this.btnAutoRoles.Size = new System.Drawing.Size(75, 23);
            this.btnAutoRoles.TabIndex = 22;
            this.btnAutoRoles.Text = "Roles";
            this.btnAutoRoles.Click += new System.EventHandler(this.btnAutoRoles_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(27, 54);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(280, 13);
            this.labelControl3.TabIndex = 21;
            this.labelControl3.Text = "Preview and Revise the \"Auto\" included roles and schemas";
            // 
            // ceExportAutoSchemas
            // 
            this.ceExportAutoSchemas.Location = new System.Drawing.Point(25, 20);
            this.ceExportAutoSchemas.Name = "ceExportAutoSchemas";
            this.ceExportAutoSchemas.Properties.Caption = "Export / Backup Auto Included Schemas (in case they own session or private databas" +
    "e objects)";
            this.ceExportAutoSchemas.Size = new System.Drawing.Size(503, 19);
            this.ceExportAutoSchemas.TabIndex = 20;
            // 
            // ceExportSelectedSchema
            // 
            this.ceExportSelectedSchema.Enabled = false;
            this.ceExportSelectedSchema.Location = new System.Drawing.Point(33, 72);
            this.ceExportSelectedSchema.Name = "ceExportSelectedSchema";
            this.ceExportSelectedSchema.Properties.Caption = "Export / Backup only selected owner\'s database objects";
            this.ceExportSelectedSchema.Size = new System.Drawing.Size(396, 19);
            this.ceExportSelectedSchema.TabIndex = 19;
            this.ceExportSelectedSchema.CheckedChanged += new System.EventHandler(this.ceExportSelectedSchema_CheckedChanged);
            // 
            // ceExportEntireDB
            // 
            this.ceExportEntireDB.Location = new System.Drawing.Point(33, 22);
            this.ceExportEntireDB.Name = "ceExportEntireDB";
            this.ceExportEntireDB.Properties.Caption = "Export / Backup entire database (require significant time and space)";
            this.ceExportEntireDB.Size = new System.Drawing.Size(398, 19);
            this.ceExportEntireDB.TabIndex = 18;
            // 
            // pnlSelection
            // 
            this.pnlSelection.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlSelection.Appearance.Options.UseBackColor = true;
            this.pnlSelection.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSelection.Controls.Add(this.pnlMove);
            this.pnlSelection.Controls.Add(this.gcAllSchemas);
            this.pnlSelection.Controls.Add(this.gcSelectedSchemas);
            this.pnlSelection.Location = new System.Drawing.Point(5, 94);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(542, 205);
            this.pnlSelection.TabIndex = 18;
            this.pnlSelection.Resize += new System.EventHandler(this.pnlSelection_Resize);
            // 
            // pnlMove
            // 
            this.pnlMove.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlMove.Appearance.Options.UseBackColor = true;
            this.pnlMove.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMove.Controls.Add(this.btnRefreshSchemas);
            this.pnlMove.Controls.Add(this.btnRemoveAll);
            this.pnlMove.Controls.Add(this.btnAddAll);
            this.pnlMove.Controls.Add(this.btnAddOne);
            this.pnlMove.Controls.Add(this.btnRemoveOne);
            this.pnlMove.Location = new System.Drawing.Point(264, 9);
            this.pnlMove.Name = "pnlMove";
            this.pnlMove.Size = new System.Drawing.Size(36, 163);
            this.pnlMove.TabIndex = 17;
            // 
            // btnRefreshSchemas
            // 
            this.btnRefreshSchemas.ImageIndex = 0;
            this.btnRefreshSchemas.ImageList = this.imageList1;
            this.btnRefreshSchemas.Location = new System.Drawing.Point(4, 116);
            this.btnRefreshSchemas.Name = "btnRefreshSchemas";
            this.btnRefreshSchemas.Size = new System.Drawing.Size(28, 23);
            this.btnRefreshSchemas.TabIndex = 16;
            this.btnRefreshSchemas.ToolTip = "Refresh \"All schemas\"";
            this.btnRefreshSchemas.Click += new System.EventHandler(this.btnRefreshSchemas_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "refresh.png");
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Location = new System.Drawing.Point(4, 87);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(28, 23);
            this.btnRemoveAll.TabIndex = 15;
            this.btnRemoveAll.Text = "<<";
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Location = new System.Drawing.Point(4, 29);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(28, 23);
            this.btnAddAll.TabIndex = 15;
            this.btnAddAll.Text = ">>";
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnAddOne
            // 
            this.btnAddOne.Location = new System.Drawing.Point(4, 0);
            this.btnAddOne.Name = "btnAddOne";
            this.btnAddOne.Size = new System.Drawing.Size(28, 23);
            this.btnAddOne.TabIndex = 15;
            this.btnAddOne.Text = ">";
            this.btnAddOne.Click += new System.EventHandler(this.btnAddOne_Click);
            // 
            // btnRemoveOne
            // 
            this.btnRemoveOne.Location = new System.Drawing.Point(4, 58);
            this.btnRemoveOne.Name = "btnRemoveOne";
            this.btnRemoveOne.Size = new System.Drawing.Size(28, 23);
            this.btnRemoveOne.TabIndex = 15;
            this.btnRemoveOne.Text = "<";
            this.btnRemoveOne.Click += new System.EventHandler(this.btnRemoveOne_Click);
            // 
            // gcAllSchemas
            // 
            this.gcAllSchemas.Location = new System.Drawing.Point(5, 5);
            this.gcAllSchemas.MainView = this.gvAllSchemas;
            this.gcAllSchemas.Name = "gcAllSchemas";
            this.gcAllSchemas.Size = new System.Drawing.Size(240, 197);
            this.gcAllSchemas.TabIndex = 16;
            this.gcAllSchemas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAllSchemas});
            // 
            // gvAllSchemas
            // 
            this.gvAllSchemas.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAllSchemas});
            this.gvAllSchemas.GridControl = this.gcAllSchemas;
            this.gvAllSchemas.Name = "gvAllSchemas";
            this.gvAllSchemas.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvAllSchemas.OptionsBehavior.Editable = false;
            this.gvAllSchemas.OptionsCustomization.AllowColumnMoving = false;
            this.gvAllSchemas.OptionsCustomization.AllowGroup = false;
            this.gvAllSchemas.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvAllSchemas.OptionsSelection.InvertSelection = true;
            this.gvAllSchemas.OptionsSelection.MultiSelect = true;
            this.gvAllSchemas.OptionsView.ShowFooter = true;
            this.gvAllSchemas.OptionsView.ShowGroupPanel = false;
            this.gvAllSchemas.OptionsView.ShowIndicator = false;
            this.gvAllSchemas.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colAllSchemas, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvAllSchemas.DoubleClick += new System.EventHandler(this.gvAllSchemas_DoubleClick);
            // 
            // colAllSchemas
            // 
            this.colAllSchemas.Caption = "All Schemas";
            this.colAllSchemas.FieldName = "Name";
            this.colAllSchemas.Name = "colAllSchemas";
            this.colAllSchemas.OptionsColumn.ReadOnly = true;
            this.colAllSchemas.SummaryItem.FieldName = "Schema";
            this.colAllSchemas.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.colAllSchemas.Visible = true;
            this.colAllSchemas.VisibleIndex = 0;
            // 
            // gcSelectedSchemas
            // 
            this.gcSelectedSchemas.Location = new System.Drawing.Point(319, 5);
            this.gcSelectedSchemas.MainView = this.gvSelectedSchemas;
            this.gcSelectedSchemas.Name = "gcSelectedSchemas";
            this.gcSelectedSchemas.Size = new System.Drawing.Size(220, 197);
            this.gcSelectedSchemas.TabIndex = 16;
            this.gcSelectedSchemas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSelectedSchemas});
            // 
            // gvSelectedSchemas
            // 
            this.gvSelectedSchemas.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSchemas});
            this.gvSelectedSchemas.GridControl = this.gcSelectedSchemas;
            this.gvSelectedSchemas.Name = "gvSelectedSchemas";
            this.gvSelectedSchemas.OptionsBehavior.Editable = false;
            this.gvSelectedSchemas.OptionsSelection.InvertSelection = true;
            this.gvSelectedSchemas.OptionsSelection.MultiSelect = true;
            this.gvSelectedSchemas.OptionsView.ShowFooter = true;
            this.gvSelectedSchemas.OptionsView.ShowGroupPanel = false;
            this.gvSelectedSchemas.OptionsView.ShowIndicator = false;
            this.gvSelectedSchemas.DoubleClick += new System.EventHandler(this.gvSelectedSchemas_DoubleClick);
            // 
            // colSchemas
            // 
            this.colSchemas.Caption = "Selected Schemas";
            this.colSchemas.FieldName = "Name";
            this.colSchemas.Name = "colSchemas";
            this.colSchemas.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.colSchemas.Visible = true;
            this.colSchemas.VisibleIndex = 0;
            // 
            // ceSchemas
            // 
            this.ceSchemas.Location = new System.Drawing.Point(3, 52);
            this.ceSchemas.Name = "ceSchemas";
            this.ceSchemas.Properties.Caption = "Capture only activity upon selected owner\'s database objects";
            this.ceSchemas.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceSchemas.Properties.RadioGroupIndex = 0;
            this.ceSchemas.Size = new System.Drawing.Size(421, 19);
            this.ceSchemas.TabIndex = 6;
            this.ceSchemas.TabStop = false;
            this.ceSchemas.CheckedChanged += new System.EventHandler(this.ceCaptureScope_CheckedChanged);
            // 
            // ceCaptureDatabase
            // 
            this.ceCaptureDatabase.EditValue = true;
            this.ceCaptureDatabase.Location = new System.Drawing.Point(3, 3);
            this.ceCaptureDatabase.Name = "ceCaptureDatabase";
            this.ceCaptureDatabase.Properties.Caption = "Capture activity for entire database (except builtin accounts)";
            this.ceCaptureDatabase.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceCaptureDatabase.Properties.RadioGroupIndex = 0;
            this.ceCaptureDatabase.Size = new System.Drawing.Size(421, 19);
            this.ceCaptureDatabase.TabIndex = 7;
            this.ceCaptureDatabase.CheckedChanged += new System.EventHandler(this.ceCaptureScope_CheckedChanged);
            // 
            // wiCapture
            // 
            this.wiCapture.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.wiCapture.Appearance.Options.UseBackColor = true;
            this.wiCapture.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.wiCapture.Location = new System.Drawing.Point(0, 344);
            this.wiCapture.Message = "Not all params are filled. Please select any schema in list.";
            this.wiCapture.Name = "wiCapture";
            this.wiCapture.Size = new System.Drawing.Size(550, 32);
            this.wiCapture.TabIndex = 1;
            this.wiCapture.Warning = Mouse.WarningInd.Warning;
            // 
            // wpSchedule
            // 
            this.wpSchedule.Controls.Add(this.lblMaxMinutes);
            this.wpSchedule.Controls.Add(this.lblMinMinutes);
            this.wpSchedule.Controls.Add(this.lblMaxHours);
            this.wpSchedule.Controls.Add(this.lblMinHours);
            this.wpSchedule.Controls.Add(this.panelControl7);
            this.wpSchedule.DescriptionText = "Select the capture starting method and time, plus its duration.";
            this.wpSchedule.Name = "wpSchedule";
            this.wpSchedule.Size = new System.Drawing.Size(550, 376);
            this.wpSchedule.Text = "Capture Control";
            // 
            // lblMaxMinutes
            // 
            this.lblMaxMinutes.Location = new System.Drawing.Point(473, 322);
            this.lblMaxMinutes.Name = "lblMaxMinutes";
            this.lblMaxMinutes.Size = new System.Drawing.Size(60, 13);
            this.lblMaxMinutes.TabIndex = 36;
            this.lblMaxMinutes.Text = "59 (Minutes)";
            // 
            // lblMinMinutes
            // 
            this.lblMinMinutes.Location = new System.Drawing.Point(17, 322);
            this.lblMinMinutes.Name = "lblMinMinutes";
            this.lblMinMinutes.Size = new System.Drawing.Size(6, 13);
            this.lblMinMinutes.TabIndex = 34;
            this.lblMinMinutes.Text = "0";
            // 
            // lblMaxHours
            // 
            this.lblMaxHours.Location = new System.Drawing.Point(473, 276);
            this.lblMaxHours.Name = "lblMaxHours";
            this.lblMaxHours.Size = new System.Drawing.Size(51, 13);
            this.lblMaxHours.TabIndex = 33;
            this.lblMaxHours.Text = "23 (Hours)";
            // 
            // lblMinHours
            // 
            this.lblMinHours.Location = new System.Drawing.Point(17, 276);
            this.lblMinHours.Name = "lblMinHours";
            this.lblMinHours.Size = new System.Drawing.Size(6, 13);
            this.lblMinHours.TabIndex = 31;
            this.lblMinHours.Text = "0";
            // 
            // panelControl7
            // 
            this.panelControl7.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl7.Appearance.Options.UseBackColor = true;
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.lblSeparateMid);
            this.panelControl7.Controls.Add(this.zTBCMinutes);
            this.panelControl7.Controls.Add(this.lblStart);
            this.panelControl7.Controls.Add(this.zTBCHours);
            this.panelControl7.Controls.Add(this.lblCapStart);
            this.panelControl7.Controls.Add(this.lblCaptureStartWithExport);
            this.panelControl7.Controls.Add(this.lblSeparateStop);
            this.panelControl7.Controls.Add(this.ceImmediateCaptureAfterExport);
            this.panelControl7.Controls.Add(this.lblStartCapture);
            this.panelControl7.Controls.Add(this.deDate);
            this.panelControl7.Controls.Add(this.lblDate);
            this.panelControl7.Controls.Add(this.lblStopCapture);
            this.panelControl7.Controls.Add(this.lblCurrOraDate);
            this.panelControl7.Controls.Add(this.lblCurrOraTimeDescr);
            this.panelControl7.Controls.Add(this.lblDescription);
            this.panelControl7.Controls.Add(this.lblTime);
            this.panelControl7.Controls.Add(this.teDescription);
            this.panelControl7.Controls.Add(this.teTime);
            this.panelControl7.Controls.Add(this.teJobName);
            this.panelControl7.Controls.Add(this.ceManuallyStartCaptureAfterExport);
            this.panelControl7.Controls.Add(this.ceLater);
            this.panelControl7.Controls.Add(this.ceImmediately);
            this.panelControl7.Controls.Add(this.lblCaptureStopTime);
            this.panelControl7.Controls.Add(this.lblJobName);
            this.panelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl7.Location = new System.Drawing.Point(0, 0);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(550, 376);
            this.panelControl7.TabIndex = 30;
            // 
            // lblSeparateMid
            // 
            this.lblSeparateMid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSeparateMid.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblSeparateMid.LineVisible = true;
            this.lblSeparateMid.Location = new System.Drawing.Point(3, 165);
            this.lblSeparateMid.Name = "lblSeparateMid";
            this.lblSeparateMid.Size = new System.Drawing.Size(530, 10);
            this.lblSeparateMid.TabIndex = 27;
            this.lblSeparateMid.Visible = false;
            // 
            // zTBCMinutes
            // 
            this.zTBCMinutes.EditValue = 30;
            this.zTBCMinutes.Location = new System.Drawing.Point(35, 322);
            this.zTBCMinutes.Name = "zTBCMinutes";
            this.zTBCMinutes.Properties.Maximum = 59;
            this.zTBCMinutes.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zTBCMinutes.Properties.ShowValueToolTip = true;
            this.zTBCMinutes.Size = new System.Drawing.Size(432, 18);
            this.zTBCMinutes.TabIndex = 35;
            this.zTBCMinutes.Value = 30;
            this.zTBCMinutes.EditValueChanged += new System.EventHandler(this.zTBCMinutes_EditValueChanged);
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(3, 3);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(66, 13);
            this.lblStart.TabIndex = 26;
            this.lblStart.Text = "Capture Start";
            // 
            // zTBCHours
            // 
            this.zTBCHours.EditValue = null;
            this.zTBCHours.Location = new System.Drawing.Point(35, 276);
            this.zTBCHours.Name = "zTBCHours";
            this.zTBCHours.Properties.Maximum = 23;
            this.zTBCHours.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zTBCHours.Properties.ShowValueToolTip = true;
            this.zTBCHours.Size = new System.Drawing.Size(432, 18);
            this.zTBCHours.TabIndex = 32;
            this.zTBCHours.EditValueChanged += new System.EventHandler(this.zTBCHours_EditValueChanged);
            // 
            // lblCapStart
            // 
            this.lblCapStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCapStart.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblCapStart.LineVisible = true;
            this.lblCapStart.Location = new System.Drawing.Point(3, 132);
            this.lblCapStart.Name = "lblCapStart";
            this.lblCapStart.Size = new System.Drawing.Size(530, 10);
            this.lblCapStart.TabIndex = 24;
            // 
            // lblCaptureStartWithExport
            // 
            this.lblCaptureStartWithExport.Location = new System.Drawing.Point(3, 150);
            this.lblCaptureStartWithExport.Name = "lblCaptureStartWithExport";
            this.lblCaptureStartWithExport.Size = new System.Drawing.Size(235, 13);
            this.lblCaptureStartWithExport.TabIndex = 23;
            this.lblCaptureStartWithExport.Text = "Capture Start (if exporting it must complete first)";
            // 
            // lblSeparateStop
            // 
            this.lblSeparateStop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSeparateStop.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblSeparateStop.LineVisible = true;
            this.lblSeparateStop.Location = new System.Drawing.Point(3, 220);
            this.lblSeparateStop.Name = "lblSeparateStop";
            this.lblSeparateStop.Size = new System.Drawing.Size(530, 10);
            this.lblSeparateStop.TabIndex = 22;
            // 
            // ceImmediateCaptureAfterExport
            // 
            this.ceImmediateCaptureAfterExport.EditValue = true;
            this.ceImmediateCaptureAfterExport.Location = new System.Drawing.Point(3, 170);
            this.ceImmediateCaptureAfterExport.Name = "ceImmediateCaptureAfterExport";
            this.ceImmediateCaptureAfterExport.Properties.Caption = "Immediately start capture after export";
            this.ceImmediateCaptureAfterExport.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceImmediateCaptureAfterExport.Properties.RadioGroupIndex = 1;
            this.ceImmediateCaptureAfterExport.Size = new System.Drawing.Size(213, 19);
            this.ceImmediateCaptureAfterExport.TabIndex = 20;
            // 
            // lblStartCapture
            // 
            this.lblStartCapture.Location = new System.Drawing.Point(3, 3);
            this.lblStartCapture.Name = "lblStartCapture";
            this.lblStartCapture.Size = new System.Drawing.Size(59, 13);
            this.lblStartCapture.TabIndex = 0;
            this.lblStartCapture.Text = "Export Start";
            // 
            // deDate
            // 
            this.deDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deDate.CausesValidation = false;
            this.deDate.EditValue = new System.DateTime(2009, 9, 25, 12, 50, 56, 834);
            this.deDate.Location = new System.Drawing.Point(333, 76);
            this.deDate.Name = "deDate";
            this.deDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deDate.Size = new System.Drawing.Size(80, 20);
            this.deDate.TabIndex = 8;
            this.deDate.Validating += new System.ComponentModel.CancelEventHandler(this.scheduleField_Validating);
            // 
            // lblDate
            // 
            this.lblDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDate.Location = new System.Drawing.Point(300, 80);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(27, 13);
            this.lblDate.TabIndex = 7;
            this.lblDate.Text = "Date:";
            // 
            // lblStopCapture
            // 
            this.lblStopCapture.Location = new System.Drawing.Point(3, 236);
            this.lblStopCapture.Name = "lblStopCapture";
            this.lblStopCapture.Size = new System.Drawing.Size(165, 13);
            this.lblStopCapture.TabIndex = 11;
            this.lblStopCapture.Text = "Capture Automatically Stop After  ";
            // 
            // lblCurrOraDate
            // 
            this.lblCurrOraDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrOraDate.Location = new System.Drawing.Point(425, 103);
            this.lblCurrOraDate.Name = "lblCurrOraDate";
            this.lblCurrOraDate.Size = new System.Drawing.Size(114, 13);
            this.lblCurrOraDate.TabIndex = 5;
            this.lblCurrOraDate.Text = "*******************";
            // 
            // lblCurrOraTimeDescr
            // 
            this.lblCurrOraTimeDescr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrOraTimeDescr.Location = new System.Drawing.Point(300, 103);
            this.lblCurrOraTimeDescr.Name = "lblCurrOraTimeDescr";
            this.lblCurrOraTimeDescr.Size = new System.Drawing.Size(122, 13);
            this.lblCurrOraTimeDescr.TabIndex = 5;
            this.lblCurrOraTimeDescr.Text = "Current Oracle SYSDATE:";
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(3, 103);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(57, 13);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = "Description:";
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTime.Location = new System.Drawing.Point(417, 80);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(26, 13);
            this.lblTime.TabIndex = 9;
            this.lblTime.Text = "Time:";
            // 
            // teDescription
            // 
            this.teDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teDescription.Location = new System.Drawing.Point(69, 100);
            this.teDescription.Name = "teDescription";
            this.teDescription.Size = new System.Drawing.Size(225, 20);
            this.teDescription.TabIndex = 6;
            // 
            // teTime
            // 
            this.teTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.teTime.CausesValidation = false;
            this.teTime.EditValue = new System.DateTime(2009, 9, 24, 0, 0, 0, 0);
            this.teTime.Location = new System.Drawing.Point(445, 76);
            this.teTime.Name = "teTime";
            this.teTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.teTime.Size = new System.Drawing.Size(90, 20);
            this.teTime.TabIndex = 10;
            this.teTime.Validating += new System.ComponentModel.CancelEventHandler(this.scheduleField_Validating);
            // 
            // teJobName
            // 
            this.teJobName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teJobName.Location = new System.Drawing.Point(69, 77);
            this.teJobName.Name = "teJobName";
            this.teJobName.Size = new System.Drawing.Size(225, 20);
            this.teJobName.TabIndex = 4;
            this.teJobName.Validating += new System.ComponentModel.CancelEventHandler(this.scheduleField_Validating);
            // 
            // ceManuallyStartCaptureAfterExport
            // 
            this.ceManuallyStartCaptureAfterExport.Location = new System.Drawing.Point(3, 196);
            this.ceManuallyStartCaptureAfterExport.Name = "ceManuallyStartCaptureAfterExport";
            this.ceManuallyStartCaptureAfterExport.Properties.Caption = "Manually start capture after export";
            this.ceManuallyStartCaptureAfterExport.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceManuallyStartCaptureAfterExport.Properties.RadioGroupIndex = 1;
            this.ceManuallyStartCaptureAfterExport.Size = new System.Drawing.Size(213, 19);
            this.ceManuallyStartCaptureAfterExport.TabIndex = 12;
            this.ceManuallyStartCaptureAfterExport.TabStop = false;
            this.ceManuallyStartCaptureAfterExport.CheckedChanged += new System.EventHandler(this.ceImmediately_CheckedChanged);
            // 
            // ceLater
            // 
            this.ceLater.Location = new System.Drawing.Point(1, 47);
            this.ceLater.Name = "ceLater";
            this.ceLater.Properties.Caption = "Scheduled (via database schedule)";
            this.ceLater.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceLater.Properties.RadioGroupIndex = 0;
            this.ceLater.Size = new System.Drawing.Size(203, 19);
            this.ceLater.TabIndex = 2;
            this.ceLater.TabStop = false;
            this.ceLater.CheckedChanged += new System.EventHandler(this.ceImmediately_CheckedChanged);
            // 
            // ceImmediately
            // 
            this.ceImmediately.EditValue = true;
            this.ceImmediately.Location = new System.Drawing.Point(1, 22);
            this.ceImmediately.Name = "ceImmediately";
            this.ceImmediately.Properties.Caption = "Immediate";
            this.ceImmediately.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceImmediately.Properties.RadioGroupIndex = 0;
            this.ceImmediately.Size = new System.Drawing.Size(92, 19);
            this.ceImmediately.TabIndex = 1;
            this.ceImmediately.CheckedChanged += new System.EventHandler(this.ceImmediately_CheckedChanged);
            // 
            // lblCaptureStopTime
            // 
            this.lblCaptureStopTime.Location = new System.Drawing.Point(183, 257);
            this.lblCaptureStopTime.Name = "lblCaptureStopTime";
            this.lblCaptureStopTime.Size = new System.Drawing.Size(111, 13);
            this.lblCaptureStopTime.TabIndex = 14;
            this.lblCaptureStopTime.Text = "0 (Hours)  30 (Minutes)";
            // 
            // lblJobName
            // 
            this.lblJobName.Location = new System.Drawing.Point(3, 80);
            this.lblJobName.Name = "lblJobName";
            this.lblJobName.Size = new System.Drawing.Size(51, 13);
            this.lblJobName.TabIndex = 3;
            this.lblJobName.Text = "Job Name:";
            // 
            // wpFilter
            // 
            this.wpFilter.Controls.Add(this.panelControl6);
            this.wpFilter.Controls.Add(this.wiFilter);
            this.wpFilter.DescriptionText = "Exclude schemas ,sessions and/or activity from the capture. For example there\'s n" +
    "o need to capture and replay the performance monitoring software users and their" +
    " sessions.";
            this.wpFilter.Name = "wpFilter";
            this.wpFilter.Size = new System.Drawing.Size(550, 376);
            this.wpFilter.Text = "Filter Settings";
            ((DevExpress.XtraWizard.BaseWizardPage)(this.wpFilter)).PageCommit += new System.EventHandler(this.wpFilter_PageCommit);
            // 
            // panelControl6
            // 
            this.panelControl6.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl6.Appearance.Options.UseBackColor = true;
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.lblFilterNote);
            this.panelControl6.Controls.Add(this.btnRestoreDefaults);
            this.panelControl6.Controls.Add(this.lblExcludeFilter);
            this.panelControl6.Controls.Add(this.peFilter);
            this.panelControl6.Controls.Add(this.btnRemove);
            this.panelControl6.Controls.Add(this.btnAdd);
            this.panelControl6.Controls.Add(this.gcFilter);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(0, 0);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(550, 344);
            this.panelControl6.TabIndex = 29;
            // 
            // lblFilterNote
            // 
            this.lblFilterNote.Location = new System.Drawing.Point(100, 3);
            this.lblFilterNote.Name = "lblFilterNote";
            this.lblFilterNote.Size = new System.Drawing.Size(253, 13);
            this.lblFilterNote.TabIndex = 30;
            this.lblFilterNote.Text = "(BFactory.exe will always automatically be excluded)";
            // 
            // btnRestoreDefaults
            // 
            this.btnRestoreDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestoreDefaults.Location = new System.Drawing.Point(457, 306);
            this.btnRestoreDefaults.Name = "btnRestoreDefaults";
            this.btnRestoreDefaults.Size = new System.Drawing.Size(93, 23);
            this.btnRestoreDefaults.TabIndex = 3;
            this.btnRestoreDefaults.Text = "Restore Defaults";
            this.btnRestoreDefaults.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
            // 
            // lblExcludeFilter
            // 
            this.lblExcludeFilter.Location = new System.Drawing.Point(3, 3);
            this.lblExcludeFilter.Name = "lblExcludeFilter";
            this.lblExcludeFilter.Size = new System.Drawing.Size(64, 13);
            this.lblExcludeFilter.TabIndex = 1;
            this.lblExcludeFilter.Text = "Exclude Filter";
            // 
            // peFilter
            // 
            this.peFilter.EditValue = global::Mouse.Properties.Resources.help;
            this.peFilter.Location = new System.Drawing.Point(73, 3);
            this.peFilter.Name = "peFilter";
            this.peFilter.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peFilter.Properties.Appearance.Options.UseBackColor = true;
            this.peFilter.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peFilter.Properties.ReadOnly = true;
            this.peFilter.Properties.ShowMenu = false;
            this.peFilter.Size = new System.Drawing.Size(16, 16);
            this.peFilter.TabIndex = 28;
            this.peFilter.Click += new System.EventHandler(this.peFilter_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(457, 267);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(93, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(457, 228);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(93, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // gcFilter
            // 
            this.gcFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcFilter.DataSource = this.filterItemBindingSource;
            this.gcFilter.Location = new System.Drawing.Point(3, 22);
            this.gcFilter.MainView = this.gvFilter;
            this.gcFilter.Name = "gcFilter";
            this.gcFilter.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repAttribute,
            this.repCondition,
            this.repValue});
            this.gcFilter.Size = new System.Drawing.Size(451, 307);
            this.gcFilter.TabIndex = 0;
            this.gcFilter.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFilter});
            // 
            // filterItemBindingSource
            // 
            this.filterItemBindingSource.DataSource = typeof(Mouse.FilterItem);
            // 
            // gvFilter
            // 
            this.gvFilter.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFilterName,
            this.colCondition,
            this.colValue});
            this.gvFilter.GridControl = this.gcFilter;
            this.gvFilter.Name = "gvFilter";
            this.gvFilter.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvFilter.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvFilter.OptionsNavigation.AutoFocusNewRow = true;
            this.gvFilter.OptionsView.ShowGroupPanel = false;
            this.gvFilter.OptionsView.ShowIndicator = false;
            this.gvFilter.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvFilter_CustomDrawCell);
            this.gvFilter.ShownEditor += new System.EventHandler(this.gvFilter_ShownEditor);
            // 
            // colFilterName
            // 
            this.colFilterName.AppearanceCell.Options.UseTextOptions = true;
            this.colFilterName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colFilterName.Caption = "Filter";
            this.colFilterName.ColumnEdit = this.repAttribute;
            this.colFilterName.FieldName = "Attribute";
            this.colFilterName.Name = "colFilterName";
            this.colFilterName.Visible = true;
            this.colFilterName.VisibleIndex = 0;
            // 
            // repAttribute
            // 
            this.repAttribute.Appearance.Options.UseTextOptions = true;
            this.repAttribute.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.repAttribute.AutoHeight = false;
            this.repAttribute.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repAttribute.Name = "repAttribute";
            this.repAttribute.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // colCondition
            // 
            this.colCondition.Caption = "Condition";
            this.colCondition.ColumnEdit = this.repCondition;
            this.colCondition.FieldName = "Condition";
            this.colCondition.Name = "colCondition";
            this.colCondition.Visible = true;
            this.colCondition.VisibleIndex = 1;
            // 
            // repCondition
            // 
            this.repCondition.AutoHeight = false;
            this.repCondition.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repCondition.Name = "repCondition";
            this.repCondition.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // colValue
            // 
            this.colValue.Caption = "Value";
            this.colValue.ColumnEdit = this.repValue;
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 2;
            // 
            // repValue
            // 
            this.repValue.AutoHeight = false;
            this.repValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repValue.Name = "repValue";
            // 
            // wiFilter
            // 
            this.wiFilter.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.wiFilter.Appearance.Options.UseBackColor = true;
            this.wiFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.wiFilter.Location = new System.Drawing.Point(0, 344);
            this.wiFilter.Message = "Not all Values in the filter are filled. Please correct filter.";
            this.wiFilter.Name = "wiFilter";
            this.wiFilter.Size = new System.Drawing.Size(550, 32);
            this.wiFilter.TabIndex = 4;
            this.wiFilter.Visible = false;
            this.wiFilter.Warning = Mouse.WarningInd.Warning;
            // 
            // wpTrace
            // 
            this.wpTrace.Controls.Add(this.panelControl3);
            this.wpTrace.Controls.Add(this.wiTraceSettings);
            this.wpTrace.DescriptionText = "Specify capture name and parameters and most importantly the performance collect" +
    "ion method which will be used for post playback performance assessment and repor" +
    "ting.";
            this.wpTrace.Name = "wpTrace";
            this.wpTrace.Size = new System.Drawing.Size(550, 376);
            this.wpTrace.Text = "Capture Settings";
            ((DevExpress.XtraWizard.BaseWizardPage)(this.wpTrace)).PageCommit += new System.EventHandler(this.wpTrace_PageCommit);
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.peADDM);
            this.panelControl3.Controls.Add(this.ceADDM);
            this.panelControl3.Controls.Add(this.peNone);
            this.panelControl3.Controls.Add(this.ceNone);
            this.panelControl3.Controls.Add(this.peAWR);
            this.panelControl3.Controls.Add(this.peStatspack);
            this.panelControl3.Controls.Add(this.peCaptureName);
            this.panelControl3.Controls.Add(this.lblTraceFileNamePattern);
            this.panelControl3.Controls.Add(this.teReportCommand);
            this.panelControl3.Controls.Add(this.lblRepCommand);
            this.panelControl3.Controls.Add(this.label4);
            this.panelControl3.Controls.Add(this.ceAWR);
            this.panelControl3.Controls.Add(this.ceStatsPack);
            this.panelControl3.Controls.Add(this.teTracePattern);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(550, 333);
            this.panelControl3.TabIndex = 24;
            // 
            // peADDM
            // 
            this.peADDM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.peADDM.EditValue = global::Mouse.Properties.Resources.help;
            this.peADDM.Location = new System.Drawing.Point(169, 253);
            this.peADDM.Name = "peADDM";
            this.peADDM.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peADDM.Properties.Appearance.Options.UseBackColor = true;
            this.peADDM.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peADDM.Properties.ReadOnly = true;
            this.peADDM.Properties.ShowMenu = false;
            this.peADDM.Size = new System.Drawing.Size(16, 16);
            this.peADDM.TabIndex = 55;
            this.peADDM.Click += new System.EventHandler(this.peADDM_Click);
            // 
            // ceADDM
            // 
            this.ceADDM.Location = new System.Drawing.Point(29, 251);
            this.ceADDM.Name = "ceADDM";
            this.ceADDM.Properties.Caption = "ADDM";
            this.ceADDM.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceADDM.Properties.RadioGroupIndex = 8;
            this.ceADDM.Size = new System.Drawing.Size(80, 19);
            this.ceADDM.TabIndex = 54;
            this.ceADDM.TabStop = false;
            // 
            // peNone
            // 
            this.peNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.peNone.EditValue = global::Mouse.Properties.Resources.help;
            this.peNone.Location = new System.Drawing.Point(169, 302);
            this.peNone.Name = "peNone";
            this.peNone.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peNone.Properties.Appearance.Options.UseBackColor = true;
            this.peNone.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peNone.Properties.ReadOnly = true;
            this.peNone.Properties.ShowMenu = false;
            this.peNone.Size = new System.Drawing.Size(16, 16);
            this.peNone.TabIndex = 53;
            this.peNone.Click += new System.EventHandler(this.peNone_Click);
            // 
            // ceNone
            // 
            this.ceNone.Location = new System.Drawing.Point(29, 300);
            this.ceNone.Name = "ceNone";
            this.ceNone.Properties.Caption = "None";
            this.ceNone.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceNone.Properties.RadioGroupIndex = 8;
            this.ceNone.Size = new System.Drawing.Size(80, 19);
            this.ceNone.TabIndex = 52;
            this.ceNone.TabStop = false;
            this.ceNone.CheckedChanged += new System.EventHandler(this.ceNone_CheckedChanged);
            // 
            // peAWR
            // 
            this.peAWR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.peAWR.EditValue = global::Mouse.Properties.Resources.help;
            this.peAWR.Location = new System.Drawing.Point(169, 127);
            this.peAWR.Name = "peAWR";
            this.peAWR.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peAWR.Properties.Appearance.Options.UseBackColor = true;
            this.peAWR.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peAWR.Properties.ReadOnly = true;
            this.peAWR.Properties.ShowMenu = false;
            this.peAWR.Size = new System.Drawing.Size(16, 16);
            this.peAWR.TabIndex = 51;
            this.peAWR.Click += new System.EventHandler(this.peAWR_Click);
            // 
            // peStatspack
            // 
            this.peStatspack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.peStatspack.EditValue = global::Mouse.Properties.Resources.help;
            this.peStatspack.Location = new System.Drawing.Point(169, 173);
            this.peStatspack.Name = "peStatspack";
            this.peStatspack.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peStatspack.Properties.Appearance.Options.UseBackColor = true;
            this.peStatspack.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peStatspack.Properties.ReadOnly = true;
            this.peStatspack.Properties.ShowMenu = false;
            this.peStatspack.Size = new System.Drawing.Size(16, 16);
            this.peStatspack.TabIndex = 50;
            this.peStatspack.Click += new System.EventHandler(this.peStatspack_Click);
            // 
            // peCaptureName
            // 
            this.peCaptureName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.peCaptureName.EditValue = global::Mouse.Properties.Resources.help;
            this.peCaptureName.Location = new System.Drawing.Point(517, 41);
            this.peCaptureName.Name = "peCaptureName";
            this.peCaptureName.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peCaptureName.Properties.Appearance.Options.UseBackColor = true;
            this.peCaptureName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peCaptureName.Properties.ReadOnly = true;
            this.peCaptureName.Properties.ShowMenu = false;
            this.peCaptureName.Size = new System.Drawing.Size(16, 16);
            this.peCaptureName.TabIndex = 49;
            this.peCaptureName.Click += new System.EventHandler(this.peCaptureName_Click);
            // 
            // lblTraceFileNamePattern
            // 
            this.lblTraceFileNamePattern.Location = new System.Drawing.Point(28, 44);
            this.lblTraceFileNamePattern.Name = "lblTraceFileNamePattern";
            this.lblTraceFileNamePattern.Size = new System.Drawing.Size(117, 13);
            this.lblTraceFileNamePattern.TabIndex = 0;
            this.lblTraceFileNamePattern.Text = "Capture / Project Name:";
            // 
            // teReportCommand
            // 
            this.teReportCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teReportCommand.EditValue = "perfstat";
            this.teReportCommand.Location = new System.Drawing.Point(212, 209);
            this.teReportCommand.Name = "teReportCommand";
            this.teReportCommand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Check", 44, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.teReportCommand.Properties.PasswordChar = '*';
            this.teReportCommand.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.teReportCommand_Properties_ButtonClick);
            this.teReportCommand.Size = new System.Drawing.Size(299, 20);
            this.teReportCommand.TabIndex = 4;
            conditionValidationRule1.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule1.ErrorText = "This value is not valid";
            conditionValidationRule1.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            this.dxValidationProviderStatspack.SetValidationRule(this.teReportCommand, conditionValidationRule1);
            // 
            // lblRepCommand
            // 
            this.lblRepCommand.AutoSize = true;
            this.lblRepCommand.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblRepCommand.Location = new System.Drawing.Point(47, 212);
            this.lblRepCommand.Name = "lblRepCommand";
            this.lblRepCommand.Size = new System.Drawing.Size(159, 13);
            this.lblRepCommand.TabIndex = 12;
            this.lblRepCommand.Text = "Password for user \"PERFSTAT\":";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(28, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(231, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Performance Collection and Reporting Method:";
            // 
            // ceAWR
            // 
            this.ceAWR.Location = new System.Drawing.Point(29, 125);
            this.ceAWR.Name = "ceAWR";
            this.ceAWR.Properties.Caption = "AWR ";
            this.ceAWR.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceAWR.Properties.RadioGroupIndex = 8;
            this.ceAWR.Size = new System.Drawing.Size(80, 19);
            this.ceAWR.TabIndex = 16;
            this.ceAWR.TabStop = false;
            this.ceAWR.CheckedChanged += new System.EventHandler(this.ceStatsPack_CheckedChanged);
            // 
            // ceStatsPack
            // 
            this.ceStatsPack.EditValue = true;
            this.ceStatsPack.Location = new System.Drawing.Point(29, 171);
            this.ceStatsPack.Name = "ceStatsPack";
            this.ceStatsPack.Properties.Caption = "Statspack";
            this.ceStatsPack.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceStatsPack.Properties.RadioGroupIndex = 8;
            this.ceStatsPack.Size = new System.Drawing.Size(90, 19);
            this.ceStatsPack.TabIndex = 14;
            this.ceStatsPack.CheckedChanged += new System.EventHandler(this.ceStatsPack_CheckedChanged);
            // 
            // teTracePattern
            // 
            this.teTracePattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teTracePattern.EditValue = "";
            this.teTracePattern.Location = new System.Drawing.Point(169, 41);
            this.teTracePattern.Name = "teTracePattern";
            this.teTracePattern.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teTracePattern.Properties.CharacterCasing = CharacterCasing.Upper;
            this.teTracePattern.Properties.DisplayFormat.FormatString = "[A-Z][0-9][_]";
            this.teTracePattern.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.teTracePattern.Properties.EditFormat.FormatString = "[A-Z][0-9][_]";
            this.teTracePattern.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.teTracePattern.Properties.MaxLength = 24;
            this.teTracePattern.Size = new System.Drawing.Size(342, 20);
            this.teTracePattern.TabIndex = 1;
            this.teTracePattern.TabStop = false;
            this.teTracePattern.EditValueChanged += new System.EventHandler(this.teTracePattern_EditValueChanged);
            this.teTracePattern.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.teTracePattern_EditValueChanging);
            this.teTracePattern.KeyPress += new KeyPressEventHandler(this.teTracePattern_KeyPress);
            // 
            // wiTraceSettings
            // 
            this.wiTraceSettings.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.wiTraceSettings.Appearance.Options.UseBackColor = true;
            this.wiTraceSettings.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.wiTraceSettings.Location = new System.Drawing.Point(0, 333);
            this.wiTraceSettings.Message = "Not all params are filled. Please fill capture name.";
            this.wiTraceSettings.Name = "wiTraceSettings";
            this.wiTraceSettings.Size = new System.Drawing.Size(550, 43);
            this.wiTraceSettings.TabIndex = 18;
            this.wiTraceSettings.Visible = false;
            this.wiTraceSettings.Warning = Mouse.WarningInd.Warning;
            // 
            // wpSubmit
            // 
            this.wpSubmit.Controls.Add(this.vgSummary);
            this.wpSubmit.Controls.Add(this.wiSubmit);
            this.wpSubmit.DescriptionText = "Process will be started when you click \"Capture\" ";
            this.wpSubmit.Name = "wpSubmit";
            this.wpSubmit.Size = new System.Drawing.Size(550, 376);
            this.wpSubmit.Text = "Finish Page";
            // 
            // vgSummary
            // 
            this.vgSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vgSummary.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            this.vgSummary.Location = new System.Drawing.Point(0, 0);
            this.vgSummary.Name = "vgSummary";
            this.vgSummary.OptionsBehavior.Editable = false;
            this.vgSummary.OptionsBehavior.ResizeRowHeaders = false;
            this.vgSummary.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.erDatabase,
            this.erLoggedInAs,
            this.erState,
            this.erEndTime,
            this.crTrace,
            this.crReportType,
            this.crExport,
            this.crCapture,
            this.crFilter,
            this.crSchedule,
            this.erHost,
            this.erPort,
            this.erServiceName,
            this.erSID});
            this.vgSummary.Size = new System.Drawing.Size(550, 333);
            this.vgSummary.TabIndex = 2;
            this.vgSummary.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.BlackGlyph;
            // 
            // erDatabase
            // 
            this.erDatabase.Name = "erDatabase";
            this.erDatabase.Properties.Caption = "Database";
            // 
            // erLoggedInAs
            // 
            this.erLoggedInAs.Name = "erLoggedInAs";
            this.erLoggedInAs.Properties.Caption = "Logged In As";
            // 
            // erState
            // 
            this.erState.Name = "erState";
            this.erState.Properties.Caption = "State";
            // 
            // erEndTime
            // 
            this.erEndTime.Name = "erEndTime";
            this.erEndTime.Properties.Caption = "Finish time";
            // 
            // crTrace
            // 
            this.crTrace.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.erTracePattern,
            this.erSharedDir,
            this.erClientSharedDir,
            this.erLocalAccessOnly});
            this.crTrace.Name = "crTrace";
            this.crTrace.Properties.Caption = "Trace";
            // 
            // erTracePattern
            // 
            this.erTracePattern.Name = "erTracePattern";
            this.erTracePattern.Properties.Caption = "Trace /Project Name";
            // 
            // erSharedDir
            // 
            this.erSharedDir.Name = "erSharedDir";
            this.erSharedDir.Properties.Caption = "Server Path to Shared Directory";
            // 
            // erClientSharedDir
            // 
            this.erClientSharedDir.Name = "erClientSharedDir";
            this.erClientSharedDir.Properties.Caption = "Client Path to Shared Directory";
            // 
            // erLocalAccessOnly
            // 
            this.erLocalAccessOnly.Name = "erLocalAccessOnly";
            this.erLocalAccessOnly.Properties.Caption = "LocalAccessOnly";
            // 
            // crReportType
            // 
            this.crReportType.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.erAWR,
            this.erSTATSPACK,
            this.erADDM});
            this.crReportType.Name = "crReportType";
            this.crReportType.Properties.Caption = "Report Type";
            // 
            // erAWR
            // 
            this.erAWR.Name = "erAWR";
            this.erAWR.Properties.Caption = "AWR";
            // 
            // erSTATSPACK
            // 
            this.erSTATSPACK.Name = "erSTATSPACK";
            this.erSTATSPACK.Properties.Caption = "STATSPACK";
            // 
            // erADDM
            // 
            this.erADDM.Name = "erADDM";
            this.erADDM.Properties.Caption = "ADDM";
            // 
            // crExport
            // 
            this.crExport.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.erExportType,
            this.erExportSchemas,
            this.erExportAddRelated});
            this.crExport.Name = "crExport";
            this.crExport.Properties.Caption = "Export";
            // 
            // erExportType
            // 
            this.erExportType.Name = "erExportType";
            this.erExportType.Properties.Caption = "Export Type";
            // 
            // erExportSchemas
            // 
            this.erExportSchemas.Name = "erExportSchemas";
            this.erExportSchemas.Properties.Caption = "Schemas";
            // 
            // erExportAddRelated
            // 
            this.erExportAddRelated.Name = "erExportAddRelated";
            this.erExportAddRelated.Properties.Caption = "Include Related Schemas";
            // 
            // crCapture
            // 
            this.crCapture.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.erCaptureMethod,
            this.erCaptureType,
            this.erSchemas});
            this.crCapture.Name = "crCapture";
            this.crCapture.Properties.Caption = "Capture";
            // 
            // erCaptureMethod
            // 
            this.erCaptureMethod.Name = "erCaptureMethod";
            this.erCaptureMethod.Properties.Caption = "Capture Method";
            // 
            // erCaptureType
            // 
            this.erCaptureType.Name = "erCaptureType";
            this.erCaptureType.Properties.Caption = "Capture Type";
            // 
            // erSchemas
            // 
            this.erSchemas.Name = "erSchemas";
            this.erSchemas.Properties.Caption = "Schemas";
            // 
            // crFilter
            // 
            this.crFilter.Name = "crFilter";
            this.crFilter.Properties.Caption = "Filter";
            // 
            // crSchedule
            // 
            this.crSchedule.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.erScheduleType,
            this.erScheduleStartName,
            this.erStartTime,
            this.erManuallyStartCaptureAfterExport,
            this.erScheduleStopAfter,
            this.erDropPackageAtCompletion});
            this.crSchedule.Name = "crSchedule";
            this.crSchedule.Properties.Caption = "Schedule";
            // 
            // erScheduleType
            // 
            this.erScheduleType.Name = "erScheduleType";
            this.erScheduleType.Properties.Caption = "Schedule Type";
            // 
            // erScheduleStartName
            // 
            this.erScheduleStartName.Name = "erScheduleStartName";
            this.erScheduleStartName.Properties.Caption = "Schedule  Name";
            // 
            // erStartTime
            // 
            this.erStartTime.Name = "erStartTime";
            this.erStartTime.Properties.Caption = "Start Time";
            // 
            // erManuallyStartCaptureAfterExport
            // 
            this.erManuallyStartCaptureAfterExport.Name = "erManuallyStartCaptureAfterExport";
            this.erManuallyStartCaptureAfterExport.Properties.Caption = "Manually Start Capture After Export";
            // 
            // erScheduleStopAfter
            // 
            this.erScheduleStopAfter.Name = "erScheduleStopAfter";
            this.erScheduleStopAfter.Properties.Caption = "Stop Capture After";
            // 
            // erDropPackageAtCompletion
            // 
            this.erDropPackageAtCompletion.Name = "erDropPackageAtCompletion";
            this.erDropPackageAtCompletion.Properties.Caption = "Drop Package at Competition";
            // 
            // erHost
            // 
            this.erHost.Name = "erHost";
            this.erHost.Properties.Caption = "Host";
            // 
            // erPort
            // 
            this.erPort.Name = "erPort";
            this.erPort.Properties.Caption = "Port";
            // 
            // erServiceName
            // 
            this.erServiceName.Name = "erServiceName";
            this.erServiceName.Properties.Caption = "ServiceName";
            // 
            // erSID
            // 
            this.erSID.Name = "erSID";
            this.erSID.Properties.Caption = "SID";
            // 
            // wiSubmit
            // 
            this.wiSubmit.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.wiSubmit.Appearance.Options.UseBackColor = true;
            this.wiSubmit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.wiSubmit.Location = new System.Drawing.Point(0, 333);
            this.wiSubmit.Message = "Not all params are filled. Please fill trace directory and name.";
            this.wiSubmit.Name = "wiSubmit";
            this.wiSubmit.Size = new System.Drawing.Size(550, 43);
            this.wiSubmit.TabIndex = 19;
            this.wiSubmit.Visible = false;
            this.wiSubmit.Warning = Mouse.WarningInd.Warning;
            // 
            // wpConnect
            // 
            this.wpConnect.Controls.Add(this.connectTNSPage2);
            this.wpConnect.DescriptionText = "Provide information to connect.";
            this.wpConnect.Name = "wpConnect";
            this.wpConnect.Size = new System.Drawing.Size(550, 376);
            this.wpConnect.Text = "Choose Database.";
            // 
            // connectTNSPage2
            // 
            this.connectTNSPage2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.connectTNSPage2.Appearance.Options.UseBackColor = true;
            this.connectTNSPage2.CheckPrivileges = true;
            this.connectTNSPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectTNSPage2.Location = new System.Drawing.Point(0, 0);
            this.connectTNSPage2.MConnection = null;
            this.connectTNSPage2.MinimumSize = new System.Drawing.Size(416, 222);
            this.connectTNSPage2.Name = "connectTNSPage2";
            this.connectTNSPage2.Padding = new System.Windows.Forms.Padding(22, 0, 22, 2);
            this.connectTNSPage2.ShowProgress = false;
            this.connectTNSPage2.Size = new System.Drawing.Size(550, 376);
            this.connectTNSPage2.TabIndex = 45;
            this.connectTNSPage2.UseForReplay = false;
            // 
            // wpCaptureType
            // 
            this.wpCaptureType.Controls.Add(this.wizardPage1);
            this.wpCaptureType.DescriptionText = "Select a Capture Method based on your current need.";
            this.wpCaptureType.Name = "wpCaptureType";
            this.wpCaptureType.Size = new System.Drawing.Size(550, 376);
            this.wpCaptureType.Text = "Select the Capture Method";
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.ceAutoDropPackage);
            this.wizardPage1.Controls.Add(this.pcWarnCapMethod);
            this.wizardPage1.Controls.Add(this.cbTablespace);
            this.wizardPage1.Controls.Add(this.lblTablespace);
            this.wizardPage1.Controls.Add(this.llblMoreInfo);
            this.wizardPage1.Controls.Add(this.peFGA);
            this.wizardPage1.Controls.Add(this.lblFGA);
            this.wizardPage1.Controls.Add(this.ceTraceFile);
            this.wizardPage1.Controls.Add(this.ceFGA);
            this.wizardPage1.Controls.Add(this.lblTraceFile);
            this.wizardPage1.Controls.Add(this.peTraceFiles);
            this.wizardPage1.DescriptionText = "Specify capture name and parameters and most importantly the performance collect" +
                "ion method which will be used for post playback performance assessment and repor" +
                "ting.";
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(550, 370);
            this.wizardPage1.Text = "Capture Settings";
            // 
            // ceAutoDropPackage
            // 
            this.ceAutoDropPackage.AutoSize = true;
            this.ceAutoDropPackage.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.ceAutoDropPackage.Checked = true;
            this.ceAutoDropPackage.CheckState = CheckState.Checked;
            this.ceAutoDropPackage.Location = new System.Drawing.Point(12, 260);
            this.ceAutoDropPackage.Name = "ceAutoDropPackage";
            this.ceAutoDropPackage.Size = new System.Drawing.Size(512, 30);
            this.ceAutoDropPackage.TabIndex = 33;
            this.ceAutoDropPackage.Text = "Drop all Benchmark Factory capture created database objects (one trigger, one PL/" +
                "SQL package and \r\nsome tables) upon capture completion (successful or not), thus" +
                " leaving no footprint.\r\n";
            this.ceAutoDropPackage.UseVisualStyleBackColor = true;
            // 
            // pcWarnCapMethod
            // 
            this.pcWarnCapMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcWarnCapMethod.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pcWarnCapMethod.Controls.Add(this.sbDoActionOne);
            this.pcWarnCapMethod.Controls.Add(this.pbCaptureMethodPage);
            this.pcWarnCapMethod.Controls.Add(this.sbDoActionTwo);
            this.pcWarnCapMethod.Controls.Add(this.lblWarnCaptureMethodPage);
            this.pcWarnCapMethod.Location = new System.Drawing.Point(0, 301);
            this.pcWarnCapMethod.Name = "pcWarnCapMethod";
            this.pcWarnCapMethod.Size = new System.Drawing.Size(550, 66);
            this.pcWarnCapMethod.TabIndex = 35;
            this.pcWarnCapMethod.Visible = false;
            // 
            // sbDoActionOne
            // 
            this.sbDoActionOne.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sbDoActionOne.Location = new System.Drawing.Point(442, 6);
            this.sbDoActionOne.Name = "sbDoActionOne";
            this.sbDoActionOne.Size = new System.Drawing.Size(102, 23);
            this.sbDoActionOne.TabIndex = 20;
            this.sbDoActionOne.Text = "Action1";
            this.sbDoActionOne.Visible = false;
            this.sbDoActionOne.Click += new System.EventHandler(this.sbAbortCapture_Click);
            // 
            // pbCaptureMethodPage
            // 
            this.pbCaptureMethodPage.Image = global::Mouse.Properties.Resources.conflict;
            this.pbCaptureMethodPage.Location = new System.Drawing.Point(5, 5);
            this.pbCaptureMethodPage.Name = "pbCaptureMethodPage";
            this.pbCaptureMethodPage.Size = new System.Drawing.Size(32, 32);
            this.pbCaptureMethodPage.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbCaptureMethodPage.TabIndex = 12;
            this.pbCaptureMethodPage.TabStop = false;
            // 
            // sbDoActionTwo
            // 
            this.sbDoActionTwo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sbDoActionTwo.Location = new System.Drawing.Point(442, 40);
            this.sbDoActionTwo.Name = "sbDoActionTwo";
            this.sbDoActionTwo.Size = new System.Drawing.Size(102, 23);
            this.sbDoActionTwo.TabIndex = 19;
            this.sbDoActionTwo.Text = "Action2";
            this.sbDoActionTwo.Visible = false;
            this.sbDoActionTwo.Click += new System.EventHandler(this.sbViewResults_Click);
            // 
            // lblWarnCaptureMethodPage
            // 
            this.lblWarnCaptureMethodPage.ForeColor = System.Drawing.Color.Red;
            this.lblWarnCaptureMethodPage.Location = new System.Drawing.Point(43, 5);
            this.lblWarnCaptureMethodPage.Name = "lblWarnCaptureMethodPage";
            this.lblWarnCaptureMethodPage.Size = new System.Drawing.Size(393, 53);
            this.lblWarnCaptureMethodPage.TabIndex = 18;
            this.lblWarnCaptureMethodPage.Text = "Warning";
            // 
            // cbTablespace
            // 
            this.cbTablespace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTablespace.Location = new System.Drawing.Point(204, 196);
            this.cbTablespace.Name = "cbTablespace";
            this.cbTablespace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbTablespace.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbTablespace.Size = new System.Drawing.Size(256, 20);
            this.cbTablespace.TabIndex = 1;
            // 
            // lblTablespace
            // 
            this.lblTablespace.Location = new System.Drawing.Point(50, 199);
            this.lblTablespace.Name = "lblTablespace";
            this.lblTablespace.Size = new System.Drawing.Size(138, 13);
            this.lblTablespace.TabIndex = 32;
            this.lblTablespace.Text = "Tablespace for capture table";
            // 
            // llblMoreInfo
            // 
            this.llblMoreInfo.AutoSize = true;
            this.llblMoreInfo.Location = new System.Drawing.Point(30, 30);
            this.llblMoreInfo.Name = "llblMoreInfo";
            this.llblMoreInfo.Size = new System.Drawing.Size(158, 13);
            this.llblMoreInfo.TabIndex = 31;
            this.llblMoreInfo.TabStop = true;
            this.llblMoreInfo.Text = "Which method should I choose?";
            this.llblMoreInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llblMoreInfo_LinkClicked);
            // 
            // peFGA
            // 
            this.peFGA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.peFGA.EditValue = global::Mouse.Properties.Resources.help;
            this.peFGA.Location = new System.Drawing.Point(345, 147);
            this.peFGA.Name = "peFGA";
            this.peFGA.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peFGA.Properties.Appearance.Options.UseBackColor = true;
            this.peFGA.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peFGA.Properties.ReadOnly = true;
            this.peFGA.Properties.ShowMenu = false;
            this.peFGA.Size = new System.Drawing.Size(16, 16);
            this.peFGA.TabIndex = 23;
            this.peFGA.Click += new System.EventHandler(this.peFGA_Click);
            // 
            // lblFGA
            // 
            this.lblFGA.AutoSize = true;
            this.lblFGA.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblFGA.Location = new System.Drawing.Point(128, 147);
            this.lblFGA.Name = "lblFGA";
            this.lblFGA.Size = new System.Drawing.Size(205, 13);
            this.lblFGA.TabIndex = 30;
            this.lblFGA.Text = "FGAC (Fine Grained Access Control)";
            // 
            // ceTraceFile
            // 
            this.ceTraceFile.Location = new System.Drawing.Point(31, 83);
            this.ceTraceFile.Name = "ceTraceFile";
            this.ceTraceFile.Properties.Caption = "Capture using";
            this.ceTraceFile.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceTraceFile.Properties.RadioGroupIndex = 7;
            this.ceTraceFile.Size = new System.Drawing.Size(90, 19);
            this.ceTraceFile.TabIndex = 27;
            this.ceTraceFile.TabStop = false;
            // 
            // ceFGA
            // 
            this.ceFGA.EditValue = true;
            this.ceFGA.Location = new System.Drawing.Point(31, 144);
            this.ceFGA.Name = "ceFGA";
            this.ceFGA.Properties.Caption = "Capture using";
            this.ceFGA.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceFGA.Properties.RadioGroupIndex = 7;
            this.ceFGA.Size = new System.Drawing.Size(90, 19);
            this.ceFGA.TabIndex = 28;
            this.ceFGA.CheckedChanged += new System.EventHandler(this.ceFGA_CheckedChanged);
            // 
            // lblTraceFile
            // 
            this.lblTraceFile.AutoSize = true;
            this.lblTraceFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTraceFile.Location = new System.Drawing.Point(128, 86);
            this.lblTraceFile.Name = "lblTraceFile";
            this.lblTraceFile.Size = new System.Drawing.Size(104, 13);
            this.lblTraceFile.TabIndex = 29;
            this.lblTraceFile.Text = "Oracle Trace files";
            // 
            // peTraceFiles
            // 
            this.peTraceFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.peTraceFiles.EditValue = global::Mouse.Properties.Resources.help;
            this.peTraceFiles.Location = new System.Drawing.Point(251, 86);
            this.peTraceFiles.Name = "peTraceFiles";
            this.peTraceFiles.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peTraceFiles.Properties.Appearance.Options.UseBackColor = true;
            this.peTraceFiles.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peTraceFiles.Properties.ReadOnly = true;
            this.peTraceFiles.Properties.ShowMenu = false;
            this.peTraceFiles.Size = new System.Drawing.Size(16, 16);
            this.peTraceFiles.TabIndex = 5;
            this.peTraceFiles.Click += new System.EventHandler(this.peTraceFiles_Click);
            // 
            // wpDirectory
            // 
            this.wpDirectory.Controls.Add(this.peClientDir);
            this.wpDirectory.Controls.Add(this.peServerDir);
            this.wpDirectory.Controls.Add(this.lblManual);
            this.wpDirectory.Controls.Add(this.lblAutoReplay);
            this.wpDirectory.Controls.Add(this.ceAutoReplay);
            this.wpDirectory.Controls.Add(this.ceLocalAccess);
            this.wpDirectory.Controls.Add(this.lblManualReplay);
            this.wpDirectory.Controls.Add(this.lblServerDes);
            this.wpDirectory.Controls.Add(this.lblServerDir);
            this.wpDirectory.Controls.Add(this.lblClientDir);
            this.wpDirectory.Controls.Add(this.beSharedDir);
            this.wpDirectory.Controls.Add(this.beClientDir);
            this.wpDirectory.Controls.Add(this.wiCaptureType);
            this.wpDirectory.DescriptionText = "";
            this.wpDirectory.Name = "wpDirectory";
            this.wpDirectory.Size = new System.Drawing.Size(550, 376);
            this.wpDirectory.Text = "Select BMF Capture & Replay directories";
            // 
            // peClientDir
            // 
            this.peClientDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.peClientDir.EditValue = global::Mouse.Properties.Resources.help;
            this.peClientDir.Location = new System.Drawing.Point(512, 285);
            this.peClientDir.Name = "peClientDir";
            this.peClientDir.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peClientDir.Properties.Appearance.Options.UseBackColor = true;
            this.peClientDir.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peClientDir.Properties.ReadOnly = true;
            this.peClientDir.Properties.ShowMenu = false;
            this.peClientDir.Size = new System.Drawing.Size(16, 16);
            this.peClientDir.TabIndex = 48;
            this.peClientDir.Click += new System.EventHandler(this.peClientDir_Click);
            // 
            // peServerDir
            // 
            this.peServerDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.peServerDir.EditValue = global::Mouse.Properties.Resources.help;
            this.peServerDir.Location = new System.Drawing.Point(512, 72);
            this.peServerDir.Name = "peServerDir";
            this.peServerDir.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peServerDir.Properties.Appearance.Options.UseBackColor = true;
            this.peServerDir.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peServerDir.Properties.ReadOnly = true;
            this.peServerDir.Properties.ShowMenu = false;
            this.peServerDir.Size = new System.Drawing.Size(16, 16);
            this.peServerDir.TabIndex = 47;
            this.peServerDir.Click += new System.EventHandler(this.peServerDir_Click);
            // 
            // lblManual
            // 
            this.lblManual.AutoSize = true;
            this.lblManual.Location = new System.Drawing.Point(87, 171);
            this.lblManual.Name = "lblManual";
            this.lblManual.Size = new System.Drawing.Size(344, 13);
            this.lblManual.TabIndex = 46;
            this.lblManual.Text = "Manually copy contents from Capture directory to Client before replay";
            // 
            // lblAutoReplay
            // 
            this.lblAutoReplay.AutoSize = true;
            this.lblAutoReplay.Location = new System.Drawing.Point(87, 115);
            this.lblAutoReplay.Name = "lblAutoReplay";
            this.lblAutoReplay.Size = new System.Drawing.Size(362, 13);
            this.lblAutoReplay.TabIndex = 45;
            this.lblAutoReplay.Text = "Share this Capture directory and click on \'Check\' to test access from Client";
            // 
            // ceAutoReplay
            // 
            this.ceAutoReplay.EditValue = true;
            this.ceAutoReplay.Location = new System.Drawing.Point(68, 95);
            this.ceAutoReplay.Name = "ceAutoReplay";
            this.ceAutoReplay.Properties.Caption = "Automatic transfer  Capture files for Replay by BMF";
            this.ceAutoReplay.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceAutoReplay.Properties.RadioGroupIndex = 8;
            this.ceAutoReplay.Size = new System.Drawing.Size(321, 19);
            this.ceAutoReplay.TabIndex = 44;
            // 
            // ceLocalAccess
            // 
            this.ceLocalAccess.Location = new System.Drawing.Point(68, 151);
            this.ceLocalAccess.Name = "ceLocalAccess";
            this.ceLocalAccess.Properties.Caption = "Manual transfer  Capture files for Replay by User";
            this.ceLocalAccess.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceLocalAccess.Properties.RadioGroupIndex = 8;
            this.ceLocalAccess.Size = new System.Drawing.Size(296, 19);
            this.ceLocalAccess.TabIndex = 43;
            this.ceLocalAccess.TabStop = false;
            this.ceLocalAccess.CheckedChanged += new System.EventHandler(this.ceLocalAccess_CheckedChanged);
            // 
            // lblManualReplay
            // 
            this.lblManualReplay.AutoSize = true;
            this.lblManualReplay.Location = new System.Drawing.Point(10, 253);
            this.lblManualReplay.Name = "lblManualReplay";
            this.lblManualReplay.Size = new System.Drawing.Size(133, 13);
            this.lblManualReplay.TabIndex = 42;
            this.lblManualReplay.Text = "Local BMF replay directory";
            // 
            // lblServerDes
            // 
            this.lblServerDes.AutoSize = true;
            this.lblServerDes.Location = new System.Drawing.Point(10, 42);
            this.lblServerDes.Name = "lblServerDes";
            this.lblServerDes.Size = new System.Drawing.Size(379, 13);
            this.lblServerDes.TabIndex = 37;
            this.lblServerDes.Text = "BMF capture directory (on a high speed data location for better performance)";
            // 
            // lblServerDir
            // 
            this.lblServerDir.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblServerDir.Appearance.Options.UseFont = true;
            this.lblServerDir.Location = new System.Drawing.Point(10, 13);
            this.lblServerDir.Name = "lblServerDir";
            this.lblServerDir.Size = new System.Drawing.Size(263, 13);
            this.lblServerDir.TabIndex = 35;
            this.lblServerDir.Text = "BMF Capture directory (Accessed from Server)";
            // 
            // lblClientDir
            // 
            this.lblClientDir.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblClientDir.Appearance.Options.UseFont = true;
            this.lblClientDir.Location = new System.Drawing.Point(10, 224);
            this.lblClientDir.Name = "lblClientDir";
            this.lblClientDir.Size = new System.Drawing.Size(251, 13);
            this.lblClientDir.TabIndex = 34;
            this.lblClientDir.Text = "BMF Replay directory (Accessed from Client)";
            // 
            // beSharedDir
            // 
            this.beSharedDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.beSharedDir.Location = new System.Drawing.Point(10, 69);
            this.beSharedDir.Name = "beSharedDir";
            this.beSharedDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Check", 44, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.beSharedDir.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beSharedDir_Properties_ButtonClick);
            this.beSharedDir.Size = new System.Drawing.Size(496, 20);
            this.beSharedDir.TabIndex = 32;
            conditionValidationRule2.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule2.ErrorText = "This value is not valid";
            conditionValidationRule2.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            this.dxValidationProviderCapture.SetValidationRule(this.beSharedDir, conditionValidationRule2);
            // 
            // beClientDir
            // 
            this.beClientDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.beClientDir.Location = new System.Drawing.Point(10, 281);
            this.beClientDir.Name = "beClientDir";
            this.beClientDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Check", 44, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", null, null, true)});
            this.beClientDir.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beClientDir_Properties_ButtonClick);
            this.beClientDir.Size = new System.Drawing.Size(496, 20);
            this.beClientDir.TabIndex = 33;
            conditionValidationRule3.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule3.ErrorText = "This value is not valid";
            conditionValidationRule3.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            this.dxValidationProviderCapture.SetValidationRule(this.beClientDir, conditionValidationRule3);
            // 
            // wiCaptureType
            // 
            this.wiCaptureType.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.wiCaptureType.Appearance.Options.UseBackColor = true;
            this.wiCaptureType.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.wiCaptureType.Location = new System.Drawing.Point(0, 333);
            this.wiCaptureType.Message = "Not all params are filled. Please fill trace directory and name.";
            this.wiCaptureType.Name = "wiCaptureType";
            this.wiCaptureType.Size = new System.Drawing.Size(550, 43);
            this.wiCaptureType.TabIndex = 19;
            this.wiCaptureType.Visible = false;
            this.wiCaptureType.Warning = Mouse.WarningInd.Warning;
            // 
            // wpApplyPrivilege
            // 
            this.wpApplyPrivilege.Controls.Add(this.gbSysdbaAccount);
            this.wpApplyPrivilege.Controls.Add(this.pcWarnApplyPriv);
            this.wpApplyPrivilege.Controls.Add(this.sbScript);
            this.wpApplyPrivilege.DescriptionText = "The supplied user needs additional privileges in order to perform the desired cap" +
    "ture.Please enter user credentials below of a SYSDBA user who can apply the requ" +
    "ired privileges.";
            this.wpApplyPrivilege.Name = "wpApplyPrivilege";
            this.wpApplyPrivilege.Size = new System.Drawing.Size(550, 376);
            this.wpApplyPrivilege.Text = "Apply Privileges";
            this.wpApplyPrivilege.Visible = false;
            // 
            // gbSysdbaAccount
            // 
            this.gbSysdbaAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSysdbaAccount.Controls.Add(this.sbTestConnect);
            this.gbSysdbaAccount.Controls.Add(this.lblInstance);
            this.gbSysdbaAccount.Controls.Add(this.lblConnectRole);
            this.gbSysdbaAccount.Controls.Add(this.lblConnectAs);
            this.gbSysdbaAccount.Controls.Add(this.tePwd);
            this.gbSysdbaAccount.Controls.Add(this.lblInstanceName);
            this.gbSysdbaAccount.Controls.Add(this.teUser);
            this.gbSysdbaAccount.Controls.Add(this.lblUsername);
            this.gbSysdbaAccount.Controls.Add(this.lblPwd);
            this.gbSysdbaAccount.Location = new System.Drawing.Point(15, 16);
            this.gbSysdbaAccount.Name = "gbSysdbaAccount";
            this.gbSysdbaAccount.Size = new System.Drawing.Size(520, 220);
            this.gbSysdbaAccount.TabIndex = 21;
            this.gbSysdbaAccount.TabStop = false;
            this.gbSysdbaAccount.Text = "SYSDBA Account";
            // 
            // sbTestConnect
            // 
            this.sbTestConnect.Location = new System.Drawing.Point(195, 164);
            this.sbTestConnect.Name = "sbTestConnect";
            this.sbTestConnect.Size = new System.Drawing.Size(95, 23);
            this.sbTestConnect.TabIndex = 20;
            this.sbTestConnect.Text = "Test Connection";
            this.sbTestConnect.Click += new System.EventHandler(this.sbTestConnect_Click);
            // 
            // lblInstance
            // 
            this.lblInstance.Location = new System.Drawing.Point(34, 37);
            this.lblInstance.Name = "lblInstance";
            this.lblInstance.Size = new System.Drawing.Size(46, 13);
            this.lblInstance.TabIndex = 13;
            this.lblInstance.Text = "Instance:";
            // 
            // lblConnectRole
            // 
            this.lblConnectRole.Location = new System.Drawing.Point(127, 137);
            this.lblConnectRole.Name = "lblConnectRole";
            this.lblConnectRole.Size = new System.Drawing.Size(38, 13);
            this.lblConnectRole.TabIndex = 16;
            this.lblConnectRole.Text = "SYSDBA";
            // 
            // lblConnectAs
            // 
            this.lblConnectAs.Location = new System.Drawing.Point(34, 137);
            this.lblConnectAs.Name = "lblConnectAs";
            this.lblConnectAs.Size = new System.Drawing.Size(59, 13);
            this.lblConnectAs.TabIndex = 17;
            this.lblConnectAs.Text = "Connect As:";
            // 
            // tePwd
            // 
            this.tePwd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tePwd.Location = new System.Drawing.Point(127, 97);
            this.tePwd.Name = "tePwd";
            this.tePwd.Properties.PasswordChar = '*';
            this.tePwd.Size = new System.Drawing.Size(384, 20);
            this.tePwd.TabIndex = 19;
            // 
            // lblInstanceName
            // 
            this.lblInstanceName.Location = new System.Drawing.Point(127, 37);
            this.lblInstanceName.Name = "lblInstanceName";
            this.lblInstanceName.Size = new System.Drawing.Size(27, 13);
            this.lblInstanceName.TabIndex = 15;
            this.lblInstanceName.Text = "ORCL";
            // 
            // teUser
            // 
            this.teUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teUser.Location = new System.Drawing.Point(127, 67);
            this.teUser.Name = "teUser";
            this.teUser.Size = new System.Drawing.Size(384, 20);
            this.teUser.TabIndex = 18;
            // 
            // lblUsername
            // 
            this.lblUsername.Location = new System.Drawing.Point(34, 67);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(26, 13);
            this.lblUsername.TabIndex = 12;
            this.lblUsername.Text = "User:";
            // 
            // lblPwd
            // 
            this.lblPwd.Location = new System.Drawing.Point(34, 97);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(50, 13);
            this.lblPwd.TabIndex = 14;
            this.lblPwd.Text = "Password:";
            // 
            // pcWarnApplyPriv
            // 
            this.pcWarnApplyPriv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcWarnApplyPriv.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pcWarnApplyPriv.Controls.Add(this.sbDoAction1);
            this.pcWarnApplyPriv.Controls.Add(this.pbWarningNote);
            this.pcWarnApplyPriv.Controls.Add(this.sbDoAction2);
            this.pcWarnApplyPriv.Controls.Add(this.lblWarnAppPri);
            this.pcWarnApplyPriv.Location = new System.Drawing.Point(3, 307);
            this.pcWarnApplyPriv.Name = "pcWarnApplyPriv";
            this.pcWarnApplyPriv.Size = new System.Drawing.Size(544, 66);
            this.pcWarnApplyPriv.TabIndex = 20;
            this.pcWarnApplyPriv.Visible = false;
            // 
            // sbDoAction1
            // 
            this.sbDoAction1.Location = new System.Drawing.Point(437, 6);
            this.sbDoAction1.Name = "sbDoAction1";
            this.sbDoAction1.Size = new System.Drawing.Size(102, 23);
            this.sbDoAction1.TabIndex = 20;
            this.sbDoAction1.Text = "Action1";
            this.sbDoAction1.Visible = false;
            this.sbDoAction1.Click += new System.EventHandler(this.sbAbortCapture_Click);
            // 
            // pbWarningNote
            // 
            this.pbWarningNote.Image = global::Mouse.Properties.Resources.conflict;
            this.pbWarningNote.Location = new System.Drawing.Point(5, 5);
            this.pbWarningNote.Name = "pbWarningNote";
            this.pbWarningNote.Size = new System.Drawing.Size(32, 32);
            this.pbWarningNote.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbWarningNote.TabIndex = 12;
            this.pbWarningNote.TabStop = false;
            // 
            // sbDoAction2
            // 
            this.sbDoAction2.Location = new System.Drawing.Point(437, 40);
            this.sbDoAction2.Name = "sbDoAction2";
            this.sbDoAction2.Size = new System.Drawing.Size(102, 23);
            this.sbDoAction2.TabIndex = 19;
            this.sbDoAction2.Text = "Action2";
            this.sbDoAction2.Visible = false;
            this.sbDoAction2.Click += new System.EventHandler(this.sbViewResults_Click);
            // 
            // lblWarnAppPri
            // 
            this.lblWarnAppPri.ForeColor = System.Drawing.Color.Red;
            this.lblWarnAppPri.Location = new System.Drawing.Point(43, 5);
            this.lblWarnAppPri.Name = "lblWarnAppPri";
            this.lblWarnAppPri.Size = new System.Drawing.Size(388, 53);
            this.lblWarnAppPri.TabIndex = 18;
            this.lblWarnAppPri.Text = "Warning";
            // 
            // sbScript
            // 
            this.sbScript.Location = new System.Drawing.Point(15, 262);
            this.sbScript.Name = "sbScript";
            this.sbScript.Size = new System.Drawing.Size(101, 23);
            this.sbScript.TabIndex = 11;
            this.sbScript.Text = "View/Save Script";
            this.sbScript.Click += new System.EventHandler(this.sbScript_Click);
            // 
            // dxValidationProviderCapture
            // 
            this.dxValidationProviderCapture.SetIconAlignment(this.beSharedDir, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.dxValidationProviderCapture.SetIconAlignment(this.beClientDir, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.dxValidationProviderCapture.SetIconAlignment(this.teReportCommand, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            // 
            // dxValidationProviderStatspack
            // 
            this.dxValidationProviderStatspack.SetIconAlignment(this.teReportCommand, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.dxValidationProviderStatspack.SetIconAlignment(this.beClientDir, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.dxValidationProviderStatspack.SetIconAlignment(this.beSharedDir, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            // 
            // dxValidationProviderCaptureName
            // 
            this.dxValidationProviderCaptureName.SetIconAlignment(this.beClientDir, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.dxValidationProviderCaptureName.SetIconAlignment(this.beSharedDir, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.dxValidationProviderCaptureName.SetIconAlignment(this.teReportCommand, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "Warning");
            this.imageList2.Images.SetKeyName(1, "OK");
            // 
            // FormCaptureWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 521);
            this.Controls.Add(this.wcCapture);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(596, 555);
            this.Name = "FormCaptureWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Capture Scenario Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.wcCapture)).EndInit();
            this.wcCapture.ResumeLayout(false);
            this.wpCapture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.gbAutoSchemas.ResumeLayout(false);
            this.gbAutoSchemas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceExportAutoSchemas.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceExportSelectedSchema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceExportEntireDB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSelection)).EndInit();
            this.pnlSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMove)).EndInit();
            this.pnlMove.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcAllSchemas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAllSchemas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSelectedSchemas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSelectedSchemas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSchemas.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCaptureDatabase.Properties)).EndInit();
            this.wpSchedule.ResumeLayout(false);
            this.wpSchedule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zTBCMinutes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zTBCMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zTBCHours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zTBCHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceImmediateCaptureAfterExport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teJobName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceManuallyStartCaptureAfterExport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLater.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceImmediately.Properties)).EndInit();
            this.wpFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.peFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repAttribute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repValue)).EndInit();
            this.wpTrace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.peADDM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceADDM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peNone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceNone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peAWR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peStatspack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peCaptureName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teReportCommand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAWR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceStatsPack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTracePattern.Properties)).EndInit();
            this.wpSubmit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vgSummary)).EndInit();
            this.wpConnect.ResumeLayout(false);
            this.wpCaptureType.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcWarnCapMethod)).EndInit();
            this.pcWarnCapMethod.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCaptureMethodPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTablespace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peFGA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceTraceFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceFGA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peTraceFiles.Properties)).EndInit();
            this.wpDirectory.ResumeLayout(false);
            this.wpDirectory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.peClientDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peServerDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAutoReplay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLocalAccess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beSharedDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beClientDir.Properties)).EndInit();
            this.wpApplyPrivilege.ResumeLayout(false);
            this.gbSysdbaAccount.ResumeLayout(false);
            this.gbSysdbaAccount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tePwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcWarnApplyPriv)).EndInit();
            this.pcWarnApplyPriv.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbWarningNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProviderCapture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProviderStatspack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProviderCaptureName)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
