/*
 * Shows one Config object in a DevExpress vertical grid for editing. The caller sets ConfigParams
 * and then calls FromConfigToGUI. That method wraps the Config in a one-item list and uses the
 * list as the grid's data source, so each editor row binds to the Config property named by its
 * FieldName. Editor events check input as the user types: the refresh interval must be at least 1,
 * and the log file must sit in an existing directory and pass a file permission demand. Choosing a
 * look and feel applies it at once through Config.ApplyStyle.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;

namespace Mouse
{
	public partial class FormOptions : XtraForm
	{
		#region Private Members

		/// <summary>
		/// Set only through ConfigParams. It must be non-null before FromConfigToGUI runs, because
		/// that method calls GetSkinList on it.
		/// </summary>
		private Config mConfigParams;

		/// <summary>
		/// The single-record data source for vgOptions. Each call to FromConfigToGUI adds one more
		/// entry, so call it only once per form.
		/// </summary>
		readonly List<Config> m_OptionsList = new List<Config>(1);

		#endregion

		public FormOptions()
		{
			// This call is required by the Windows Form Designer.		

			InitializeComponent();
		}

		#region Events Handlers

		/// <summary>
		/// The dialog is owned by the process main window. On OK, the chosen path goes into the
		/// grid's active editor through EditingValue. Any error from that assignment is shown and
		/// logged.
		/// </summary>
		private void repSharedDir_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			var dlg = new FolderBrowserDialog {Description = "Select shared directory"};
			
			if (dlg.ShowDialog(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle)) ==
			    DialogResult.OK)
			{
				try
				{
					vgOptions.EditingValue = dlg.SelectedPath;
				}
				catch (Exception exc)
				{
					PLHelper.HandleException(this, exc, ExceptionInd.MessageAndLog);
				}
			}
			dlg.Dispose();
		}

		/// <summary>
		/// Each skin name becomes both the text and the value of its item and gets image 9 of
		/// ilProperties2. An empty list gives an empty array.
		/// </summary>
		private static ImageComboBoxItem[] SkinComboItems(string[] list)
		{
			var result = new ImageComboBoxItem[list.Length];

			for (int i = 0; i < list.Length; i++)
			{
				result[i] = new ImageComboBoxItem(list[i]) {ImageIndex = 9};				
			}

			return result;
		}

		/// <summary>
		/// Chooses the help text by the focused row's FieldName. Any other field clears the text.
		/// </summary>
		private void vgOptions_FocusedRowChanged(object sender, DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventArgs e)
		{
			switch (e.Row.Properties.FieldName)
			{
				case "SharedDirectory":
					meDescription.Text = "Shared directory for CAPTURE, EXPORT and IMPORT operations";
					break;

			  case "LookAndFeel":
					meDescription.Text = "GUI Style";
					break;

				default:
					meDescription.Text = "";
					break;
			}			
		}

		/// <summary>
		/// Cancelling keeps focus in the editor until the value is valid: 0 is rejected, 1 is
		/// accepted.
		/// </summary>
		private void repAutoRefresh_Validating(object sender, CancelEventArgs e)
		{
			var spinEdit = sender as SpinEdit;

			e.Cancel = spinEdit.Value < 1;
		}

		/// <summary>
		/// The checks short-circuit in order. An empty name or a missing directory fails silently,
		/// and only a path that passes both reaches the permission demand, which reports its own
		/// failure.
		/// </summary>
		private void repLogFile_Validating(object sender, CancelEventArgs e)
		{
			var hyperLinkEdit = sender as DevExpress.XtraEditors.HyperLinkEdit;
			var fileName = hyperLinkEdit.Text;

			e.Cancel = string.IsNullOrEmpty(fileName) || !IsFileNameValid(fileName) || !IsAccessToFileValid(fileName);
		}

		/// <summary>
		/// Demands full file access on the path. A failed demand shows a message box with no owner
		/// form and returns false.
		/// </summary>
		private static bool IsAccessToFileValid(string pathFile)
		{
			var permission = new System.Security.Permissions.FileIOPermission(System.Security.Permissions.FileIOPermissionAccess.AllAccess, pathFile);
			try
			{
				permission.Demand();
				return true;
			}
			catch (Exception exc)
			{
				PLHelper.HandleException(null, exc, ExceptionInd.MessageBox);
				return false;
			}
		}

		/// <summary>
		/// Any exception from FileInfo, such as a malformed path, counts as invalid. For
		/// "C:\logs\app.txt" the check is whether "C:\logs" exists.
		/// </summary>
		private static bool IsFileNameValid(string fileName)
		{
			try
			{
				var fileInfo = new System.IO.FileInfo(fileName);

				return System.IO.Directory.Exists(fileInfo.DirectoryName);
			}
			catch (Exception)
			{
				return false;
			}			
		}
		#endregion

		/// <summary>
		/// Applies the style as soon as the selection changes, before OK or Cancel is pressed.
		/// </summary>
		private void repLookAndFeel_SelectedIndexChanged(object sender, EventArgs e)
		{
			Config.ApplyStyle(Convert.ToString(((ImageComboBoxEdit)sender).EditValue));
		}

		/// <summary>
		/// The chosen file name goes into the active editor, and repLogFile_Validating still checks
		/// it when the editor loses focus.
		/// </summary>
		private void repLogFile_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			var dlg = new OpenFileDialog {Filter = "Log files (*.txt)|*.txt", Title = "Choose log filename"};

			if (dlg.ShowDialog(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle)) == DialogResult.OK)
			{
				vgOptions.EditingValue = dlg.FileName;
			}
			dlg.Dispose();
		}

		#region Properties
		/// <summary>
		/// Write-only. FromConfigToGUI reads the value it stores.
		/// </summary>
		public Config ConfigParams
		{
			set { mConfigParams = value; }
		}
		#endregion
		
		/// <summary>
		/// The Config is added to the list before the list is bound, so the grid shows it as its
		/// one record. Skin names are appended after the style items the designer already created.
		/// </summary>
		public void FromConfigToGUI()
		{
			m_OptionsList.Add(mConfigParams);

			vgOptions.DataSource = m_OptionsList;

			//fill look and feel
			repLookAndFeel.Items.AddRange(SkinComboItems(mConfigParams.GetSkinList()));
		}

		public void FromGUIToConfig()
		{
		}

		#region Dispose

		/// <summary>
		/// Disposes the designer's component container, which owns ilProperties2, before the base
		/// form cleans up.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// The FieldName strings set on these rows, such as "SharedDirectory" and "LookAndFeel",
		/// must match Config property names and the cases in vgOptions_FocusedRowChanged.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.SplitterControl splitterControl1;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow1;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow2;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow3;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow5;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow6;
		private DevExpress.XtraEditors.MemoEdit meDescription;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow7;
		private DevExpress.XtraVerticalGrid.VGridControl vgOptions;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList ilProperties2;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repLookAndFeel;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow crUI;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow erLookAndFeel;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow crImportExport;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow erDir;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repSharedDir;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow4;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow8;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow9;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow crCaptureReplay;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow erRefreshActivityTime;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repAutoRefresh;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow erEnableAutoRefresh;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow crAutoRefresh;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repEnableAutoRefresh;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repLogFile;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow erLogFile;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repShowConnectDlg;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow erShowConnectDlg;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptions));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.vgOptions = new DevExpress.XtraVerticalGrid.VGridControl();
			this.ilProperties2 = new System.Windows.Forms.ImageList(this.components);
			this.repLookAndFeel = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.repSharedDir = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.repAutoRefresh = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repEnableAutoRefresh = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repLogFile = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.crUI = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.erLookAndFeel = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.erDir = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.crAutoRefresh = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.erEnableAutoRefresh = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.erRefreshActivityTime = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.erLogFile = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.crImportExport = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.editorRow4 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRow8 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRow9 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.crCaptureReplay = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.meDescription = new DevExpress.XtraEditors.MemoEdit();
			this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.editorRow1 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRow2 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRow3 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRow5 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRow6 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRow7 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.erShowConnectDlg = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.repShowConnectDlg = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.vgOptions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repLookAndFeel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repSharedDir)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repAutoRefresh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repEnableAutoRefresh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repLogFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.meDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
			this.panelControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.repShowConnectDlg)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.panelControl2);
			this.panelControl1.Controls.Add(this.splitterControl1);
			this.panelControl1.Controls.Add(this.panelControl3);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(450, 368);
			this.panelControl1.TabIndex = 0;
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.vgOptions);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl2.Location = new System.Drawing.Point(2, 2);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(446, 283);
			this.panelControl2.TabIndex = 0;
			// 
			// vgOptions
			// 
			this.vgOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vgOptions.ImageList = this.ilProperties2;
			this.vgOptions.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
			this.vgOptions.Location = new System.Drawing.Point(2, 2);
			this.vgOptions.Name = "vgOptions";
			this.vgOptions.OptionsBehavior.ResizeRowHeaders = false;
			this.vgOptions.OptionsBehavior.UseEnterAsTab = true;
			this.vgOptions.OptionsBehavior.UseTabKey = false;
			this.vgOptions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
        this.repLookAndFeel,
        this.repSharedDir,
        this.repAutoRefresh,
        this.repEnableAutoRefresh,
        this.repLogFile,
				this.repShowConnectDlg});
			this.vgOptions.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
        this.crUI,
        this.crImportExport,
				this.crCaptureReplay});
			this.vgOptions.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowAlways;
			this.vgOptions.Size = new System.Drawing.Size(442, 279);
			this.vgOptions.TabIndex = 3;
			this.vgOptions.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.TreeView;
			this.vgOptions.FocusedRowChanged += new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler(this.vgOptions_FocusedRowChanged);
			// 
			// ilProperties2
			// 
			this.ilProperties2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilProperties2.ImageStream")));
			this.ilProperties2.TransparentColor = System.Drawing.Color.Teal;
			this.ilProperties2.Images.SetKeyName(0, "2.bmp");
			this.ilProperties2.Images.SetKeyName(1, "3.bmp");
			this.ilProperties2.Images.SetKeyName(2, "4.bmp");
			this.ilProperties2.Images.SetKeyName(3, "5.bmp");
			this.ilProperties2.Images.SetKeyName(4, "compare_settings.bmp");
			this.ilProperties2.Images.SetKeyName(5, "");
			this.ilProperties2.Images.SetKeyName(6, "");
			this.ilProperties2.Images.SetKeyName(7, "");
			this.ilProperties2.Images.SetKeyName(8, "");
			this.ilProperties2.Images.SetKeyName(9, "function.ico");
			// 
			// repLookAndFeel
			// 
			this.repLookAndFeel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repLookAndFeel.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
        new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Windows XP", "Windows XP", 5),
        new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Office XP", "Office XP", 6),
        new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Office 2000", "Office 2000", 7),
        new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Office 2003", "Office 2003", 8),
        new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Default", "Default", -1)});
			this.repLookAndFeel.Name = "repLookAndFeel";
			this.repLookAndFeel.SmallImages = this.ilProperties2;
			this.repLookAndFeel.SelectedIndexChanged += new System.EventHandler(this.repLookAndFeel_SelectedIndexChanged);
			// 
			// repSharedDir
			// 
			this.repSharedDir.AutoHeight = false;
			this.repSharedDir.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repSharedDir.Name = "repSharedDir";
			this.repSharedDir.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repSharedDir_ButtonClick);
			// 
			// repAutoRefresh
			// 
			this.repAutoRefresh.AutoHeight = false;
			this.repAutoRefresh.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repAutoRefresh.Name = "repAutoRefresh";
			this.repAutoRefresh.Validating += new System.ComponentModel.CancelEventHandler(this.repAutoRefresh_Validating);
			// 
			// repEnableAutoRefresh
			// 
			this.repEnableAutoRefresh.AutoHeight = false;
			this.repEnableAutoRefresh.Name = "repEnableAutoRefresh";
			// 
			// repLogFile
			// 
			this.repLogFile.AutoHeight = false;
			this.repLogFile.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repLogFile.Name = "repLogFile";
			this.repLogFile.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.repLogFile.Validating += new System.ComponentModel.CancelEventHandler(this.repLogFile_Validating);
			this.repLogFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repLogFile_ButtonClick);
			// 
			// crUI
			// 
			this.crUI.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
        this.erLookAndFeel,
        this.erDir,
        this.crAutoRefresh,
				this.erLogFile,
				this.erShowConnectDlg});
			this.crUI.Name = "crUI";
			this.crUI.Properties.Caption = "Common";
			this.crUI.Properties.ImageIndex = 3;
			// 
			// erLookAndFeel
			// 
			this.erLookAndFeel.Name = "erLookAndFeel";
			this.erLookAndFeel.Properties.Caption = "Look and feel";
			this.erLookAndFeel.Properties.FieldName = "LookAndFeel";
			this.erLookAndFeel.Properties.ImageIndex = 8;
			this.erLookAndFeel.Properties.RowEdit = this.repLookAndFeel;
			this.erLookAndFeel.Properties.Value = "Default";
			// 
			// erDir
			// 
			this.erDir.Name = "erDir";
			this.erDir.Properties.Caption = "Default Shared directory";
			this.erDir.Properties.FieldName = "SharedDirectory";
			this.erDir.Properties.RowEdit = this.repSharedDir;
			// 
			// crAutoRefresh
			// 
			this.crAutoRefresh.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
        this.erEnableAutoRefresh,
        this.erRefreshActivityTime});
			this.crAutoRefresh.Name = "crAutoRefresh";
			this.crAutoRefresh.Properties.Caption = "Auto Refresh session activity";
			// 
			// erEnableAutoRefresh
			// 
			this.erEnableAutoRefresh.Name = "erEnableAutoRefresh";
			this.erEnableAutoRefresh.Properties.Caption = "Enable";
			this.erEnableAutoRefresh.Properties.FieldName = "EnableAutoRefresh";
			this.erEnableAutoRefresh.Properties.RowEdit = this.repEnableAutoRefresh;
			this.erEnableAutoRefresh.Properties.Value = true;
			// 
			// erRefreshActivityTime
			// 
			this.erRefreshActivityTime.Name = "erRefreshActivityTime";
			this.erRefreshActivityTime.Properties.Caption = "Verify each N min.";
			this.erRefreshActivityTime.Properties.FieldName = "RefreshActivityTime";
			this.erRefreshActivityTime.Properties.RowEdit = this.repAutoRefresh;
			this.erRefreshActivityTime.Properties.Value = 1;
			// 
			// erLogFile
			// 
			this.erLogFile.Name = "erLogFile";
			this.erLogFile.Properties.Caption = "Log file";
			this.erLogFile.Properties.FieldName = "LogFile";
			this.erLogFile.Properties.RowEdit = this.repLogFile;
			// 
			// crImportExport
			// 
			this.crImportExport.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
        this.editorRow4,
        this.editorRow8,
        this.editorRow9});
			this.crImportExport.Name = "crImportExport";
			this.crImportExport.Properties.Caption = "Import\\Export";
			this.crImportExport.Properties.ImageIndex = 4;
			// 
			// editorRow4
			// 
			this.editorRow4.Name = "editorRow4";
			this.editorRow4.Properties.Caption = "Option1";
			// 
			// editorRow8
			// 
			this.editorRow8.Name = "editorRow8";
			this.editorRow8.Properties.Caption = "Option2";
			// 
			// editorRow9
			// 
			this.editorRow9.Name = "editorRow9";
			this.editorRow9.Properties.Caption = "Option3";
			// 
			// crCaptureReplay
			// 
			this.crCaptureReplay.Name = "crCaptureReplay";
			this.crCaptureReplay.Properties.Caption = "Capture\\Replay";
			// 
			// splitterControl1
			// 
			this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterControl1.Location = new System.Drawing.Point(2, 285);
			this.splitterControl1.Name = "splitterControl1";
			this.splitterControl1.Size = new System.Drawing.Size(446, 6);
			this.splitterControl1.TabIndex = 1;
			this.splitterControl1.TabStop = false;
			// 
			// panelControl3
			// 
			this.panelControl3.Controls.Add(this.meDescription);
			this.panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl3.Location = new System.Drawing.Point(2, 291);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(446, 75);
			this.panelControl3.TabIndex = 0;
			// 
			// meDescription
			// 
			this.meDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.meDescription.Location = new System.Drawing.Point(2, 2);
			this.meDescription.Name = "meDescription";
			this.meDescription.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(245)), ((System.Byte)(241)));
			this.meDescription.Properties.Appearance.Options.UseBackColor = true;
			this.meDescription.Size = new System.Drawing.Size(442, 71);
			this.meDescription.TabIndex = 0;
			// 
			// panelControl4
			// 
			this.panelControl4.Controls.Add(this.btnCancel);
			this.panelControl4.Controls.Add(this.btnOk);
			this.panelControl4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl4.Location = new System.Drawing.Point(0, 368);
			this.panelControl4.Name = "panelControl4";
			this.panelControl4.Size = new System.Drawing.Size(450, 50);
			this.panelControl4.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(370, 15);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(289, 15);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "Ok";
			// 
			// editorRow1
			// 
			this.editorRow1.Name = "editorRow1";
			// 
			// editorRow2
			// 
			this.editorRow2.Name = "editorRow2";
			// 
			// editorRow3
			// 
			this.editorRow3.Name = "editorRow3";
			// 
			// editorRow5
			// 
			this.editorRow5.Name = "editorRow5";
			// 
			// editorRow6
			// 
			this.editorRow6.Name = "editorRow6";
			// 
			// editorRow7
			// 
			this.editorRow7.Name = "editorRow7";
			// 
			// erShowConnectDlg
			// 
			this.erShowConnectDlg.Name = "erShowConnectDlg";
			this.erShowConnectDlg.Properties.Caption = "Show connect dialog on startup";
			this.erShowConnectDlg.Properties.FieldName = "ShowConnectionDlgOnStartup";
			this.erShowConnectDlg.Properties.RowEdit = this.repShowConnectDlg;
			this.erShowConnectDlg.Properties.Value = true;
			// 
			// repShowConnectDlg
			// 
			this.repShowConnectDlg.AutoHeight = false;
			this.repShowConnectDlg.Name = "repShowConnectDlg";
			// 
			// FormOptions
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(450, 418);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelControl4);
			this.MinimizeBox = false;
			this.Name = "FormOptions";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.vgOptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repLookAndFeel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repSharedDir)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repAutoRefresh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repEnableAutoRefresh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repLogFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.meDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			this.panelControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.repShowConnectDlg)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
