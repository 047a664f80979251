/*
 * A status-window control that follows a server-side export while a background thread polls the
 * capture connection every two seconds. Each poll reads the project status rows and the Data Pump
 * export job state under LockedObject. The thread logs each changed state with a time, moves the
 * progress bar, and once the export reaches a final state or the capture is aborted, it raises
 * ExportProgressCompleted and ends. Capture_Options and Capture_ServerInfo must be set before Init
 * and DoStartVerification. All UI updates from the thread go through DoOnUI.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Mouse
{
    /// <summary>
    /// The Export tab of the status window: follows the server-side export of a capture (its status rows and
    /// its Data Pump job), keeps a log of what it saw, and tells when the export has ended.
    /// </summary>
    public class ExportStatusInfo : XtraUserControl
    {
        /// <summary>
        /// Milliseconds between polls; DoStopVerification waits at most twice this long for the
        /// thread to end.
        /// </summary>
        private const int mPollInterval = 2000;

        private LabelControl lblExport;
        private ProgressBarControl pbExport;
        private MemoEdit meLog;
        private readonly object mLockedObject = new object();
        private Thread mVerificationThread;
        /// <summary>
        /// Set from the UI thread and read by the polling thread; volatile so the loop sees a stop
        /// request at its next check.
        /// </summary>
        private volatile bool mAbort;
        /// <summary>
        /// Set true by DoStartVerification and cleared on the UI thread when the end of the export
        /// is reported.
        /// </summary>
        private bool mExporting;

        public event EventHandlerAdv ExportProgressCompleted;

        public ExportStatusInfo()
        {
            InitializeComponent();
        }

        #region Properties
        public ServerInfo Capture_ServerInfo { get; set; }
        public CaptureOptions Capture_Options { get; set; }
        public Config Options { get; set; }
        public object LockedObject { get { return mLockedObject; } }

        public bool Exporting
        {
            get { return mExporting; }
            set { mExporting = value; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// With schemas selected, the label reads like "Export of capture 'CAP1' (schemas A, B)";
        /// otherwise it ends with "(entire database)".
        /// </summary>
        public void Init()
        {
            string scope = Capture_Options.ExportSelectedSchemas
                ? "schemas " + string.Join(", ", Capture_Options.ExportedSchemas.ConvertAll(s => s.Name).ToArray())
                : "entire database";
            lblExport.Text = string.Format("Export of capture '{0}' ({1})", Capture_Options.TraceNamePatters, scope);
            pbExport.Position = 0;
        }

        public void ClearLog()
        {
            meLog.Text = string.Empty;
        }

        /// <summary>
        /// Stopping first means a running poller is either joined or, if it outlives the wait, it
        /// leaves its loop, because mVerificationThread no longer points to it once the new thread
        /// is assigned.
        /// </summary>
        public void DoStartVerification()
        {
            DoStopVerification();
            mAbort = false;
            mExporting = true;
            AddLog("Export verification started.");
            mVerificationThread = new Thread(DoVerification);
            mVerificationThread.IsBackground = true;
            mVerificationThread.Name = "ExportVerification";
            mVerificationThread.Start();
        }

        /// <summary>
        /// Stops following the export.
        /// </summary>
        public void DoStopVerification()
        {
            mAbort = true;
            // The poller never joins itself, which would wait on its own end; clearing the
            // reference afterwards also makes a still-running poller quit at its next check.
            if (mVerificationThread != null && mVerificationThread != Thread.CurrentThread)
                mVerificationThread.Join(mPollInterval * 2);
            mVerificationThread = null;
        }
        #endregion

        #region Verification
        private void DoVerification()
        {
            string lastState = null;
            // The thread runs only while it is the current poller and no stop was asked.
            while (!mAbort && mVerificationThread == Thread.CurrentThread)
            {
                try
                {
                    string exportState;
                    string captureState;
                    int progress;
                    string jobState;
                    // Both connection calls run under the lock exposed as LockedObject, so code
                    // holding the same lock does not use the connection at the same time.
                    lock (mLockedObject)
                    {
                        Hashtable status = Capture_ServerInfo.Connection.GetProjectStatus();
                        exportState = StatusValue(status, "STATUS_EXPORT");
                        captureState = StatusValue(status, "STATUS_CAPTURE");
                        // Param_2 of the export status row is the progress; without that row the
                        // progress is 0.
                        progress = status.ContainsKey("STATUS_EXPORT") ? ((ProjectState)status["STATUS_EXPORT"]).Param_2 : 0;
                        string sql = "SELECT STATE FROM DBA_DATAPUMP_JOBS WHERE OPERATION = 'EXPORT'";
                        // A query with no row or a null value gives "", which the log line shows
                        // as "none".
                        jobState = Convert.ToString(Capture_ServerInfo.Connection.ExecuteScalar(ref sql));
                    }
                    // A stop or restart during the query makes this thread leave without touching
                    // the UI.
                    if (mVerificationThread != Thread.CurrentThread)
                        return;
                    string state = string.Format("Export: {0}; data pump job: {1}; capture: {2}", exportState, jobState == string.Empty ? "none" : jobState, captureState);
                    // Only state changes are logged, so an unchanged export adds no lines between
                    // polls.
                    if (state != lastState)
                    {
                        AddLog(state);
                        lastState = state;
                    }
                    SetProgress(progress);
                    // Example: export COMPLETED with capture ABORTED ends polling and reports
                    // failure; only COMPLETED with a capture that is not aborted counts as
                    // success.
                    if (exportState == "COMPLETED" || exportState == "ABORTED" || exportState == "FAILED" || captureState == "ABORTED")
                    {
                        OnExportCompleted(exportState == "COMPLETED" && captureState != "ABORTED");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // A failed poll is logged and polling goes on after the usual pause.
                    AddLog(ex.Message);
                    PLHelper.HandleException(this, ex, ExceptionInd.Log);
                }
                Thread.Sleep(mPollInterval);
            }
        }

        /// <summary>
        /// A missing status row reads as "NOT STARTED".
        /// </summary>
        private static string StatusValue(Hashtable status, string name)
        {
            return status.ContainsKey(name) ? ((ProjectState)status[name]).Param_1 : "NOT STARTED";
        }

        private void OnExportCompleted(bool succeeded)
        {
            AddLog(succeeded ? "Export completed." : "Export did not complete.");
            DoOnUI(() =>
            {
                mExporting = false;
                if (ExportProgressCompleted != null)
                    ExportProgressCompleted(this, new EventArgsAdv(succeeded));
            });
        }

        private void SetProgress(int progress)
        {
            // Clamps the value to the bar's 0–100 range: 130 shows as 100, and -5 as 0.
            DoOnUI(() => pbExport.Position = Math.Max(0, Math.Min(100, progress)));
        }

        private void AddLog(string text)
        {
            // Each entry is prefixed with the local time, e.g. "14:05:09 Export completed.".
            DoOnUI(() => meLog.Text += string.Format("{0:HH:mm:ss} {1}{2}", DateTime.Now, text, Environment.NewLine));
        }

        /// <summary>
        /// Calls are dropped while the control has no handle or is disposed; BeginInvoke does not
        /// wait, so the poller never blocks on a UI thread that may be waiting in
        /// DoStopVerification's Join.
        /// </summary>
        private void DoOnUI(MethodInvoker action)
        {
            if (!IsHandleCreated || IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
        #endregion

        /// <summary>
        /// Controls are added in reverse order, so docking puts the label at the top, the progress
        /// bar under it and the log in the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblExport = new LabelControl();
            this.pbExport = new ProgressBarControl();
            this.meLog = new MemoEdit();
            this.SuspendLayout();
            this.lblExport.Dock = DockStyle.Top;
            this.lblExport.Text = "No export";
            this.pbExport.Dock = DockStyle.Top;
            this.pbExport.Height = 18;
            this.pbExport.Properties.Maximum = 100;
            this.meLog.Dock = DockStyle.Fill;
            this.meLog.Properties.ReadOnly = true;
            this.Controls.Add(this.meLog);
            this.Controls.Add(this.pbExport);
            this.Controls.Add(this.lblExport);
            this.Name = "ExportStatusInfo";
            this.ResumeLayout(false);
        }
    }
}
