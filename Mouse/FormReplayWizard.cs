#pragma warning disable 1591

#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO;

using Devart.Data.Oracle;

using DevExpress.XtraCharts;

using DevExpress.XtraEditors.Controls;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

#endregion

namespace Mouse
{
    /// <summary>
    /// Class that represents wizard window.
    /// </summary>
    public partial class FormReplayWizard : DevExpress.XtraEditors.XtraForm
    {
        #region Private members
        /// <summary>
        /// Replay target server. Its Connection.ConnInfo is cloned for every replay and validation
        /// login, and its database name and version feed the summary page.
        /// </summary>
        private ServerInfo mReplayServerInfo;
        /// <summary>
        /// Program settings. Only ConnectPara is read, to prefill the connect page when the replay
        /// connection has no login yet.
        /// </summary>
        private Config mOptions;
        /// <summary>
        /// Options saved with the project: shared directories, statistics flags, the trace file
        /// list and the user matrix. The grids bind directly to these lists, so edits in the grids
        /// change the options in place.
        /// </summary>
        private ReplayOptions mReplayOptions;
        /// <summary>
        /// Options of the capture being replayed. They supply the fallback server directory, the
        /// import pattern and the initial user list.
        /// </summary>
        private CaptureOptions mCaptureOptions;
        /// <summary>
        /// Worker thread for either trace analysis or matrix validation. One field serves both, so
        /// DoStop aborts and FormClosing waits on whichever was started last.
        /// </summary>
        private Thread m_WorkerThread;
        /// <summary>
        /// Thread that launches the per-chain replay threads. DoScheduledReplay joins it before
        /// polling for completion.
        /// </summary>
        private Thread m_DispatcherThread;
        /// <summary>
        /// Cooperative stop flag polled by the analysis and validation loops. DoStop sets it and
        /// the completion handler clears it. Replay uses mReplayProgress.StopRequested instead.
        /// </summary>
        private bool mStopRequested;
        /// <summary>
        /// Heads of the trace file chains built by LinkTraceFileChains. It stays null until an
        /// analysis has linked the files, which blocks leaving the traces page and makes a
        /// scheduled replay return early.
        /// </summary>
        private List<TraceFileItem> mRootTraceFiles;
        /// <summary>
        /// Only the connect page's ConnectPassed event sets this. SelectedPageChanging reads it to
        /// decide whether the connect page may be left.
        /// </summary>
        private bool mConnectPassed;
        /// <summary>
        /// Parser state shared by successive ParseChunk calls: the top-level cursors currently
        /// open, keyed by cursor number, and the latest bind values of each. It is cleared per root
        /// chain, not per file, so a continuation file can still see cursors its parent file
        /// opened.
        /// </summary>
        private TraceActiveItem mActiveItem = new TraceActiveItem();
        /// <summary>
        /// Progress shared across threads. Replay threads write the current tim position and error
        /// messages; the UI timer reads the derived periods and positions.
        /// </summary>
        private ReplayDetails mReplayProgress = new ReplayDetails();
        /// <summary>
        /// UI timer. Once the dispatcher has launched the replay threads, each tick triggers
        /// DoRefreshReplay. Its Interval is not set here, so the WinForms default applies.
        /// </summary>
        private System.Windows.Forms.Timer m_RefreshSessions = new System.Windows.Forms.Timer();
        #endregion

        #region Public members
         /// <summary>
        /// Creates the wizard form.
        /// </summary>
        public FormReplayWizard()
        {
            // Only builds the designer controls. InitWizardPages must run afterwards, once the
            // option properties are assigned, because restoring the controls reads them.
            InitializeComponent();
        }
        /// <summary>
        /// Event is fired when thread, that invalidates logins of captured user, compeletes.
        /// </summary>
        private event EventHandler ValidationCompleted;

        /// <summary>
        /// Replay options. Must be assigned before InitWizardPages or DoScheduledReplay, since both
        /// dereference them when restoring the controls.
        /// </summary>
        public ReplayOptions Replay_Options
        {
            get { return mReplayOptions; }
            set { mReplayOptions = value; }
        }
        /// <summary>
        /// Get or sets capture options.
        /// </summary>
        public CaptureOptions Capture_Options
        {
            get { return mCaptureOptions; }
            set { mCaptureOptions = value; }
        }
        /// <summary>
        /// Get or sets server info.
        /// </summary>
        public ServerInfo Replay_ServerInfo
        {
            get { return mReplayServerInfo; }
            set { mReplayServerInfo = value; }
        }
        /// <summary>
        /// Get or sets the options.
        /// </summary>
        public Config Options
        {
            get { return mOptions; }
            set { mOptions = value; }
        }
        /// <summary>
        /// Inits wizard pages.
        /// </summary>
        public void InitWizardPages()
        {
            // Fills the controls and binds the grids to the option lists before any handler can
            // fire on page changes.
            RestoreReplayOptionsFromProject();

            // Analysis and validation both raise this single event when they end, so one handler
            // re-enables the controls of both pages.
            ValidationCompleted += FormReplayWizard_ValidationCompleted;

            // The handlers are attached here rather than in the constructor, so each call of this
            // method adds another subscription; it is meant to run once per form.
            m_RefreshSessions.Tick += new EventHandler(m_RefreshSessions_Tick);

            mStopRequested = false;

            // Connect page setup comes last because it reads mReplayServerInfo and mOptions, which
            // the caller must have set.
            DoInitConnectPage();
        }
        /// <summary>
        /// Restores all parameters from project file.
        /// </summary>
        private void RestoreReplayOptionsFromProject()
        {
            beClientDir.Text = Replay_Options.ClientPathToSharedDir;

            // An empty replay server directory falls back to the capture's, so the first replay of
            // a project inherits the capture setting.
            if (string.IsNullOrEmpty(Replay_Options.ServerPathToSharedDir))
            {
                beServerDir.Text = Capture_Options.ServerPathToSharedDir;
            }
            else
            {
                beServerDir.Text = Replay_Options.ServerPathToSharedDir;
            }

            // The pattern is overwritten only when the capture carries one; otherwise teImportFile
            // keeps its resource text.
            if (!string.IsNullOrEmpty(Capture_Options.TraceNamePatters))
            {
                teImportFile.Text = Capture_Options.TraceNamePatters;
            }

            // Setting these raises ceStatsPack_CheckedChanged, which enables the password box and
            // the server directory to match.
            ceAWR.Checked = mReplayOptions.StatisticsAWR;
            ceStatsPack.Checked = mReplayOptions.StatisticsStatsPack;

            // The trace grid is bound to the very list that DoListTraceFiles later fills, so rows
            // appear there without rebinding.
            gcTraces.DataSource = mReplayOptions.Tracing.Traces;

            // On the first replay of a project the matrix starts as clones of the capture users,
            // so edits here leave the capture options unchanged. For example, 3 capture users and
            // 0 replay users give 3 cloned rows; a saved non-empty matrix is kept as is.
            if (mReplayOptions.Users.Count == 0)
            {
                foreach (UserMatrix um in mCaptureOptions.Users)
                    mReplayOptions.Users.Add((UserMatrix)um.Clone());
                userMatrixBindingSource.DataSource = mReplayOptions.Users;
            }
            else
            {
                userMatrixBindingSource.DataSource = mReplayOptions.Users;
            }
        }
        /// <summary>
        /// Allows to copy from GUI to replay options.
        /// </summary>
        /// <param name="rOptions">Object, that holds options</param>
        public void CopyFromGUIToReplayOptions(ReplayOptions rOptions)
        {
            // Copies the current page values out to rOptions. ProjectName receives the pattern
            // text, which DoScheduledReplay later puts back into teImportFile.
            rOptions.ClientPathToSharedDir = beClientDir.Text;
            rOptions.ServerPathToSharedDir = beServerDir.Text;
            rOptions.ProjectName = teImportFile.Text;
            rOptions.StatisticsAWR = ceAWR.Checked;
            rOptions.StatisticsStatsPack = ceStatsPack.Checked;
            // The StatsPack password comes from teReportCommand, whose PasswordChar masks it on
            // screen.
            rOptions.StatsPackPassword = teReportCommand.Text;
            // The users are snapshotted into a new list before rOptions.Users is cleared. Without
            // the snapshot, passing mReplayOptions itself as rOptions would clear the list being
            // copied and lose every user.
            List<UserMatrix> users = new List<UserMatrix>(mReplayOptions.Users);
            rOptions.Users.Clear();
            foreach (UserMatrix um in users)
            {
                rOptions.Users.Add((UserMatrix)um.Clone());
            }
        }
        #endregion

        #region Scheduled replay
        /// <summary>
        /// Finds and analyzes the trace files of the replay options and replays them, without showing the wizard.
        /// Returns when every replayed session has completed.
        /// </summary>
        internal void DoScheduledReplay()
        {
            // The worker threads report to the form through BeginInvoke.
            CreateHandle();

            // Restores the controls, then lets the saved ProjectName override the capture pattern,
            // so the scheduled run selects the same files the user last chose.
            RestoreReplayOptionsFromProject();
            if (!string.IsNullOrEmpty(mReplayOptions.ProjectName))
                teImportFile.Text = mReplayOptions.ProjectName;
            // Scans the client directory and selects files by pattern; this only scans when the
            // trace list is still empty.
            DoListTraceFiles();

            // Analysis runs on a worker thread as it does in the wizard, but is joined at once so
            // this call stays synchronous. Its BeginInvoke posts just queue up for this thread's
            // message loop.
            m_WorkerThread = new Thread(new ThreadStart(DoAnalyzeTrace));
            m_WorkerThread.IsBackground = true;
            m_WorkerThread.Name = "DoAnalyzeTrace";
            m_WorkerThread.Start();
            m_WorkerThread.Join();

            // Null here means the analysis ended before linking the chains, so there is nothing to
            // replay.
            if (mRootTraceFiles == null)
                return;

            // Assigns connections, then starts the dispatcher thread that launches one thread per
            // chain.
            DoStartReplay();
            // The dispatcher returns once every chain thread has started. Completion is then
            // polled every 100 ms per root; roots without any selected file were already flagged
            // complete by the dispatcher.
            m_DispatcherThread.Join();
            foreach (TraceFileItem traceFile in mRootTraceFiles)
            {
                while (!traceFile.ReplayCompleted)
                    Thread.Sleep(100);
            }
        }
        #endregion

        #region Wizard page interactions
        private void wcReplay_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            // Shows the one-based step, e.g. "Step 3 of 7" on the traces page.
            Text = String.Format("Replay Scenario Wizard (Step {0} of {1})", wcReplay.SelectedPageIndex + 1, wcReplay.Pages.Count);
            // The Next caption is reset on every change because only the submit page renames it.
            wcReplay.NextText = "&Next >";

            switch (wcReplay.SelectedPage.Name)
            {
                case "wpConnect":
                    {
                        // Returning to the connect page requires a new successful connect before
                        // Next works again.
                        mConnectPassed = false;
                        break;
                    }
                case "wpShared":
                    {
                        // Going back to the shared page discards the trace list and chains, since
                        // the client directory may change. The now empty list makes
                        // DoListTraceFiles rescan later.
                        if (e.Direction == DevExpress.XtraWizard.Direction.Backward)
                        {
                            mReplayOptions.Tracing.Traces.Clear();
                            mRootTraceFiles = null;
                        }
                        // Forces the client directory check as soon as the page is shown.
                        DoValidateClientDir();
                        break;
                    }
                case "wpTraces":
                    {
                        // Lists files only when the list is empty, so selections survive moving
                        // back and forth between later pages.
                        DoListTraceFiles();
                        break;
                    }
                case "wpMatrix":
                    {
                        // Builds user rows only when the matrix is empty.
                        DoFillUserMatrix();
                        break;
                    }
                case "wpSubmit":
                    {
                        FillSummary();
                        wcReplay.NextText = "&Submit";
                        break;
                    }
                case "wpReplay":
                    {
                        // Replay starts only on arriving forward from the submit page; returning
                        // from the finish page does not start it again.
                        if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
                        {
                            DoStartReplay();
                        }
                        break;
                    }

                case "wpFinish":
                    {
                        break;
                    }
            }
        }
        /// <summary>
        /// Replay wizard invalidation.
        /// </summary>
        private void DoStartReplay()
        {
            // Clears the messages of an earlier run; the messages grid is bound to this same list.
            mReplayProgress.ReplayMessageList.Clear();

            mReplayProgress.StartedReplay = DateTime.Now;
            // The progress position starts at the TimStart that the analysis computed.
            mReplayProgress.TimCurrentPosition = mReplayProgress.TimStart;
            mReplayProgress.StopRequested = false;
            // The stop button stays disabled until the first refresh tick reports the replay as in
            // progress.
            btnStopRequested.Enabled = false;
            lblReplayingState.Text = "Initializing";
            gcMessages.DataSource = mReplayProgress.ReplayMessageList;

            // Must run before the dispatcher starts, because it gives each selected file the
            // Connection that the replay threads use.
            PrepareBeforeReplaying();

            m_DispatcherThread = new Thread(new ThreadStart(DoStartDispatcher));
            m_DispatcherThread.IsBackground = true;
            m_DispatcherThread.Name = "DoStartDispatcher";
            m_DispatcherThread.Start();
        }
        /// <summary>
        /// Main method that invalidates replay order operations.
        /// </summary>
        private void DoStartDispatcher()
        {
            try
            {
                // Handles each root chain in turn.
                foreach (TraceFileItem traceFile in mRootTraceFiles)
                {
                    // Walks past unselected files to the first selected one. A chain with nothing
                    // selected is flagged complete at once so the completion checks do not wait on
                    // it. For example, chain A (unselected) to B (selected) finds B, and a thread
                    // starts with A.
                    TraceFileItem selectedItem = traceFile;
                    while (selectedItem != null && !selectedItem.Selected)
                        selectedItem = selectedItem.Child;
                    traceFile.ReplayCompleted = selectedItem == null;
                    if (selectedItem != null)
                    {
                        Thread th = new Thread(new ParameterizedThreadStart(DoReplayTraceFile));
                        // The thread receives the root, not the selected file; it walks down again
                        // itself and marks the root complete when done.
                        th.Start(traceFile);
                    }
                }

                // The WinForms timer must be started on the UI thread, and only after every chain
                // thread has been launched.
                this.BeginInvoke
                (
                    new ThreadStart(
                        delegate
                        {
                            m_RefreshSessions.Enabled = true;
                            m_RefreshSessions.Start();
                        }
                    )
                );
            }
            catch (ThreadAbortException exception)
            {
                // Reports a failure to launch threads with a message and a log entry; threads
                // already started keep running.
                PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
            }
        }
        /// <summary>
        /// Starts each file item replay in a separate thread.
        /// </summary>
        /// <param name="data">File item.</param>
        private void DoReplayTraceFile(object data)
        {
            // The data argument is the root of a chain.
            TraceFileItem traceFile = (TraceFileItem)data;
            // Finds the first selected file. The dispatcher only starts threads for chains that
            // have one, so the null return is a guard.
            while (traceFile != null && !traceFile.Selected)
                traceFile = traceFile.Child;
            if (traceFile == null)
                return;
            // All files of a chain share this one MouseConnection (see PrepareBeforeReplaying), so
            // a single disconnect at the end covers the whole chain.
            MouseConnection connection = traceFile.Connection;
            
            // Delays the chain so it starts at its captured offset; a chain whose first chunk came
            // 2.5 s after the earliest chunk overall waits 2500 ms.
            Thread.Sleep(traceFile.InitialDelay);
            
            // The finally block marks the root item complete, not the current file, because
            // DoRefreshReplay and DoScheduledReplay poll only roots; it also closes the chain's
            // connection.
            try
            {
                do
                {
                    // Unselected files in the middle of a chain are passed over, but the walk
                    // continues to their children.
                    if (traceFile.Selected)
                    {
                        foreach (TraceItem chunk in traceFile.TraceChunks)
                        {
                            // Stop is checked before each chunk; the return still runs the finally
                            // block, so the root is marked complete and disconnected.
                            if (mReplayProgress.StopRequested)
                                return;

                            // WaitTime comes from PrepareWaitTime and reproduces the captured gap
                            // before this chunk.
                            Thread.Sleep(chunk.WaitTime);
                            // ProcessChunk catches errors per statement, so one failing statement
                            // does not end the chain.
                            ProcessChunk(chunk, traceFile.Connection);
                        }
                    }
                    traceFile = traceFile.Child;
                } while (traceFile != null);
            }
            catch (ThreadAbortException exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
                // An abort is recorded as a replay message under the chain's login, as well as
                // logged.
                mReplayProgress.ReplayMessageList.Add
                    (GetReplayMessage(exception, traceFile == null ? "" : traceFile.Connection.ConnInfo.Login));
            }
            catch (Exception exception)
            {
                // Any other error is shown and logged, and the chain stops.
                PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
                return;
            }
            finally
            {
                ((TraceFileItem)data).ReplayCompleted = true;
                connection.Disconnect();
            }
        }
        /// <summary>
        /// Handles request to stop replay order.
        /// </summary>
        private void btnStopRequested_Click(object sender, EventArgs e)
        {
            // Replay threads read this flag before each chunk, so a thread already sleeping ends
            // its sleep and runs that one chunk before it stops.
            mReplayProgress.StopRequested = true;
        }
        /// <summary>
        /// Represents generic method to convert exception to replay message.
        /// </summary>
        /// <param name="exception">Exception thrown during replaying</param>
        /// <param name="user">Username, that invoked exception</param>
        /// <returns>Replay messgae represents</returns>
        private ReplayMessage GetReplayMessage(Exception exception, string user)
        {
            // OracleCode is the first "ORA-" followed by digits found in the message, ignoring
            // case; e.g. "ORA-12345: some text" gives "ORA-12345", and a message without one gives
            // an empty string.
            return new ReplayMessage() 
                { 
                    OracleCode = Regex.Match(exception.Message, @"ORA-\d+", RegexOptions.IgnoreCase).Value,
                    Message = exception.Message,
                    User = user,
                    Date = DateTime.Now
                };
        }
        /// <summary>
        /// Represents trace chunk to SQL, Bind, Close statements to be executed.
        /// </summary>
        /// <param name="chunk">Trace item that holds information about trace chunk.</param>
        /// <param name="mc">Connection the chunk is executed on.</param>
        private void ProcessChunk(TraceItem chunk, MouseConnection mc)
        {
            // Builds a fresh command for each chunk, disposed in the finally block.
            OracleCommand cmd = new OracleCommand();
            cmd.CommandText = chunk.SQL;
            // Each statement may run for at most 60 seconds.
            cmd.CommandTimeout = 60;
            cmd.Connection = mc.Connection;
            if (chunk.Binds != null)
            {
                foreach (TraceBind tb in chunk.Binds)
                {
                    // Binds are added positionally with empty names, in trace order, as the
                    // unquoted strings read from the trace.
                    cmd.Parameters.Add(new OracleParameter(String.Empty, Unquote(tb.Value)));
                }
            }
            try
            {
                // The chain's connection is opened on its first chunk and reused by the later
                // ones.
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();
                
                // Parse chunks only advance the progress position; only exec chunks are executed.
                if (!chunk.IsParseStatement)
                    cmd.ExecuteNonQuery();
                
                // Progress advances only when no exception was thrown.
                mReplayProgress.TimCurrentPosition = chunk.Tim;
            }
            catch (ThreadAbortException exception)
            {
                // Each failure is recorded with the connection's user id and logged without a
                // message box, so the replay goes on.
                mReplayProgress.ReplayMessageList.Add(GetReplayMessage(exception, mc.Connection.UserId));
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
            }
            catch (Exception exception)
            {
                mReplayProgress.ReplayMessageList.Add(GetReplayMessage(exception, mc.Connection.UserId));
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
            }
            finally
            {
                cmd.Dispose();
            }
        }
        /// <summary>
        /// Call to make out string without quotes.
        /// </summary>
        /// <param name="value">Value that may be enclosed in double quotes.</param>
        /// <returns>Value without the enclosing quotes.</returns>
        private string Unquote(string value)
        {
            // Strips one pair of enclosing double quotes: "\"abc\"" becomes "abc". The length must
            // exceed 2, so a bare pair of quotes or a single quote character comes back unchanged.
            if (!string.IsNullOrEmpty(value) && value.StartsWith("\"") && value.EndsWith("\"") && value.Length > 2)
                return value.Substring(1, value.Length - 2);
            return value;
        }
        /// <summary>
        /// Handles tick of timer, that allows to show state of replay operation.
        /// </summary>
        private void m_RefreshSessions_Tick(object sender, EventArgs e)
        {
            // The tick already runs on the UI thread; BeginInvoke defers the refresh to a later
            // message, and the handle check skips ticks once the form has no handle.
            if (IsHandleCreated) this.BeginInvoke(new ThreadStart(DoRefreshReplay));
        }
        /// <summary>
        /// Represents method for defence of UI that is refreshed right after timer tricks.
        /// </summary>
        private void DoRefreshReplay()
        {
            // The replay counts as finished only when every root is complete.
            Boolean bIsCompleted = true;
            foreach (TraceFileItem traceFile in mRootTraceFiles)
            {
                if (!traceFile.ReplayCompleted)
                {
                    bIsCompleted = false;
                    break;
                }
            }
            if (bIsCompleted)
            {
                // Final state: the timer stops and the text fields keep the values of the last
                // in-progress tick.
                PrepareFinishedReplayGUI();
                return;
            }
            PrepareRefreshedReplayGUI();
        }
        /// <summary>
        /// Prepares replay GUI.
        /// </summary>
        private void PrepareFinishedReplayGUI()
        {
            // Stops polling first so no further refresh overwrites the final state.
            m_RefreshSessions.Stop();
            btnStopRequested.Enabled = false;
            // StopRequested tells a stopped replay from one that ran to the end.
            if (mReplayProgress.StopRequested)
            {
                lblReplayingState.Text = "Stopped";
            }
            else
            {
                lblReplayingState.Text = "Finished";
            }
        }
        /// <summary>
        /// Prepares replay GUI.
        /// </summary>
        private void PrepareRefreshedReplayGUI()
        {
            // Shows the database of the wizard connection, not of each chain's login.
            teReplayedDB.Text = Replay_ServerInfo.Connection.ConnInfo.Database;
            lblReplayingState.Text = "In progress";
            btnStopRequested.Enabled = true;
            teElapsedTime.Text = mReplayProgress.ElapsedPeriod;
            teTimeLeft.Text = mReplayProgress.TimeLeftPeriod;
            teCapturePeriod.Text = mReplayProgress.CapturePeriod;
            // Range and position come from values ReplayDetails derives from TimStart, TimEnd and
            // the current tim.
            progReplaying.Properties.Minimum = mReplayProgress.MinPosition;
            progReplaying.Properties.Maximum = mReplayProgress.MaxPosition;
            progReplaying.Position = mReplayProgress.CurrentPosition;
            // Re-reads the message list that replay threads append to, once per tick.
            gcMessages.RefreshDataSource();
            gcConnections.RefreshDataSource();
        }
        /// <summary>
        /// Prepares before replaying.
        /// </summary>
        private void PrepareBeforeReplaying()
        {
            MouseConnection mc;

            foreach(TraceFileItem rootFile in mRootTraceFiles)
            {
                TraceFileItem traceFile = rootFile;

                // One new connection per root chain, shared by every selected file in it.
                mc = new MouseConnection();
                do
                {
                    if (traceFile.Selected)
                    {
                        traceFile.Connection = mc;
                        // ConnInfo is reassigned for each selected file, so the last selected file
                        // of a chain decides the login. For example, with A (uid 5) and B (uid 7)
                        // both selected, the chain logs in as the user mapped to 7.
                        mc.ConnInfo = GetUserInfo(traceFile);
                    }
                    traceFile = traceFile.Child;
                } while (traceFile != null);
            }
        }
        /// <summary>
        /// Gets user info, according to chunk item.
        /// </summary>
        /// <param name="item">Trace item file.</param>
        /// <returns>ConnectParams with username/password filled in, if possible.</returns>
        private ConnectParams GetUserInfo(TraceFileItem item)
        {
            // Matches the UID of the file's first chunk against the matrix Uid; the first matching
            // row wins. Its name and password replace those in a clone of the wizard connection
            // settings. Without a match, or without chunks, the file replays under the wizard's
            // own login.
            foreach (UserMatrix userItem in mReplayOptions.Users)
            {
                if (item.TraceChunks != null && item.TraceChunks.Count > 0 && item.TraceChunks[0].UID == userItem.Uid)
                {
                    ConnectParams cp = (ConnectParams) mReplayServerInfo.Connection.ConnInfo.Clone();

                    cp.Login = userItem.User_Name;
                    cp.Password = userItem.Password;

                    return cp; 
                }
            }
            return (ConnectParams)mReplayServerInfo.Connection.ConnInfo.Clone();
        }
        /// <summary>
        /// Prepares trace file selection page.
        /// </summary>
        private void DoListTraceFiles()
        {
            // An existing list is kept; a rescan happens only after going back to the shared page
            // clears it.
            if (Replay_Options.Tracing.Traces.Count > 0)
                return;

            // A missing directory leaves the list empty without a message.
            if (!Directory.Exists(beClientDir.Text))
                return;

            try
            {
                // Searches subfolders too, for every *.trc file.
                string[] files = Directory.GetFiles(beClientDir.Text, "*.trc", SearchOption.AllDirectories);

                foreach (String file in files)
                {
                    // Each file is opened read-only and closed right after its header is read.
                    FileStream fs = File.Open(file, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                    StringBuilder header = new StringBuilder();
                    try
                    {
                        StreamReader sr = new StreamReader(fs);
                        try
                        {
                            String line = sr.ReadLine();
                            // The header is every line before the first line starting with eleven
                            // '=' characters, or the whole file if there is none.
                            // TraceFileItem.ParseHeader reads the trace details from it.
                            while (line != null && !line.StartsWith("==========="))
                            {
                                header.AppendLine(line);
                                line = sr.ReadLine();
                            }
                        }
                        finally
                        {
                            sr.Close();
                        }
                    }
                    finally
                    {
                        fs.Close();
                    }
                    // Adds the item to the option list, preselected by pattern.
                    AddTraceFile(header, file);
                }
                // Rebinds and refreshes the grid so the new rows show.
                gcTraces.DataSource = Replay_Options.Tracing.Traces;
                gcTraces.RefreshDataSource();
            }
            catch (Exception ex)
            {
                // Any exception ends the scan; files already added stay in the list.
                PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
            }
        }
        /// <summary>
        /// Handles custom drawing of all cells.
        /// Made to draw field with different colors, according to value.
        /// </summary>
        private void gvTraces_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Rows the user has highlighted keep the grid's selection look. Other rows show their
            // Selected flag by color: MistyRose for unchecked, AliceBlue for checked.
            if (this.gvTraces.IsDataRow(e.RowHandle) && !this.gvTraces.IsRowSelected(e.RowHandle))
            {
                TraceFileItem traceFile = (TraceFileItem)this.gvTraces.GetRow(e.RowHandle);
                if (traceFile.Selected == false)
                {
                    e.Appearance.BackColor = Color.MistyRose;
                }
                else
                {
                    e.Appearance.BackColor = Color.AliceBlue;
                }
                e.Appearance.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// Prepares trace item file.
        /// </summary>
        private void AddTraceFile(StringBuilder header, string file)
        {
            TraceFileItem tfi = new TraceFileItem();
            tfi.TraceFile = file;
            // A case-insensitive substring test on the full path. An empty pattern selects every
            // file, since every string contains "". For example, pattern "ora_12" selects
            // "C:\t\X_ORA_123.trc". SelectByPattern tests FileName instead of the full path.
            if (file.ToUpper().Contains(teImportFile.Text.ToUpper()))
            {
                tfi.Selected = true;
            }
            // Parses the header collected by DoListTraceFiles into the item's fields.
            tfi.ParseHeader(header);
            Replay_Options.Tracing.Traces.Add(tfi);
        }
        /// <summary>
        /// Checks file patterns.
        /// </summary>
        private void SelectByPattern()
        {
            foreach (TraceFileItem traceFile in Replay_Options.Tracing.Traces)
            {
                // Overwrites every Selected flag, so boxes checked or cleared by hand are reset to
                // the pattern result.
                traceFile.Selected = traceFile.FileName.ToUpper().Contains(teImportFile.Text.ToUpper());
            }
        } 
        /// <summary>
        /// Needed to prevent step forward when data is not submitted.
        /// </summary>
        private void wcReplay_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            // Decides by the page being left.
            switch (e.PrevPage.Name)
            {
                case "wpConnect":
                    // Moving forward from the connect page.
                    if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
                    {
                        if (!mConnectPassed)
                        {
                            // The first Next does not move on: it disables Next and Cancel and
                            // starts the connect, and the Cancel below keeps the page.
                            // ConnectPassed then sets the flag and calls SetNextPage, which passes
                            // through here again and now succeeds; CompletedVerification
                            // re-enables the buttons.
                            wpConnect.AllowNext = false;
                            wpConnect.AllowCancel = false;
                            connectTNSPage2.DoConnect();
                        }
                        e.Cancel = !mConnectPassed;
                    }
                    else
                        mConnectPassed = false;
                    break;
                case "wpShared":
                    if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
                    {
                        // A nonzero code cancels the move and shows the warning control with the
                        // matching text.
                        int sharedPageError = DoCheckSharedPage();
                        e.Cancel = wiTraceSettings.Visible =  !(sharedPageError == 0);

                        switch (sharedPageError)
                        {
                            // Codes without their own message return and leave the warning's
                            // current text in place.
                            case -1:  
                                return;
                            case 1:
                                // Code 1: the client directory is empty.
                                wiTraceSettings.Message = "Directory to trace files is not filled.";
                                break;
                            case 2:
                                wiTraceSettings.Message = "Directory for statistics is not filled.";
                                break;
                            case 3:
                                wiTraceSettings.Message = "Password for user 'PERFSTAT' is not filled";
                                break;
                            case 4:
                                // Code 4: the PERFSTAT schema check failed; the text tells how to
                                // install StatsPack.
                                wiTraceSettings.Message = "PERFSTAT schema does not exist or select privileges are missing." + Environment.NewLine + "To install StatsPack, run /rdbms/admin/spcreate.sql. This must be run from the server (not a client), and you must be logged as SYS.";
                                break;
                            case 5:
                                wiTraceSettings.Message = "Directory to trace files is not valid";
                                break;
                            case 6:
                                wiTraceSettings.Message = "Server directory for statistics is not valid";
                                break;
                            case 7:
                                return;
                            case 8:
                            case 9:
                                return;
                            case 10:
                                // Code 10: logging in as PERFSTAT with the entered password
                                // failed.
                                wiTraceSettings.Message = "Password for user PERFSTAT is invalid or expired.";
                                break;
                        }
                    }
                    break;
                case "wpTraces":
                    if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
                    {
                        // The users and the replay come from the analysis: no going on before it has run.
                        e.Cancel = mRootTraceFiles == null || (m_WorkerThread != null && m_WorkerThread.IsAlive);
                        // The message appears only when the move was blocked.
                        if (e.Cancel)
                            DevExpress.XtraEditors.XtraMessageBox.Show(this, "Analyze the selected trace files before going on.", "Trace Files", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
                case "wpMatrix":
                    if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
                    {
                        // Blocks the move when any selected user row is not valid or lacks a name
                        // or password; unselected rows are ignored.
                        e.Cancel = IsMatrixPageInvalid();
                    }
                    break;
                case "wpSubmit":
                    {
                        break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// Invalidates connect page.
        /// </summary>
        private void DoInitConnectPage()
        {
            try
            {
                // Wires the connect page to the replay connection and turns the privilege check
                // on.
                Init(mReplayServerInfo.Connection, true);

                // A replay server not used yet starts from the saved connect settings.
                if (string.IsNullOrEmpty(mReplayServerInfo.Connection.ConnInfo.Login) && mOptions != null)
                    connectTNSPage2.InitializePage(mOptions.ConnectPara);
            }
            catch (Exception ex)
            {
                // Setup failures are shown and logged, leaving the page as the designer built it.
                PLHelper.HandleException(this,ex, ExceptionInd.MessageAndLog);
            }
        }
        #endregion

        #region Connection
        /// <summary>
        /// Initalized control with actual connection according to wizard type.
        /// </summary>
        /// <param name="connection">Connection to be checked.</param>
        /// <param name="checkPriv">Flag if to check privileges.</param>
        public void Init(MouseConnection connection, bool checkPriv)
        {
            // The handlers are added, not replaced, so each further call adds another
            // subscription.
            mConnectPassed = false;
            connectTNSPage2.Init();
            // The connect page works on the replay server's own connection object, so a successful
            // connect there is the connection used later.
            connectTNSPage2.MConnection = connection;
            connectTNSPage2.CheckPrivileges = checkPriv;
            connectTNSPage2.ConnectPassed += new EventHandler(connectTNSPage2_ConnectPassed);
            connectTNSPage2.CancelPassed += new EventHandler(connectTNSPage2_CancelPassed);
            connectTNSPage2.CompletedVerification += new EventHandler(connectTNSPage2_CompletedVerification);
            connectTNSPage2.ShowProgress = false;
            connectTNSPage2.ShowWarning = false;
            // Shows the page ready for input, with no progress or warning.
            connectTNSPage2.EnabledState = true;
        }
        /// <summary>
        /// Connection is confirmed.
        /// </summary>
        /// <param name="sender">Object that fired event</param>
        /// <param name="e">standart event argument</param>
        private void connectTNSPage2_ConnectPassed(object sender, EventArgs e)
        {
            // The flag is set before SetNextPage because that call goes through
            // SelectedPageChanging, which checks it.
            mConnectPassed = true;
            wcReplay.SetNextPage();
        }
        /// <summary>
        /// Connection is canceled.
        /// </summary>
        /// <param name="sender">Object that fired event</param>
        /// <param name="e">standart event argument</param>
        private void connectTNSPage2_CancelPassed(object sender, EventArgs e)
        {
            // A cancelled connect leaves the wizard on the connect page.
            mConnectPassed = false;
        }
        /// <summary>
        /// Invalidation has been completed.
        /// </summary>
        private void connectTNSPage2_CompletedVerification(object sender, EventArgs e)
        {
            // Re-enables the buttons that were disabled when the connect began.
            wpConnect.AllowNext = true;
            wpConnect.AllowCancel = true;
        }
        #endregion
        #region Shared page logic
        /// <summary>
        /// Validates directory name from GUI.
        /// </summary>
        private void beClientDir_Validating(object sender, CancelEventArgs e)
        {
            // Empty text cancels validation; DoValidateClientDir forces this check when the shared
            // page is entered or checked.
            e.Cancel = string.IsNullOrEmpty(((DevExpress.XtraEditors.TextEdit) sender).Text);
        }
        /// <summary>
        /// Invalidates ebServerDir directory.
        /// </summary>
        private void beServerDir_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Asks the replay connection whether the typed directory exists for UTL_FILE. The
            // result is not used here; DoCheckSharedPage calls it with false and acts on the
            // result.
            mReplayServerInfo.Connection.IsDirExist_UTL_FILE(((DevExpress.XtraEditors.TextEdit)sender).Text, true);
        }
        /// <summary>
        /// Opens directory browser, where user can select client directory.
        /// </summary>
        private void beClientDir_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Button 0 opens a folder browser; button 1 reports whether the typed folder exists on
            // this machine.
            switch (e.Button.Index)
            {
                case 0:
                    {
                        FolderBrowserDialog fbd = new FolderBrowserDialog();
                        fbd.Description = "Select folder with trace files";
                        fbd.ShowNewFolderButton = false;
                        fbd.SelectedPath = beClientDir.Text;
                        // The dialog is owned by the process's main window through WindowWrapper.
                        if (fbd.ShowDialog(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle)) == DialogResult.OK)
                        {
                            beClientDir.Text = fbd.SelectedPath;
                        }
                        break;
                    }
                case 1:
                    {
                        // Only checks the local file system.
                        if (Directory.Exists(beClientDir.Text))
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("The directory '{0}' exists", beClientDir.Text));
                        }
                        else
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("The directory '{0}' does not exist", beClientDir.Text));
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Confirms if  shared page is valid.
        /// </summary>
        /// <returns>0 - ok. other - represent error.</returns>
        private Int32 DoCheckSharedPage()
        {
 
            // Returns the first failing code in a fixed order: local checks come before the server
            // queries. For example, StatsPack checked with a server directory but no password
            // returns 3 without querying the database. Codes: 1 no client dir, 2 statistics
            // without server dir, 3 no PERFSTAT password, 4 StatsPack missing, 5 client dir not
            // found, 6 server dir invalid, 10 PERFSTAT login failed.
            DoValidateClientDir();
            // The client directory is required in every case.
            if (String.IsNullOrEmpty(beClientDir.Text)) return 1;
            
            // A server directory is needed only when StatsPack or AWR is chosen.
            if (string.IsNullOrEmpty(beServerDir.Text))
            {
                if (ceStatsPack.Checked || ceAWR.Checked) 
                    return 2;
            }
            // StatsPack needs the PERFSTAT password.
            if (ceStatsPack.Checked && String.IsNullOrEmpty(teReportCommand.Text)) return 3;
            // Queries the server to see whether the StatsPack schema is available.
            if (ceStatsPack.Checked && !mReplayServerInfo.Connection.IsStatspackInstalled()) return 4;
            // The client directory must exist locally.
            if (!Directory.Exists(beClientDir.Text)) return 5;
            // With statistics on, the server directory must exist for UTL_FILE.
            if (ceStatsPack.Checked || ceAWR.Checked)
            {
                if (!mReplayServerInfo.Connection.IsDirExist_UTL_FILE(beServerDir.Text, false)) return 6;
            }
            // Last, tries the PERFSTAT login itself.
            if (ceStatsPack.Checked && !mReplayServerInfo.Connection.IsPerfstatLoginPassed(this, teReportCommand.Text)) return 10;
            return 0;
        }
        /// <summary>
        /// Forces shared validation of directories.
        /// </summary>
        private void DoValidateClientDir()
        {
            // Marking the editor modified makes DoValidate raise Validating even when the text has
            // not changed.
            beClientDir.IsModified = true;
            beClientDir.DoValidate();
        }
        #endregion 
        #region Trace vs modules page logic
        /// <summary>
        /// Handles apply pattern in trace table.
        /// </summary>
        private void btnApplyTemplate_Click(object sender, EventArgs e)
        {
            // Re-applies the pattern to every file, then redraws the grid with the new flags.
            SelectByPattern();
            gcTraces.RefreshDataSource();
        }
        /// <summary>
        /// Handles stop of tracing operation.
        /// </summary>
        private void btnStopTracing_Click(object sender, EventArgs e)
        {
            // Tracing and validation share one stop routine and one worker field.
            DoStop();
        }
        /// <summary>
        /// Tries to find parent for specified trace file.
        /// </summary>
        /// <param name="continuedFrom">Parenet file name.</param>
        /// <returns>Parent trace file item, or null if none is found.</returns>
        private TraceFileItem GetParentTraceItem(string continuedFrom)
        {
            // Returns the first not yet Processed file whose FileName equals continuedFrom,
            // trimmed and ignoring case, and marks it, so each file becomes the parent of at most
            // one file. An empty continuedFrom gives null, i.e. a root.
            foreach (TraceFileItem traceFile in Replay_Options.Tracing.Traces)
            {
                // The Processed flag is reset by LinkTraceFileChains before each linking run.
                if (!string.IsNullOrEmpty(continuedFrom) && traceFile.FileName.ToUpper().Trim() == continuedFrom.ToUpper().Trim() && !traceFile.Processed)
                {
                    traceFile.Processed = true;
                    return traceFile;
                }
            }
            return null;
        }
        /// <summary>
        /// Sorts trace file items into a tree.
        /// </summary>
        /// <returns>Root trace file items.</returns>
        private IEnumerable<TraceFileItem> LinkTraceFileChains()
        {
            // Three passes over the trace list: reset Processed, find each file's parent, then set
            // each parent's Child. For example, B continued from A and C continued from B give
            // A.Child = B and B.Child = C, with A the only root.
            List<TraceFileItem> fileList = Replay_Options.Tracing.Traces;

            foreach (TraceFileItem item in fileList)
            {
                // The reset lets a repeated analysis link the same files again.
                item.Processed = false;
            }
            foreach (TraceFileItem item in fileList)
            {
                item.Parent = GetParentTraceItem(item.ContinuedFromFile);
            }
            foreach (TraceFileItem item in fileList)
            {
                // Child links are set from the parent side after every parent is known.
                if (item.Parent != null)
                    item.Parent.Child = item;
            }

            // Roots are the files without a parent, kept in trace list order.
            mRootTraceFiles = new List<TraceFileItem>();
            for (Int32 i = 0; i < fileList.Count; i++)
            {
                if (fileList[i].Parent == null)
                    mRootTraceFiles.Add(fileList[i]);
            }
            return mRootTraceFiles;
        }
        /// <summary>
        /// Starts trace analysis operation.
        /// </summary>
        private void btnAnalyze_Click(object sender, EventArgs e)
        {
            // Locks the trace page controls while the worker runs; the completion handler unlocks
            // them.
            btnAnalyze.Enabled = false;
            btnScript.Enabled = false;
            gcTraces.Enabled = false;

            // The matrix page's navigation is switched off here and switched back on by the
            // completion handler.
            wpMatrix.AllowNext = false;
            wpMatrix.AllowBack = false;

            btnStopTracing.Enabled = true;

            progTracing.Properties.Minimum = 0;
            // The bar's maximum is the number of all listed files; the worker steps once per file
            // in each chain, selected or not.
            progTracing.Properties.Maximum = mReplayOptions.Tracing.Traces.Count;
            progTracing.Position = 0;

            try
            {
                // Runs the analysis off the UI thread; it reports back only through BeginInvoke.
                m_WorkerThread = new Thread(new ThreadStart(DoAnalyzeTrace));
                m_WorkerThread.IsBackground = true;
                m_WorkerThread.Name = "DoAnalyzeTrace";
                m_WorkerThread.Start();
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
            }

        }
        /// <summary>
        /// Analyzes trace files.
        /// </summary>
        private void DoAnalyzeTrace()
        {
            Int32 position = 0;
            try
            {
                // The chains are linked on the worker thread, which also sets mRootTraceFiles.
                IEnumerable<TraceFileItem> list = LinkTraceFileChains();
                // Zero means "not set yet" for both bounds.
                mReplayProgress.TimStart = 0;
                mReplayProgress.TimEnd = 0;
                
                foreach (TraceFileItem fileItem in list)
                {
                // Stop is checked per root chain here and per chunk below.
                if (mStopRequested)
                        break;

                    fileItem.TraceChunks.Clear();
                    TraceFileItem traceFile = fileItem;
                    
                    // Parser state is cleared once per chain, so a continuation file can still use
                    // cursors opened in its parent file.
                    mActiveItem.ActiveList.Clear();
                    mActiveItem.ActiveBindList.Clear();

                    do
                    {
                        traceFile.TraceChunks.Clear();
                        // Unselected files are not read but still count toward progress, and the
                        // walk goes on to their children.
                        if (traceFile.Selected)
                        {
                            try
                            {
                                // Opens the trace file read-only for parsing.
                                FileStream fs = File.Open(traceFile.TraceFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                                try
                                {
                                    StreamReader sr = new StreamReader(fs);
                                    try
                                    {
                                        bool bIsFirst = true;
                                        String line;
                                        do
                                        {
                                            if (mStopRequested)
                                                break;

                                            StringBuilder sb = new StringBuilder();

                                            // The first block of a continuation file has no cursor
                                            // header: lines up to the first line of 21 '='
                                            // characters are collected as the rest of the parent's
                                            // last section. The first line read is not appended,
                                            // the separator line is.
                                            if (traceFile.Parent != null && bIsFirst)
                                            {
                                                // Collect the lines continued from the parent file.
                                                line = sr.ReadLine();
                                                while (line != null && !line.StartsWith("====================="))
                                                {
                                                    line = sr.ReadLine();
                                                    if (line != null)
                                                        sb.AppendLine(line);
                                                }
                                                // At end of file, continue jumps to the loop
                                                // condition, which ends the loop without parsing the
                                                // block.
                                                if (line == null)
                                                    continue;
                                            }
                                            else
                                            {
                                                // Skip to the next cursor.
                                                line = sr.ReadLine();
                                                // Otherwise skips to the next "PARSING IN CURSOR"
                                                // line; call lines between the previous separator
                                                // and that header are not parsed.
                                                while (line != null && !line.StartsWith("PARSING IN CURSOR"))
                                                {
                                                    line = sr.ReadLine();
                                                }
                                                if (line == null)
                                                    continue;

                                                // The header line starts the block that ParseChunk
                                                // matches against.
                                                sb.AppendLine(line);
                                            }

                                            // Collects the cursor text and its calls up to the
                                            // next line starting with twelve '=' characters; that
                                            // separator is consumed but not appended.
                                            if (traceFile.Parent == null || !bIsFirst)
                                            {
                                                line = sr.ReadLine();
                                                while (line != null && !line.StartsWith("============"))
                                                {
                                                    sb.AppendLine(line);
                                                    line = sr.ReadLine();
                                                }
                                            }

                                            // bIsFirst is true only for the headerless first block
                                            // of a continuation file, which makes ParseChunk scan
                                            // the whole block for calls.
                                            ParseChunk(traceFile, sb, traceFile.Parent == null ? false : bIsFirst);
                                            bIsFirst = false;

                                        } while (line != null);
                                    }
                                    finally
                                    {
                                        sr.Close();
                                    }
                                }
                                finally
                                {
                                    fs.Close();
                                }

                                // TimStart becomes the earliest nonzero first-chunk tim among the
                                // selected files and TimEnd the latest nonzero last-chunk tim. For
                                // example, files starting at 1000 and 800 give TimStart 800.
                                if (traceFile.TraceChunks != null && traceFile.TraceChunks.Count > 0)
                                {
                                    if (mReplayProgress.TimStart == 0)
                                        mReplayProgress.TimStart = traceFile.TraceChunks[0].Tim;
                                    else if (traceFile.TraceChunks[0].Tim < mReplayProgress.TimStart && traceFile.TraceChunks[0].Tim != 0)
                                        mReplayProgress.TimStart = traceFile.TraceChunks[0].Tim;

                                    if (traceFile.TraceChunks[traceFile.TraceChunks.Count - 1].Tim > mReplayProgress.TimEnd && traceFile.TraceChunks[traceFile.TraceChunks.Count - 1].Tim != 0)
                                        mReplayProgress.TimEnd = traceFile.TraceChunks[traceFile.TraceChunks.Count - 1].Tim;

                                }
                                // Summary and wait times are built from whatever chunks were read,
                                // even after a stop.
                                PrepareSummaryItem(traceFile);
                                PrepareWaitTime(traceFile);
                            }
                            catch (ThreadAbortException exception)
                            {
                                // An abort is only logged; the finally block below still posts the
                                // completion event.
                                PLHelper.HandleException(this, exception, ExceptionInd.Log);
                            }
                            catch (Exception exception)
                            {
                                PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
                            }
                        }
                        position++;

                        // One progress step per file, posted to the UI thread.
                        this.BeginInvoke(
                            new ThreadStart(
                                delegate
                                {
                                    progTracing.Position += 1; 
                                }
                                )
                            );

                        // Moves to the next file in the chain.
                        traceFile = traceFile.Child;
                    } while (traceFile != null);
                }
                // A second pass is needed because each InitialDelay depends on the global
                // TimStart, known only after every file has been read.
                foreach (TraceFileItem fileItem in list)
                {
                    TraceFileItem traceFile = fileItem;

                    do
                    {
                        if (traceFile.Selected)
                        {
                            PrepareInitialDelay(traceFile, mReplayProgress.TimStart);
                        }
                        traceFile = traceFile.Child;
                    } while (traceFile != null);
                }
            }
            finally
            {
                // The completion event is always posted, even after an abort or an exception, so
                // the locked controls are released.
                this.BeginInvoke(
                        new ThreadStart(
                            delegate
                            {
                                if (ValidationCompleted != null) ValidationCompleted(this, new EventArgs());
                            }
                        )
                    );
            }
        }

        /// <summary>
        /// Delay in milliseconds from the global start to this file's first chunk; tim differences
        /// are divided by 1000. For example, a first tim of 5,300,000 against a start of 5,000,000
        /// gives 300 ms. No chunks or a zero start gives 0.
        /// </summary>
        private void PrepareInitialDelay(TraceFileItem traceFile, Int64 startTim)
        {
            if (traceFile.TraceChunks != null && traceFile.TraceChunks.Count > 0 && startTim != 0)
                traceFile.InitialDelay = (int)((traceFile.TraceChunks[0].Tim - startTim) / 1000);
            else
                traceFile.InitialDelay = 0;
        }
        /// <summary>
        /// Prepares wait time before execution of each chunk.
        /// </summary>
        private void PrepareWaitTime(TraceFileItem fileItem)
        {
            // Each chunk waits for the captured gap since the previous chunk, in milliseconds,
            // minus its own ElapsedTime, floored at 0. For example, tims 1,000,000 and 1,250,000
            // with an elapsed time of 40 give 250 - 40 = 210 ms. The first chunk of each file
            // keeps its WaitTime.
            Boolean bIsFirst = true;
            Int64 prevTime = -1;
            foreach (TraceItem chunkItem in fileItem.TraceChunks)
            {
                if (bIsFirst)
                {
                    bIsFirst = false;
                    prevTime = chunkItem.Tim;
                    continue;
                }
                // Integer division drops fractions of a millisecond before subtracting.
                chunkItem.WaitTime = Math.Max(0, Convert.ToInt32((chunkItem.Tim - prevTime) / 1000 - chunkItem.ElapsedTime));
                prevTime = chunkItem.Tim;
            }
        }
        /// <summary>
        /// Prepare summary item.
        /// </summary>
        /// <param name="fileItem">Trace file item to summarize.</param>
        private void PrepareSummaryItem(TraceFileItem fileItem)
        {
            // Rebuilds the file's summary rows: one row with the number of distinct users, then
            // one row per command type with its chunk count.
            fileItem.TraceSummary.Clear();
            // Distinct user ids, gathered from UID and LID together.
            Hashtable users = new Hashtable();
            Hashtable summary = new Hashtable();
            fileItem.FullExecTimeCapture = 0;

            foreach (TraceItem chunkItem in fileItem.TraceChunks)
            {
                // Both ids share one key space, so UID 5 with LID 5 and UID 5 with LID 7 give 2
                // users.
                if (!users.ContainsKey(chunkItem.UID))
                    users.Add(chunkItem.UID, chunkItem.UID);

                if (!users.ContainsKey(chunkItem.LID))
                    users.Add(chunkItem.LID, chunkItem.LID);

                // Counts chunks per command type.
                if (!summary.ContainsKey(chunkItem.CommandType))
                    summary.Add(chunkItem.CommandType, 1);
                else
                    summary[chunkItem.CommandType] = (Int32)summary[chunkItem.CommandType] + 1;
                // Sums the per-chunk elapsed times.
                fileItem.FullExecTimeCapture += chunkItem.ElapsedTime;
            }

            // Span in raw tim units between the first and the last chunk, cast to int.
            if (fileItem.TraceChunks.Count > 0)
                fileItem.FullTimeCapture = (Int32)(fileItem.TraceChunks[fileItem.TraceChunks.Count - 1].Tim - fileItem.TraceChunks[0].Tim);
            else
                fileItem.FullTimeCapture = 0;

            TraceSummaryItem tsi = new TraceSummaryItem();
            tsi.Name = "Users";
            tsi.Count = users.Count.ToString();
            fileItem.TraceSummary.Add(tsi);
            // Hashtable order is not defined, so command-type rows may appear in any order.
            foreach (Object key in summary.Keys)
            {
                tsi = new TraceSummaryItem();
                tsi.Name = key.ToString();
                tsi.Count = summary[key].ToString();
                fileItem.TraceSummary.Add(tsi);
            }
        }
        /// <summary>
        /// Parse one chunk of trace file that starts with 'PARSING IN'.
        /// </summary>
        private void ParseChunk(TraceFileItem fileItem, StringBuilder sb, bool bIsFirst)
        {
            // Picks name=value pairs from the cursor header; for example "#3 len=20 dep=0 uid=5
            // oct=3 lid=5 tim=1234 hv=9" yields # 3, dep 0, uid 5, oct 3, lid 5, tim 1234, while
            // len and hv are ignored.
            const string cursorParamsPattern = "(?<name>(#|(dep|uid|oct|lid|tim)))=?(?<value>\\d+)";
            // The same for call lines, with e taken as elapsed time; e=2500 becomes 2 after the
            // division by 1000 below.
            const string callParamsPattern = "(?<name>(#|(dep|tim|e)))=?(?<value>\\d+)";

            string chunk = sb.ToString();
            TraceItem chunkItem = new TraceItem();

            // Splits a block into the header parameters, the statement up to the END OF STMT line,
            // and the remaining call lines. Singleline lets '.' span lines; a headerless
            // continuation block does not match, and every group is then empty.
            Match cursorMatch = Regex.Match(chunk, @"PARSING IN CURSOR (?<params>[^\n]+)\n(?<stmt>.+?)\r?\nEND OF STMT\r?\n(?<other>.+)", RegexOptions.Singleline);

            // SQL text as captured, placeholders included.
            chunkItem.SQL = cursorMatch.Groups["stmt"].Value;
            // Every cursor header first becomes a parse chunk.
            chunkItem.IsParseStatement = true;

            // dep stays -1 when the header is missing, so such a block registers no cursor.
            Int32 dep = -1;
            foreach(Match m in Regex.Matches(cursorMatch.Groups["params"].Value, cursorParamsPattern, RegexOptions.Singleline))
            {
                switch (m.Groups["name"].Value.ToLower())
                {
                    case "#":
                        chunkItem.CursorNum = Int32.Parse(m.Groups["value"].Value);
                        break;
                    case "dep":
                        dep = Int32.Parse(m.Groups["value"].Value);
                        break;
                    case "oct":
                        chunkItem.CommandTypeId = Int32.Parse(m.Groups["value"].Value);
                        break;
                    case "lid":
                        chunkItem.LID = Int32.Parse(m.Groups["value"].Value);
                        break;
                    case "tim":
                        chunkItem.Tim = Int64.Parse(m.Groups["value"].Value);
                        break;
                    case "uid":
                        chunkItem.UID = Int32.Parse(m.Groups["value"].Value);
                        break;
                }
            }

            // Only top-level cursors (dep=0) become chunks; recursive statements are ignored.
            // Re-parsing a cursor number replaces its entry and drops its stored binds.
            if (dep == 0)
            {
                if (!mActiveItem.ActiveList.ContainsKey(chunkItem.CursorNum))
                {
                     mActiveItem.ActiveList.Add(chunkItem.CursorNum, chunkItem);
                }
                else
                {
                    mActiveItem.ActiveList[chunkItem.CursorNum] = chunkItem;
                }
                mActiveItem.ActiveBindList.Remove(chunkItem.CursorNum);
                // The chunk is added now; a later PARSE call in the same block updates its tim and
                // elapsed time through the same reference.
                fileItem.TraceChunks.Add(chunkItem);
            }
            // Scans the call lines after END OF STMT, or the whole block for a headerless
            // continuation block. Each match runs from PARSE, BINDS or EXEC with "#num:" to just
            // before the next line that starts with non-whitespace, so indented bind lines stay in
            // the BINDS value.
            foreach (Match m in Regex.Matches(bIsFirst && cursorMatch.Groups["other"].Value == "" ? chunk : cursorMatch.Groups["other"].Value, 
                @"(?<chunk>(PARSE|BINDS|EXEC))\s+#(?<num>\d+):(?<value>.*?)(?=(\n[^\s])|\Z)", RegexOptions.Singleline))
            {
                // Defensive guard; Matches yields only successful matches.
                if (!m.Success) continue;

                switch (m.Groups["chunk"].Value)
                {
                    #region Parse section
                    case "PARSE":
                        {
                            // -1 marks a value missing from the call line.
                            Int32 callDep = -1;
                            Int32 elapsed = -1;
                            Int32 cursorNum = Int32.Parse(m.Groups["num"].Value);
                            Int64 tim = -1;
                            foreach(Match m1 in Regex.Matches(m.Groups["value"].Value.TrimEnd('\r'), callParamsPattern))
                            {
                                switch (m1.Groups["name"].Value.ToLower())
                                {
                                    case "tim":
                                        tim = Int64.Parse(m1.Groups["value"].Value);
                                        break;
                                    case "dep":
                                        callDep = Int32.Parse(m1.Groups["value"].Value);
                                        break;
                                    case "e":
                                        elapsed = Int32.Parse(m1.Groups["value"].Value) / 1000;
                                        break;
                                }
                            }
                            // A PARSE of a recursive call or of an unknown cursor number leaves
                            // the chunk as it is.
                            if (callDep != 0 || !mActiveItem.ActiveList.ContainsKey(cursorNum))
                                continue;

                            // Replaces the header tim with the PARSE call's tim and records its
                            // elapsed time.
                            chunkItem.Tim = tim;
                            chunkItem.IsParseStatement = true;
                            chunkItem.ElapsedTime = elapsed;
                            break;
                        }
                    #endregion
                    #region Bind section
                    case "BINDS":
                        {
                            // An empty BINDS section clears the stored binds of that cursor.
                            if (m.Groups["value"] == null || m.Groups["value"].Value.TrimEnd('\r') == string.Empty)
                            {
                                Int32 cursorNum = Convert.ToInt32(m.Groups["num"].Value);
                                if (mActiveItem.ActiveBindList.ContainsKey(cursorNum))
                                {
                                    mActiveItem.ActiveBindList.Remove(cursorNum);
                                }
                                continue;
                            }
                            Int32 curNum = Convert.ToInt32(m.Groups["num"].Value);
                            List<TraceBind> bindList = new List<TraceBind>();

                            // Splits the section into Bind#n entries, each ending before the next
                            // indented Bind# line.
                            foreach (Match m1 in Regex.Matches(m.Groups["value"].Value.TrimEnd('\r'), @"Bind#(?<num>\d+)(?<bind>.+?)(?=(\n\s+Bind#\d+)|\Z)", RegexOptions.Singleline))
                            {
                                // Takes oacdty and everything after value= to the end of the
                                // entry. The value keeps its quotes; Unquote strips them at replay
                                // time.
                                foreach (Match m2 in Regex.Matches(m1.Groups["bind"].Value.TrimEnd('\r'), @"oacdty=(?<oacdty>\d+).+?value=(?<value>.+)", RegexOptions.Singleline))
                                {
                                    if (m2.Success)
                                    {
                                        TraceBind bind = new TraceBind();
                                        bind.DataType = Convert.ToInt32(m2.Groups["oacdty"].Value);
                                        bind.Value = m2.Groups["value"].Value;
                                        bind.Number = Convert.ToInt32(m1.Groups["num"].Value);
                                        bindList.Add(bind);
                                    }
                                }
                                // This runs once per Bind# entry with the accumulated list, so the
                                // stored list ends up holding every parsed bind of the section.
                                if (bindList.Count > 0)
                                {
                                    if (!mActiveItem.ActiveBindList.ContainsKey(curNum))
                                    {
                                        mActiveItem.ActiveBindList.Add(curNum, bindList);
                                    }
                                    else
                                    {
                                        mActiveItem.ActiveBindList[curNum] = bindList;
                                    }
                                }
                                else
                                {
                                    // An entry without a parsable value removes the cursor's
                                    // stored binds.
                                    mActiveItem.ActiveBindList.Remove(curNum);
                                }
                            }
                            break;
                        }
                    #endregion
                    #region Exec section
                    case "EXEC":
                        {
                            Int32 callDep = -1;
                            Int32 elapsed = -1;
                            Int32 cursorNum = Int32.Parse(m.Groups["num"].Value);
                            Int64 tim = -1;
                            foreach (Match m1 in Regex.Matches(m.Groups["value"].Value.TrimEnd('\r'), callParamsPattern))
                            {
                                switch (m1.Groups["name"].Value.ToLower())
                                {
                                    case "tim":
                                        tim = Int64.Parse(m1.Groups["value"].Value);
                                        break;
                                    case "dep":
                                        callDep = Int32.Parse(m1.Groups["value"].Value);
                                        break;
                                    case "e":
                                        elapsed = Int32.Parse(m1.Groups["value"].Value) / 1000;
                                        break;
                                }
                            }
                            // Only top-level executions of a known cursor become executable
                            // chunks.
                            if (callDep == 0 && mActiveItem.ActiveList.ContainsKey(cursorNum))
                            {
                                // Each execution is a clone of the cursor chunk, carrying the EXEC
                                // call's tim and elapsed time.
                                TraceItem execItem = (TraceItem)mActiveItem.ActiveList[cursorNum].Clone();
                                execItem.Tim = tim;
                                execItem.IsParseStatement = false;
                                execItem.ElapsedTime = elapsed;
                                if (mActiveItem.ActiveBindList.ContainsKey(cursorNum))
                                {
                                    foreach (TraceBind bind in mActiveItem.ActiveBindList[cursorNum])
                                    {
                                        if (execItem.Binds == null)
                                            execItem.Binds = new List<TraceBind>();
                                        // Binds are copied, and stay stored, so a later EXEC
                                        // without a new BINDS section reuses the same values.
                                        execItem.Binds.Add((TraceBind)bind.Clone());
                                    }
                                }
                                fileItem.TraceChunks.Add(execItem);
                            }
                            break;
                        }
                    #endregion
                }
            }
        }

        /// <summary>
        /// When a detail level opens, orders its columns Parse, CommandType, SQL, UID, LID and fits
        /// their widths; SQL gets a fixed width of 200.
        /// </summary>
        private void gvTraces_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            GridView mainView = sender as GridView;
            if (mainView == null) return;
            // The detail view is created per row and relation, so its layout is set here each time
            // a row expands.
            GridView detailView = mainView.GetDetailView(
                e.RowHandle,
                e.RelationIndex) as GridView;
            if (detailView == null) return;
            // Batches the column changes into one relayout.
            detailView.BeginUpdate();

            if (detailView.Columns.ColumnByFieldName("Parse") != null)
            {
                detailView.Columns["Parse"].VisibleIndex = 0;
                detailView.Columns["Parse"].BestFit();
            }
            if (detailView.Columns.ColumnByFieldName("Parse") != null)
            {
                detailView.Columns["CommandType"].VisibleIndex = 1;
                detailView.Columns["CommandType"].BestFit();
            }
            if (detailView.Columns.ColumnByFieldName("Parse") != null)
            {
                detailView.Columns["SQL"].VisibleIndex = 2;
                detailView.Columns["SQL"].Width = 200;
            }
            if (detailView.Columns.ColumnByFieldName("Parse") != null)
            {
                detailView.Columns["UID"].VisibleIndex = 3;
                detailView.Columns["UID"].BestFit();
            }
            if (detailView.Columns.ColumnByFieldName("Parse") != null)
            {
                detailView.Columns["LID"].VisibleIndex = 4;
                detailView.Columns["LID"].BestFit();
            }
            detailView.EndUpdate();
        }

        private void btnScript_Click(object sender, EventArgs e)
        {
            // Changes the trace grid's selection look before reading the highlighted rows; the new
            // settings stay in effect afterwards.
            gvTraces.OptionsSelection.EnableAppearanceFocusedCell = false;
            gvTraces.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            gvTraces.OptionsSelection.InvertSelection = false;
            // Handles of the highlighted rows, not of the rows whose Selected box is checked.
            int[] selectedRowHandles = this.gvTraces.GetSelectedRows();
            StringBuilder sb = new StringBuilder();
            foreach (int selectedRowHandle in selectedRowHandles)
            {
                TraceFileItem traceFile = (TraceFileItem)this.gvTraces.GetRow(selectedRowHandle);
                AppendTraceScript(traceFile, sb);
            }
            // Shows the combined script in a modal dialog owned by the process's main window.
            new FormReviewScript() { Script = sb.ToString() }.ShowDialog(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle));
        }

        private void AppendTraceScript(TraceFileItem fileItem, StringBuilder script)
        {
            // Emits only exec chunks, in order, each followed by a blank line; the SQL keeps its
            // bind placeholders.
            foreach (TraceItem item in fileItem.TraceChunks)
            {
                if (!item.IsParseStatement)
                {
                    // A semicolon is appended unless CommandTypeId is 47.
                    script.AppendLine(item.SQL + (item.CommandTypeId != 47 ? ";" : ""));
                    script.AppendLine();
                }
            }
        }
        #endregion
        #region Matrix page logic
        /// <summary>
        /// Invalidates matrix control.
        /// </summary>
        private void DoFillUserMatrix()
        {
            // The binding source always holds mReplayOptions.Users, set when the options were
            // restored. Rows are built only when the matrix is empty.
            List<UserMatrix> matrixList = (List<UserMatrix>)this.userMatrixBindingSource.DataSource;
            if (matrixList != null && matrixList.Count == 0)
            {
                Hashtable hashtableUsers = new Hashtable();
                // Collects the distinct UIDs and LIDs of all chunks of the selected files; chunks
                // with UID 5 and LID 7 give rows 5 and 7.
                foreach (TraceFileItem traceFile in Replay_Options.Tracing.Traces)
                {
                    if (!traceFile.Selected) continue;

                    foreach (TraceItem chunkItem in traceFile.TraceChunks)
                    {
                        if (!hashtableUsers.ContainsKey(chunkItem.UID))
                            hashtableUsers.Add(chunkItem.UID, chunkItem.UID);

                        if (!hashtableUsers.ContainsKey(chunkItem.LID))
                            hashtableUsers.Add(chunkItem.LID, chunkItem.LID);

                    }
                }

                // Each id becomes a selected row with no name or password, so the page cannot be
                // left until they are filled in and validated.
                foreach (Object key in hashtableUsers.Keys)
                {
                    UserMatrix user = new UserMatrix();
                    user.Uid = (Int32)key;
                    user.Selected = true;
                    matrixList.Add(user);
                }
                gcMatrix.RefreshDataSource();
            }
        }
        /// <summary>
        /// Fills summary element.
        /// </summary>
        private void FillSummary()
        {
            // Database name followed by its version in parentheses.
            erDatabase.Properties.Value = String.Format("{0} ({1})", Replay_ServerInfo.DatabaseName, Replay_ServerInfo.Version);
            // Shows the wizard login in upper case.
            erLoggedInAs.Properties.Value = Replay_ServerInfo.Connection.ConnInfo.Login.ToUpper();
            erStatsServerDir.Properties.Value = beServerDir.Text;
            erTraceClientDir.Properties.Value = beClientDir.Text;
            
        }
        /// <summary>
        /// Adds new user information row.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Adds a row through the view; AutoFocusNewRow in the designer moves the focus onto
            // it.
            gvMatrix.AddNewRow();
        }
        /// <summary>
        /// Removes selected rows in matrix.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Deletes the highlighted rows from the bound user list.
            gvMatrix.DeleteSelectedRows();
        }
        /// <summary>
        /// Prepares invalidation of parameters entered in UI.
        /// </summary>
        private void btnValidate_Click(object sender, EventArgs e)
        {
            // Locks the matrix page while the worker runs; the completion handler unlocks it.
            btnValidate.Enabled = false;
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
            gcMatrix.Enabled = false;

            wpMatrix.AllowNext = false;
            wpMatrix.AllowBack = false;

            btnStop.Enabled = true;

            progInvalidating.Properties.Minimum = 0;
            // The bar's maximum counts all users; the worker steps once per user, selected or not.
            progInvalidating.Properties.Maximum = mReplayOptions.Users.Count;
            progInvalidating.Position = 0;

            try
            {
                // Shares m_WorkerThread with analysis, so DoStop and FormClosing cover validation
                // too.
                m_WorkerThread = new Thread(new ThreadStart(DoMatrixValidation));
                m_WorkerThread.IsBackground = true;
                m_WorkerThread.Name = "TryingToValidate";
                m_WorkerThread.Start();
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
            }
        }
        /// <summary>
        /// Invalidate matrix.
        /// </summary>
        private void DoMatrixValidation()
        {
            // One connection object is reused for every user, reconnected with new settings each
            // time.
            ConnectParams cp = new ConnectParams();
            MouseConnection mc = new MouseConnection();

            try
            {
                foreach(UserMatrix userItem in mReplayOptions.Users)
                {
                    // Checked before each user; an abort from DoStop can also end the loop.
                    if (mStopRequested)
                        break;
                    
                    // Unselected users are skipped but still move the progress bar.
                    if (!userItem.Selected)
                    {
                        this.BeginInvoke(
                            new ThreadStart(delegate() { this.progInvalidating.Position += 1; }));
                        continue;
                    }

                    // Starts from a clone of the wizard connection settings and replaces login,
                    // password, database and home.
                    cp = (ConnectParams)mReplayServerInfo.Connection.ConnInfo.Clone();
                    cp.Login = userItem.User_Name;
                    cp.Password = userItem.Password;
                    cp.Database = mReplayServerInfo.DatabaseName;
                    cp.Home = mReplayServerInfo.Home;

                    mc.ConnInfo = cp;
                    try
                    {
                        // A user is valid exactly when Connect succeeds; any exception marks it
                        // invalid, and the connection is always closed again.
                        mc.Connect();
                        userItem.IsValid = true;
                    }
                    catch (Exception ) { userItem.IsValid = false; }
                    finally
                    {
                        mc.Disconnect();
                        this.BeginInvoke(
                            new ThreadStart(delegate() { this.progInvalidating.Position += 1; }));
                    }
                }
            }
            finally
            {
                // Always posts the completion event, so the page is unlocked even after an abort.
                this.BeginInvoke(
                    new ThreadStart(
                        delegate
                        {
                            if (ValidationCompleted != null) ValidationCompleted(this, new EventArgs());
                        }
                    )
                );
            }
        }
        /// <summary>
        /// Confirms if matrix page is valid to continue.
        /// </summary>
        /// <returns>True - if to leave page.</returns>
        private Boolean IsMatrixPageInvalid()
        {
            // True means stay on the page. For example, a selected row with name and password but
            // IsValid false still blocks.
            Boolean invalid = false;
            foreach (UserMatrix userItem in mReplayOptions.Users)
            {
                if (!userItem.Selected) continue;

                if (  !userItem.IsValid
                    || String.IsNullOrEmpty(userItem.User_Name)
                    || String.IsNullOrEmpty(userItem.Password)
                  )
                {
                    invalid = true;
                    break;
                }
            }
            return invalid;
        }
        /// <summary>
        /// Color grid rows according to user defined functions.
        /// </summary>
        private void gvMatrix_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Only selected rows get highlighting; unselected rows draw normally.
            if (gvMatrix.IsDataRow(e.RowHandle))
            {
                UserMatrix user = (UserMatrix)this.gvMatrix.GetRow(e.RowHandle);
                if (user.Selected == true)
                {
                    // The validity cell shows the text Valid or Invalid instead of a boolean, and
                    // invalid rows get a MistyRose background.
                    if (e.Column.Name == "colIsValid")
                    {
                        if ((bool)e.CellValue)
                        {
                            e.DisplayText = "Valid";
                        }
                        else
                        {
                            e.DisplayText = "Invalid";
                            e.Appearance.BackColor = Color.MistyRose;
                            e.Appearance.ForeColor = Color.Black;
                        }
                    }   
                    else if (e.Column.Name == "colUid" || e.Column.Name == "colUser_Name" || e.Column.Name == "colPassword")
                    {
                        // Empty id, name or password cells are shown in MistyRose.
                        if (e.CellValue == null || e.CellValue.ToString() == "")
                        {
                            e.Appearance.BackColor = Color.MistyRose;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Hepper method to get validation finshed state.
        /// </summary>
        private void FormReplayWizard_ValidationCompleted(object sender, EventArgs e)
        {
            // Runs on the UI thread through BeginInvoke. It re-enables the controls of both the
            // trace and the matrix page, whichever worker finished.
            btnValidate.Enabled = true;
            btnAdd.Enabled = true;
            btnRemove.Enabled = true;
            gcMatrix.Enabled = true;

            wcReplay.Enabled = true;
            wpMatrix.AllowNext = true;
            wpMatrix.AllowBack = true;

            btnStop.Enabled = false;
            // Clears the stop flag so the next analysis or validation is not stopped at once.
            mStopRequested = false;
            // Refreshes both grids so values changed by the worker show.
            gvMatrix.RefreshData();
            gcMatrix.RefreshDataSource();

            gcTraces.Enabled = true;
            btnAnalyze.Enabled = true;
            btnScript.Enabled = true;

            btnStopTracing.Enabled = false;
            gvTraces.RefreshData();
            gcTraces.RefreshDataSource();

        }

        private void DoStop()
        {
            // Asks for confirmation first; the same wording is used whether tracing or validation
            // is running.
            if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Do you want to stop validation operation?", "Stop Validation", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                if (m_WorkerThread.IsAlive)
                {
                    mStopRequested = true;
                    // Sets the flag, then aborts the worker. The worker's finally blocks still
                    // post the completion event that unlocks the page.
                    m_WorkerThread.Abort();
                }
            }
        }
        /// <summary>
        /// Aborts validation thread.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            DoStop();
        }

        #endregion

        #region Form internal logic
        private void FormReplayWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while the analysis or validation worker is alive; replay threads
            // are not checked here.
            if (m_WorkerThread != null && m_WorkerThread.IsAlive)
            {
                e.Cancel = true;
                DevExpress.XtraEditors.XtraMessageBox.Show(this, "Validation operation is not stopped yet", "Check connections");
                return;
            }
        }

        #endregion

        private void wcReplay_CancelClick(object sender, CancelEventArgs e)
        {
            // While a worker runs, returns without asking and leaves e.Cancel unchanged.
            if (m_WorkerThread != null && m_WorkerThread.IsAlive)
            {
                return;
            }
            // Otherwise asks; anything but OK keeps the wizard open.
            e.Cancel = (DevExpress.XtraEditors.XtraMessageBox.Show("Do you want to exit?", "Confirmation", MessageBoxButtons.OKCancel) != DialogResult.OK);
         
        }

        /// <summary>
        /// Shared by all three statistics checks, which form one radio group: the password box is
        /// enabled only for StatsPack, and the server directory unless "no statistics" is chosen.
        /// </summary>
        private void ceStatsPack_CheckedChanged(object sender, EventArgs e)
        {
            teReportCommand.Enabled = ceStatsPack.Checked;
            beServerDir.Enabled = !ceNoStatistics.Checked;
        }
    }
}

#pragma warning restore 1591
