#pragma warning disable 1591

namespace Mouse
{
    partial class FormReplayWizard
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReplayWizard));
            DevExpress.XtraCharts.GanttDiagram ganttDiagram1 = new DevExpress.XtraCharts.GanttDiagram();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel1 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel2 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel1 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
            DevExpress.XtraCharts.OverlappedGanttSeriesView overlappedGanttSeriesView1 = new DevExpress.XtraCharts.OverlappedGanttSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel2 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
            DevExpress.XtraCharts.OverlappedGanttSeriesView overlappedGanttSeriesView2 = new DevExpress.XtraCharts.OverlappedGanttSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel3 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
            DevExpress.XtraCharts.OverlappedGanttSeriesView overlappedGanttSeriesView3 = new DevExpress.XtraCharts.OverlappedGanttSeriesView();
            DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel4 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
            DevExpress.XtraCharts.OverlappedGanttSeriesView overlappedGanttSeriesView4 = new DevExpress.XtraCharts.OverlappedGanttSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.seErrCount = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.ceStopErrorCnt = new DevExpress.XtraEditors.CheckEdit();
            this.progReplaying = new DevExpress.XtraEditors.ProgressBarControl();
            this.teCapturePeriod = new DevExpress.XtraEditors.TextEdit();
            this.teTimeLeft = new DevExpress.XtraEditors.TextEdit();
            this.teElapsedTime = new DevExpress.XtraEditors.TextEdit();
            this.teReplayedDB = new DevExpress.XtraEditors.TextEdit();
            this.btnStopRequested = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.lblReplayingState = new DevExpress.XtraEditors.LabelControl();
            this.lblElapsedTime = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.xtReplay = new DevExpress.XtraTab.XtraTabControl();
            this.xtpStatus = new DevExpress.XtraTab.XtraTabPage();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.xtpMessages = new DevExpress.XtraTab.XtraTabPage();
            this.gcMessages = new DevExpress.XtraGrid.GridControl();
            this.gvMessages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtpConnections = new DevExpress.XtraTab.XtraTabPage();
            this.gcConnections = new DevExpress.XtraGrid.GridControl();
            this.gvConnections = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gvDetails = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcParce = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcCommandType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSQL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcUID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcTraces = new DevExpress.XtraGrid.GridControl();
            this.gvSummarize = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gvTraces = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelected1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTraceFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDatabase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCpu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProcessAffinity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMemory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstanceName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colThreadMounted = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProcessNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colThreadId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImagePart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTraceDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSessionId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colServiceName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModuleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colActionName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContinuedFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.traceFileItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wcReplay = new DevExpress.XtraWizard.WizardControl();
            this.wpFinish = new DevExpress.XtraWizard.CompletionWizardPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.meResult = new DevExpress.XtraEditors.MemoEdit();
            this.wpShared = new DevExpress.XtraWizard.WizardPage();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEdit5 = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEdit6 = new DevExpress.XtraEditors.PictureEdit();
            this.teReportCommand = new DevExpress.XtraEditors.TextEdit();
            this.lblRepCommand = new System.Windows.Forms.Label();
            this.pictureEdit8 = new DevExpress.XtraEditors.PictureEdit();
            this.wiTraceSettings = new Mouse.WarningInfo();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new System.Windows.Forms.Label();
            this.ceAWR = new DevExpress.XtraEditors.CheckEdit();
            this.ceNoStatistics = new DevExpress.XtraEditors.CheckEdit();
            this.ceStatsPack = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit4 = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEdit3 = new DevExpress.XtraEditors.PictureEdit();
            this.beServerDir = new DevExpress.XtraEditors.ButtonEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.beClientDir = new DevExpress.XtraEditors.ButtonEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.wpSubmit = new DevExpress.XtraWizard.WizardPage();
            this.vgSummary = new DevExpress.XtraVerticalGrid.VGridControl();
            this.erDatabase = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erLoggedInAs = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.crCapture = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.erStatsServerDir = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erTraceClientDir = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.crTraces = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.crUsers = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.wpMatrix = new DevExpress.XtraWizard.WizardPage();
            this.btnStop = new DevExpress.XtraEditors.SimpleButton();
            this.progInvalidating = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnValidate = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.lblMatrix = new DevExpress.XtraEditors.LabelControl();
            this.gcMatrix = new DevExpress.XtraGrid.GridControl();
            this.userMatrixBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvMatrix = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUser_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPassword = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsValid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repValid = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repAttribute = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repCondition = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repValue = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.pbDatabase = new System.Windows.Forms.PictureBox();
            this.wpTraces = new DevExpress.XtraWizard.WizardPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnStopTracing = new DevExpress.XtraEditors.SimpleButton();
            this.progTracing = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnScript = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnalyze = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.btnApplyTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.lblImportFile = new System.Windows.Forms.Label();
            this.teImportFile = new DevExpress.XtraEditors.TextEdit();
            this.wpReplay = new DevExpress.XtraWizard.WizardPage();
            this.wpConnect = new DevExpress.XtraWizard.WizardPage();
            this.connectTNSPage2 = new Mouse.ConnectWizardPage();
            this.traceChunksBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seErrCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceStopErrorCnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progReplaying.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teCapturePeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTimeLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teElapsedTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teReplayedDB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtReplay)).BeginInit();
            this.xtReplay.SuspendLayout();
            this.xtpStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ganttDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView4)).BeginInit();
            this.xtpMessages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMessages)).BeginInit();
            this.xtpConnections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcTraces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSummarize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTraces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.traceFileItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcReplay)).BeginInit();
            this.wcReplay.SuspendLayout();
            this.wpFinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.meResult.Properties)).BeginInit();
            this.wpShared.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teReportCommand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAWR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceNoStatistics.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceStatsPack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beServerDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beClientDir.Properties)).BeginInit();
            this.wpSubmit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vgSummary)).BeginInit();
            this.wpMatrix.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progInvalidating.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMatrix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userMatrixBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMatrix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repValid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repAttribute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDatabase)).BeginInit();
            this.wpTraces.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progTracing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teImportFile.Properties)).BeginInit();
            this.wpReplay.SuspendLayout();
            this.wpConnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.traceChunksBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.seErrCount);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl5);
            this.splitContainerControl1.Panel1.Controls.Add(this.ceStopErrorCnt);
            this.splitContainerControl1.Panel1.Controls.Add(this.progReplaying);
            this.splitContainerControl1.Panel1.Controls.Add(this.teCapturePeriod);
            this.splitContainerControl1.Panel1.Controls.Add(this.teTimeLeft);
            this.splitContainerControl1.Panel1.Controls.Add(this.teElapsedTime);
            this.splitContainerControl1.Panel1.Controls.Add(this.teReplayedDB);
            this.splitContainerControl1.Panel1.Controls.Add(this.btnStopRequested);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl13);
            this.splitContainerControl1.Panel1.Controls.Add(this.lblReplayingState);
            this.splitContainerControl1.Panel1.Controls.Add(this.lblElapsedTime);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl6);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl12);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl9);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.xtReplay);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 106;
            // 
            // seErrCount
            // 
            resources.ApplyResources(this.seErrCount, "seErrCount");
            this.seErrCount.Name = "seErrCount";
            this.seErrCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // ceStopErrorCnt
            // 
            resources.ApplyResources(this.ceStopErrorCnt, "ceStopErrorCnt");
            this.ceStopErrorCnt.Name = "ceStopErrorCnt";
            this.ceStopErrorCnt.Properties.Caption = resources.GetString("ceStopErrorCnt.Properties.Caption");
            // 
            // progReplaying
            // 
            resources.ApplyResources(this.progReplaying, "progReplaying");
            this.progReplaying.Name = "progReplaying";
            this.progReplaying.Properties.ShowTitle = true;
            // 
            // teCapturePeriod
            // 
            resources.ApplyResources(this.teCapturePeriod, "teCapturePeriod");
            this.teCapturePeriod.Name = "teCapturePeriod";
            this.teCapturePeriod.Properties.ReadOnly = true;
            // 
            // teTimeLeft
            // 
            resources.ApplyResources(this.teTimeLeft, "teTimeLeft");
            this.teTimeLeft.Name = "teTimeLeft";
            this.teTimeLeft.Properties.ReadOnly = true;
            // 
            // teElapsedTime
            // 
            resources.ApplyResources(this.teElapsedTime, "teElapsedTime");
            this.teElapsedTime.Name = "teElapsedTime";
            this.teElapsedTime.Properties.ReadOnly = true;
            // 
            // teReplayedDB
            // 
            resources.ApplyResources(this.teReplayedDB, "teReplayedDB");
            this.teReplayedDB.Name = "teReplayedDB";
            this.teReplayedDB.Properties.ReadOnly = true;
            // 
            // btnStopRequested
            // 
            resources.ApplyResources(this.btnStopRequested, "btnStopRequested");
            this.btnStopRequested.Name = "btnStopRequested";
            this.btnStopRequested.Click += new System.EventHandler(this.btnStopRequested_Click);
            // 
            // labelControl13
            // 
            resources.ApplyResources(this.labelControl13, "labelControl13");
            this.labelControl13.Name = "labelControl13";
            // 
            // lblReplayingState
            // 
            this.lblReplayingState.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblReplayingState.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblReplayingState, "lblReplayingState");
            this.lblReplayingState.Name = "lblReplayingState";
            // 
            // lblElapsedTime
            // 
            resources.ApplyResources(this.lblElapsedTime, "lblElapsedTime");
            this.lblElapsedTime.Name = "lblElapsedTime";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // labelControl12
            // 
            resources.ApplyResources(this.labelControl12, "labelControl12");
            this.labelControl12.Name = "labelControl12";
            // 
            // labelControl9
            // 
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // xtReplay
            // 
            resources.ApplyResources(this.xtReplay, "xtReplay");
            this.xtReplay.Name = "xtReplay";
            this.xtReplay.SelectedTabPage = this.xtpStatus;
            this.xtReplay.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtpStatus,
            this.xtpMessages,
            this.xtpConnections});
            // 
            // xtpStatus
            // 
            this.xtpStatus.Controls.Add(this.chartControl1);
            this.xtpStatus.Name = "xtpStatus";
            resources.ApplyResources(this.xtpStatus, "xtpStatus");
            // 
            // chartControl1
            // 
            this.chartControl1.BackColor = System.Drawing.Color.Transparent;
            ganttDiagram1.AxisX.CustomLabels.AddRange(new DevExpress.XtraCharts.CustomAxisLabel[] {
            customAxisLabel1,
            customAxisLabel2});
            ganttDiagram1.AxisX.MinorCount = 2;
            ganttDiagram1.AxisX.Range.Auto = false;
            ganttDiagram1.AxisX.Range.MaxValueSerializable = "B";
            ganttDiagram1.AxisX.Range.MinValueSerializable = "A";
            ganttDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            ganttDiagram1.AxisX.Range.SideMarginsEnabled = true;
            ganttDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            customAxisLabel1.AxisValueSerializable = "A";
            resources.ApplyResources(customAxisLabel1, "customAxisLabel1");
            customAxisLabel2.AxisValueSerializable = "B";
            resources.ApplyResources(customAxisLabel2, "customAxisLabel2");
            ganttDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            ganttDiagram1.AxisY.Range.SideMarginsEnabled = true;
            ganttDiagram1.AxisY.Visible = false;
            ganttDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            this.chartControl1.Diagram = ganttDiagram1;
            resources.ApplyResources(this.chartControl1, "chartControl1");
            this.chartControl1.Name = "chartControl1";
            rangeBarSeriesLabel1.Visible = false;
            series1.Label = rangeBarSeriesLabel1;
            series1.Name = "Statue";
            resources.ApplyResources(series1, "series1");
            series1.ValueScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            overlappedGanttSeriesView1.Color = System.Drawing.Color.Red;
            overlappedGanttSeriesView1.Indent = 30;
            series1.View = overlappedGanttSeriesView1;
            rangeBarSeriesLabel2.Visible = false;
            series2.Label = rangeBarSeriesLabel2;
            series2.Name = "Statue";
            resources.ApplyResources(series2, "series2");
            series2.ValueScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            overlappedGanttSeriesView2.Color = System.Drawing.Color.Lime;
            overlappedGanttSeriesView2.Indent = 30;
            series2.View = overlappedGanttSeriesView2;
            rangeBarSeriesLabel3.Visible = false;
            series3.Label = rangeBarSeriesLabel3;
            series3.Name = "Statue";
            resources.ApplyResources(series3, "series3");
            series3.ValueScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            overlappedGanttSeriesView3.Color = System.Drawing.Color.Gold;
            overlappedGanttSeriesView3.Indent = 30;
            series3.View = overlappedGanttSeriesView3;
            this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2,
        series3};
            rangeBarSeriesLabel4.Visible = false;
            this.chartControl1.SeriesTemplate.Label = rangeBarSeriesLabel4;
            overlappedGanttSeriesView4.Indent = 30;
            this.chartControl1.SeriesTemplate.View = overlappedGanttSeriesView4;
            chartTitle1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            resources.ApplyResources(chartTitle1, "chartTitle1");
            this.chartControl1.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // xtpMessages
            // 
            this.xtpMessages.Controls.Add(this.gcMessages);
            this.xtpMessages.Name = "xtpMessages";
            resources.ApplyResources(this.xtpMessages, "xtpMessages");
            // 
            // gcMessages
            // 
            resources.ApplyResources(this.gcMessages, "gcMessages");
            this.gcMessages.MainView = this.gvMessages;
            this.gcMessages.Name = "gcMessages";
            this.gcMessages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMessages});
            // 
            // gvMessages
            // 
            this.gvMessages.GridControl = this.gcMessages;
            this.gvMessages.Name = "gvMessages";
            this.gvMessages.OptionsView.ShowGroupPanel = false;
            this.gvMessages.OptionsView.ShowIndicator = false;
            // 
            // xtpConnections
            // 
            this.xtpConnections.Controls.Add(this.gcConnections);
            this.xtpConnections.Name = "xtpConnections";
            resources.ApplyResources(this.xtpConnections, "xtpConnections");
            // 
            // gcConnections
            // 
            resources.ApplyResources(this.gcConnections, "gcConnections");
            this.gcConnections.MainView = this.gvConnections;
            this.gcConnections.Name = "gcConnections";
            this.gcConnections.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvConnections});
            // 
            // gvConnections
            // 
            this.gvConnections.GridControl = this.gcConnections;
            this.gvConnections.Name = "gvConnections";
            this.gvConnections.OptionsView.ShowGroupPanel = false;
            this.gvConnections.OptionsView.ShowIndicator = false;
            // 
            // gvDetails
            // 
            this.gvDetails.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcParce,
            this.gcCommandType,
            this.gcSQL,
            this.gcUID,
            this.gcLID});
            this.gvDetails.GridControl = this.gcTraces;
            this.gvDetails.Name = "gvDetails";
            this.gvDetails.OptionsBehavior.Editable = false;
            // 
            // gcParce
            // 
            resources.ApplyResources(this.gcParce, "gcParce");
            this.gcParce.FieldName = "Parse";
            this.gcParce.Name = "gcParce";
            // 
            // gcCommandType
            // 
            resources.ApplyResources(this.gcCommandType, "gcCommandType");
            this.gcCommandType.FieldName = "CommandType";
            this.gcCommandType.Name = "gcCommandType";
            // 
            // gcSQL
            // 
            resources.ApplyResources(this.gcSQL, "gcSQL");
            this.gcSQL.FieldName = "SQL";
            this.gcSQL.Name = "gcSQL";
            // 
            // gcUID
            // 
            resources.ApplyResources(this.gcUID, "gcUID");
            this.gcUID.FieldName = "UID";
            this.gcUID.Name = "gcUID";
            // 
            // gcLID
            // 
            resources.ApplyResources(this.gcLID, "gcLID");
            this.gcLID.FieldName = "LID";
            this.gcLID.Name = "gcLID";
            // 
            // gcTraces
            // 
            gridLevelNode1.LevelTemplate = this.gvDetails;
            gridLevelNode1.RelationName = "lvlDetails";
            gridLevelNode2.LevelTemplate = this.gvSummarize;
            gridLevelNode2.RelationName = "lvlSummorize";
            this.gcTraces.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2});
            this.gcTraces.MainView = this.gvTraces;
            this.gcTraces.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSummarize,
            this.gvTraces,
            this.gvDetails});
            resources.ApplyResources(this.gcTraces, "gcTraces");
            this.gcTraces.Name = "gcTraces";
            // 
            // gvSummarize
            // 
            this.gvSummarize.GridControl = this.gcTraces;
            this.gvSummarize.Name = "gvSummarize";
            this.gvSummarize.OptionsBehavior.Editable = false;
            // 
            // gvTraces
            // 
            this.gvTraces.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected1,
            this.colTraceFile,
            this.colDatabase,
            this.colCpu,
            this.colProcessAffinity,
            this.colMemory,
            this.colInstanceName,
            this.colThreadMounted,
            this.colProcessNumber,
            this.colThreadId,
            this.colImage,
            this.colImagePart,
            this.colTraceDate,
            this.colSessionId,
            this.colClientId,
            this.colServiceName,
            this.colModuleName,
            this.colActionName,
            this.colContinuedFrom});
            this.gvTraces.GridControl = this.gcTraces;
            this.gvTraces.Name = "gvTraces";
            this.gvTraces.OptionsSelection.InvertSelection = true;
            this.gvTraces.OptionsSelection.MultiSelect = true;
            this.gvTraces.OptionsView.ColumnAutoWidth = false;
            this.gvTraces.OptionsView.ShowIndicator = false;
            this.gvTraces.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvTraces_CustomDrawCell);
            this.gvTraces.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.gvTraces_MasterRowExpanded);
            // 
            // colSelected1
            // 
            resources.ApplyResources(this.colSelected1, "colSelected1");
            this.colSelected1.FieldName = "Selected";
            this.colSelected1.Name = "colSelected1";
            // 
            // colTraceFile
            // 
            resources.ApplyResources(this.colTraceFile, "colTraceFile");
            this.colTraceFile.FieldName = "FileName";
            this.colTraceFile.Name = "colTraceFile";
            this.colTraceFile.OptionsColumn.AllowEdit = false;
            this.colTraceFile.OptionsColumn.ReadOnly = true;
            // 
            // colDatabase
            // 
            resources.ApplyResources(this.colDatabase, "colDatabase");
            this.colDatabase.FieldName = "Database";
            this.colDatabase.Name = "colDatabase";
            this.colDatabase.OptionsColumn.AllowEdit = false;
            this.colDatabase.OptionsColumn.ReadOnly = true;
            // 
            // colCpu
            // 
            resources.ApplyResources(this.colCpu, "colCpu");
            this.colCpu.FieldName = "Cpu";
            this.colCpu.Name = "colCpu";
            this.colCpu.OptionsColumn.AllowEdit = false;
            this.colCpu.OptionsColumn.ReadOnly = true;
            // 
            // colProcessAffinity
            // 
            resources.ApplyResources(this.colProcessAffinity, "colProcessAffinity");
            this.colProcessAffinity.FieldName = "ProcessAffinity";
            this.colProcessAffinity.Name = "colProcessAffinity";
            this.colProcessAffinity.OptionsColumn.AllowEdit = false;
            this.colProcessAffinity.OptionsColumn.ReadOnly = true;
            // 
            // colMemory
            // 
            resources.ApplyResources(this.colMemory, "colMemory");
            this.colMemory.FieldName = "Memory";
            this.colMemory.Name = "colMemory";
            this.colMemory.OptionsColumn.AllowEdit = false;
            this.colMemory.OptionsColumn.ReadOnly = true;
            // 
            // colInstanceName
            // 
            resources.ApplyResources(this.colInstanceName, "colInstanceName");
            this.colInstanceName.FieldName = "InstanceName";
            this.colInstanceName.Name = "colInstanceName";
            this.colInstanceName.OptionsColumn.AllowEdit = false;
            this.colInstanceName.OptionsColumn.ReadOnly = true;
            // 
            // colThreadMounted
            // 
            resources.ApplyResources(this.colThreadMounted, "colThreadMounted");
            this.colThreadMounted.FieldName = "ThreadMounted";
            this.colThreadMounted.Name = "colThreadMounted";
            this.colThreadMounted.OptionsColumn.AllowEdit = false;
            this.colThreadMounted.OptionsColumn.ReadOnly = true;
            // 
            // colProcessNumber
            // 
            resources.ApplyResources(this.colProcessNumber, "colProcessNumber");
            this.colProcessNumber.FieldName = "ProcessNumber";
            this.colProcessNumber.Name = "colProcessNumber";
            this.colProcessNumber.OptionsColumn.AllowEdit = false;
            this.colProcessNumber.OptionsColumn.ReadOnly = true;
            // 
            // colThreadId
            // 
            resources.ApplyResources(this.colThreadId, "colThreadId");
            this.colThreadId.FieldName = "ThreadId";
            this.colThreadId.Name = "colThreadId";
            this.colThreadId.OptionsColumn.AllowEdit = false;
            this.colThreadId.OptionsColumn.ReadOnly = true;
            // 
            // colImage
            // 
            resources.ApplyResources(this.colImage, "colImage");
            this.colImage.FieldName = "Image";
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowEdit = false;
            this.colImage.OptionsColumn.ReadOnly = true;
            // 
            // colImagePart
            // 
            resources.ApplyResources(this.colImagePart, "colImagePart");
            this.colImagePart.FieldName = "ImagePart";
            this.colImagePart.Name = "colImagePart";
            this.colImagePart.OptionsColumn.AllowEdit = false;
            this.colImagePart.OptionsColumn.ReadOnly = true;
            // 
            // colTraceDate
            // 
            resources.ApplyResources(this.colTraceDate, "colTraceDate");
            this.colTraceDate.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.colTraceDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colTraceDate.FieldName = "TraceDate";
            this.colTraceDate.Name = "colTraceDate";
            this.colTraceDate.OptionsColumn.AllowEdit = false;
            this.colTraceDate.OptionsColumn.ReadOnly = true;
            // 
            // colSessionId
            // 
            resources.ApplyResources(this.colSessionId, "colSessionId");
            this.colSessionId.FieldName = "SessionId";
            this.colSessionId.Name = "colSessionId";
            this.colSessionId.OptionsColumn.AllowEdit = false;
            this.colSessionId.OptionsColumn.ReadOnly = true;
            // 
            // colClientId
            // 
            resources.ApplyResources(this.colClientId, "colClientId");
            this.colClientId.FieldName = "ClientId";
            this.colClientId.Name = "colClientId";
            this.colClientId.OptionsColumn.AllowEdit = false;
            this.colClientId.OptionsColumn.ReadOnly = true;
            // 
            // colServiceName
            // 
            resources.ApplyResources(this.colServiceName, "colServiceName");
            this.colServiceName.FieldName = "ServiceName";
            this.colServiceName.Name = "colServiceName";
            this.colServiceName.OptionsColumn.AllowEdit = false;
            this.colServiceName.OptionsColumn.ReadOnly = true;
            // 
            // colModuleName
            // 
            resources.ApplyResources(this.colModuleName, "colModuleName");
            this.colModuleName.FieldName = "ModuleName";
            this.colModuleName.Name = "colModuleName";
            this.colModuleName.OptionsColumn.AllowEdit = false;
            this.colModuleName.OptionsColumn.ReadOnly = true;
            // 
            // colActionName
            // 
            resources.ApplyResources(this.colActionName, "colActionName");
            this.colActionName.FieldName = "ActionName";
            this.colActionName.Name = "colActionName";
            this.colActionName.OptionsColumn.AllowEdit = false;
            this.colActionName.OptionsColumn.ReadOnly = true;
            // 
            // colContinuedFrom
            // 
            resources.ApplyResources(this.colContinuedFrom, "colContinuedFrom");
            this.colContinuedFrom.FieldName = "ContinuedFromFile";
            this.colContinuedFrom.Name = "colContinuedFrom";
            this.colContinuedFrom.OptionsColumn.AllowEdit = false;
            // 
            // traceFileItemBindingSource
            // 
            this.traceFileItemBindingSource.DataSource = typeof(Mouse.TraceFileItem);
            // 
            // wcReplay
            // 
            this.wcReplay.Appearance.Page.Options.UseTextOptions = true;
            this.wcReplay.Appearance.Page.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.wcReplay.Controls.Add(this.wpFinish);
            this.wcReplay.Controls.Add(this.wpShared);
            this.wcReplay.Controls.Add(this.wpSubmit);
            this.wcReplay.Controls.Add(this.wpMatrix);
            this.wcReplay.Controls.Add(this.wpTraces);
            this.wcReplay.Controls.Add(this.wpReplay);
            this.wcReplay.Controls.Add(this.wpConnect);
            this.wcReplay.HeaderImage = ((System.Drawing.Image)(Mouse.Properties.Resources.mouse_big));
            resources.ApplyResources(this.wcReplay, "wcReplay");
            this.wcReplay.Name = "wcReplay";
            this.wcReplay.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.wpConnect,
            this.wpShared,
            this.wpTraces,
            this.wpMatrix,
            this.wpSubmit,
            this.wpReplay,
            this.wpFinish});
            this.wcReplay.UseCancelButton = false;
            this.wcReplay.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wcReplay_SelectedPageChanging);
            this.wcReplay.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wcReplay_SelectedPageChanged);
            this.wcReplay.CancelClick += new System.ComponentModel.CancelEventHandler(this.wcReplay_CancelClick);
            // 
            // wpFinish
            // 
            this.wpFinish.Controls.Add(this.panelControl3);
            this.wpFinish.Name = "wpFinish";
            resources.ApplyResources(this.wpFinish, "wpFinish");
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.meResult);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // meResult
            // 
            resources.ApplyResources(this.meResult, "meResult");
            this.meResult.Name = "meResult";
            this.meResult.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.meResult.Properties.ReadOnly = true;
            this.meResult.Properties.WordWrap = false;
            // 
            // wpShared
            // 
            this.wpShared.Controls.Add(this.pictureEdit1);
            this.wpShared.Controls.Add(this.pictureEdit5);
            this.wpShared.Controls.Add(this.pictureEdit6);
            this.wpShared.Controls.Add(this.teReportCommand);
            this.wpShared.Controls.Add(this.lblRepCommand);
            this.wpShared.Controls.Add(this.pictureEdit8);
            this.wpShared.Controls.Add(this.wiTraceSettings);
            this.wpShared.Controls.Add(this.labelControl3);
            this.wpShared.Controls.Add(this.label6);
            this.wpShared.Controls.Add(this.ceAWR);
            this.wpShared.Controls.Add(this.ceNoStatistics);
            this.wpShared.Controls.Add(this.ceStatsPack);
            this.wpShared.Controls.Add(this.labelControl1);
            this.wpShared.Controls.Add(this.pictureEdit4);
            this.wpShared.Controls.Add(this.pictureEdit3);
            this.wpShared.Controls.Add(this.beServerDir);
            this.wpShared.Controls.Add(this.label3);
            this.wpShared.Controls.Add(this.beClientDir);
            this.wpShared.Controls.Add(this.label2);
            this.wpShared.Controls.Add(this.label4);
            resources.ApplyResources(this.wpShared, "wpShared");
            this.wpShared.Name = "wpShared";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::Mouse.Properties.Resources.help;
            resources.ApplyResources(this.pictureEdit1, "pictureEdit1");
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ReadOnly = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            // 
            // pictureEdit5
            // 
            this.pictureEdit5.EditValue = global::Mouse.Properties.Resources.help;
            resources.ApplyResources(this.pictureEdit5, "pictureEdit5");
            this.pictureEdit5.Name = "pictureEdit5";
            this.pictureEdit5.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit5.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit5.Properties.ReadOnly = true;
            this.pictureEdit5.Properties.ShowMenu = false;
            // 
            // pictureEdit6
            // 
            this.pictureEdit6.EditValue = global::Mouse.Properties.Resources.help;
            resources.ApplyResources(this.pictureEdit6, "pictureEdit6");
            this.pictureEdit6.Name = "pictureEdit6";
            this.pictureEdit6.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit6.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit6.Properties.ReadOnly = true;
            this.pictureEdit6.Properties.ShowMenu = false;
            // 
            // teReportCommand
            // 
            resources.ApplyResources(this.teReportCommand, "teReportCommand");
            this.teReportCommand.Name = "teReportCommand";
            this.teReportCommand.Properties.PasswordChar = '*';
            this.teReportCommand.TabStop = false;
            // 
            // lblRepCommand
            // 
            resources.ApplyResources(this.lblRepCommand, "lblRepCommand");
            this.lblRepCommand.Name = "lblRepCommand";
            // 
            // pictureEdit8
            // 
            resources.ApplyResources(this.pictureEdit8, "pictureEdit8");
            this.pictureEdit8.EditValue = global::Mouse.Properties.Resources.help;
            this.pictureEdit8.Name = "pictureEdit8";
            this.pictureEdit8.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit8.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit8.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit8.Properties.ReadOnly = true;
            this.pictureEdit8.Properties.ShowMenu = false;
            // 
            // wiTraceSettings
            // 
            this.wiTraceSettings.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.wiTraceSettings, "wiTraceSettings");
            this.wiTraceSettings.Name = "wiTraceSettings";
            this.wiTraceSettings.Warning = Mouse.WarningInd.Warning;
            this.wiTraceSettings.Message = "Not all params are filled correctly.";
            // 
            // labelControl3
            // 
            this.labelControl3.LineVisible = true;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // ceAWR
            // 
            resources.ApplyResources(this.ceAWR, "ceAWR");
            this.ceAWR.Name = "ceAWR";
            this.ceAWR.Properties.Caption = resources.GetString("ceAWR.Properties.Caption");
            this.ceAWR.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.ceAWR.Properties.RadioGroupIndex = 3;
            this.ceAWR.TabStop = false;
            this.ceAWR.CheckedChanged += new System.EventHandler(this.ceStatsPack_CheckedChanged);
            // 
            // ceNoStatistics
            // 
            resources.ApplyResources(this.ceNoStatistics, "ceNoStatistics");
            this.ceNoStatistics.Name = "ceNoStatistics";
            this.ceNoStatistics.Properties.Caption = resources.GetString("ceNoStatistics.Properties.Caption");
            this.ceNoStatistics.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.ceNoStatistics.Properties.RadioGroupIndex = 3;
            this.ceNoStatistics.CheckedChanged += new System.EventHandler(this.ceStatsPack_CheckedChanged);
            // 
            // ceStatsPack
            // 
            resources.ApplyResources(this.ceStatsPack, "ceStatsPack");
            this.ceStatsPack.Name = "ceStatsPack";
            this.ceStatsPack.Properties.Caption = resources.GetString("ceStatsPack.Properties.Caption");
            this.ceStatsPack.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style11;
            this.ceStatsPack.Properties.RadioGroupIndex = 3;
            this.ceStatsPack.TabStop = false;
            this.ceStatsPack.CheckedChanged += new System.EventHandler(this.ceStatsPack_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.LineVisible = true;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // pictureEdit4
            // 
            this.pictureEdit4.EditValue = global::Mouse.Properties.Resources.help;
            resources.ApplyResources(this.pictureEdit4, "pictureEdit4");
            this.pictureEdit4.Name = "pictureEdit4";
            this.pictureEdit4.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit4.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit4.Properties.ReadOnly = true;
            this.pictureEdit4.Properties.ShowMenu = false;
            toolTipTitleItem1.Appearance.Image = global::Mouse.Properties.Resources.conflict;
            toolTipTitleItem1.Appearance.Options.UseImage = true;
            toolTipTitleItem1.Image = global::Mouse.Properties.Resources.conflict;
            toolTipTitleItem1.LeftIndent = 6;
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.pictureEdit4.SuperTip = superToolTip1;
            // 
            // pictureEdit3
            // 
            resources.ApplyResources(this.pictureEdit3, "pictureEdit3");
            this.pictureEdit3.EditValue = global::Mouse.Properties.Resources.help;
            this.pictureEdit3.Name = "pictureEdit3";
            this.pictureEdit3.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit3.Properties.ReadOnly = true;
            this.pictureEdit3.Properties.ShowMenu = false;
            toolTipTitleItem2.Appearance.Image = global::Mouse.Properties.Resources.conflict;
            toolTipTitleItem2.Appearance.Options.UseImage = true;
            toolTipTitleItem2.Image = global::Mouse.Properties.Resources.conflict;
            toolTipTitleItem2.LeftIndent = 6;
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.pictureEdit3.SuperTip = superToolTip2;
            // 
            // beServerDir
            // 
            resources.ApplyResources(this.beServerDir, "beServerDir");
            this.beServerDir.Name = "beServerDir";
            this.beServerDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("beServerDir.Properties.Buttons"))), resources.GetString("beServerDir.Properties.Buttons1"), ((int)(resources.GetObject("beServerDir.Properties.Buttons2"))), ((bool)(resources.GetObject("beServerDir.Properties.Buttons3"))), ((bool)(resources.GetObject("beServerDir.Properties.Buttons4"))), ((bool)(resources.GetObject("beServerDir.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("beServerDir.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("beServerDir.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("beServerDir.Properties.Buttons8"), null, null, ((bool)(resources.GetObject("beServerDir.Properties.Buttons9"))))});
            this.beServerDir.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beServerDir_Properties_ButtonClick);
            this.beServerDir.Properties.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // beClientDir
            // 
            resources.ApplyResources(this.beClientDir, "beClientDir");
            this.beClientDir.Name = "beClientDir";
            this.beClientDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("beClientDir.Properties.Buttons2"))), resources.GetString("beClientDir.Properties.Buttons3"), ((int)(resources.GetObject("beClientDir.Properties.Buttons4"))), ((bool)(resources.GetObject("beClientDir.Properties.Buttons5"))), ((bool)(resources.GetObject("beClientDir.Properties.Buttons6"))), ((bool)(resources.GetObject("beClientDir.Properties.Buttons7"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("beClientDir.Properties.Buttons8"))), ((System.Drawing.Image)(resources.GetObject("beClientDir.Properties.Buttons9"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("beClientDir.Properties.Buttons10"), null, null, ((bool)(resources.GetObject("beClientDir.Properties.Buttons11"))))});
            this.beClientDir.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beClientDir_Properties_ButtonClick);
            this.beClientDir.Validating += new System.ComponentModel.CancelEventHandler(this.beClientDir_Validating);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // wpSubmit
            // 
            this.wpSubmit.Controls.Add(this.vgSummary);
            resources.ApplyResources(this.wpSubmit, "wpSubmit");
            this.wpSubmit.Name = "wpSubmit";
            // 
            // vgSummary
            // 
            resources.ApplyResources(this.vgSummary, "vgSummary");
            this.vgSummary.Name = "vgSummary";
            this.vgSummary.OptionsBehavior.Editable = false;
            this.vgSummary.OptionsBehavior.ResizeRowHeaders = false;
            this.vgSummary.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.erDatabase,
            this.erLoggedInAs,
            this.crCapture,
            this.crTraces,
            this.crUsers});
            // 
            // erDatabase
            // 
            resources.ApplyResources(this.erDatabase, "erDatabase");
            this.erDatabase.Properties.Caption = resources.GetString("erDatabase.Properties.Caption");
            this.erDatabase.Properties.Value = resources.GetString("erDatabase.Properties.Value");
            // 
            // erLoggedInAs
            // 
            resources.ApplyResources(this.erLoggedInAs, "erLoggedInAs");
            this.erLoggedInAs.Properties.Caption = resources.GetString("erLoggedInAs.Properties.Caption");
            // 
            // crCapture
            // 
            this.crCapture.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.erStatsServerDir,
            this.erTraceClientDir});
            resources.ApplyResources(this.crCapture, "crCapture");
            this.crCapture.Properties.Caption = resources.GetString("crCapture.Properties.Caption");
            // 
            // erStatsServerDir
            // 
            resources.ApplyResources(this.erStatsServerDir, "erStatsServerDir");
            this.erStatsServerDir.Properties.Caption = resources.GetString("erStatsServerDir.Properties.Caption");
            // 
            // erTraceClientDir
            // 
            resources.ApplyResources(this.erTraceClientDir, "erTraceClientDir");
            this.erTraceClientDir.Properties.Caption = resources.GetString("erTraceClientDir.Properties.Caption");
            // 
            // crTraces
            // 
            resources.ApplyResources(this.crTraces, "crTraces");
            this.crTraces.Properties.Caption = resources.GetString("crTraces.Properties.Caption");
            // 
            // crUsers
            // 
            resources.ApplyResources(this.crUsers, "crUsers");
            this.crUsers.Properties.Caption = resources.GetString("crUsers.Properties.Caption");
            // 
            // wpMatrix
            // 
            this.wpMatrix.Controls.Add(this.btnStop);
            this.wpMatrix.Controls.Add(this.progInvalidating);
            this.wpMatrix.Controls.Add(this.btnValidate);
            this.wpMatrix.Controls.Add(this.btnRemove);
            this.wpMatrix.Controls.Add(this.btnAdd);
            this.wpMatrix.Controls.Add(this.lblMatrix);
            this.wpMatrix.Controls.Add(this.gcMatrix);
            this.wpMatrix.Controls.Add(this.pbDatabase);
            resources.ApplyResources(this.wpMatrix, "wpMatrix");
            this.wpMatrix.Name = "wpMatrix";
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // progInvalidating
            // 
            resources.ApplyResources(this.progInvalidating, "progInvalidating");
            this.progInvalidating.Name = "progInvalidating";
            this.progInvalidating.Properties.ShowTitle = true;
            // 
            // btnValidate
            // 
            resources.ApplyResources(this.btnValidate, "btnValidate");
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblMatrix
            // 
            resources.ApplyResources(this.lblMatrix, "lblMatrix");
            this.lblMatrix.Appearance.Options.UseTextOptions = true;
            this.lblMatrix.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblMatrix.Name = "lblMatrix";
            // 
            // gcMatrix
            // 
            resources.ApplyResources(this.gcMatrix, "gcMatrix");
            this.gcMatrix.DataSource = this.userMatrixBindingSource;
            this.gcMatrix.MainView = this.gvMatrix;
            this.gcMatrix.Name = "gcMatrix";
            this.gcMatrix.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repAttribute,
            this.repCondition,
            this.repValue,
            this.repValid});
            this.gcMatrix.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMatrix});
            // 
            // userMatrixBindingSource
            // 
            this.userMatrixBindingSource.DataSource = typeof(Mouse.UserMatrix);
            // 
            // gvMatrix
            // 
            this.gvMatrix.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUid,
            this.colUser_Name,
            this.colPassword,
            this.colSelected,
            this.colIsValid});
            this.gvMatrix.GridControl = this.gcMatrix;
            this.gvMatrix.Name = "gvMatrix";
            this.gvMatrix.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvMatrix.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvMatrix.OptionsNavigation.AutoFocusNewRow = true;
            this.gvMatrix.OptionsView.ShowGroupPanel = false;
            this.gvMatrix.OptionsView.ShowIndicator = false;
            this.gvMatrix.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvMatrix_CustomDrawCell);
            // 
            // colUid
            // 
            resources.ApplyResources(this.colUid, "colUid");
            this.colUid.FieldName = "Uid";
            this.colUid.Name = "colUid";
            // 
            // colUser_Name
            // 
            resources.ApplyResources(this.colUser_Name, "colUser_Name");
            this.colUser_Name.FieldName = "User_Name";
            this.colUser_Name.Name = "colUser_Name";
            // 
            // colPassword
            // 
            resources.ApplyResources(this.colPassword, "colPassword");
            this.colPassword.FieldName = "Password";
            this.colPassword.Name = "colPassword";
            // 
            // colSelected
            // 
            resources.ApplyResources(this.colSelected, "colSelected");
            this.colSelected.FieldName = "Selected";
            this.colSelected.Name = "colSelected";
            // 
            // colIsValid
            // 
            resources.ApplyResources(this.colIsValid, "colIsValid");
            this.colIsValid.ColumnEdit = this.repValid;
            this.colIsValid.FieldName = "IsValid";
            this.colIsValid.Name = "colIsValid";
            this.colIsValid.OptionsColumn.AllowEdit = false;
            // 
            // repValid
            // 
            resources.ApplyResources(this.repValid, "repValid");
            this.repValid.Name = "repValid";
            // 
            // repAttribute
            // 
            this.repAttribute.Appearance.Options.UseTextOptions = true;
            this.repAttribute.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repAttribute.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repAttribute.Buttons"))))});
            resources.ApplyResources(this.repAttribute, "repAttribute");
            this.repAttribute.Name = "repAttribute";
            this.repAttribute.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repCondition
            // 
            this.repCondition.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repCondition.Buttons"))))});
            resources.ApplyResources(this.repCondition, "repCondition");
            this.repCondition.Name = "repCondition";
            this.repCondition.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repValue
            // 
            this.repValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repValue.Buttons"))))});
            resources.ApplyResources(this.repValue, "repValue");
            this.repValue.Name = "repValue";
            // 
            // pbDatabase
            // 
            this.pbDatabase.Image = global::Mouse.Properties.Resources.base_big2;
            resources.ApplyResources(this.pbDatabase, "pbDatabase");
            this.pbDatabase.Name = "pbDatabase";
            this.pbDatabase.TabStop = false;
            // 
            // wpTraces
            // 
            this.wpTraces.Controls.Add(this.panelControl1);
            this.wpTraces.Controls.Add(this.panelControl4);
            resources.ApplyResources(this.wpTraces, "wpTraces");
            this.wpTraces.Name = "wpTraces";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.gcTraces);
            this.panelControl1.Controls.Add(this.panelControl2);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.btnStopTracing);
            this.panelControl2.Controls.Add(this.progTracing);
            this.panelControl2.Controls.Add(this.btnScript);
            this.panelControl2.Controls.Add(this.btnAnalyze);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // btnStopTracing
            // 
            resources.ApplyResources(this.btnStopTracing, "btnStopTracing");
            this.btnStopTracing.Name = "btnStopTracing";
            this.btnStopTracing.Click += new System.EventHandler(this.btnStopTracing_Click);
            // 
            // progTracing
            // 
            resources.ApplyResources(this.progTracing, "progTracing");
            this.progTracing.Name = "progTracing";
            this.progTracing.Properties.ShowTitle = true;
            // 
            // btnScript
            // 
            resources.ApplyResources(this.btnScript, "btnScript");
            this.btnScript.Name = "btnScript";
            this.btnScript.Click += new System.EventHandler(this.btnScript_Click);
            // 
            // btnAnalyze
            // 
            resources.ApplyResources(this.btnAnalyze, "btnAnalyze");
            this.btnAnalyze.Name = "btnAnalyze";
            this.btnAnalyze.Click += new System.EventHandler(this.btnAnalyze_Click);
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.btnApplyTemplate);
            this.panelControl4.Controls.Add(this.pictureEdit2);
            this.panelControl4.Controls.Add(this.lblImportFile);
            this.panelControl4.Controls.Add(this.teImportFile);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // btnApplyTemplate
            // 
            resources.ApplyResources(this.btnApplyTemplate, "btnApplyTemplate");
            this.btnApplyTemplate.Name = "btnApplyTemplate";
            this.btnApplyTemplate.Click += new System.EventHandler(this.btnApplyTemplate_Click);
            // 
            // pictureEdit2
            // 
            resources.ApplyResources(this.pictureEdit2, "pictureEdit2");
            this.pictureEdit2.EditValue = global::Mouse.Properties.Resources.help;
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Properties.ReadOnly = true;
            this.pictureEdit2.Properties.ShowMenu = false;
            toolTipTitleItem3.Appearance.Image = global::Mouse.Properties.Resources.conflict;
            toolTipTitleItem3.Appearance.Options.UseImage = true;
            toolTipTitleItem3.Image = global::Mouse.Properties.Resources.conflict;
            toolTipTitleItem3.LeftIndent = 6;
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.pictureEdit2.SuperTip = superToolTip3;
            // 
            // lblImportFile
            // 
            resources.ApplyResources(this.lblImportFile, "lblImportFile");
            this.lblImportFile.Name = "lblImportFile";
            // 
            // teImportFile
            // 
            resources.ApplyResources(this.teImportFile, "teImportFile");
            this.teImportFile.Name = "teImportFile";
            // 
            // wpReplay
            // 
            this.wpReplay.Controls.Add(this.splitContainerControl1);
            resources.ApplyResources(this.wpReplay, "wpReplay");
            this.wpReplay.Name = "wpReplay";
            // 
            // wpConnect
            // 
            this.wpConnect.AllowBack = false;
            this.wpConnect.Controls.Add(this.connectTNSPage2);
            resources.ApplyResources(this.wpConnect, "wpConnect");
            this.wpConnect.Name = "wpConnect";
            // 
            // connectTNSPage2
            // 
            this.connectTNSPage2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.connectTNSPage2.Appearance.Options.UseBackColor = true;
            this.connectTNSPage2.CheckPrivileges = true;
            resources.ApplyResources(this.connectTNSPage2, "connectTNSPage2");
            this.connectTNSPage2.MConnection = null;
            this.connectTNSPage2.MinimumSize = new System.Drawing.Size(416, 222);
            this.connectTNSPage2.Name = "connectTNSPage2";
            this.connectTNSPage2.ShowProgress = false;
            this.connectTNSPage2.ShowWarning = false;
            this.connectTNSPage2.UseForReplay = true;
            // 
            // traceChunksBindingSource
            // 
            this.traceChunksBindingSource.DataMember = "TraceChunks";
            this.traceChunksBindingSource.DataSource = this.traceFileItemBindingSource;
            // 
            // FormReplayWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wcReplay);
            this.Name = "FormReplayWizard";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormReplayWizard_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.seErrCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceStopErrorCnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progReplaying.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teCapturePeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTimeLeft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teElapsedTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teReplayedDB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtReplay)).EndInit();
            this.xtReplay.ResumeLayout(false);
            this.xtpStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ganttDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView4)).EndInit();
            this.xtpMessages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMessages)).EndInit();
            this.xtpConnections.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcTraces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSummarize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTraces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.traceFileItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcReplay)).EndInit();
            this.wcReplay.ResumeLayout(false);
            this.wpFinish.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.meResult.Properties)).EndInit();
            this.wpShared.ResumeLayout(false);
            this.wpShared.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teReportCommand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAWR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceNoStatistics.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceStatsPack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beServerDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beClientDir.Properties)).EndInit();
            this.wpSubmit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vgSummary)).EndInit();
            this.wpMatrix.ResumeLayout(false);
            this.wpMatrix.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progInvalidating.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMatrix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userMatrixBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMatrix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repValid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repAttribute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDatabase)).EndInit();
            this.wpTraces.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progTracing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teImportFile.Properties)).EndInit();
            this.wpReplay.ResumeLayout(false);
            this.wpConnect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.traceChunksBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wcReplay;
        private DevExpress.XtraWizard.CompletionWizardPage wpFinish;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.MemoEdit meResult;
        private DevExpress.XtraWizard.WizardPage wpShared;
        private DevExpress.XtraEditors.ButtonEdit beClientDir;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraWizard.WizardPage wpSubmit;
        private DevExpress.XtraVerticalGrid.VGridControl vgSummary;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow erDatabase;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow erLoggedInAs;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow crCapture;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow erStatsServerDir;
        private DevExpress.XtraEditors.PictureEdit pictureEdit3;
        private DevExpress.XtraEditors.PictureEdit pictureEdit4;
        private DevExpress.XtraEditors.ButtonEdit beServerDir;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.CheckEdit ceAWR;
        private DevExpress.XtraEditors.CheckEdit ceStatsPack;
        private WarningInfo wiTraceSettings;
        private DevExpress.XtraWizard.WizardPage wpMatrix;
        private System.Windows.Forms.PictureBox pbDatabase;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.LabelControl lblMatrix;
        private DevExpress.XtraGrid.GridControl gcMatrix;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMatrix;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repAttribute;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repCondition;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repValue;
        private DevExpress.XtraEditors.SimpleButton btnValidate;
        private System.Windows.Forms.BindingSource userMatrixBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colUid;
        private DevExpress.XtraGrid.Columns.GridColumn colUser_Name;
        private DevExpress.XtraGrid.Columns.GridColumn colPassword;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colIsValid;
        private DevExpress.XtraEditors.ProgressBarControl progInvalidating;
        private DevExpress.XtraEditors.SimpleButton btnStop;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repValid;
        private DevExpress.XtraEditors.TextEdit teReportCommand;
        private System.Windows.Forms.Label lblRepCommand;
        private DevExpress.XtraEditors.PictureEdit pictureEdit8;
        private DevExpress.XtraEditors.PictureEdit pictureEdit6;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraWizard.WizardPage wpTraces;
        private DevExpress.XtraGrid.GridControl gcTraces;
        private DevExpress.XtraGrid.Views.Grid.GridView gvTraces;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btnAnalyze;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetails;
        private System.Windows.Forms.BindingSource traceFileItemBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected1;
        private DevExpress.XtraGrid.Columns.GridColumn colTraceFile;
        private DevExpress.XtraGrid.Columns.GridColumn colDatabase;
        private DevExpress.XtraGrid.Columns.GridColumn colCpu;
        private DevExpress.XtraGrid.Columns.GridColumn colProcessAffinity;
        private DevExpress.XtraGrid.Columns.GridColumn colMemory;
        private DevExpress.XtraGrid.Columns.GridColumn colInstanceName;
        private DevExpress.XtraGrid.Columns.GridColumn colThreadMounted;
        private DevExpress.XtraGrid.Columns.GridColumn colProcessNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colThreadId;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraGrid.Columns.GridColumn colImagePart;
        private DevExpress.XtraGrid.Columns.GridColumn colTraceDate;
        private DevExpress.XtraGrid.Columns.GridColumn colSessionId;
        private DevExpress.XtraGrid.Columns.GridColumn colClientId;
        private DevExpress.XtraGrid.Columns.GridColumn colServiceName;
        private DevExpress.XtraGrid.Columns.GridColumn colModuleName;
        private DevExpress.XtraGrid.Columns.GridColumn colActionName;
        private DevExpress.XtraGrid.Columns.GridColumn gcParce;
        private DevExpress.XtraGrid.Columns.GridColumn gcCommandType;
        private DevExpress.XtraGrid.Columns.GridColumn gcSQL;
        private DevExpress.XtraGrid.Columns.GridColumn gcUID;
        private DevExpress.XtraGrid.Columns.GridColumn gcLID;
        private System.Windows.Forms.BindingSource traceChunksBindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSummarize;
        private DevExpress.XtraEditors.SimpleButton btnScript;
        private DevExpress.XtraGrid.Columns.GridColumn colContinuedFrom;
        private DevExpress.XtraEditors.SimpleButton btnStopTracing;
        private DevExpress.XtraEditors.ProgressBarControl progTracing;
        private DevExpress.XtraWizard.WizardPage wpReplay;
        private DevExpress.XtraTab.XtraTabControl xtReplay;
        private DevExpress.XtraTab.XtraTabPage xtpStatus;
        private DevExpress.XtraTab.XtraTabPage xtpMessages;
        private DevExpress.XtraEditors.ProgressBarControl progReplaying;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SimpleButton btnStopRequested;
        private DevExpress.XtraEditors.LabelControl lblReplayingState;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit teReplayedDB;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit teCapturePeriod;
        private DevExpress.XtraEditors.TextEdit teElapsedTime;
        private DevExpress.XtraEditors.LabelControl lblElapsedTime;
        private DevExpress.XtraGrid.GridControl gcMessages;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMessages;
        private DevExpress.XtraEditors.SpinEdit seErrCount;
        private DevExpress.XtraEditors.CheckEdit ceStopErrorCnt;
        private DevExpress.XtraTab.XtraTabPage xtpConnections;
        private DevExpress.XtraGrid.GridControl gcConnections;
        private DevExpress.XtraGrid.Views.Grid.GridView gvConnections;
        private DevExpress.XtraEditors.TextEdit teTimeLeft;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraCharts.ChartControl chartControl1;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private System.Windows.Forms.Label lblImportFile;
        private DevExpress.XtraEditors.TextEdit teImportFile;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow erTraceClientDir;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow crTraces;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow crUsers;
        private DevExpress.XtraEditors.CheckEdit ceNoStatistics;
        private DevExpress.XtraEditors.SimpleButton btnApplyTemplate;
        private DevExpress.XtraEditors.PictureEdit pictureEdit5;
        private DevExpress.XtraWizard.WizardPage wpConnect;
        private ConnectWizardPage connectTNSPage2;
    }
}

#pragma warning restore 1591
