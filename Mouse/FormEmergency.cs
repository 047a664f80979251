/*
 * Offers three repair actions against the server of Connection, one per tab: run the capture
 * package's full cleanup procedure, kill the session of an export that is still running, and set
 * diagnostic_dest back to a directory taken from the history list. The caller sets the properties
 * and then calls Init, which binds History to the grid and picks the opening tab. Each action goes
 * through Execute, which reports any error and returns false, so a success message appears only
 * after the command has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Devart.Data.Oracle;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace Mouse
{
    /// <summary>
    /// Cleans up what a capture left on the server: its trace activity, an export still running,
    /// and the diagnostic directory Mouse moved (the history PumpHistoryList keeps).
    /// </summary>
    public class FormEmergency : XtraForm
    {
        private XtraTabControl tcEmergency;
        private XtraTabPage tpTrace;
        private XtraTabPage tpExport;
        private XtraTabPage tpDir;
        private LabelControl lblTrace;
        private SimpleButton btnCleanup;
        private LabelControl lblExport;
        private SimpleButton btnStopExport;
        private GridControl gcHistory;
        private GridView gvHistory;
        private SimpleButton btnRestoreDir;
        private SimpleButton btnClose;
        /// <summary>
        /// Starts as a new connection so the field is not null before a caller sets Connection.
        /// </summary>
        private MouseConnection mConnection = new MouseConnection();

        public FormEmergency()
        {
            InitializeComponent();
        }

        #region Properties
        public PumpHistoryList HistoryList { get; set; }
        /// <summary>
        /// Rows shown on the diagnostic directory tab. After a successful restore it is replaced
        /// with a fresh list from HistoryList.
        /// </summary>
        public List<PumpHistory> History { get; set; }
        public EmergencyDefaultPageInd DefaultShownPage { get; set; }

        public MouseConnection Connection
        {
            get { return mConnection; }
            set { mConnection = value; }
        }
        #endregion

        public void Init()
        {
            gcHistory.DataSource = History;
            // Any value other than Trace or Export opens the diagnostic directory tab.
            switch (DefaultShownPage)
            {
                case EmergencyDefaultPageInd.Trace: tcEmergency.SelectedTabPage = tpTrace; break;
                case EmergencyDefaultPageInd.Export: tcEmergency.SelectedTabPage = tpExport; break;
                default: tcEmergency.SelectedTabPage = tpDir; break;
            }
        }

        #region Events
        private void btnCleanup_Click(object sender, EventArgs e)
        {
            OracleCommand command = new OracleCommand("QUEST_BMF_CAPTURE.FULL_CLEANUP");
            command.CommandType = CommandType.StoredProcedure;
            if (Execute(new List<OracleCommand> { command }))
                XtraMessageBox.Show(this, "Trace activity was cleaned up.", "Cleanup", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnStopExport_Click(object sender, EventArgs e)
        {
            int sid;
            int serial;
            try
            {
                // The sid and serial are used only when this returns true. A failed lookup is
                // reported, and no session is killed.
                if (!mConnection.IsExportInProgressAlready(out sid, out serial))
                {
                    XtraMessageBox.Show(this, "There is no export running.", "Stop export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog, ExceptionStyleInd.MesssageForORA);
                return;
            }
            // The session is addressed as 'sid,serial'. For example, sid 42 and serial 1234 give
            // ALTER SYSTEM KILL SESSION '42,1234'.
            if (Execute(new List<OracleCommand> { new OracleCommand(string.Format("ALTER SYSTEM KILL SESSION '{0},{1}'", sid, serial)) }))
                XtraMessageBox.Show(this, string.Format("The export session SID = {0}, SERIAL# = {1} was stopped.", sid, serial), "Stop export", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnRestoreDir_Click(object sender, EventArgs e)
        {
            // Nothing happens when no grid row has focus.
            PumpHistory item = gvHistory.GetFocusedRow() as PumpHistory;
            if (item == null)
                return;
            // Doubling each single quote keeps the path inside one SQL string literal. For
            // example, a'b becomes a''b.
            OracleCommand command = new OracleCommand(string.Format("ALTER SYSTEM SET diagnostic_dest = '{0}'", item.DumpDirectory.Replace("'", "''")));
            if (Execute(new List<OracleCommand> { command }))
            {
                // After a successful change, the history is updated, and both the History property
                // and the grid are given the same new list.
                HistoryList.UpdateFileHistory();
                gcHistory.DataSource = History = HistoryList.GetEmergencyCallHistory();
                XtraMessageBox.Show(this, "diagnostic_dest is " + item.DumpDirectory, "Diagnostic directory", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs all the given commands on mConnection in one call. Any exception is shown and
        /// logged, and false tells the caller to skip its success message.
        /// </summary>
        private bool Execute(List<OracleCommand> commands)
        {
            try
            {
                mConnection.ExecuteCommands(commands);
                return true;
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog, ExceptionStyleInd.MesssageForORA);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Shared layout for every button on this form: a fixed size of 120 by 23 at the given
        /// position, with the handler attached.
        /// </summary>
        private static SimpleButton NewButton(string text, int x, int y, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            button.Text = text;
            button.Location = new Point(x, y);
            button.Size = new Size(120, 23);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Each explanation label sits at the same spot on its tab page and is 440 by 60, leaving
        /// room for the button placed at y = 76.
        /// </summary>
        private static LabelControl NewLabel(string text)
        {
            LabelControl label = new LabelControl();
            label.Location = new Point(8, 8);
            label.Size = new Size(440, 60);
            label.Text = text;
            return label;
        }

        private void InitializeComponent()
        {
            this.tcEmergency = new XtraTabControl();
            this.tpTrace = new XtraTabPage();
            this.tpExport = new XtraTabPage();
            this.tpDir = new XtraTabPage();
            this.gcHistory = new GridControl();
            this.gvHistory = new GridView();
            this.gcHistory.MainView = this.gvHistory;
            this.gvHistory.OptionsBehavior.Editable = false;
            this.gvHistory.OptionsView.ShowGroupPanel = false;
            this.SuspendLayout();
            this.lblTrace = NewLabel("A capture left trace activity on the server:" + Environment.NewLine + "its triggers, trace settings or FGA policies." + Environment.NewLine + "Clean up removes them with the capture package.");
            this.btnCleanup = NewButton("Clean up", 8, 76, this.btnCleanup_Click);
            this.tpTrace.Text = "Trace";
            this.tpTrace.Controls.AddRange(new Control[] { this.lblTrace, this.btnCleanup });
            this.lblExport = NewLabel("An export of the connected user is still running on the server." + Environment.NewLine + "Stop export ends its session.");
            this.btnStopExport = NewButton("Stop export", 8, 76, this.btnStopExport_Click);
            this.tpExport.Text = "Export";
            this.tpExport.Controls.AddRange(new Control[] { this.lblExport, this.btnStopExport });
            this.gcHistory.Location = new Point(8, 8);
            this.gcHistory.Size = new Size(440, 170);
            this.btnRestoreDir = NewButton("Restore directory", 8, 186, this.btnRestoreDir_Click);
            this.tpDir.Text = "Diagnostic directory";
            this.tpDir.Controls.AddRange(new Control[] { this.gcHistory, this.btnRestoreDir });
            this.tcEmergency.Location = new Point(8, 8);
            this.tcEmergency.Size = new Size(464, 246);
            this.tcEmergency.TabPages.AddRange(new XtraTabPage[] { this.tpTrace, this.tpExport, this.tpDir });
            this.btnClose = NewButton("Close", 352, 262, delegate { Close(); });
            this.ClientSize = new Size(480, 294);
            this.Controls.AddRange(new Control[] { this.tcEmergency, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Emergency";
            this.ResumeLayout(false);
        }
    }
}
