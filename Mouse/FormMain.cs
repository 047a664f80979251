/*
 * Shows and drives one database capture project: it polls the server's capture project table,
 * displays capture and export state, sessions and a history chart, and starts, stops, verifies
 * exports, drops the repository and builds reports. A timer tick or Refresh calls
 * DoStartProjectRefresh, the cache raises CacheUpdated, and DoFullRefresh runs
 * RefreshProjectDetails, RefreshActivity, RefreshChart and UpdateProjectTimer on the UI thread,
 * the last re-arming the timer. m_GlobalInfo holds the current project; its LastPassedProjectInfo
 * snapshot keeps the display after server rows vanish. Public methods start, view, list, describe
 * and delete .mse projects and return XML; closing sets Hiding, then unhooks events and
 * disconnects.
 */
namespace Mouse
{
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraCharts;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using DevExpress.XtraVerticalGrid;
    using DevExpress.XtraVerticalGrid.Rows;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Management;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    using Devart.Common;
    using Devart.Data.Oracle;

    /// <summary>
    /// The form is used in two ways: ViewStatus shows this instance modally with ShowDialog, while
    /// the other public methods run without showing it, reading or replacing m_GlobalInfo and
    /// returning XML strings or acting on project files.
    /// </summary>
    public class FormMain : XtraForm
    {
        /// <summary>
        /// Set false just before a capture wizard is shown and true only when that wizard returns
        /// OK; read from outside through CaptureWizardPassed.
        /// </summary>
        private bool mCaptureWizardPassed;
        /// <summary>
        /// Copied from ExportPerform after a capture wizard returns OK; StartCapture clears it
        /// before showing the wizard.
        /// </summary>
        private bool mInitializeExport;
        /// <summary>
        /// Chosen by ParseXMLReport from the IS_ADDM element and read by GenerateReport to pick the
        /// ADDM comparison instead of the statistics report; it keeps its value when a later XML
        /// has no IS_ADDM.
        /// </summary>
        private bool mIsADDM;
        /// <summary>
        /// Set when the user presses Stop Capture. While it is true, refreshes show Stopping
        /// instead of Capturing, STOP_JOB_CREATED reads as Stopping, and the Refresh and Stop
        /// Capture buttons are not re-enabled. ResetProject and PrepareForRecapture clear it.
        /// </summary>
        private bool mStop;
        private IContainer components;
        private ImageList ilSmall;
        private GridControl gcSessionActivity;
        private GridView gvSessionActivity;
        private ImageList ilLarge;
        private XtraTabControl xtraStatusPageCtrl;
        private XtraTabPage xtpTraces;
        private XtraTabPage xtpSessions;
        private ChartControl ccActivity;
        private XtraTabPage xtpDetails;
        /// <summary>
        /// The loaded project, including options, server connections and the status snapshot.
        /// Opening a project, finishing a wizard or ViewStatus replace the whole object, so code
        /// must not hold its sub-objects across those calls.
        /// </summary>
        private ProjectInfo m_GlobalInfo = new ProjectInfo();
        /// <summary>
        /// Holds the sampled session counts that the chart is bound to, plus the display strings
        /// copied into the details grid.
        /// </summary>
        private CurrentStatus m_CurrentActivityStatus = new CurrentStatus();
        private Config m_Config = new Config();
        /// <summary>
        /// Status and session cache: DoUpdateCache reloads it and CacheUpdated reports the outcome.
        /// It exposes the status table (ProjectActivity), the session list, the server clock and
        /// the session counts used by every repaint.
        /// </summary>
        private LiveCache m_Cache = new LiveCache();
        /// <summary>
        /// Drives the periodic refresh. InitOnLoad starts it at the timer's default interval and
        /// UpdateProjectTimer resets its interval after each completed repaint.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_RefreshSessions = new System.Windows.Forms.Timer();
        /// <summary>
        /// Static, so shared by every instance: set by GetCurrentCaptureStatus and used by
        /// SaveCurrentProject as the fallback folder when saving to the client shared directory
        /// fails.
        /// </summary>
        public static string viewStatusSharedFolder = string.Empty;
        /// <summary>
        /// False while a wizard dialog or a capture start is in progress; IsRefreshAllowed returns
        /// false then, so timer ticks and cache events leave the window alone.
        /// </summary>
        private bool CanBeRefreshed = true;
        private ImageList ilBF;
        private ImageList ilBFSmall;
        /// <summary>
        /// Planned capture length in seconds, hours times 3600 plus minutes times 60, so 2 hours 30
        /// minutes gives 9000; it is the progress bar maximum. Only ViewStatus and StartCapture's
        /// view-results path set it, and being static it is shared by all instances.
        /// </summary>
        public static int captureDurationSeconds;
        private PanelControl pnlStatus;
        private LabelControl lblDBInfo;
        private PictureBox pbDatabase;
        private PanelControl pnlBottom;
        /// <summary>
        /// MouseState on this panel is the working state that the close checks, button labels and
        /// refresh logic branch on.
        /// </summary>
        private StatusInfo pnlstatusInfo;
        /// <summary>
        /// Multiplier in seconds for the refresh interval, changed by the spin box; the default of
        /// 10 matches the spin box's designer value.
        /// </summary>
        private int refreshIntervalSeconds = 10;
        private PanelControl pnlBack;
        private XtraTabPage xtpExport;
        private SimpleButton btnStopCapture;
        private SimpleButton btnStartCapture;
        private SimpleButton btnRefresh;
        /// <summary>
        /// Export verification panel: it raises ExportProgressCompleted when verification ends and
        /// has its own lock that InitOnClose takes.
        /// </summary>
        private ExportStatusInfo expInfo;
        private VGridControl vgCaptureDetails;
        /// <summary>
        /// One-second status poll, started by FillSummary when the capture is stopping, stopped or
        /// creating XML, and stopped by its own tick handler once the capture is complete.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_RefreshStatusDropObjects = new System.Windows.Forms.Timer();
        private EditorRow erDatabase;
        private EditorRow erLoggedInAs;
        private EditorRow erState;
        private EditorRow erEndTime;
        private CategoryRow crTrace;
        private EditorRow erTracePattern;
        private EditorRow erSharedDir;
        private EditorRow erClientSharedDir;
        private CategoryRow crExport;
        private EditorRow erExportType;
        private EditorRow erExportSchemas;
        private EditorRow erExportAddRelated;
        private CategoryRow crCapture;
        private EditorRow erCaptureType;
        private EditorRow erSchemas;
        private CategoryRow crFilter;
        private CategoryRow crSchedule;
        private EditorRow erScheduleType;
        private EditorRow erScheduleStartName;
        private EditorRow erStartTime;
        private EditorRow erManuallyStartCaptureAfterExport;
        private EditorRow erScheduleStopAfter;
        private EditorRow erDropPackageAtCompletion;
        private EditorRow erRefreshTime;
        private SimpleButton btnHide;
        private ProgressBarControl progRemainTime;
        private SpinEdit seRefreshInterval;
        private LabelControl lblRefreshInterval;
        private EditorRow erHost;
        private EditorRow erPort;
        private EditorRow erServiceName;
        private EditorRow erSID;
        private CategoryRow crReportType;
        private EditorRow erAWR;
        private EditorRow erSTATSPACK;
        private EditorRow erLocalAccessOnly;
        private EditorRow erCaptureMethod;
        private SimpleButton sbCancel;
        private EditorRow erADDM;
        /// <summary>
        /// InitializeComponent must come first because InitOnCreate's ResetProject clears the grid,
        /// chart, export log and status panel that it creates; in the other order those controls
        /// would still be null.
        /// </summary>
        public FormMain()
        {
            this.InitializeComponent();
            this.InitOnCreate();
        }

        /// <summary>
        /// Reads the STATSPACK begin snapshot ID saved in the capture project table. Any error is
        /// logged and returned as an empty string, which callers treat as "no ID yet".
        /// </summary>
        private string GetBeginSnapID()
        {
            try
            {
                // The parameter name depends on the server version: 10.0 or later uses
                // STATSPACK_REPORT_START_ID, older servers REPORT_START_ID; both values live in
                // param_2.
                OracleVersion currentOracleVersion = new OracleVersion(this.m_GlobalInfo.CaptureServerInfo.Connection.GetCurrentOracleVersion());
                string cmdText = string.Empty;
                if (currentOracleVersion >= new OracleVersion(10, 0, 0))
                {
                    cmdText = "SELECT param_2 FROM quest_bmf_capture_project  where param_name = 'STATSPACK_REPORT_START_ID'";
                }
                else
                {
                    cmdText = "SELECT param_2 FROM quest_bmf_capture_project  where param_name = 'REPORT_START_ID'";
                }
                // If the query yields no value, the ToString call throws and the catch returns an
                // empty string, the same as for a database error.
                return this.m_GlobalInfo.CaptureServerInfo.Connection.ExecuteScalar(ref cmdText).ToString();
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
                return string.Empty;
            }
        }

        /// <summary>
        /// Mirror of GetBeginSnapID for the end snapshot: STATSPACK_REPORT_STOP_ID on 10.0 or
        /// later, REPORT_STOP_ID before, with errors logged and returned as an empty string.
        /// </summary>
        private string GetEndSnapID()
        {
            try
            {
                OracleVersion currentOracleVersion = new OracleVersion(this.m_GlobalInfo.CaptureServerInfo.Connection.GetCurrentOracleVersion());
                string cmdText = string.Empty;
                if (currentOracleVersion >= new OracleVersion(10, 0, 0))
                {
                    cmdText = "SELECT param_2 FROM quest_bmf_capture_project  where param_name = 'STATSPACK_REPORT_STOP_ID'";
                }
                else
                {
                    cmdText = "SELECT param_2 FROM quest_bmf_capture_project  where param_name = 'REPORT_STOP_ID'";
                }
                return this.m_GlobalInfo.CaptureServerInfo.Connection.ExecuteScalar(ref cmdText).ToString();
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes two files into appDataPath: a SQL*Plus script that runs the version-specific
        /// spreport for the saved begin and end snapshot IDs, spooling into sharedFolder, and a
        /// batch file that runs that script through sqlplus as perfstat. Returns false without
        /// writing anything when either ID is empty, false after logging on any error, and true
        /// once both files are written.
        /// </summary>
        private bool CreateStatspackScript(string sharedFolder, string appDataPath)
        {
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string beginSnapId = string.Empty;
                string endSnapId = string.Empty;
                string startupPath = Application.StartupPath;
                // The script folder is a sibling of the program folder: for a startup path of
                // C:\Tools\Bin the last backslash is found and the result is C:\Tools\SQL
                // Scripts\Oracle. A startup path without a backslash gives -1, Substring throws
                // and the catch returns false.
                int length = startupPath.LastIndexOf(@"\");
                string path = Application.StartupPath.Substring(0, length) + "\\SQL Scripts\\Oracle";
                string sqlScriptPath = string.Empty;
                OracleVersion oracleVersion = new OracleVersion(this.m_GlobalInfo.CaptureServerInfo.Connection.GetCurrentOracleVersion());
                // Picks the script subfolder by server version: 11 for 11.0 and above, so later
                // versions also use 11; 10 for 10.x; and 9 for anything older.
                if (oracleVersion >= new OracleVersion(11, 0, 0))
                {
                    path = System.IO.Path.Combine(path, "11");
                }
                else if (oracleVersion >= new OracleVersion(10, 0, 0))
                {
                    path = System.IO.Path.Combine(path, "10");
                }
                else
                {
                    path = System.IO.Path.Combine(path, "9");
                }
                beginSnapId = this.m_GlobalInfo.Capture_Options.BeginSnapID;
                endSnapId = this.m_GlobalInfo.Capture_Options.EndSnapID;
                // Both IDs come from Capture_Options; the close and drop paths fill them through
                // GetBeginSnapID and GetEndSnapID before a report is requested.
                if (!string.IsNullOrEmpty(beginSnapId) && !string.IsNullOrEmpty(endSnapId))
                {
                    sqlScriptPath = System.IO.Path.Combine(appDataPath, "capture_performance_snapshot.sql");
                    string reportName = System.IO.Path.Combine(sharedFolder, "MOUSE_STATSPACK");
                    // FileMode.Create replaces a script left from an earlier run.
                    stream = new FileStream(sqlScriptPath, FileMode.Create, FileAccess.ReadWrite);
                    writer = new StreamWriter(stream, Encoding.ASCII);
                    // Report settings for SQL*Plus: no escape character, 256-column lines, and
                    // trailing blanks trimmed from spooled lines.
                    writer.WriteLine("SET ESCAPE OFF");
                    writer.WriteLine("SET LINESIZE 256");
                    writer.WriteLine("SET TRIMSPOOL ON");
                    writer.WriteLine(string.Format("DEFINE begin_snap = {0}", beginSnapId));
                    writer.WriteLine(string.Format("DEFINE end_snap   = {0}", endSnapId));
                    // report_name is the shared folder plus MOUSE_STATSPACK; the inner single
                    // quotes keep a path with spaces as one value. GenerateStatisticsReport looks
                    // for the same base name with .LST to avoid a second run.
                    writer.WriteLine(string.Format("DEFINE report_name =\"'{0}'\"", reportName));
                    // Runs spreport from drive b:, which the batch file maps to the version
                    // folder, so the script needs no long path.
                    writer.WriteLine(@"@b:\spreport");
                    writer.WriteLine("exit");
                    writer.Close();
                    stream.Close();
                }
                else
                {
                    return false;
                }
                // The batch file sits next to the script under a fixed name that
                // GenerateStatisticsReport starts.
                string batchPath = System.IO.Path.Combine(appDataPath, "capture_performance_snapshot.bat");
                ConnectParams connectParams = this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo;
                string homePath = string.Empty;
                // Finds the client home whose name matches the connection's Home; when none
                // matches, homePath stays empty and the sqlplus paths below become relative.
                foreach (OracleHome home in OracleConnection.Homes)
                {
                    if (home.Name == connectParams.Home)
                    {
                        homePath = home.Path;
                        break;
                    }
                }
                string targetPath = System.IO.Path.Combine(homePath, "BIN");
                string sqlplusPath = System.IO.Path.Combine(homePath, "sqlplus.exe");
                // sqlplus is run from the home's BIN folder unless sqlplus.exe exists in the home
                // root and not in BIN, in which case the root is used.
                if (System.IO.File.Exists(sqlplusPath) && !System.IO.File.Exists(System.IO.Path.Combine(targetPath, "sqlplus.exe")))
                {
                    targetPath = homePath;
                }
                stream = new FileStream(batchPath, FileMode.Create, FileAccess.ReadWrite);
                writer = new StreamWriter(stream, Encoding.ASCII);
                writer.WriteLine("@echo off");
                // subst maps b: to the version script folder for the run, and the subst /d line
                // below removes the mapping again.
                writer.WriteLine("subst b: \"{0}\"", path);
                // With TNS, Database is a net service alias; otherwise GetDirectDatabase supplies
                // a connect string that is quoted. No password is on the command line, so sqlplus
                // asks for it once (-L stops it from asking again after a failed logon) and
                // GenerateStatisticsReport answers on standard input.
                if (connectParams.UseTNS)
                {
                    writer.WriteLine(string.Format("\"{0}\\sqlplus\" -L perfstat@{1} @\"{2}\"", new object[] { targetPath, connectParams.Database, sqlScriptPath }));
                }
                else
                {
                    writer.WriteLine(string.Format("\"{0}\\sqlplus\" -L perfstat@\"{1}\" @\"{2}\"", new object[] { targetPath, connectParams.GetDirectDatabase(), sqlScriptPath }));
                }
                writer.WriteLine("subst b: /d");
                writer.WriteLine("exit");
                writer.Close();
                stream.Close();
                return true;
            }
            catch (IOException exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
                return false;
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
                return false;
            }
            finally
            {
                // Closes whatever writer and stream are still open after an exception; on the
                // success path they are already closed, and closing them again has no effect.
                if (writer != null)
                {
                    writer.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Produces the STATSPACK report for the current project in
        /// ClientPathToSharedDir\TraceNamePatters. Returns true when the .LST report already exists
        /// or once the batch has been started, and false when the scripts could not be written or
        /// anything throws (logged).
        /// </summary>
        private bool GenerateStatisticsReport()
        {
            try
            {
                string captureDirectory = System.IO.Path.Combine(this.m_GlobalInfo.Capture_Options.ClientPathToSharedDir, this.m_GlobalInfo.Capture_Options.TraceNamePatters);
                string path = System.IO.Path.Combine(captureDirectory, "MOUSE_STATSPACK.LST");
                // An existing report means a previous close or drop already produced it, so it is
                // not made again.
                if (File.Exists(path))
                {
                    return true;
                }
                string appDataPath = COMApplication.CommonAppDataPath;
                string fileName = System.IO.Path.Combine(appDataPath, "capture_performance_snapshot.bat");
                if (this.CreateStatspackScript(captureDirectory, appDataPath))
                {
                    // UseShellExecute must be false for input redirection; the batch runs with no
                    // window. The method does not wait for sqlplus, so true means started, not
                    // that the report is finished.
                    Process process = Process.Start(new ProcessStartInfo { FileName = fileName, UseShellExecute = false, RedirectStandardInput = true, WindowStyle = ProcessWindowStyle.Hidden, CreateNoWindow = true });
                    // Answers sqlplus's password prompt with the perfstat password, then closes
                    // the input so the process sees end of input after it.
                    process.StandardInput.WriteLine(this.m_GlobalInfo.Capture_Options.PerfstatPassword);
                    process.StandardInput.Close();
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
                return false;
            }
        }

        /// <summary>
        /// Routes unhandled UI-thread exceptions and unhandled exceptions from any thread to this
        /// form's handlers, which show and log them; DeinitStaticEvents removes them when the form
        /// closes.
        /// </summary>
        private void InitStaticEvents()
        {
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(this.ApplicationThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(this.AppDomainUnhandledException);
        }

        /// <summary>
        /// A newly created delegate removes the earlier subscription because delegates compare
        /// equal when target and method match.
        /// </summary>
        private void DeinitStaticEvents()
        {
            System.Windows.Forms.Application.ThreadException -= new System.Threading.ThreadExceptionEventHandler(this.ApplicationThreadException);
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(this.AppDomainUnhandledException);
        }

        /// <summary>
        /// Construction-time setup: global exception handlers, extra skins, saved options and GUI
        /// style, the Load, Closed and Closing handlers, and an empty project. Timers, cache and
        /// export events are wired later, in InitOnLoad.
        /// </summary>
        private void InitOnCreate()
        {
            this.InitStaticEvents();
            Config.RegisterExtraSkins();
            this.m_Config.LoadOptions();
            this.m_Config.InvalidateGUIStyle();
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.ResetProject();
        }

        /// <summary>
        /// Runs on first show: clears Hiding so IsRefreshAllowed permits refreshes, hooks the two
        /// timers, the cache event and the export completion event, and starts the session timer at
        /// its default interval until UpdateProjectTimer sets the real one.
        /// </summary>
        private void InitOnLoad()
        {
            this.m_GlobalInfo.CaptureServerInfo.Connection.Hiding = false;
            this.m_RefreshSessions.Tick += new System.EventHandler(this.m_RefreshSessions_Tick);
            this.m_RefreshStatusDropObjects.Tick += new System.EventHandler(this.m_RefreshStatusDropObjects_Tick);
            this.m_Cache.CacheUpdated += new EventHandlerAdv(this.Cache_CacheUpdated);
            this.expInfo.ExportProgressCompleted += new EventHandlerAdv(this.expInfo_ExportProgressCompleted);
            if (!this.m_RefreshSessions.Enabled)
            {
                this.m_RefreshSessions.Start();
            }
        }

        /// <summary>
        /// Tears down refresh and export handling and closes the database connection. It runs from
        /// FormClosing when the close goes ahead and again from FormClosed; on the second pass the
        /// handlers are already detached and the State check skips the disconnect.
        /// </summary>
        private void InitOnClose()
        {
            try
            {
                // Hiding goes up first so any refresh that is still queued finds IsRefreshAllowed
                // false and does nothing while the rest is taken apart.
                this.m_GlobalInfo.CaptureServerInfo.Connection.Hiding = true;
                this.m_RefreshSessions.Tick -= new System.EventHandler(this.m_RefreshSessions_Tick);
                if (this.m_RefreshSessions.Enabled)
                {
                    this.m_RefreshSessions.Stop();
                }
                this.m_Cache.CacheUpdated -= new EventHandlerAdv(this.Cache_CacheUpdated);
                this.m_Cache.ReleaseResources();
                this.expInfo.ExportProgressCompleted -= new EventHandlerAdv(this.expInfo_ExportProgressCompleted);
                this.m_RefreshStatusDropObjects.Tick -= new System.EventHandler(this.m_RefreshStatusDropObjects_Tick);
                // Export verification is told to stop before the locks below are taken.
                this.expInfo.DoStopVerification();
                // Locks are taken in the order cache, export panel, connection, so the disconnect
                // cannot run while code holding any of them is inside its locked section; other
                // code that holds two of these must take them in the same order to avoid a
                // deadlock.
                lock (this.m_Cache.LockedObject)
                {
                    lock (this.expInfo.LockedObject)
                    {
                        if (((this.m_GlobalInfo != null) && (this.m_GlobalInfo.CaptureServerInfo != null)) && (this.m_GlobalInfo.CaptureServerInfo.Connection != null))
                        {
                            lock (this.m_GlobalInfo.CaptureServerInfo.Connection.LockedObject)
                            {
                                // Only an open connection is disconnected.
                                if (this.m_GlobalInfo.CaptureServerInfo.Connection.Connection.State == ConnectionState.Open)
                                {
                                    this.m_GlobalInfo.CaptureServerInfo.Connection.Disconnect();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
            }
            finally
            {
                // The global exception handlers are removed even when the teardown above threw.
                this.DeinitStaticEvents();
            }
        }

        /// <summary>
        /// Runs the teardown again after the form is gone; InitOnClose describes what its second
        /// pass does.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.InitOnClose();
        }

        /// <summary>
        /// Wires events and asks for the first refresh. For a pluggable database captured without
        /// FGA, Hide starts disabled because FormClosing does extra teardown in that mode;
        /// RefreshProjectDetails enables it again once the state is Idle or Inactive.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            this.InitOnLoad();
            this.DoStartProjectRefresh();
            if (this.m_GlobalInfo.CaptureServerInfo.Connection.IsPluggableDatabase() && !this.m_GlobalInfo.Capture_Options.UseFGA)
            {
                this.btnHide.Enabled = false;
            }
        }

        /// <summary>
        /// Decides whether the window may close and runs close-time work. A pluggable database
        /// without FGA refuses to close while busy and otherwise restores diagnostic_dest; other
        /// setups ask Yes or No while exporting, capturing or creating XML. Both paths make the
        /// STATSPACK report when that option is on, and a close that is not cancelled runs
        /// InitOnClose.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.m_GlobalInfo.CaptureServerInfo.Connection.IsPluggableDatabase() && !this.m_GlobalInfo.Capture_Options.UseFGA)
                {
                    // Capturing, exporting, connecting, waiting for export and creating XML cancel
                    // the close; Stopping cancels with its own message; any other state, such as
                    // Idle, Inactive or None, puts diagnostic_dest back.
                    switch (this.pnlstatusInfo.MouseState)
                    {
                        case StatusInd.Capturing:
                        case StatusInd.Exporting:
                        case StatusInd.Connecting:
                        case StatusInd.WaitingForExport:
                        case StatusInd.CreatingXML:
                            DevExpress.XtraEditors.XtraMessageBox.Show(this, "Please stop the export/capture before closing window.", "Stop Export/Capture", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            e.Cancel = true;
                            break;

                        case StatusInd.Stopping:
                            DevExpress.XtraEditors.XtraMessageBox.Show(this, "Please allow the export/capture to completely stop before closing window.", "Stop Export/Capture", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            e.Cancel = true;
                            break;

                        default:
                            this.RestoreDiagnosticDest();
                            break;
                    }
                    // Runs whether or not the switch above cancelled the close; missing snapshot
                    // IDs are read before the report is requested.
                    if (this.m_GlobalInfo.Capture_Options.StatisticsStatsPack)
                    {
                        if (this.m_GlobalInfo.Capture_Options.StatisticsStatsPack)
                        {
                            if (string.IsNullOrEmpty(this.m_GlobalInfo.Capture_Options.BeginSnapID) || string.IsNullOrEmpty(this.m_GlobalInfo.Capture_Options.EndSnapID))
                            {
                                this.m_GlobalInfo.Capture_Options.BeginSnapID = this.GetBeginSnapID();
                                this.m_GlobalInfo.Capture_Options.EndSnapID = this.GetEndSnapID();
                            }
                        }
                        this.GenerateStatisticsReport();
                    }
                    // The repository is dropped only when the close really goes ahead.
                    if (this.m_GlobalInfo.Capture_Options.AutoDropPackageAtCompletion && !e.Cancel)
                    {
                        this.DoDropRepository();
                    }
                }
                else if ((this.pnlstatusInfo.MouseState == StatusInd.Exporting) || (this.pnlstatusInfo.MouseState == StatusInd.WaitingForExport))
                {
                    // Outside that mode the user may close during an export or capture: No
                    // cancels, Yes lets the close continue without stopping anything here.
                    DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(this, "Export operation is not stopped yet, do you still want to exit?", "Export is in progress", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    e.Cancel = result == DialogResult.No;
                }
                else if (this.pnlstatusInfo.MouseState == StatusInd.Capturing)
                {
                    DialogResult dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(this, "Capture operation is not stopped yet, do you still want to exit?", "Capture is in progress", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    e.Cancel = dialogResult == DialogResult.No;
                }
                else if (this.pnlstatusInfo.MouseState == StatusInd.CreatingXML)
                {
                    DialogResult dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(this, "Creating XML operation is not stopped yet, do you still want to exit?", "Creating XML is in progress", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    e.Cancel = dialogResult == DialogResult.No;
                }
                else if (this.m_GlobalInfo.Capture_Options.StatisticsStatsPack)
                {
                    // With no operation in progress, the STATSPACK report is requested on the way
                    // out when that option is on, reading the snapshot IDs first if either is
                    // missing.
                    if (this.m_GlobalInfo.Capture_Options.StatisticsStatsPack && (string.IsNullOrEmpty(this.m_GlobalInfo.Capture_Options.BeginSnapID) || string.IsNullOrEmpty(this.m_GlobalInfo.Capture_Options.EndSnapID)))
                    {
                        this.m_GlobalInfo.Capture_Options.BeginSnapID = this.GetBeginSnapID();
                        this.m_GlobalInfo.Capture_Options.EndSnapID = this.GetEndSnapID();
                    }
                    this.GenerateStatisticsReport();
                }
                // Teardown for an allowed close; FormClosed runs it a second time.
                if (!e.Cancel)
                {
                    this.InitOnClose();
                }
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
            }
        }

        /// <summary>
        /// Last-chance handler for exceptions on any thread; it shows and logs the exception only
        /// when the reported object is an Exception.
        /// </summary>
        private void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e != null)
            {
                // An exception from the reporting itself is swallowed so the handler cannot raise
                // a second unhandled exception.
                try
                {
                    Exception exceptionObject = e.ExceptionObject as Exception;
                    if (exceptionObject != null)
                    {
                        PLHelper.HandleException(this, exceptionObject, ExceptionInd.MessageAndLog);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Handles exceptions that escape UI event handlers; with this handler attached the
        /// application keeps running after showing and logging them, and a failure while reporting
        /// is swallowed.
        /// </summary>
        private void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            if ((e != null) && (e.Exception != null))
            {
                try
                {
                    PLHelper.HandleException(this, e.Exception, ExceptionInd.MessageAndLog);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// After confirmation, switches the window to Stopping and stops the capture on a separate
        /// thread so the database calls do not block the UI.
        /// </summary>
        private void btnStopCapture_Click(object sender, EventArgs e)
        {
            if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Are you sure you want to stop capture?", "Stop capture", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.btnStopCapture.Enabled = false;
                this.pnlstatusInfo.MouseState = StatusInd.Stopping;
                this.btnRefresh.Enabled = false;
                this.erState.Properties.Value = "Stopping";
                // From here on refreshes show Stopping and keep Refresh and Stop Capture disabled
                // until mStop is cleared.
                this.mStop = true;
                // A background thread does not keep the process alive if the window closes before
                // the stop finishes.
                Thread thread = new Thread(new ThreadStart(this.StopCaptureImmediate))
                {
                    IsBackground = true,
                    Name = "StopCapture"
                };
                thread.Start();
            }
        }

        /// <summary>
        /// Runs on the StopCapture thread. With no login there is nothing to stop. The scheduled
        /// job is dropped first, then the capture is stopped at once using the project's FGA
        /// setting; failures are shown and logged.
        /// </summary>
        private void StopCaptureImmediate()
        {
            if (!string.IsNullOrEmpty(this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo.Login))
            {
                try
                {
                    this.m_GlobalInfo.CaptureServerInfo.Connection.DropJob();
                    this.m_GlobalInfo.CaptureServerInfo.Connection.StopCaptureImmediate(this.m_GlobalInfo.Capture_Options.UseFGA);
                }
                catch (Exception exception)
                {
                    PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
                }
            }
        }

        /// <summary>
        /// Sets diagnostic_dest back to the value saved in DefaultDiagnosticDest, over the SYS
        /// connection, for a pluggable database captured without FGA. Nothing happens unless that
        /// connection exists and is open; it is disconnected afterwards whether or not the commands
        /// succeeded.
        /// </summary>
        private void RestoreDiagnosticDest()
        {
            MouseConnection connection = this.m_GlobalInfo.CaptureServerInfo.Connection;
            MouseConnection sysConnection = this.m_GlobalInfo.CaptureServerInfo.SysConnection;
            if (((connection.IsPluggableDatabase() && !this.m_GlobalInfo.Capture_Options.UseFGA) && (sysConnection != null)) && (sysConnection.Connection.State == ConnectionState.Open))
            {
                List<OracleCommand> commandTexts = new List<OracleCommand>();
                // diagnostic_dest is a system parameter, so the session first moves to the root
                // container before ALTER SYSTEM.
                commandTexts.Add(new OracleCommand("ALTER SESSION SET CONTAINER=CDB$ROOT"));
                // The saved value becomes a quoted literal with each single quote doubled, so
                // C:\x'y is sent as 'C:\x''y'; a null value becomes an empty literal.
                commandTexts.Add(new OracleCommand(string.Format("ALTER SYSTEM SET diagnostic_dest = '{0}'", (this.m_GlobalInfo.Capture_Options.DefaultDiagnosticDest ?? string.Empty).Replace("'", "''"))));
                try
                {
                    sysConnection.ExecuteCommands(commandTexts);
                    commandTexts.Clear();
                }
                catch (Exception exception)
                {
                    PLHelper.HandleException(this, exception, ExceptionInd.Log);
                }
                finally
                {
                    // The SYS connection is closed in every case; clearing the local variable
                    // affects nothing outside this method.
                    sysConnection.Disconnect();
                    sysConnection = null;
                }
            }
        }

        /// <summary>
        /// Manual refresh; ignored while a cache update is already running or refresh is not
        /// allowed.
        /// </summary>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            this.DoStartProjectRefresh();
        }

        /// <summary>
        /// Periodic refresh; the same guard applies, so ticks that arrive during a slow update are
        /// dropped instead of queued.
        /// </summary>
        private void m_RefreshSessions_Tick(object sender, System.EventArgs e)
        {
            this.DoStartProjectRefresh();
        }

        /// <summary>
        /// True only when the capture project table exists in the connected schema with a count of
        /// exactly 1; any error, such as a lost connection, gives false without a message or log
        /// entry.
        /// </summary>
        private bool ProjectTableExists()
        {
            string cmdText = "SELECT  COUNT(*)  FROM user_tables WHERE table_name = 'QUEST_BMF_CAPTURE_PROJECT'";
            try
            {
                // COUNT(*) is compared through its string form with "1".
                return (this.m_GlobalInfo.CaptureServerInfo.Connection.ExecuteScalar(ref cmdText).ToString() == "1");
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.None);
                return false;
            }
        }

        /// <summary>
        /// One-second poll for the last stages of a capture. It reads STATUS_CAPTURE straight from
        /// the table, mirrors it into the snapshot, updates the State row and, for FGA, the XML
        /// progress bar, and stops itself when the capture is complete. Errors are swallowed so the
        /// next tick simply tries again.
        /// </summary>
        private void m_RefreshStatusDropObjects_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // Nothing is read once the table is gone.
                if (this.ProjectTableExists())
                {
                    string cmdText = "SELECT param_1 FROM QUEST_BMF_CAPTURE_PROJECT WHERE param_name = 'STATUS_CAPTURE'";
                    string status = (string)this.m_GlobalInfo.CaptureServerInfo.Connection.ExecuteScalar(ref cmdText);
                    // Keeps the snapshot's status current so the right state is still shown after
                    // the server rows disappear.
                    if (status != null && this.m_GlobalInfo.LastPassedProjectInfo.ContainsKey("STATUS_CAPTURE"))
                    {
                        ((ProjectState)this.m_GlobalInfo.LastPassedProjectInfo["STATUS_CAPTURE"]).Param_1 = status;
                    }
                    // Trace-file captures: COMPLETED_WITH_REPORTS or ABORTED shows Capture
                    // Complete and ends the poll.
                    if (!this.m_GlobalInfo.Capture_Options.UseFGA)
                    {
                        if ((status == "COMPLETED_WITH_REPORTS") || (status == "ABORTED"))
                        {
                            this.erState.Properties.Value = "Capture Complete";
                            this.m_RefreshStatusDropObjects.Stop();
                        }
                        if (status == "STOPPED")
                        {
                            this.erState.Properties.Value = "Capture Stopped";
                        }
                    }
                    else
                    {
                        // FGA captures: completion fills the bar to 100, hides the refresh
                        // interval controls, disables Cancel, sets the state Idle and relabels
                        // Hide as Close.
                        if (status == "COMPLETED_WITH_REPORTS")
                        {
                            this.progRemainTime.Visible = true;
                            this.sbCancel.Visible = true;
                            this.lblRefreshInterval.Visible = false;
                            this.seRefreshInterval.Visible = false;
                            this.progRemainTime.Properties.Maximum = 100;
                            this.progRemainTime.Properties.Minimum = 0;
                            this.progRemainTime.Position = 100;
                            this.m_RefreshStatusDropObjects.Stop();
                            this.sbCancel.Enabled = false;
                            this.erState.Properties.Value = "Capture Complete";
                            this.pnlstatusInfo.MouseState = StatusInd.Idle;
                            this.btnHide.Text = "Close";
                        }
                        // While the server writes XML, PARAM_2 of STATUS_CAPTURE holds a
                        // percentage shown on a 0 to 100 bar, and Cancel is offered.
                        if (status == "CREATING_XML")
                        {
                            float result = 0f;
                            this.progRemainTime.Visible = true;
                            this.sbCancel.Visible = true;
                            this.lblRefreshInterval.Visible = false;
                            this.seRefreshInterval.Visible = false;
                            this.progRemainTime.Properties.Maximum = 100;
                            this.progRemainTime.Properties.Minimum = 0;
                            string progressQuery = "SELECT PARAM_2 FROM   QUEST_BMF_CAPTURE_PROJECT  WHERE PARAM_NAME = 'STATUS_CAPTURE'";
                            string progressText = this.m_GlobalInfo.CaptureServerInfo.Connection.ExecuteScalar(ref progressQuery).ToString();
                            if (!string.IsNullOrEmpty(progressText))
                            {
                                // The value is parsed as a float and truncated, so 42.7 shows as
                                // 42; an empty value leaves 0, and a value that will not parse
                                // throws into the silent catch.
                                result = float.Parse(progressText);
                            }
                            this.progRemainTime.Position = (int)result;
                            this.erState.Properties.Value = "Creating XML";
                            this.pnlstatusInfo.MouseState = StatusInd.CreatingXML;
                            this.btnHide.Text = "Hide";
                        }
                    }
                    // STOPPED is labelled the same way for both capture methods.
                    if (status == "STOPPED")
                    {
                        this.erState.Properties.Value = "Capture Stopped";
                    }
                    // On completion the repository is dropped when auto-drop is on.
                    if ((status == "COMPLETED_WITH_REPORTS") && this.m_GlobalInfo.Capture_Options.AutoDropPackageAtCompletion)
                    {
                        this.DoDropRepository();
                    }
                }
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.None);
            }
        }

        /// <summary>
        /// Starts a cache reload unless one is already running or refresh is not allowed (window
        /// closing, or a wizard or capture start in progress). The outcome arrives through
        /// CacheUpdated.
        /// </summary>
        private void DoStartProjectRefresh()
        {
            try
            {
                if (!(this.m_Cache.Updating || !this.IsRefreshAllowed()))
                {
                    // The connection is assigned on every call because m_GlobalInfo may have been
                    // replaced by opening a project or finishing a wizard.
                    this.m_Cache.Connection = this.m_GlobalInfo.CaptureServerInfo.Connection;
                    this.m_Cache.DoUpdateCache();
                }
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
            }
        }

        /// <summary>
        /// Only a successful load repaints the window.
        /// </summary>
        private void Cache_CacheUpdated(object sender, EventArgsAdv e)
        {
            switch (((LiveCacheArgs)e.Tag).State)
            {
                case LiveCacheState.Passed:
                    this.DoFullRefresh();
                    break;

                // On failure, or when the connection cannot be opened, the last shown values stay
                // on screen.
                case LiveCacheState.Failed:
                case LiveCacheState.ConnectionCantBeOpenned:
                    break;
            }
        }

        /// <summary>
        /// Repaints everything from the cache, provided the form has a window handle, which
        /// BeginInvoke needs, and refresh is allowed.
        /// </summary>
        private void DoFullRefresh()
        {
            if (this.IsHandleCreated && (this.CanBeRefreshed && this.IsRefreshAllowed()))
            {
                // BeginInvoke queues the work on the UI thread whatever thread raised
                // CacheUpdated, and returns without waiting.
                this.BeginInvoke(new ThreadStart(delegate {
                    try
                    {
                        // RefreshActivity must run before RefreshChart, which plots the sample
                        // RefreshActivity adds; UpdateProjectTimer runs last to re-arm the timer
                        // for the next cycle.
                        this.RefreshProjectDetails();
                        this.RefreshActivity();
                        this.RefreshChart();
                        this.UpdateProjectTimer();
                    }
                    catch (Exception exception)
                    {
                        PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
                    }
                }));
            }
        }

        /// <summary>
        /// Keeps the session timer running only while the connection is open and auto refresh is
        /// on. Setting Interval and calling Start restarts the countdown, so each completed repaint
        /// schedules the next one a full interval later.
        /// </summary>
        private void UpdateProjectTimer()
        {
            if (!this.m_GlobalInfo.CaptureServerInfo.Connection.IsConnectionClosed())
            {
                if (this.m_Config.EnableAutoRefresh)
                {
                    if (!this.m_RefreshSessions.Enabled)
                    {
                        this.m_RefreshSessions.Stop();
                    }
                    // Interval in milliseconds is RefreshActivityTime times the spin-box seconds
                    // times 1000; with 1 and 10 that is 10000. A product below 1 makes the
                    // Interval setter throw, which DoFullRefresh's catch reports.
                    this.m_RefreshSessions.Interval = (this.m_Config.RefreshActivityTime * this.refreshIntervalSeconds) * 1000;
                    this.m_RefreshSessions.Start();
                }
                else if (this.m_RefreshSessions.Enabled)
                {
                    this.m_RefreshSessions.Stop();
                }
            }
            else if (this.m_RefreshSessions.Enabled)
            {
                this.m_RefreshSessions.Stop();
            }
        }

        /// <summary>
        /// Returns the window to an empty project: default title, empty grid, trace history and
        /// chart, cleared export log and status texts, a reset ProjectInfo, an empty cache and
        /// snapshot, and mStop cleared. Runs at construction and before StartCapture and ViewStatus
        /// load a project.
        /// </summary>
        private void ResetProject()
        {
            this.Text = "Benchmark Factory";
            this.gcSessionActivity.DataSource = null;
            this.gcSessionActivity.RefreshDataSource();
            this.m_CurrentActivityStatus.TraceActivity.Clear();
            // Data-bound series (Capture, Others) are unbound; the Finish line series holds
            // manually added points, so its points are cleared instead.
            foreach (object seriesItem in this.ccActivity.Series)
            {
                Series current = seriesItem as Series;
                if (current != null)
                {
                    if (current.DataSource != null)
                    {
                        current.DataSource = null;
                    }
                    else
                    {
                        current.Points.Clear();
                    }
                }
            }
            this.ccActivity.RefreshData();
            this.ccActivity.Refresh();
            this.expInfo.ClearLog();
            this.pnlstatusInfo.CaptureStart = "";
            this.pnlstatusInfo.ExportStart = "";
            this.pnlstatusInfo.RemainingTime = "";
            // After the project reset, the cache and the status snapshot are emptied too so no
            // status from the previous project can be shown.
            this.m_GlobalInfo.Reset();
            this.m_Cache.DoClearCache();
            this.m_GlobalInfo.LastPassedProjectInfo.Clear();
            // A new project starts without a pending user stop.
            this.mStop = false;
        }

        /// <summary>
        /// Binds the session grid to the cache's session list, records the refresh time, and adds a
        /// sample of trace and non-trace session counts for the chart.
        /// </summary>
        private void RefreshActivity()
        {
            try
            {
                this.gcSessionActivity.DataSource = this.m_Cache.Sessions;
                this.m_CurrentActivityStatus.LastRefreshTime = DateTime.Now;
                // Removing the oldest entry before adding keeps the history at no more than 101
                // samples: at 101 one is removed and at most one is added back.
                if (this.m_CurrentActivityStatus.TraceActivity.Count > 100)
                {
                    this.m_CurrentActivityStatus.TraceActivity.RemoveAt(0);
                }
                this.AddCurrentTrace(this.GetCurrentActivity());
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
            }
        }

        /// <summary>
        /// Adds a chart sample, merging samples closer than a minute. With fewer than two entries
        /// the sample is always appended; otherwise it is appended only when it is more than one
        /// minute after the last entry, and replaces that entry otherwise.
        /// </summary>
        private void AddCurrentTrace(TraceActivityItem item)
        {
            if (this.m_CurrentActivityStatus.TraceActivity.Count > 1)
            {
                // Because a replaced entry takes the new tick, samples taken under a minute apart
                // keep overwriting the last point: with the last at 10:00:00, a 10:00:40 sample
                // replaces it, and a 10:01:05 sample, only 25 seconds after that, replaces it
                // again.
                if (this.m_CurrentActivityStatus.TraceActivity[this.m_CurrentActivityStatus.TraceActivity.Count - 1].Tick.AddMinutes(1.0) < item.Tick)
                {
                    this.m_CurrentActivityStatus.TraceActivity.Add(item);
                }
                else
                {
                    this.m_CurrentActivityStatus.TraceActivity[this.m_CurrentActivityStatus.TraceActivity.Count - 1] = item;
                }
            }
            else
            {
                // The first two samples are kept however close together they are.
                this.m_CurrentActivityStatus.TraceActivity.Add(item);
            }
        }

        /// <summary>
        /// Non-trace sessions are all sessions minus traced ones, so 12 sessions with 5 traced give
        /// 7 others; the tick is the server's clock from the cache, not the client's.
        /// </summary>
        private TraceActivityItem GetCurrentActivity()
        {
            return new TraceActivityItem { Tick = this.m_Cache.CurrentServerTime, TraceSessionsCount = this.m_Cache.TraceSessionsCount, NonTraceSessionsCount = this.m_Cache.AllSessionsCount - this.m_Cache.TraceSessionsCount };
        }

        /// <summary>
        /// Draws the session history: Capture plots traced sessions and Others untraced ones over
        /// time, and Finish line marks the planned end of capture while it is still ahead. With two
        /// or more samples the time axis is fixed from the first sample to 30 minutes past the
        /// last.
        /// </summary>
        private void RefreshChart()
        {
            // Series are looked up by the names given in InitializeComponent; renaming a series
            // there breaks these lookups.
            this.ccActivity.Series["Capture"].DataSource = this.m_CurrentActivityStatus.TraceActivity;
            this.ccActivity.Series["Others"].DataSource = this.m_CurrentActivityStatus.TraceActivity;
            XYDiagram diagram = (XYDiagram)this.ccActivity.Diagram;
            this.ccActivity.Series["Capture"].ArgumentScaleType = ScaleType.DateTime;
            this.ccActivity.Series["Capture"].ArgumentDataMember = "Tick";
            this.ccActivity.Series["Capture"].ValueScaleType = ScaleType.Numerical;
            this.ccActivity.Series["Capture"].ValueDataMembers.AddRange(new string[] { "TraceSessionsCount" });
            this.ccActivity.Series["Others"].ArgumentScaleType = ScaleType.DateTime;
            this.ccActivity.Series["Others"].ArgumentDataMember = "Tick";
            this.ccActivity.Series["Others"].ValueScaleType = ScaleType.Numerical;
            this.ccActivity.Series["Others"].ValueDataMembers.AddRange(new string[] { "NonTraceSessionsCount" });
            this.ccActivity.Series["Finish line"].ArgumentScaleType = ScaleType.DateTime;
            this.ccActivity.Series["Finish line"].ValueScaleType = ScaleType.Numerical;
            // The planned end needs the real start time and the scheduled hours and minutes, all
            // from the live status table.
            if (((this.m_Cache.ProjectActivity.ContainsKey("CAPTURE_START_REAL_TIME") && this.m_Cache.ProjectActivity.ContainsKey("SCHEDULE_STOP_CAPTURE_AFTER_HR")) && this.m_Cache.ProjectActivity.ContainsKey("SCHEDULE_STOP_CAPTURE_AFTER_MIN")))
            {
                // Example: a start at 09:15 with 2 hours and 30 minutes gives a finish at 11:45.
                DateTime startTime = ((ProjectState)this.m_Cache.ProjectActivity["CAPTURE_START_REAL_TIME"]).Param_3;
                DateTime startPlusHours = startTime.AddHours(((ProjectState)this.m_Cache.ProjectActivity["SCHEDULE_STOP_CAPTURE_AFTER_HR"]).Param_2);
                DateTime finishTime = startPlusHours.AddMinutes(((ProjectState)this.m_Cache.ProjectActivity["SCHEDULE_STOP_CAPTURE_AFTER_MIN"]).Param_2);
                // The line is cleared and redrawn only while the finish is ahead of the server
                // clock; after that this block is skipped and any existing Finish line points are
                // left as they are.
                if (finishTime > this.m_Cache.CurrentServerTime)
                {
                    this.ccActivity.Series["Finish line"].Points.Clear();
                    // Starts at 1 and takes the highest trace or non-trace count; the line is
                    // drawn only when that maximum rose above 1, so peaks of 3 and 5 draw a
                    // vertical line at the finish time from 0 to 5, while all counts of 0 or 1
                    // draw nothing.
                    int maxSessions = 1;
                    foreach (TraceActivityItem item in this.m_CurrentActivityStatus.TraceActivity)
                    {
                        if (item.NonTraceSessionsCount > maxSessions)
                        {
                            maxSessions = item.NonTraceSessionsCount;
                        }
                        if (item.TraceSessionsCount > maxSessions)
                        {
                            maxSessions = item.TraceSessionsCount;
                        }
                    }
                    if (maxSessions != 1)
                    {
                        this.ccActivity.Series["Finish line"].Points.Add(new SeriesPoint(finishTime, new double[] { 0.0 }));
                        this.ccActivity.Series["Finish line"].Points.Add(new SeriesPoint(finishTime, new double[] { maxSessions }));
                    }
                }
            }
            // Minute grid and HH:mm labels on the time axis, whole numbers on the count axis.
            diagram.AxisX.DateTimeGridAlignment = DateTimeMeasurementUnit.Minute;
            diagram.AxisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Minute;
            diagram.AxisX.DateTimeOptions.Format = DateTimeFormat.Custom;
            diagram.AxisX.DateTimeOptions.FormatString = "HH:mm";
            diagram.AxisY.NumericOptions.Format = NumericFormat.Number;
            diagram.AxisY.NumericOptions.Precision = 0;
            // With two or more samples the markers are hidden and the range is fixed; with zero or
            // one the range is left as it was and markers are shown so a lone point is visible.
            if (this.m_CurrentActivityStatus.TraceActivity.Count > 1)
            {
                ((SplineSeriesView)this.ccActivity.Series["Capture"].View).LineMarkerOptions.Visible = false;
                ((SplineSeriesView)this.ccActivity.Series["Others"].View).LineMarkerOptions.Visible = false;
                diagram.AxisX.Range.Auto = false;
                diagram.AxisX.Range.MinValue = this.m_CurrentActivityStatus.TraceActivity[0].Tick;
                // Thirty minutes past the last sample leaves room for new points and a nearby
                // finish line; the check keeps the maximum above the minimum.
                DateTime rangeEnd = this.m_CurrentActivityStatus.TraceActivity[this.m_CurrentActivityStatus.TraceActivity.Count - 1].Tick.AddMinutes(30.0);
                if (rangeEnd > this.m_CurrentActivityStatus.TraceActivity[0].Tick)
                {
                    diagram.AxisX.Range.MaxValue = rangeEnd;
                }
            }
            else
            {
                ((SplineSeriesView)this.ccActivity.Series["Capture"].View).LineMarkerOptions.Visible = true;
                ((SplineSeriesView)this.ccActivity.Series["Others"].View).LineMarkerOptions.Visible = true;
            }
            this.ccActivity.RefreshData();
            this.ccActivity.Refresh();
        }

        /// <summary>
        /// True only when both tables hold CAPTURE_NAME with the same Param_1; a key missing from
        /// either table gives false.
        /// </summary>
        private bool AreCapturesEqual(Hashtable source, Hashtable target)
        {
            if (source.ContainsKey("CAPTURE_NAME") && target.ContainsKey("CAPTURE_NAME"))
            {
                if (((ProjectState)source["CAPTURE_NAME"]).Param_1 == ((ProjectState)target["CAPTURE_NAME"]).Param_1)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Treats the live data as belonging to another project, or to none, when its capture name
        /// differs from, or is missing next to, a name in the saved snapshot. Example: snapshot
        /// CAP1 with an empty live table is inactive; a snapshot without a name is never inactive.
        /// </summary>
        private bool IsInactive(Hashtable source, Hashtable target)
        {
            if (!this.AreCapturesEqual(source, target) && this.m_GlobalInfo.LastPassedProjectInfo.ContainsKey("CAPTURE_NAME"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns the latest status table into the details grid, the status panel, the progress bar
        /// and the button states, and starts export verification, forced stops and auto-drops when
        /// the status calls for them. When IsInactive reports the live data as foreign or empty,
        /// the saved snapshot is shown with state Inactive and no action is taken. Without a login
        /// the bottom panel is hidden and the state is None.
        /// </summary>
        private void RefreshProjectDetails()
        {
            if (!string.IsNullOrEmpty(this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo.Login))
            {
                this.pnlBottom.Visible = true;
                this.xtpExport.PageVisible = this.m_GlobalInfo.Capture_Options.ExportPerform;
                try
                {
                    // Keys are status parameter names and values are ProjectState rows: Param_1
                    // holds text, Param_2 a number and Param_3 a date.
                    Hashtable source = this.m_Cache.ProjectActivity;
                    string captureStatus = string.Empty;
                    if (source.ContainsKey("STATUS_CAPTURE"))
                    {
                        captureStatus = ((ProjectState)source["STATUS_CAPTURE"]).Param_1;
                    }
                    // Inactive: the live data does not match the project this window was showing.
                    if (this.IsInactive(this.m_GlobalInfo.LastPassedProjectInfo, source))
                    {
                        // An empty live table after a known project means the server rows are
                        // gone, so the saved status is marked COMPLETED_WITH_REPORTS.
                        if (source.Count == 0)
                        {
                            ProjectState state = (ProjectState)this.m_GlobalInfo.LastPassedProjectInfo["STATUS_CAPTURE"];
                            if (state.Param_1 != "COMPLETED_WITH_REPORTS")
                            {
                                state.Param_1 = "COMPLETED_WITH_REPORTS";
                                this.m_GlobalInfo.LastPassedProjectInfo["STATUS_CAPTURE"] = state;
                            }
                        }
                        // From here on the saved snapshot is what gets displayed.
                        source = this.m_GlobalInfo.LastPassedProjectInfo;
                        this.pnlstatusInfo.MouseState = StatusInd.Inactive;
                    }
                    // Set by DoDropRepository in this session; once present, the active branch
                    // below is skipped.
                    bool dropCompleted = this.m_GlobalInfo.LastPassedProjectInfo.ContainsKey("SCHEDULE_AUTO_DROP_PACKAGE_COMPLETED");
                    // An auto-drop is due when SCHEDULE_AUTO_DROP_PACKAGE is YES, the capture has
                    // a stop time, the table has no drop-completed key and the live status is
                    // COMPLETED_WITH_REPORTS; a pending drop also holds back export verification.
                    bool autoDropPending = !(!source.ContainsKey("SCHEDULE_AUTO_DROP_PACKAGE") || !(((ProjectState)source["SCHEDULE_AUTO_DROP_PACKAGE"]).Param_1 == "YES")) && ((source.ContainsKey("CAPTURE_STOP_REAL_TIME") && !source.ContainsKey("SCHEDULE_AUTO_DROP_PACKAGE_COMPLETED")) && (captureStatus == "COMPLETED_WITH_REPORTS"));
                    // Only tables with more than one entry replace the snapshot, so an empty or
                    // near-empty read never overwrites the last good one.
                    if (source.Count > 1)
                    {
                        this.m_GlobalInfo.LastPassedProjectInfo = source;
                    }
                    // The project name and server shared directory are shown for both active and
                    // inactive data.
                    if (source.ContainsKey("CAPTURE_NAME"))
                    {
                        this.erTracePattern.Properties.Value = this.m_CurrentActivityStatus.Name = ((ProjectState)source["CAPTURE_NAME"]).Param_1;
                    }
                    if (source.ContainsKey("SERVER_SHARED_DIR"))
                    {
                        this.erSharedDir.Properties.Value = this.m_CurrentActivityStatus.Directory = ((ProjectState)source["SERVER_SHARED_DIR"]).Param_1;
                    }
                    // Active branch: live data of the current project that has not been dropped
                    // from this window.
                    if ((this.pnlstatusInfo.MouseState != StatusInd.Inactive) && !dropCompleted)
                    {
                        string text;
                        DateTime finishTime;
                        TimeSpan remaining;
                        // Export not under way: none started or submitted, or already stopped. The
                        // label shows, first match winning, the stop time, Not started for an
                        // immediate schedule, the scheduled job time, or Not started.
                        if ((!source.ContainsKey("EXPORT_START_REAL_TIME") && !source.ContainsKey("EXPORT_HANDLE_CAPTURE_SUBMIT")) || source.ContainsKey("EXPORT_STOP_REAL_TIME"))
                        {
                            if (source.ContainsKey("EXPORT_STOP_REAL_TIME"))
                            {
                                this.pnlstatusInfo.ExportStart = "Stopped at: " + ((ProjectState)source["EXPORT_STOP_REAL_TIME"]).Param_3;
                            }
                            else if (source.ContainsKey("SCHEDULE_START_IMMEDIATELY") && (((ProjectState)source["SCHEDULE_START_IMMEDIATELY"]).Param_1 == "YES"))
                            {
                                this.pnlstatusInfo.ExportStart = "Not started";
                            }
                            else if (source.ContainsKey("SCHEDULE_JOB_START_TIME"))
                            {
                                this.pnlstatusInfo.ExportStart = "Scheduled at: " + ((ProjectState)source["SCHEDULE_JOB_START_TIME"]).Param_3;
                            }
                            else
                            {
                                this.pnlstatusInfo.ExportStart = "Not started";
                            }
                            // A submitted export job without a stop time means the server has not
                            // begun the export yet.
                            if (source.ContainsKey("EXPORT_HANDLE_CAPTURE_SUBMIT") && !source.ContainsKey("EXPORT_STOP_REAL_TIME"))
                            {
                                this.pnlstatusInfo.MouseState = StatusInd.WaitingForExport;
                            }
                            else
                            {
                                this.pnlstatusInfo.MouseState = StatusInd.Idle;
                            }
                        }
                        else
                        {
                            // Export under way: a start time means Exporting; a submitted job
                            // without one means waiting for the server to respond.
                            if (source.ContainsKey("EXPORT_START_REAL_TIME"))
                            {
                                this.pnlstatusInfo.ExportStart = ((ProjectState)source["EXPORT_START_REAL_TIME"]).Param_3.ToString();
                                this.pnlstatusInfo.MouseState = StatusInd.Exporting;
                                this.erState.Properties.Value = "Exporting";
                            }
                            else
                            {
                                if (source.ContainsKey("JOB_ID_START_EXPORT"))
                                {
                                    this.pnlstatusInfo.ExportStart = ((ProjectState)source["JOB_ID_START_EXPORT"]).Param_3.ToString();
                                }
                                this.pnlstatusInfo.MouseState = StatusInd.WaitingForExport;
                                this.erState.Properties.Value = "Waiting for export response";
                            }
                            // Starts client-side export verification when the project has not
                            // flagged it yet, or has but this window's export panel is not running
                            // it (for example after reopening the window), and no auto-drop is
                            // due.
                            if ((this.IsHandleCreated && (!source.ContainsKey("EXPORT_VERIFICATION_STARTED") || !this.expInfo.Exporting)) && !autoDropPending)
                            {
                                // The flag is written through the UPDATE_PARAM_1 template with the
                                // key, 1 and YES, so later refreshes find it and do not write it
                                // again.
                                if (!source.ContainsKey("EXPORT_VERIFICATION_STARTED"))
                                {
                                    List<OracleCommand> commandTexts = new List<OracleCommand>();
                                    text = ResourceHelper.GetFromResources("Mouse.Scripts.UPDATE_PARAM_1.SQL");
                                    commandTexts.Add(new OracleCommand(string.Format(text, "EXPORT_VERIFICATION_STARTED", 1, "YES")));
                                    this.m_GlobalInfo.CaptureServerInfo.Connection.ExecuteCommands(commandTexts);
                                }
                                // ExportPerform is forced on because the queued work in
                                // DoStartExportVerification checks it when it runs.
                                this.m_GlobalInfo.Capture_Options.ExportPerform = true;
                                this.DoStartExportVerification();
                            }
                        }
                        if (source.ContainsKey("CAPTURE_SCOPE"))
                        {
                            this.erCaptureType.Properties.Value = this.m_CurrentActivityStatus.CaptureType = ((ProjectState)source["CAPTURE_SCOPE"]).Param_1;
                        }
                        // Running capture: it has a start time and a status but no stop time.
                        if ((source.ContainsKey("CAPTURE_START_REAL_TIME") && source.ContainsKey("STATUS_CAPTURE")) && !source.ContainsKey("CAPTURE_STOP_REAL_TIME"))
                        {
                            this.erStartTime.Properties.Value = this.m_CurrentActivityStatus.StartTime = "Started at " + ((ProjectState)source["CAPTURE_START_REAL_TIME"]).Param_3;
                            this.pnlstatusInfo.CaptureStart = ((ProjectState)source["CAPTURE_START_REAL_TIME"]).Param_3.ToString();
                            // After the user pressed Stop the running capture is shown as
                            // Stopping.
                            if (!this.mStop)
                            {
                                this.pnlstatusInfo.MouseState = StatusInd.Capturing;
                            }
                            else
                            {
                                this.pnlstatusInfo.MouseState = StatusInd.Stopping;
                            }
                        }
                        else if (source.ContainsKey("SCHEDULE_MANUALLY_START_CAPTURE_AFTER_EXPORT") && (((ProjectState)source["SCHEDULE_MANUALLY_START_CAPTURE_AFTER_EXPORT"]).Param_1 == "YES"))
                        {
                            // Without a running capture the start label describes the schedule
                            // instead, first match winning: manual start after export, immediate
                            // start, a scheduled time, or nothing.
                            this.erStartTime.Properties.Value = this.pnlstatusInfo.CaptureStart = this.m_CurrentActivityStatus.StartTime = "Mannually start capture after export";
                        }
                        else if (source.ContainsKey("SCHEDULE_START_IMMEDIATELY") && (((ProjectState)source["SCHEDULE_START_IMMEDIATELY"]).Param_1 == "YES"))
                        {
                            // With an immediate schedule the capture follows the export, so during
                            // an export the panel says so and otherwise Not started; this case
                            // leaves the Start Time row as it was.
                            if (this.pnlstatusInfo.MouseState == StatusInd.Exporting)
                            {
                                this.pnlstatusInfo.CaptureStart = "Immediately after export";
                            }
                            else
                            {
                                this.pnlstatusInfo.CaptureStart = "Not started";
                            }
                        }
                        else if (source.ContainsKey("SCHEDULE_JOB_START_TIME"))
                        {
                            this.erStartTime.Properties.Value = this.pnlstatusInfo.CaptureStart = this.m_CurrentActivityStatus.StartTime = "Not started yet: " + ((ProjectState)source["SCHEDULE_JOB_START_TIME"]).Param_3;
                        }
                        else
                        {
                            this.erStartTime.Properties.Value = this.pnlstatusInfo.CaptureStart = this.m_CurrentActivityStatus.StartTime = "Not started yet";
                        }
                        // Remaining time is only computed while capturing; other states show Not
                        // Determined unless the block below overwrites it.
                        if (this.pnlstatusInfo.MouseState != StatusInd.Capturing)
                        {
                            this.pnlstatusInfo.RemainingTime = "Not Determined";
                        }
                        // The State row gets the readable form of STATUS_CAPTURE, replacing the
                        // texts set above.
                        if (source.ContainsKey("STATUS_CAPTURE"))
                        {
                            text = ((ProjectState)source["STATUS_CAPTURE"]).Param_1;
                            this.erState.Properties.Value = this.m_CurrentActivityStatus.CaptureState = this.GetStatusCaptureDescription(text);
                        }
                        // Progress needs the planned duration and the real start time.
                        if (((source.ContainsKey("SCHEDULE_STOP_CAPTURE_AFTER_HR") && source.ContainsKey("SCHEDULE_STOP_CAPTURE_AFTER_MIN")) && source.ContainsKey("CAPTURE_START_REAL_TIME")))
                        {
                            // A stopped capture shows its stop time as finish and as remaining
                            // text, with an empty bar.
                            if (source.ContainsKey("CAPTURE_STOP_REAL_TIME"))
                            {
                                this.erEndTime.Properties.Value = this.m_CurrentActivityStatus.EndTime = "Stopped at: " + ((ProjectState)source["CAPTURE_STOP_REAL_TIME"]).Param_3;
                                this.pnlstatusInfo.RemainingTime = this.m_CurrentActivityStatus.EndTime;
                                this.progRemainTime.Position = 0;
                            }
                            else
                            {
                                this.progRemainTime.Visible = true;
                                this.lblRefreshInterval.Visible = true;
                                this.seRefreshInterval.Visible = true;
                                // The bar runs from 0 to captureDurationSeconds, which only
                                // ViewStatus and StartCapture's view-results path set; other paths
                                // leave its previous value.
                                this.progRemainTime.Properties.Maximum = FormMain.captureDurationSeconds;
                                this.progRemainTime.Properties.Minimum = 0;
                                // Finish is the real start plus the scheduled hours and minutes,
                                // measured below against the server clock.
                                finishTime = ((ProjectState)source["CAPTURE_START_REAL_TIME"]).Param_3.AddHours(((ProjectState)source["SCHEDULE_STOP_CAPTURE_AFTER_HR"]).Param_2).AddMinutes(((ProjectState)source["SCHEDULE_STOP_CAPTURE_AFTER_MIN"]).Param_2);
                                this.erEndTime.Properties.Value = this.m_CurrentActivityStatus.EndTime = "Planned at: " + finishTime;
                                remaining = finishTime.Subtract(this.m_Cache.CurrentServerTime);
                                // Past the finish a negative component appears, and the panel
                                // shows 0hr, 0min,0sec. with the bar at 1.
                                if ((remaining.Hours < 0) || (remaining.Minutes < 0) || (remaining.Seconds < 0))
                                {
                                    this.pnlstatusInfo.RemainingTime = string.Format("{0}hr, {1}min,{2}sec.", 0, 0, 0);
                                    this.progRemainTime.Position = 1;
                                }
                                else
                                {
                                    this.pnlstatusInfo.RemainingTime = string.Format("{0}hr, {1}min,{2}sec.", remaining.Hours, remaining.Minutes, remaining.Seconds);
                                    // Elapsed seconds fill the bar: with a 3600-second plan and
                                    // 0:20:15 left, 1215 seconds remain and the position is 2385.
                                    this.progRemainTime.Position = FormMain.captureDurationSeconds - ((((remaining.Hours * 3600) + (remaining.Minutes * 60)) + remaining.Seconds));
                                }
                                // TotalMinutes is truncated toward zero, so the stop is forced
                                // from here only when at least two minutes overdue: -1.9 becomes
                                // -1 and waits, -2.0 triggers StopCurrentActivity.
                                if ((int)remaining.TotalMinutes < -1)
                                {
                                    this.StopCurrentActivity();
                                }
                            }
                        }
                        // Start Capture is enabled only for a capture waiting to be started by
                        // hand: no start time, manual start after export YES, state Idle and
                        // status EXPORTED.
                        this.btnStartCapture.Enabled = false;
                        if ((!source.ContainsKey("CAPTURE_START_REAL_TIME") && source.ContainsKey("SCHEDULE_MANUALLY_START_CAPTURE_AFTER_EXPORT")) && ((((ProjectState)source["SCHEDULE_MANUALLY_START_CAPTURE_AFTER_EXPORT"]).Param_1 == "YES") && (this.pnlstatusInfo.MouseState == StatusInd.Idle)) && (((ProjectState)source["STATUS_CAPTURE"]).Param_1 == "EXPORTED"))
                        {
                            this.btnStartCapture.Enabled = true;
                        }
                        // Refresh is available only while a capture runs and the user has not
                        // pressed Stop.
                        this.btnRefresh.Enabled = false;
                        if (source.ContainsKey("CAPTURE_START_REAL_TIME") && !source.ContainsKey("CAPTURE_STOP_REAL_TIME"))
                        {
                            if (!this.mStop)
                            {
                                this.btnRefresh.Enabled = true;
                            }
                            else
                            {
                                this.btnRefresh.Enabled = false;
                            }
                        }
                        else if (source.ContainsKey("CAPTURE_START_REAL_TIME") && source.ContainsKey("CAPTURE_STOP_REAL_TIME"))
                        {
                            // A finished capture turns auto refresh off, so UpdateProjectTimer
                            // stops the timer at the end of this cycle.
                            this.m_Config.EnableAutoRefresh = false;
                        }
                        // Stop Capture is reset only when the user has not pressed Stop, then
                        // enabled for a running capture; after Stop it stays as the click handler
                        // left it.
                        if (!this.mStop)
                        {
                            this.btnStopCapture.Enabled = false;
                        }
                        if (((source.ContainsKey("CAPTURE_START_REAL_TIME") && !source.ContainsKey("CAPTURE_STOP_REAL_TIME")) && !this.mStop))
                        {
                            this.btnStopCapture.Enabled = true;
                        }
                        // Drops the repository and marks the window Inactive; the marker
                        // DoDropRepository adds keeps later refreshes out of the active branch.
                        if (autoDropPending)
                        {
                            this.DoDropRepository();
                            this.pnlstatusInfo.MouseState = StatusInd.Inactive;
                        }
                    }
                    else
                    {
                        // Inactive or dropped: the buttons are disabled, Stop Capture excepted
                        // after a user stop, and the snapshot is only displayed, using the same
                        // label rules as above without changing state or starting anything.
                        this.btnStartCapture.Enabled = false;
                        this.btnRefresh.Enabled = false;
                        if (!this.mStop)
                        {
                            this.btnStopCapture.Enabled = false;
                        }
                        if (source.ContainsKey("EXPORT_START_REAL_TIME") && !source.ContainsKey("EXPORT_STOP_REAL_TIME"))
                        {
                            this.pnlstatusInfo.ExportStart = ((ProjectState)source["EXPORT_START_REAL_TIME"]).Param_3.ToString();
                            this.erState.Properties.Value = "Exporting";
                        }
                        else if (source.ContainsKey("EXPORT_STOP_REAL_TIME"))
                        {
                            this.pnlstatusInfo.ExportStart = "Stopped at: " + ((ProjectState)source["EXPORT_STOP_REAL_TIME"]).Param_3;
                        }
                        else if (source.ContainsKey("SCHEDULE_START_IMMEDIATELY") && (((ProjectState)source["SCHEDULE_START_IMMEDIATELY"]).Param_1 == "YES"))
                        {
                            this.pnlstatusInfo.ExportStart = "Not started";
                        }
                        else if (source.ContainsKey("SCHEDULE_JOB_START_TIME"))
                        {
                            this.pnlstatusInfo.ExportStart = "Scheduled at: " + ((ProjectState)source["SCHEDULE_JOB_START_TIME"]).Param_3;
                        }
                        else
                        {
                            this.pnlstatusInfo.ExportStart = "Not started";
                        }
                        if (source.ContainsKey("CAPTURE_SCOPE"))
                        {
                            this.erCaptureType.Properties.Value = this.m_CurrentActivityStatus.CaptureType = ((ProjectState)source["CAPTURE_SCOPE"]).Param_1;
                        }
                        if ((source.ContainsKey("CAPTURE_START_REAL_TIME") && source.ContainsKey("STATUS_CAPTURE")) && !source.ContainsKey("CAPTURE_STOP_REAL_TIME"))
                        {
                            this.erStartTime.Properties.Value = this.m_CurrentActivityStatus.StartTime = "Started at " + ((ProjectState)source["CAPTURE_START_REAL_TIME"]).Param_3;
                            this.pnlstatusInfo.CaptureStart = ((ProjectState)source["CAPTURE_START_REAL_TIME"]).Param_3.ToString();
                        }
                        else if (source.ContainsKey("SCHEDULE_MANUALLY_START_CAPTURE_AFTER_EXPORT") && (((ProjectState)source["SCHEDULE_MANUALLY_START_CAPTURE_AFTER_EXPORT"]).Param_1 == "YES"))
                        {
                            this.erStartTime.Properties.Value = this.pnlstatusInfo.CaptureStart = this.m_CurrentActivityStatus.StartTime = "Mannually start capture after export";
                        }
                        else if (source.ContainsKey("SCHEDULE_JOB_START_TIME"))
                        {
                            this.erStartTime.Properties.Value = this.pnlstatusInfo.CaptureStart = this.m_CurrentActivityStatus.StartTime = "Not started yet: " + ((ProjectState)source["SCHEDULE_JOB_START_TIME"]).Param_3;
                        }
                        else
                        {
                            this.erStartTime.Properties.Value = this.pnlstatusInfo.CaptureStart = this.m_CurrentActivityStatus.StartTime = "Not started yet";
                        }
                        if (source.ContainsKey("STATUS_CAPTURE"))
                        {
                            string statusCode = ((ProjectState)source["STATUS_CAPTURE"]).Param_1;
                            this.erState.Properties.Value = this.m_CurrentActivityStatus.CaptureState = this.GetStatusCaptureDescription(statusCode);
                        }
                        if (((source.ContainsKey("SCHEDULE_STOP_CAPTURE_AFTER_HR") && source.ContainsKey("SCHEDULE_STOP_CAPTURE_AFTER_MIN")) && source.ContainsKey("CAPTURE_START_REAL_TIME")))
                        {
                            if (source.ContainsKey("CAPTURE_STOP_REAL_TIME"))
                            {
                                this.erEndTime.Properties.Value = this.m_CurrentActivityStatus.EndTime = "Stopped at: " + ((ProjectState)source["CAPTURE_STOP_REAL_TIME"]).Param_3;
                                this.pnlstatusInfo.RemainingTime = this.m_CurrentActivityStatus.EndTime;
                            }
                            else
                            {
                                // Without a stop time the snapshot cannot tell how much time is
                                // left.
                                this.pnlstatusInfo.RemainingTime = "No info";
                            }
                        }
                    }
                    // Fills the connection and options rows and may start the one-second status
                    // poll.
                    this.FillSummary(source);
                    // Only the label changes: the button closes the form either way, and
                    // FormClosing decides what that close does.
                    if ((this.pnlstatusInfo.MouseState == StatusInd.Idle) || (this.pnlstatusInfo.MouseState == StatusInd.Inactive))
                    {
                        this.btnHide.Text = "Close";
                        this.btnHide.Enabled = true;
                    }
                    else
                    {
                        this.btnHide.Text = "Hide";
                    }
                }
                catch (Exception exception)
                {
                    PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
                }
            }
            else
            {
                // No login means no project is connected.
                this.pnlstatusInfo.MouseState = StatusInd.None;
                this.pnlBottom.Visible = false;
            }
        }

        /// <summary>
        /// Maps a STATUS_CAPTURE code to display text; any other code, including ABORTED and a null
        /// code, gives Unknown state.
        /// </summary>
        private string GetStatusCaptureDescription(string statusCode)
        {
            switch (statusCode)
            {
                case "NOT STARTED":
                    return "Not started";

                case "EXPORTING":
                    return "Exporting";

                case "EXPORTED":
                    return "Exported.  Waiting to Capture";

                case "STARTING":
                    return "Starting";

                case "STARTED":
                    return "Capture Started";

                // Reads Stopping only when this window issued the stop (mStop); otherwise
                // Capturing.
                case "STOP_JOB_CREATED":
                    if (mStop)
                    {
                        return "Stopping";
                    }
                    return "Capturing";

                case "STOPPING":
                    return "Stopping Capture";

                case "CREATING_XML":
                    return "Creating XML";

                case "STOPPED":
                    return "Capture stopped";

                case "COMPLETED_WITH_REPORTS":
                    return "Capture Complete";
            }
            return "Unknown state";
        }

        /// <summary>
        /// Fills the connection, state and options rows of the details grid. Connection rows come
        /// from the connection settings and option rows from Capture_Options; projectStatus is used
        /// only for the state. Also writes the project file when it is missing.
        /// </summary>
        private void FillSummary(Hashtable projectStatus)
        {
            // TNS connections show one Database row as name (version); direct connections hide it
            // and show host, port and either service name or SID.
            if (this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo.UseTNS)
            {
                this.erDatabase.Properties.Value = string.Format("{0} ({1})", this.m_GlobalInfo.CaptureServerInfo.DatabaseName, this.m_GlobalInfo.CaptureServerInfo.Version);
                this.erHost.Visible = false;
                this.erPort.Visible = false;
                this.erServiceName.Visible = false;
                this.erSID.Visible = false;
            }
            else
            {
                this.erDatabase.Visible = false;
                this.erHost.Properties.Value = this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo.HostName;
                // Indexes 0 to 2 move the direct-connection rows to the top of the grid.
                this.erHost.Index = 0;
                this.erPort.Properties.Value = this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo.Port.ToString();
                this.erPort.Index = 1;
                if (this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo.UseServiceName)
                {
                    this.erSID.Visible = false;
                    this.erServiceName.Visible = true;
                    this.erServiceName.Properties.Value = this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo.ServiceName;
                    this.erServiceName.Index = 2;
                }
                else
                {
                    this.erServiceName.Visible = false;
                    this.erSID.Visible = true;
                    this.erSID.Properties.Value = this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo.SID;
                    this.erSID.Index = 2;
                }
            }
            // The login is shown in upper case.
            this.erLoggedInAs.Properties.Value = this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo.Login.ToUpper();
            // Client clock, month/day/year with 12-hour time and AM or PM.
            this.erRefreshTime.Properties.Value = DateTime.Now.ToString("M/d/yyyy h:mm:ss tt");
            if (projectStatus.ContainsKey("STATUS_CAPTURE"))
            {
                string statusCode = ((ProjectState)projectStatus["STATUS_CAPTURE"]).Param_1;
                // Stopping, stopped or creating XML: these last stages are followed by the
                // one-second poll instead of the slower refresh.
                if ((statusCode == "STOPPING") || (statusCode == "STOPPED") || (statusCode == "CREATING_XML"))
                {
                    // If the table is already gone the capture is shown as complete straight away.
                    if (!this.ProjectTableExists())
                    {
                        this.erState.Properties.Value = "Capture Complete";
                    }
                    // Starting the timer while it already runs just keeps it running.
                    this.m_RefreshStatusDropObjects.Interval = 1000;
                    this.m_RefreshStatusDropObjects.Start();
                }
                else
                {
                    this.erState.Properties.Value = this.m_CurrentActivityStatus.CaptureState = this.GetStatusCaptureDescription(statusCode);
                }
            }
            this.erTracePattern.Properties.Value = this.m_GlobalInfo.Capture_Options.TraceNamePatters;
            this.erSharedDir.Properties.Value = this.m_GlobalInfo.Capture_Options.ServerPathToSharedDir;
            this.erClientSharedDir.Properties.Value = this.m_GlobalInfo.Capture_Options.ClientPathToSharedDir;
            this.erLocalAccessOnly.Properties.Value = this.m_GlobalInfo.Capture_Options.UseLocalAccessOnly ? "Yes" : "No";
            this.erAWR.Properties.Value = this.m_GlobalInfo.Capture_Options.StatisticsAWR ? "Yes" : "No";
            this.erSTATSPACK.Properties.Value = this.m_GlobalInfo.Capture_Options.StatisticsStatsPack ? "Yes" : "No";
            this.erADDM.Properties.Value = this.m_GlobalInfo.Capture_Options.StatisticsADDM ? "Yes" : "No";
            this.erCaptureMethod.Properties.Value = this.m_GlobalInfo.Capture_Options.UseFGA ? "FGAC" : "TraceFiles";
            // Export rows: not performed, entire database, or selected schemas with the schema
            // list and related-schemas flag.
            if (!this.m_GlobalInfo.Capture_Options.ExportPerform)
            {
                this.erExportType.Properties.Value = "Don't perform EXPORT";
                this.erExportSchemas.Visible = false;
                this.erExportAddRelated.Visible = false;
            }
            else if (!this.m_GlobalInfo.Capture_Options.ExportSelectedSchemas)
            {
                this.erExportType.Properties.Value = "EXPORT entire database";
                this.erExportSchemas.Visible = false;
                this.erExportAddRelated.Visible = false;
            }
            else if (this.m_GlobalInfo.Capture_Options.ExportSelectedSchemas)
            {
                this.erExportType.Properties.Value = "EXPORT selected schemas";
                this.erExportSchemas.Visible = true;
                this.erExportAddRelated.Visible = true;
                // Names are joined by prefixing each with a comma and space and then cutting the
                // first two characters: A and B give ", A, B" and then "A, B"; no schemas leave an
                // empty string.
                string exportSchemas = "";
                foreach (Schema schema in this.m_GlobalInfo.Capture_Options.ExportedSchemas)
                {
                    exportSchemas = exportSchemas + ", " + schema.Name;
                }
                if (exportSchemas.Length > 2)
                {
                    exportSchemas = exportSchemas.Substring(2);
                }
                this.erExportSchemas.Properties.Value = exportSchemas;
                this.erExportAddRelated.Properties.Value = this.m_GlobalInfo.Capture_Options.ExportSchemasWithDependens ? "Yes" : "No";
            }
            else
            {
                this.erExportType.Properties.Value = "Not specified";
            }
            // The capture type row is set from the options here, replacing the CAPTURE_SCOPE value
            // that RefreshProjectDetails wrote earlier.
            this.erCaptureType.Properties.Value = this.m_GlobalInfo.Capture_Options.ScopeSelectedSchemas ? "CAPTURE selected schemas" : "CAPTURE entire database";
            this.erSchemas.Visible = this.m_GlobalInfo.Capture_Options.ScopeSelectedSchemas;
            string captureSchemas = "";
            foreach (Schema schema in this.m_GlobalInfo.Capture_Options.ChoosenSchemas)
            {
                captureSchemas = captureSchemas + ", " + schema.Name;
            }
            if (captureSchemas.Length > 2)
            {
                captureSchemas = captureSchemas.Substring(2);
            }
            this.erSchemas.Properties.Value = captureSchemas;
            // When export uses selected schemas, its row is then set to the capture schema list
            // built above.
            if (this.m_GlobalInfo.Capture_Options.ExportSelectedSchemas)
            {
                this.erExportSchemas.Properties.Value = captureSchemas;
            }
            // Filter rows are rebuilt on each call so repeated refreshes do not duplicate them;
            // each shows the attribute as caption and "condition value" as its value.
            this.crFilter.ChildRows.Clear();
            foreach (FilterItem filter in this.m_GlobalInfo.Capture_Options.CaptureFilter)
            {
                EditorRow row = new EditorRow();
                row.Properties.Caption = filter.Attribute.ToString();
                row.Properties.Value = string.Format("{0} {1}", filter.Condition, filter.Value);
                this.crFilter.ChildRows.Add(row);
            }
            // Immediate schedules hide the job name and start time rows; later schedules show both
            // from the options, replacing the Start Time text RefreshProjectDetails set.
            if (this.m_GlobalInfo.Capture_Options.ScheduleImmediatelyStart)
            {
                this.erScheduleType.Properties.Value = "Immediately";
                this.erScheduleStartName.Visible = false;
                this.erStartTime.Visible = false;
            }
            else
            {
                this.erScheduleType.Properties.Value = "Later";
                this.erScheduleStartName.Visible = true;
                this.erScheduleStartName.Properties.Value = this.m_GlobalInfo.Capture_Options.JobStartName;
                this.erStartTime.Visible = true;
                this.erStartTime.Properties.Value = this.m_GlobalInfo.Capture_Options.JobStartTime;
            }
            this.erManuallyStartCaptureAfterExport.Properties.Value = this.m_GlobalInfo.Capture_Options.ManuallyStartCaptureAfterExport ? "Yes" : "No";
            // Hours and minutes without padding: 1 hour 5 minutes shows as 1:5.
            this.erScheduleStopAfter.Properties.Value = string.Format("{0}:{1}", this.m_GlobalInfo.Capture_Options.StopCaptureAfter.Hours, this.m_GlobalInfo.Capture_Options.StopCaptureAfter.Minutes);
            this.erDropPackageAtCompletion.Properties.Value = this.m_GlobalInfo.Capture_Options.AutoDropPackageAtCompletion ? "Yes" : "No";
            // The project file ClientPathToSharedDir\TraceNamePatters.mse is written when missing,
            // so each refresh restores a deleted project file.
            if (!File.Exists(System.IO.Path.Combine(this.m_GlobalInfo.Capture_Options.ClientPathToSharedDir, this.m_GlobalInfo.Capture_Options.TraceNamePatters + ".mse")))
            {
                this.SaveFile(System.IO.Path.Combine(this.m_GlobalInfo.Capture_Options.ClientPathToSharedDir, this.m_GlobalInfo.Capture_Options.TraceNamePatters + ".mse"));
            }
        }

        /// <summary>
        /// Runs the DROP_REPOSITORY script on the capture connection and records success in the
        /// snapshot under SCHEDULE_AUTO_DROP_PACKAGE_COMPLETED, which keeps RefreshProjectDetails
        /// from acting further. Failures are only logged.
        /// </summary>
        private void DoDropRepository()
        {
            // With STATSPACK on, missing snapshot IDs are read from the project table before the
            // drop script runs, so a later report can still use them.
            if (this.m_GlobalInfo.Capture_Options.StatisticsStatsPack && this.m_GlobalInfo.Capture_Options.StatisticsStatsPack)
            {
                if (string.IsNullOrEmpty(this.m_GlobalInfo.Capture_Options.BeginSnapID) || string.IsNullOrEmpty(this.m_GlobalInfo.Capture_Options.EndSnapID))
                {
                    this.m_GlobalInfo.Capture_Options.BeginSnapID = this.GetBeginSnapID();
                    this.m_GlobalInfo.Capture_Options.EndSnapID = this.GetEndSnapID();
                }
            }
            // The script text comes from an embedded resource.
            string cmdText = ResourceHelper.GetFromResources("Mouse.Scripts.DROP_REPOSITORY.SQL");
            try
            {
                this.m_GlobalInfo.CaptureServerInfo.Connection.ExecuteScript(ref cmdText);
                // Hashtable.Add throws when the key is already present, so a second successful
                // drop on the same snapshot ends in the catch and is logged.
                this.m_GlobalInfo.LastPassedProjectInfo.Add("SCHEDULE_AUTO_DROP_PACKAGE_COMPLETED", new ProjectState(3, "", 0, DateTime.Now));
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
            }
        }

        /// <summary>
        /// Handles the end of export verification; e.Tag is true for a successful export. It
        /// records the export stop time and status on the server, moves the capture to EXPORTED or
        /// ABORTED, reloads the status, starts the capture itself when the project does not wait
        /// for a manual start, and asks for a refresh. Skipped while refresh is not allowed.
        /// </summary>
        private void expInfo_ExportProgressCompleted(object sender, EventArgsAdv e)
        {
            if (this.IsRefreshAllowed())
            {
                try
                {
                    string cmdText;
                    List<OracleCommand> commandTexts = new List<OracleCommand>();
                    cmdText = ResourceHelper.GetFromResources("Mouse.Scripts.EXPORT_STOP_TIME.SQL");
                    // Stamps EXPORT_STOP_REAL_TIME with the server's SYSDATE through the
                    // EXPORT_STOP_TIME template (key, 3, SYSDATE), and marks STATUS_EXPORT
                    // COMPLETED in either outcome.
                    commandTexts.Add(new OracleCommand(string.Format(cmdText, "EXPORT_STOP_REAL_TIME", 3, "SYSDATE")));
                    commandTexts.Add(new OracleCommand(string.Format("UPDATE QUEST_BMF_CAPTURE_PROJECT SET PARAM_1 = 'COMPLETED' WHERE PARAM_NAME = 'STATUS_EXPORT'")));
                    // Success moves STATUS_CAPTURE from EXPORTING to EXPORTED and leaves any other
                    // value alone; failure sets ABORTED whatever the value was.
                    if ((bool)e.Tag)
                    {
                        commandTexts.Add(new OracleCommand(string.Format("UPDATE QUEST_BMF_CAPTURE_PROJECT SET PARAM_1 = 'EXPORTED' WHERE PARAM_NAME = 'STATUS_CAPTURE' AND PARAM_1 = 'EXPORTING'")));
                    }
                    else
                    {
                        commandTexts.Add(new OracleCommand(string.Format("UPDATE QUEST_BMF_CAPTURE_PROJECT SET PARAM_1 = 'ABORTED' WHERE PARAM_NAME = 'STATUS_CAPTURE'")));
                    }
                    this.m_GlobalInfo.CaptureServerInfo.Connection.ExecuteCommands(commandTexts);
                    // The fresh status goes straight into the cache so the next repaint uses it.
                    Hashtable projectStatus = this.m_Cache.ProjectActivity = this.m_GlobalInfo.CaptureServerInfo.Connection.GetProjectStatus();
                    // Same inactive and snapshot rules as RefreshProjectDetails.
                    if (this.IsInactive(this.m_GlobalInfo.LastPassedProjectInfo, projectStatus))
                    {
                        projectStatus = this.m_GlobalInfo.LastPassedProjectInfo;
                        this.pnlstatusInfo.MouseState = StatusInd.Inactive;
                    }
                    if (projectStatus.Count > 1)
                    {
                        this.m_GlobalInfo.LastPassedProjectInfo = projectStatus;
                    }
                    if (this.pnlstatusInfo.MouseState != StatusInd.Inactive)
                    {
                        // Read again so the auto-start check sees the state after the updates
                        // above.
                        projectStatus = this.m_GlobalInfo.CaptureServerInfo.Connection.GetProjectStatus();
                        // Auto-start needs manual start set to NO, no capture start yet,
                        // ExportWasProcessed true on the server and a successful export.
                        if ((((projectStatus.ContainsKey("SCHEDULE_MANUALLY_START_CAPTURE_AFTER_EXPORT") && !projectStatus.ContainsKey("CAPTURE_START_REAL_TIME")) && ((ProjectState)projectStatus["SCHEDULE_MANUALLY_START_CAPTURE_AFTER_EXPORT"]).Param_1 == "NO") && this.m_GlobalInfo.CaptureServerInfo.Connection.ExportWasProcessed()) && (bool)e.Tag)
                        {
                            this.DoInvokeCapture();
                        }
                        // Requests a repaint so the new export and capture state shows up.
                        this.DoStartProjectRefresh();
                    }
                }
                catch (Exception exception)
                {
                    PLHelper.HandleException(this, exception, ExceptionInd.Log);
                }
            }
        }

        /// <summary>
        /// Forced stop used once the planned end is overdue: drops the job, stops the capture and
        /// refreshes. StopCapture runs even if DropJob throws, and an exception still reaches the
        /// caller after the refresh and cursor reset.
        /// </summary>
        private void StopCurrentActivity()
        {
            if (!string.IsNullOrEmpty(this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo.Login))
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    try
                    {
                        this.m_GlobalInfo.CaptureServerInfo.Connection.DropJob();
                    }
                    finally
                    {
                        // StopCapture runs in the finally so a failed DropJob does not leave the
                        // capture running from here.
                        this.m_GlobalInfo.CaptureServerInfo.Connection.StopCapture();
                    }
                }
                finally
                {
                    // The refresh and cursor reset run even when stopping failed.
                    this.DoStartProjectRefresh();
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Writes m_GlobalInfo to filename as XML. Returns true without writing when CaptureStatus
        /// is null, and false after logging on any error.
        /// </summary>
        private bool SaveFile(string filename)
        {
            try
            {
                // Without a CaptureStatus list there is nowhere to put the snapshot, so nothing is
                // written.
                if (this.m_GlobalInfo.Capture_Options.CaptureStatus != null)
                {
                    this.m_GlobalInfo.Capture_Options.CaptureStatus.Clear();
                    // XmlSerializer cannot write a Hashtable, so each snapshot entry is copied
                    // into the CaptureStatus list with its key in ParaName.
                    foreach (DictionaryEntry entry in this.m_GlobalInfo.LastPassedProjectInfo)
                    {
                        ProjectState param = (ProjectState)entry.Value;
                        param.ParaName = entry.Key.ToString();
                        this.m_GlobalInfo.Capture_Options.CaptureStatus.Add(param);
                    }
                    // StopCaptureAfter is also stored as text, e.g. 01:30:00 for an hour and a
                    // half.
                    this.m_GlobalInfo.Capture_Options.StopCapAfter = this.m_GlobalInfo.Capture_Options.StopCaptureAfter.ToString();
                    // Passwords are written encrypted by Config.DesEncrypt into the EncryptPwd
                    // fields; the perfstat password only when set.
                    this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo.EncryptPwd = Config.DesEncrypt(this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo.Password);
                    if (!string.IsNullOrEmpty(this.m_GlobalInfo.Capture_Options.PerfstatPassword))
                    {
                        this.m_GlobalInfo.Capture_Options.EncryptPwd = Config.DesEncrypt(this.m_GlobalInfo.Capture_Options.PerfstatPassword);
                    }
                    XmlSerializer serializer = new XmlSerializer(typeof(ProjectInfo));
                    // FileMode.Create replaces an existing project file.
                    using (Stream stream = new FileStream(filename, FileMode.Create))
                    {
                        serializer.Serialize(stream, this.m_GlobalInfo);
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
                return false;
            }
        }

        /// <summary>
        /// Loads the project file and adopts it only when the user confirms in FormOpenProject; a
        /// missing file or any other answer returns false and keeps the current project. Load
        /// errors propagate to OpenProject.
        /// </summary>
        private bool SimpleOpenProject(string filename)
        {
            ProjectInfo info;
            bool opened = false;
            if (File.Exists(filename))
            {
                info = this.GetProjectInfo(filename);
                FormOpenProject project = new FormOpenProject();
                project.FileName = filename;
                project.Project = info;
                // Only an OK answer replaces m_GlobalInfo and requests a refresh.
                if (project.ShowDialog() == DialogResult.OK)
                {
                    this.m_GlobalInfo = info;
                    this.DoStartProjectRefresh();
                    opened = true;
                }
            }
            return opened;
        }

        /// <summary>
        /// Deserializes a .mse project file; errors propagate to the caller.
        /// </summary>
        private ProjectInfo GetProjectInfo(string filename)
        {
            return DeserializationHelper.GetProjectInfoFromFile(filename);
        }

        /// <summary>
        /// Shows and logs any error from opening the project and returns false.
        /// </summary>
        private bool OpenProject(string filename)
        {
            try
            {
                return this.SimpleOpenProject(filename);
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
            }
            return false;
        }

        /// <summary>
        /// Re-runs capture setup in the wizard for the named project in Shared_Directory, or for
        /// the current project when the name is empty or the file is missing. If the file exists
        /// but opening fails or is declined, the method returns without showing the wizard.
        /// </summary>
        public void PrepareForRecapture(string Shared_Directory, string Capture_Name)
        {
            // A null name counts as empty, giving Shared_Directory plus .mse; a name CAP1 in
            // D:\share gives D:\share\CAP1.mse.
            string projectPath = System.IO.Path.Combine(Shared_Directory, Capture_Name ?? "") + ".mse";
            // Return only when a named project file exists and opening it did not succeed.
            if ((!string.IsNullOrEmpty(Capture_Name) && File.Exists(projectPath)) && !this.OpenProject(projectPath))
            {
                return;
            }
            FormCaptureWizard child = new FormCaptureWizard();
            // The wizard edits a clone, so a cancelled wizard leaves the current options
            // untouched.
            CaptureOptions options = (CaptureOptions)this.m_GlobalInfo.Capture_Options.Clone();
            child.Capture_Options = options;
            child.Capture_Options.ClientPathToSharedDir = Shared_Directory;
            child.Capture_Options.DefaultSharedDir = Shared_Directory;
            child.Capture_Options.TraceNamePatters = Capture_Name;
            child.Capture_ServerInfo = this.m_GlobalInfo.CaptureServerInfo;
            child.Options = this.m_Config;
            // Refresh is blocked while the modal wizard runs and the new project is set up; the
            // finally turns it back on.
            this.CanBeRefreshed = false;
            try
            {
                child.DoRecapture = true;
                child.InitWizardPages();
                this.mCaptureWizardPassed = false;
                if (child.ShowDialog() == DialogResult.OK)
                {
                    // View Results in the wizard loads another project: it is adopted together
                    // with the connection parameters and client path chosen in the wizard.
                    if (child.ViewResultsInvoked && (child.LoadedProject != null))
                    {
                        this.m_GlobalInfo = child.LoadedProject;
                        this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo = child.ViewResultsConnectParams;
                        this.m_GlobalInfo.Capture_Options.ClientPathToSharedDir = child.ViewResultsClientPath;
                    }
                    else
                    {
                        // Otherwise the edited clone becomes the options,
                        // CopyFromGUIToCaptureOptions moves the remaining wizard fields in, and
                        // the shared directory and connection are kept as defaults in m_Config.
                        this.m_GlobalInfo.Capture_Options = options;
                        child.CopyFromGUIToCaptureOptions();
                        this.m_Config.SharedDirectory = this.m_GlobalInfo.Capture_Options.ServerPathToSharedDir;
                        this.m_Config.ConnectPara = this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo;
                    }
                    // History and snapshot are cleared so the previous run's data is not mixed
                    // into the new one, and mStop, auto refresh and the export panel are reset for
                    // a fresh run.
                    this.m_CurrentActivityStatus.TraceActivity.Clear();
                    this.m_GlobalInfo.LastPassedProjectInfo.Clear();
                    this.pnlstatusInfo.MouseState = StatusInd.None;
                    if (this.m_GlobalInfo.LastPassedProjectInfo.ContainsKey("CAPTURE_WIZARD_CANCELLED"))
                    {
                        this.m_GlobalInfo.LastPassedProjectInfo.Remove("CAPTURE_WIZARD_CANCELLED");
                    }
                    this.mInitializeExport = this.m_GlobalInfo.Capture_Options.ExportPerform;
                    this.mCaptureWizardPassed = true;
                    this.mStop = false;
                    this.m_Config.EnableAutoRefresh = true;
                    this.expInfo.Exporting = false;
                    // The project is uploaded to the database first; then the server's status
                    // table becomes the new snapshot.
                    this.SaveCurrentProjectInDB();
                    this.m_GlobalInfo.LastPassedProjectInfo = this.m_GlobalInfo.CaptureServerInfo.Connection.GetProjectStatus();
                    this.DoStartProjectRefresh();
                }
            }
            finally
            {
                // Refresh is turned back on whether the wizard was accepted, cancelled or threw.
                this.CanBeRefreshed = true;
            }
        }

        /// <summary>
        /// Starts a new capture through the wizard: the window is reset, the named project file is
        /// loaded if it exists, and on OK the project is set up as in PrepareForRecapture, with the
        /// server version deciding whether the panel starts in WaitingForExport.
        /// </summary>
        public void StartCapture(string Shared_Directory, string Capture_Name)
        {
            // The reset comes before loading so nothing from the previous project remains on
            // screen or in the cache.
            this.ResetProject();
            string prjPath = System.IO.Path.Combine(Shared_Directory, Capture_Name ?? "") + ".mse";
            if (!string.IsNullOrEmpty(Capture_Name) && File.Exists(prjPath))
            {
                this.m_GlobalInfo = this.GetProjectInfo(prjPath);
            }
            FormCaptureWizard child = new FormCaptureWizard();
            CaptureOptions options = (CaptureOptions)this.m_GlobalInfo.Capture_Options.Clone();
            child.Capture_Options = options;
            child.Capture_Options.ClientPathToSharedDir = Shared_Directory;
            child.Capture_Options.DefaultSharedDir = Shared_Directory;
            child.Capture_Options.TraceNamePatters = Capture_Name;
            child.Capture_ServerInfo = this.m_GlobalInfo.CaptureServerInfo;
            child.Options = this.m_Config;
            this.CanBeRefreshed = false;
            this.mInitializeExport = false;
            try
            {
                child.InitWizardPages();
                this.mCaptureWizardPassed = false;
                if (child.ShowDialog() == DialogResult.OK)
                {
                    if (child.ViewResultsInvoked && (child.LoadedProject != null))
                    {
                        this.m_GlobalInfo = child.LoadedProject;
                        // Progress uses seconds from StopCaptureAfter: 1 hour 15 minutes gives
                        // 4500.
                        FormMain.captureDurationSeconds = (this.m_GlobalInfo.Capture_Options.StopCaptureAfter.Hours * 3600) + (this.m_GlobalInfo.Capture_Options.StopCaptureAfter.Minutes * 60);
                        this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo = child.ViewResultsConnectParams;
                        this.m_GlobalInfo.Capture_Options.ClientPathToSharedDir = child.ViewResultsClientPath;
                    }
                    else
                    {
                        this.m_GlobalInfo.Capture_Options = options;
                        child.CopyFromGUIToCaptureOptions();
                        this.m_Config.SharedDirectory = this.m_GlobalInfo.Capture_Options.ServerPathToSharedDir;
                        this.m_Config.ConnectPara = this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo;
                    }
                    this.m_GlobalInfo.LastPassedProjectInfo.Clear();
                    this.m_CurrentActivityStatus.TraceActivity.Clear();
                    OracleVersion version = new OracleVersion(PLExt.GetVersion(this.m_GlobalInfo.CaptureServerInfo.Connection.GetCurrentOracleVersion()));
                    // Versions below 10.2 count as old.
                    bool isOldVersion = version < new OracleVersion(10, 2);
                    // On old servers with an export and an immediate start the panel shows
                    // WaitingForExport at once; every other case starts at None until the first
                    // refresh.
                    if (this.m_GlobalInfo.Capture_Options.ExportPerform && (this.m_GlobalInfo.Capture_Options.ScheduleImmediatelyStart && isOldVersion))
                    {
                        this.pnlstatusInfo.MouseState = StatusInd.WaitingForExport;
                    }
                    else
                    {
                        this.pnlstatusInfo.MouseState = StatusInd.None;
                    }
                    if (this.m_GlobalInfo.LastPassedProjectInfo.ContainsKey("CAPTURE_WIZARD_CANCELLED"))
                    {
                        this.m_GlobalInfo.LastPassedProjectInfo.Remove("CAPTURE_WIZARD_CANCELLED");
                    }
                    this.mInitializeExport = this.m_GlobalInfo.Capture_Options.ExportPerform;
                    this.mCaptureWizardPassed = true;
                    this.m_Config.EnableAutoRefresh = true;
                    this.expInfo.Exporting = false;
                    // The project is uploaded before its status is read back as the snapshot.
                    this.SaveCurrentProjectInDB();
                    this.m_GlobalInfo.LastPassedProjectInfo = this.m_GlobalInfo.CaptureServerInfo.Connection.GetProjectStatus();
                    this.DoStartProjectRefresh();
                }
            }
            finally
            {
                this.CanBeRefreshed = true;
            }
        }

        /// <summary>
        /// Opens the replay wizard for the named project, or the current one, and on OK copies the
        /// wizard's replay settings into the project. Capture options are passed as they are,
        /// replay options as a clone that becomes the project's replay options.
        /// </summary>
        public void StartReplay(string Shared_Directory, string Replay_Name)
        {
            string prjPath = System.IO.Path.Combine(Shared_Directory, Replay_Name ?? "") + ".mse";
            if (!string.IsNullOrEmpty(Replay_Name) && File.Exists(prjPath))
            {
                this.m_GlobalInfo = this.GetProjectInfo(prjPath);
            }
            FormReplayWizard child = new FormReplayWizard();
            // A cloned copy keeps the current replay options unchanged when the wizard is
            // cancelled.
            ReplayOptions options = (ReplayOptions)this.m_GlobalInfo.Replay_Options.Clone();
            child.Replay_Options = options;
            child.Capture_Options = this.m_GlobalInfo.Capture_Options;
            child.Replay_ServerInfo = this.m_GlobalInfo.ReplayServerInfo;
            child.Options = this.m_Config;
            this.CanBeRefreshed = false;
            try
            {
                child.InitWizardPages();
                if (child.ShowDialog() == DialogResult.OK)
                {
                    this.m_GlobalInfo.Replay_Options = options;
                    child.CopyFromGUIToReplayOptions(this.m_GlobalInfo.Replay_Options);
                    this.DoStartProjectRefresh();
                }
            }
            finally
            {
                this.CanBeRefreshed = true;
            }
        }

        /// <summary>
        /// Stores the whole project on the server: it is serialized with BinaryFormatter and sent
        /// as a BLOB parameter named blob to the UPLOAD_PROJECT script. Errors are shown and
        /// logged, not thrown.
        /// </summary>
        private void SaveCurrentProjectInDB()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream serializationStream = new MemoryStream();
            formatter.Serialize(serializationStream, this.m_GlobalInfo);
            string cmdText = ResourceHelper.GetFromResources("Mouse.Scripts.UPLOAD_PROJECT.SQL");
            OracleCommand command = new OracleCommand(cmdText);
            // The parameter name must match the bind variable used in the upload script.
            OracleParameter prm = new OracleParameter("blob", OracleDbType.Blob);
            prm.Direction = ParameterDirection.Input;
            prm.Value = serializationStream.ToArray();
            command.Parameters.Add(prm);
            try
            {
                this.m_GlobalInfo.CaptureServerInfo.Connection.ExecuteCommand(command);
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
            }
        }

        /// <summary>
        /// Queues the start of client-side export verification on the UI thread; nothing happens
        /// without a window handle or when the project does not export.
        /// </summary>
        private void DoStartExportVerification()
        {
            if (this.IsHandleCreated)
            {
                // The queued work runs after the current message finishes, so a refresh that calls
                // this completes first.
                this.BeginInvoke(new ThreadStart(delegate {
                    if (this.m_GlobalInfo.Capture_Options.ExportPerform)
                    {
                        this.expInfo.Capture_ServerInfo = this.m_GlobalInfo.CaptureServerInfo;
                        this.expInfo.Capture_Options = this.m_GlobalInfo.Capture_Options;
                        this.expInfo.Options = this.m_Config;
                        this.expInfo.Init();
                        this.expInfo.DoStartVerification();
                        // The export panel receives the current server info, options and config
                        // before Init and start, and its tab is brought to the front.
                        this.xtraStatusPageCtrl.SelectedTabPage = this.xtpExport;
                    }
                }));
            }
        }

        /// <summary>
        /// Starts the capture on the server and asks for a refresh; failures are shown and logged.
        /// </summary>
        private void DoInvokeCapture()
        {
            try
            {
                // CanBeRefreshed is off around the start and restored in the finally.
                this.CanBeRefreshed = false;
                this.m_GlobalInfo.CaptureServerInfo.Connection.StartCapture();
                this.DoStartProjectRefresh();
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
            }
            finally
            {
                this.CanBeRefreshed = true;
            }
        }

        /// <summary>
        /// The button is disabled first so a second click cannot start the capture twice; the wait
        /// cursor covers the start call.
        /// </summary>
        private void btnStartCapture_Click(object sender, System.EventArgs e)
        {
            this.btnStartCapture.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            this.DoInvokeCapture();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Records in the snapshot that the capture wizard was cancelled; Hashtable.Add throws if
        /// the marker is already present, and a successful wizard clears the snapshot, removing it.
        /// </summary>
        internal void CaptureCancelled()
        {
            this.m_GlobalInfo.LastPassedProjectInfo.Add("CAPTURE_WIZARD_CANCELLED", new ProjectState(3, "", 0, DateTime.Now));
        }

        /// <summary>
        /// Chooses the ADDM comparison over the statistics report in GenerateReport; ParseXMLReport
        /// sets it from IS_ADDM.
        /// </summary>
        public bool IsADDM
        {
            get
            {
                return this.mIsADDM;
            }
            set
            {
                this.mIsADDM = value;
            }
        }

        /// <summary>
        /// True after a capture wizard returned OK for a project that exports.
        /// </summary>
        public bool InitializeExport
        {
            get
            {
                return this.mInitializeExport;
            }
            set
            {
                this.mInitializeExport = value;
            }
        }

        /// <summary>
        /// False while a capture wizard is open, true once one returned OK.
        /// </summary>
        public bool CaptureWizardPassed
        {
            get
            {
                return this.mCaptureWizardPassed;
            }
            set
            {
                this.mCaptureWizardPassed = value;
            }
        }

        /// <summary>
        /// Renders a project's status snapshot as a Capture XML fragment, one element per key
        /// except STATUS_EXPORT. Errors are logged and whatever was already written is still
        /// returned.
        /// </summary>
        public string GetCaptureStatus(ProjectInfo project)
        {
            StringWriter w = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(w);
            try
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartElement("Capture");
                // Hashtable order is unspecified, so the element order can differ between calls.
                foreach (object key in project.LastPassedProjectInfo.Keys)
                {
                    ProjectState state = (ProjectState)project.LastPassedProjectInfo[key];
                    string name = key.ToString();
                    // STATUS_EXPORT is left out and STATUS_CAPTURE is written as STATUS.
                    if (!(name == "STATUS_EXPORT"))
                    {
                        if (name == "STATUS_CAPTURE")
                        {
                            name = "STATUS";
                        }
                        // Param_Num picks the value: 1 writes text, 2 a number, 3 a date as
                        // yyyy-MM-dd HH:mm; any other number writes no element.
                        switch (state.Param_Num)
                        {
                            case 1:
                                writer.WriteElementString(name, state.Param_1);
                                break;

                            case 2:
                                writer.WriteElementString(name, state.Param_2.ToString());
                                break;

                            case 3:
                                writer.WriteElementString(name, state.Param_3.ToString("yyyy-MM-dd HH:mm"));
                                break;
                        }
                        // STATUS is followed by its readable text, e.g. STARTED is followed by a
                        // CAPTURE_DESCRIPTION of Capture Started.
                        if (name == "STATUS")
                        {
                            writer.WriteElementString("CAPTURE_DESCRIPTION", this.GetStatusCaptureDescription(state.Param_1));
                        }
                    }
                }
                writer.WriteEndElement();
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
            }
            finally
            {
                // Flushing and closing in the finally keep the returned text complete up to the
                // point of any failure.
                writer.Flush();
                writer.Close();
                w.Flush();
            }
            // StringWriter keeps its text after being closed, so it can still be read here.
            return w.ToString();
        }

        /// <summary>
        /// Returns the Capture XML for the named project: the in-memory project when the name
        /// matches it, so the data is live, else the one loaded from the file. A named but missing
        /// file or a load failure gives an empty string; an empty name gives the current project.
        /// </summary>
        public string GetCurrentCaptureStatus(string Shared_Directory, string Capture_Name)
        {
            string projectPath = System.IO.Path.Combine(Shared_Directory, Capture_Name ?? "") + ".mse";
            // Remembered as the folder SaveCurrentProject falls back to.
            FormMain.viewStatusSharedFolder = Shared_Directory;
            if (!string.IsNullOrEmpty(Capture_Name) && File.Exists(projectPath))
            {
                // The current project is answered from memory instead of the file, which may hold
                // older status.
                if (Capture_Name == this.m_GlobalInfo.Capture_Options.TraceNamePatters)
                {
                    return this.GetCaptureStatus(this.m_GlobalInfo);
                }
                try
                {
                    ProjectInfo projectInfo = this.GetProjectInfo(projectPath);
                    if (projectInfo != null)
                    {
                        return this.GetCaptureStatus(projectInfo);
                    }
                }
                catch (Exception exception)
                {
                    PLHelper.HandleException(this, exception, ExceptionInd.Log);
                }
                return "";
            }
            // A name whose file does not exist gives an empty string; no name means the current
            // project.
            return string.IsNullOrEmpty(Capture_Name) ? this.GetCaptureStatus(this.m_GlobalInfo) : "";
        }

        /// <summary>
        /// Status of the project currently loaded.
        /// </summary>
        public string GetCurrentCaptureStatus()
        {
            return this.GetCaptureStatus(this.m_GlobalInfo);
        }

        /// <summary>
        /// Replaces options.Users with the captured users, pairing each name in the trace users
        /// table with its dba_users ID. Errors are logged, and the reader is closed in every case.
        /// </summary>
        private void FillCaptureUsers(CaptureOptions options, ServerInfo server)
        {
            string cmdText = "select u.USERNAME, u.USER_ID  from dba_users  u INNER JOIN  QUEST_BMF_CAPTURE_TRACE_USERS m ON U.USERNAME = M.USER_NAME";
            IDataReader reader = null;
            try
            {
                reader = server.Connection.ExecuteReader(ref cmdText, null);
                // Cleared only after the query succeeded, so a failing query keeps the old list; a
                // failure while reading leaves it partly filled.
                options.Users.Clear();
                while (reader.Read())
                {
                    UserMatrix item = new UserMatrix();
                    item.User_Name = reader["USERNAME"].ToString();
                    // USER_ID arrives as a database number and is converted to int.
                    item.Uid = Convert.ToInt32(reader["USER_ID"]);
                    options.Users.Add(item);
                }
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Builds the Users XML fragment; when the options hold no users and the connection can be
        /// opened, the users are first loaded from the server.
        /// </summary>
        private string GetXMLUsers(CaptureOptions options, ServerInfo server)
        {
            StringWriter w = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(w);
            try
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartElement("Users");
                if ((options.Users.Count == 0) && server.Connection.CanConnectionBeOpened())
                {
                    this.FillCaptureUsers(options, server);
                }
                foreach (UserMatrix user in options.Users)
                {
                    writer.WriteStartElement("User");
                    writer.WriteAttributeString("User_Name", user.User_Name);
                    writer.WriteAttributeString("Uid", user.Uid.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
            }
            finally
            {
                writer.Flush();
                writer.Close();
                w.Flush();
            }
            return w.ToString();
        }

        /// <summary>
        /// Builds the XMLPackageStatus document from the given options and server info: capture
        /// name, method and start date, the connect parameters, the shared directories, the report
        /// options and the user list. Errors are shown and logged, and the text written so far is
        /// returned.
        /// </summary>
        private string GetXMLPackageStatus(CaptureOptions options, ServerInfo server)
        {
            StringWriter w = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(w);
            try
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartElement("XMLPackageStatus");
                writer.WriteStartElement("Capture");
                writer.WriteAttributeString("Name", options.TraceNamePatters);
                writer.WriteAttributeString("Capture_Method", options.UseFGA ? "FGA" : "TraceFiles");
                // Start date in yyyy-MM-dd HH:mm form, the same format the status XML uses for
                // dates.
                writer.WriteAttributeString("StartDate", options.JobStartTime.ToString("yyyy-MM-dd HH:mm"));
                writer.WriteEndElement();
                writer.WriteStartElement("Connection");
                writer.WriteAttributeString("Server", server.Connection.ConnInfo.Database);
                writer.WriteAttributeString("Home", server.Connection.ConnInfo.Home);
                writer.WriteAttributeString("User", server.Connection.ConnInfo.Login);
                writer.WriteAttributeString("Password", server.Connection.ConnInfo.Password);
                writer.WriteAttributeString("UseTNS", server.Connection.ConnInfo.UseTNS.ToString());
                writer.WriteAttributeString("UseServiceName", server.Connection.ConnInfo.UseServiceName.ToString());
                writer.WriteAttributeString("HostName", server.Connection.ConnInfo.HostName);
                writer.WriteAttributeString("Port", server.Connection.ConnInfo.Port.ToString());
                writer.WriteAttributeString("ServiceName", server.Connection.ConnInfo.ServiceName);
                writer.WriteAttributeString("SID", server.Connection.ConnInfo.SID);
                writer.WriteAttributeString("ConnectAs", server.Connection.ConnInfo.ConnectAs.ToString());
                writer.WriteEndElement();
                writer.WriteStartElement("Directories");
                writer.WriteAttributeString("Client_Shared_Path", options.ClientPathToSharedDir);
                writer.WriteAttributeString("Server_Shared_Path", options.ServerPathToSharedDir);
                writer.WriteAttributeString("UserLocalAccessOnly", options.UseLocalAccessOnly ? "Yes" : "No");
                writer.WriteEndElement();
                writer.WriteStartElement("Options");
                writer.WriteAttributeString("Snapshots", options.StatisticsStatsPack ? "Yes" : "No");
                writer.WriteAttributeString("AWR", options.StatisticsAWR ? "Yes" : "No");
                writer.WriteAttributeString("ADDM", options.StatisticsADDM ? "Yes" : "No");
                writer.WriteAttributeString("PerfStatPassword", options.PerfstatPassword);
                writer.WriteEndElement();
                // WriteRaw copies the Users fragment unescaped; it carries no XML declaration, so
                // it nests as a child element.
                writer.WriteRaw(this.GetXMLUsers(options, server));
                writer.WriteEndElement();
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
            }
            finally
            {
                writer.Flush();
                writer.Close();
                w.Flush();
            }
            return w.ToString();
        }

        /// <summary>
        /// Same project selection as GetCurrentCaptureStatus, returning the package XML: the
        /// in-memory project on a name match, the file's project otherwise, and an empty string for
        /// a named missing file or a load failure.
        /// </summary>
        public string GetXMLPackage(string Shared_Directory, string Capture_Name)
        {
            string projectPath = System.IO.Path.Combine(Shared_Directory, Capture_Name ?? "") + ".mse";
            if (!string.IsNullOrEmpty(Capture_Name) && File.Exists(projectPath))
            {
                if (Capture_Name == this.m_GlobalInfo.Capture_Options.TraceNamePatters)
                {
                    return this.GetXMLPackageStatus(this.m_GlobalInfo.Capture_Options, this.m_GlobalInfo.CaptureServerInfo);
                }
                try
                {
                    ProjectInfo projectInfo = this.GetProjectInfo(projectPath);
                    if (projectInfo != null)
                    {
                        return this.GetXMLPackageStatus(projectInfo.Capture_Options, projectInfo.CaptureServerInfo);
                    }
                }
                catch (Exception exception)
                {
                    PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
                }
                return "";
            }
            return string.IsNullOrEmpty(Capture_Name) ? this.GetXMLPackageStatus(this.m_GlobalInfo.Capture_Options, this.m_GlobalInfo.CaptureServerInfo) : "";
        }

        /// <summary>
        /// Puts the window into Connecting with auto refresh on and all action buttons disabled;
        /// the bottom panel returns when RefreshProjectDetails finds a login.
        /// </summary>
        private void Initializing()
        {
            this.m_Config.EnableAutoRefresh = true;
            this.pnlstatusInfo.MouseState = StatusInd.Connecting;
            this.btnStartCapture.Enabled = false;
            this.btnStopCapture.Enabled = false;
            this.btnRefresh.Enabled = false;
            this.pnlBottom.Visible = false;
        }

        /// <summary>
        /// Loads a project file, connects to its database and shows this window modally. When the
        /// stored connection fails, FormConnect is shown with a copy of its parameters and the copy
        /// replaces the connection if accepted; if it is declined the window is not shown.
        /// </summary>
        public void ViewStatus(string Shared_Directory, string Capture_Name)
        {
            string fileName = System.IO.Path.Combine(Shared_Directory, Capture_Name ?? "") + ".mse";
            bool connected = false;
            if (!string.IsNullOrEmpty(Capture_Name) && File.Exists(fileName))
            {
                try
                {
                    this.ResetProject();
                    this.m_GlobalInfo = this.GetProjectInfo(fileName);
                    // Progress bar length, e.g. 0 hours 45 minutes gives 2700 seconds.
                    FormMain.captureDurationSeconds = (this.m_GlobalInfo.Capture_Options.StopCaptureAfter.Hours * 3600) + (this.m_GlobalInfo.Capture_Options.StopCaptureAfter.Minutes * 60);
                    this.Initializing();
                    // Any failure above, including loading the file, goes to the catch and the
                    // manual connect dialog.
                    this.m_GlobalInfo.CaptureServerInfo.Connection.Connect();
                    connected = true;
                }
                catch (Exception exception)
                {
                    PLHelper.HandleException(this, exception, ExceptionInd.Log);
                    // A new connection object gets cloned parameters so the dialog's edits do not
                    // touch the stored connection unless accepted.
                    MouseConnection conn = new MouseConnection();
                    conn.ConnInfo = (ConnectParams)this.m_GlobalInfo.CaptureServerInfo.Connection.ConnInfo.Clone();
                    if (FormConnect.Exec(null, conn, false))
                    {
                        this.m_GlobalInfo.CaptureServerInfo.Connection = conn;
                        connected = true;
                    }
                    else
                    {
                        connected = false;
                    }
                }
                finally
                {
                    // Shown from the finally, so the window opens after either a successful
                    // connect or an accepted FormConnect.
                    if (connected)
                    {
                        this.ShowDialog();
                    }
                }
                return;
            }
            // Reached for a missing file and for an empty name.
            DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("File: {0} was not found", fileName), "File Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Deletes projects in Shared_Directory. An empty name deletes every .mse file at the top
        /// level and nothing else. A named project is deleted only after its connection is verified
        /// and, unless it is a pluggable database without FGA, the history list accepts its server
        /// path; then its capture directory is removed with a retry prompt and the .mse file is
        /// deleted.
        /// </summary>
        public void DeleteCapture(string Shared_Directory, string Capture_Name)
        {
            try
            {
                string basePath = System.IO.Path.Combine(Shared_Directory, Capture_Name ?? "");
                // Only project files are deleted here; capture directories are left in place.
                if (string.IsNullOrEmpty(Capture_Name))
                {
                    string[] files = Directory.GetFiles(Shared_Directory, "*.mse", SearchOption.TopDirectoryOnly);
                    foreach (string file in files)
                    {
                        File.Delete(file);
                    }
                }
                else
                {
                    string path = basePath + ".mse";
                    if (File.Exists(path))
                    {
                        ProjectInfo info = this.GetProjectInfo(path);
                        // The capture data sits in a folder named after the trace pattern under
                        // the client shared directory.
                        string captureDirectory = System.IO.Path.Combine(info.Capture_Options.ClientPathToSharedDir, info.Capture_Options.TraceNamePatters);
                        MouseConnection connection = new MouseConnection();
                        connection.ConnInfo = (ConnectParams)info.CaptureServerInfo.Connection.ConnInfo.Clone();
                        PumpHistoryList history = new PumpHistoryList(connection);
                        string shareInServer = string.Empty;
                        try
                        {
                            // The connection check must succeed; on success the file history is
                            // updated and the server shared path is read through that connection.
                            FormCheckConnection dlg = new FormCheckConnection();
                            dlg.Connection = connection;
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                history.UpdateFileHistory();
                                shareInServer = info.GetServerSharedDir(connection);
                            }
                            else
                            {
                                // The dialog's own exception, or a generic one naming the login,
                                // is turned into a Can't delete file message and the method
                                // returns.
                                if (dlg.FailedException != null)
                                {
                                    throw dlg.FailedException;
                                }
                                throw new ApplicationException(string.Format("Can't verify connection for user '{0}'", connection.ConnInfo.Login));
                            }
                        }
                        catch (Exception exception)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("Can't delete file." + Environment.NewLine + exception.Message, "File Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // For other setups the server path must pass IsDropProjectAcceptable; if
                        // it does not, the message and the emergency dialog on its directory page
                        // are shown and nothing is deleted.
                        if (!connection.IsPluggableDatabase() || info.Capture_Options.UseFGA)
                        {
                            if (!history.IsDropProjectAcceptable(shareInServer))
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("Project can't be deleted b/c Server path in it" + Environment.NewLine + "'{0}'" + Environment.NewLine + "points either to" + Environment.NewLine + "current oracle diagnostic_dest directory or to " + Environment.NewLine + "directory that Mouse uses as preserved during 'Capture Stop'", shareInServer), "File Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                FormEmergency dlg = new FormEmergency();
                                dlg.HistoryList = history;
                                dlg.History = history.GetEmergencyCallHistory();
                                dlg.Connection = connection;
                                dlg.DefaultShownPage = EmergencyDefaultPageInd.Dir;
                                dlg.Init();
                                dlg.ShowDialog();
                                return;
                            }
                        }
                        // Repeats while the user picks Retry after a failed delete.
                        if (Directory.Exists(captureDirectory))
                        {
                            do
                            {
                                DialogResult result = DialogResult.Cancel;
                                FormDropDirRecursive dropDirDialog = new FormDropDirRecursive();
                                dropDirDialog.Dir = captureDirectory;
                                // A retry prompt appears only when the dialog failed with an
                                // exception; a plain cancel leaves result as Cancel.
                                if ((dropDirDialog.ShowDialog() != DialogResult.OK) && (dropDirDialog.DirFailedException != null))
                                {
                                    result = DevExpress.XtraEditors.XtraMessageBox.Show("Delete failed" + Environment.NewLine + dropDirDialog.DirFailedException.Message, "Delete directory", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
                                }
                                // Anything but Retry ends the loop.
                                if (result != DialogResult.Retry)
                                {
                                    break;
                                }
                            }
                            while (true);
                        }
                        // The project file is deleted after the loop whether or not the directory
                        // was removed.
                        File.Delete(path);
                    }
                }
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
            }
        }

        /// <summary>
        /// Lists each .mse project at the top of Shared_Directory as a Captures XML document of
        /// Capture fragments; an empty or missing directory gives an empty string.
        /// </summary>
        public string GetCaptures(string Shared_Directory)
        {
            if (string.IsNullOrEmpty(Shared_Directory) || !Directory.Exists(Shared_Directory))
            {
                return "";
            }
            string[] files = Directory.GetFiles(Shared_Directory.Trim(), "*.mse", SearchOption.TopDirectoryOnly);
            StringWriter w = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(w);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartElement("Captures");
            try
            {
                foreach (string file in files)
                {
                    // A file that fails to load is logged and skipped so the rest are still
                    // listed.
                    try
                    {
                        ProjectInfo projectInfo = this.GetProjectInfo(file);
                        string traceNamePatters = (projectInfo != null) ? projectInfo.Capture_Options.TraceNamePatters : null;
                        if ((projectInfo != null) && !string.IsNullOrEmpty(traceNamePatters))
                        {
                            // The fragment is looked up again by the project's trace pattern, as
                            // Shared_Directory\pattern.mse, so a file named differently from its
                            // pattern contributes an empty string; this call also sets
                            // viewStatusSharedFolder.
                            writer.WriteRaw(this.GetCurrentCaptureStatus(Shared_Directory, traceNamePatters));
                        }
                    }
                    catch (Exception exception)
                    {
                        PLHelper.HandleException(this, exception, ExceptionInd.Log);
                    }
                }
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
            }
            finally
            {
                // The root is closed in the finally so the document stays well formed after an
                // error.
                writer.WriteEndElement();
                writer.Flush();
                writer.Close();
                w.Flush();
            }
            return w.ToString();
        }

        /// <summary>
        /// Saves the current project as ClientPathToSharedDir\TraceNamePatters.mse; when that
        /// fails, the same name is written under the folder last passed to GetCurrentCaptureStatus.
        /// Nothing is saved when either part of the first path is empty.
        /// </summary>
        public void SaveCurrentProject()
        {
            if ((!string.IsNullOrEmpty(this.m_GlobalInfo.Capture_Options.ClientPathToSharedDir) && !string.IsNullOrEmpty(this.m_GlobalInfo.Capture_Options.TraceNamePatters)) && !this.SaveFile(System.IO.Path.Combine(this.m_GlobalInfo.Capture_Options.ClientPathToSharedDir, this.m_GlobalInfo.Capture_Options.TraceNamePatters + ".mse")))
            {
                this.SaveFile(System.IO.Path.Combine(FormMain.viewStatusSharedFolder, this.m_GlobalInfo.Capture_Options.TraceNamePatters + ".mse"));
            }
        }

        /// <summary>
        /// Binary cells are shown as upper-case hex, two digits per byte: bytes 0x0A and 0xFF show
        /// as 0AFF. Only the display text changes.
        /// </summary>
        private void gvSessionActivity_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.CellValue is byte[])
            {
                string hex = "";
                foreach (byte b in (byte[])e.CellValue)
                {
                    hex = hex + b.ToString("X2");
                }
                e.DisplayText = hex;
            }
        }

        /// <summary>
        /// False while the connection is hiding, which InitOnClose sets, or while CanBeRefreshed is
        /// off; a missing project, server info or connection does not block refresh by itself.
        /// </summary>
        private bool IsRefreshAllowed()
        {
            if ((((this.m_GlobalInfo != null) && (this.m_GlobalInfo.CaptureServerInfo != null)) && ((this.m_GlobalInfo.CaptureServerInfo.Connection != null) && this.m_GlobalInfo.CaptureServerInfo.Connection.Hiding)) || !this.CanBeRefreshed)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closing goes through FormClosing, which may cancel it.
        /// </summary>
        private void btnHide_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the statistics comparison report from SummaryReport: a preview when asked,
        /// otherwise an export to OutputFile in the format its extension names, HTML when the
        /// extension is unknown or absent. Mix or Scalability workloads then get a post-processing
        /// pass on the output file.
        /// </summary>
        private void CreateStatsReport()
        {
            StatspackReport rep = new StatspackReport();
            rep.SummaryReport = this.m_GlobalInfo.SummaryReport;
            string outputFile = rep.SummaryReport.OutputFile;
            if (this.m_GlobalInfo.SummaryReport.ShowPreview)
            {
                rep.ShowPreview();
            }
            else if (System.IO.Path.HasExtension(outputFile))
            {
                // The extension is compared in upper case, so report.Pdf counts as PDF.
                string extension = System.IO.Path.GetExtension(outputFile).TrimStart('.');
                switch (extension.ToUpper())
                {
                    case "HTML":
                        rep.ExportToHtml(outputFile);
                        break;

                    case "PDF":
                        rep.ExportToPdf(outputFile);
                        break;

                    case "TXT":
                        rep.ExportToText(outputFile);
                        break;

                    case "XLS":
                        rep.ExportToXls(outputFile);
                        break;

                    case "RTF":
                        rep.ExportToRtf(outputFile);
                        break;

                    case "CSV":
                        rep.ExportToCsv(outputFile);
                        break;

                    default:
                        rep.ExportToHtml(outputFile);
                        break;
                }
            }
            else
            {
                rep.ExportToHtml(outputFile);
            }
            // Matches workload text that has Mix or Scalability somewhere before userload on the
            // same line, e.g. "Scalability test userload 50".
            if (Regex.IsMatch(rep.SummaryReport.WorkloadText, ".*(Mix|Scalability).*userload.*"))
            {
                this.ReplaceInvalidCharacter(outputFile);
            }
        }

        /// <summary>
        /// Same output rules as CreateStatsReport for the ADDM comparison report, without the
        /// post-processing pass.
        /// </summary>
        private void CreateADDMReport()
        {
            ADDMCompareReport rep = new ADDMCompareReport();
            rep.ADDMSummaryReport = this.m_GlobalInfo.ADDMSummaryReport;
            string outputFile = rep.ADDMSummaryReport.OutputFile;
            if (this.m_GlobalInfo.ADDMSummaryReport.ShowPreview)
            {
                rep.ShowPreview();
            }
            else if (System.IO.Path.HasExtension(outputFile))
            {
                string extension = System.IO.Path.GetExtension(outputFile).TrimStart('.');
                switch (extension.ToUpper())
                {
                    case "HTML":
                        rep.ExportToHtml(outputFile);
                        return;

                    case "PDF":
                        rep.ExportToPdf(outputFile);
                        return;

                    case "TXT":
                        rep.ExportToText(outputFile);
                        return;

                    case "XLS":
                        rep.ExportToXls(outputFile);
                        return;

                    case "RTF":
                        rep.ExportToRtf(outputFile);
                        return;

                    case "CSV":
                        rep.ExportToCsv(outputFile);
                        return;
                }
                rep.ExportToHtml(outputFile);
            }
            else
            {
                rep.ExportToHtml(outputFile);
            }
        }

        /// <summary>
        /// Report entry point driven by XML options. Empty input and failed parsing return an empty
        /// string, as does success; only an exception while building the report shows a message and
        /// returns EXCEPTION XML carrying its text.
        /// </summary>
        public string GenerateReport(string selXmlOptions)
        {
            try
            {
                if (string.IsNullOrEmpty(selXmlOptions))
                {
                    return string.Empty;
                }
                if (!this.ParseXMLReport(selXmlOptions))
                {
                    return string.Empty;
                }
                if (this.IsADDM)
                {
                    this.CreateADDMReport();
                }
                else
                {
                    this.CreateStatsReport();
                }
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
                DevExpress.XtraEditors.XtraMessageBox.Show(exception.Message, "Generate Report", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The exception text goes back to the caller as XML after being logged and shown.
                return this.GetExceptionXML(exception);
            }
            return string.Empty;
        }

        /// <summary>
        /// Rewrites a report file so that link text from onmousedown="xr_NavigateUrl to RUN_HISTORY
        /// has %20 turned into spaces. The first match is decoded and then replaces every match, so
        /// all such links get the first one's text. Errors are logged.
        /// </summary>
        private void ReplaceInvalidCharacter(string filePath)
        {
            string result = string.Empty;
            FileStream stream = null;
            StreamReader reader = null;
            FileStream outStream = null;
            StreamWriter writer = null;
            try
            {
                try
                {
                    stream = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite);
                    reader = new StreamReader(stream);
                    string input = reader.ReadToEnd();
                    // The dot does not cross line ends, so each match stays within one line and is
                    // greedy there.
                    string newValue = Regex.Match(input, "onmousedown=\"xr_NavigateUrl.*RUN_HISTORY").Value;
                    newValue = newValue.Replace("%20", " ");
                    // With no match the replacement is empty, nothing is replaced and the
                    // unchanged text is written back.
                    result = Regex.Replace(input, "onmousedown=\"xr_NavigateUrl.*RUN_HISTORY", newValue);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
                try
                {
                    // An empty result, such as from an empty file, leaves the file as it is;
                    // otherwise it is overwritten, with one extra line ending at the end.
                    if (!string.IsNullOrEmpty(result))
                    {
                        outStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
                        writer = new StreamWriter(outStream);
                        writer.WriteLine(result);
                    }
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Close();
                    }
                    if (outStream != null)
                    {
                        outStream.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
            }
        }

        /// <summary>
        /// Wraps an exception message as EXCEPTION with a MESSAGE child.
        /// </summary>
        private string GetExceptionXML(Exception e)
        {
            StringWriter w = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(w);
            try
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartElement("EXCEPTION");
                writer.WriteElementString("MESSAGE", e.Message);
                writer.WriteEndElement();
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
            }
            finally
            {
                writer.Flush();
                writer.Close();
                w.Flush();
            }
            return w.ToString();
        }

        /// <summary>
        /// Loads report options from XML into a fresh ADDMSummaryReport or SummaryReport, chosen by
        /// IS_ADDM. Children of the root, whatever its name, are read by name and each is optional;
        /// a missing or unreadable source or target file, an unknown report format or a missing
        /// output folder throws, which is logged and returns false.
        /// </summary>
        public bool ParseXMLReport(string selXmlOptions)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                // Without a resolver no external DTDs or entities are fetched while loading.
                document.XmlResolver = null;
                document.LoadXml(selXmlOptions);
                if (document.ChildNodes.Count == 0)
                {
                    return true;
                }
                XmlElement documentElement = document.DocumentElement;
                if (documentElement != null)
                {
                    // A missing IS_ADDM keeps the value from the previous call.
                    XmlNode node = documentElement.SelectSingleNode("IS_ADDM");
                    if (node != null)
                    {
                        this.IsADDM = node.InnerText.Trim() == "YES";
                    }
                    if (this.IsADDM)
                    {
                        // A new summary on every call so no values from an earlier report carry
                        // over.
                        this.m_GlobalInfo.ADDMSummaryReport = new ADDMReportSummary();
                        node = documentElement.SelectSingleNode("SOURCE_REPORT");
                        if (node != null)
                        {
                            // Existence is checked first so the error names the missing file.
                            if (!File.Exists(node.InnerText))
                            {
                                throw new ApplicationException(string.Format("Source ADDM file '{0}' was not found", node.InnerText));
                            }
                            this.m_GlobalInfo.ADDMSummaryReport.SourceADDMFilePath = node.InnerText;
                            this.m_GlobalInfo.ADDMSummaryReport.Source.LoadFromFile(node.InnerText);
                            // A file whose format cannot be recognised aborts the parse.
                            if (this.m_GlobalInfo.ADDMSummaryReport.Source.ReportType == ReportTypeInd.Unknown)
                            {
                                throw new ApplicationException("Invalid report format");
                            }
                        }
                        node = documentElement.SelectSingleNode("TARGET_REPORT");
                        if (node != null)
                        {
                            if (!File.Exists(node.InnerText))
                            {
                                throw new ApplicationException(string.Format("Target ADDM file '{0}' was not found", node.InnerText));
                            }
                            this.m_GlobalInfo.ADDMSummaryReport.TargetADDMFilePath = node.InnerText;
                            this.m_GlobalInfo.ADDMSummaryReport.Target.LoadFromFile(node.InnerText);
                            if (this.m_GlobalInfo.ADDMSummaryReport.Target.ReportType == ReportTypeInd.Unknown)
                            {
                                throw new ApplicationException("Invalid report format");
                            }
                        }
                        node = documentElement.SelectSingleNode("OUTPUT_FILE");
                        if (node != null)
                        {
                            // Only the folder of OUTPUT_FILE must exist; the file itself is
                            // written by the export.
                            string directoryName = System.IO.Path.GetDirectoryName(node.InnerText);
                            if (!Directory.Exists(directoryName))
                            {
                                throw new ApplicationException(string.Format("Directory '{0}' for report file was not found", node.InnerText));
                            }
                            this.m_GlobalInfo.ADDMSummaryReport.OutputFile = node.InnerText;
                        }
                        node = documentElement.SelectSingleNode("PROJECT_NAME");
                        if (node != null)
                        {
                            this.m_GlobalInfo.ADDMSummaryReport.ProjectName = node.InnerText;
                        }
                        node = documentElement.SelectSingleNode("BMF_VERSION");
                        if (node != null)
                        {
                            this.m_GlobalInfo.ADDMSummaryReport.BmfVersion = node.InnerText;
                        }
                        node = documentElement.SelectSingleNode("SHOW_PREVIEW");
                        if (node != null)
                        {
                            this.m_GlobalInfo.ADDMSummaryReport.ShowPreview = node.InnerText.Trim() == "YES";
                        }
                    }
                    else
                    {
                        this.m_GlobalInfo.SummaryReport = new StatsReportSummary();
                        node = documentElement.SelectSingleNode("SOURCE_REPORT");
                        if (node != null)
                        {
                            if (!File.Exists(node.InnerText))
                            {
                                throw new ApplicationException(string.Format("Source statistic file '{0}' was not found", node.InnerText));
                            }
                            this.m_GlobalInfo.SummaryReport.SourceStatsFilePath = node.InnerText;
                            this.m_GlobalInfo.SummaryReport.Source.LoadFromFile(node.InnerText);
                            if (this.m_GlobalInfo.SummaryReport.Source.ReportType == ReportTypeInd.Unknown)
                            {
                                throw new ApplicationException("Invalid report format");
                            }
                        }
                        node = documentElement.SelectSingleNode("TARGET_REPORT");
                        if (node != null)
                        {
                            if (!File.Exists(node.InnerText))
                            {
                                throw new ApplicationException(string.Format("Target statistic file '{0}' was not found", node.InnerText));
                            }
                            this.m_GlobalInfo.SummaryReport.TargetStatsFilePath = node.InnerText;
                            this.m_GlobalInfo.SummaryReport.Target.LoadFromFile(node.InnerText);
                            if (this.m_GlobalInfo.SummaryReport.Target.ReportType == ReportTypeInd.Unknown)
                            {
                                throw new ApplicationException("Invalid report format");
                            }
                        }
                        node = documentElement.SelectSingleNode("OUTPUT_FILE");
                        if (node != null)
                        {
                            string outputDirectory = System.IO.Path.GetDirectoryName(node.InnerText);
                            if (!Directory.Exists(outputDirectory))
                            {
                                throw new ApplicationException(string.Format("Directory '{0}' for report file was not found", node.InnerText));
                            }
                            this.m_GlobalInfo.SummaryReport.OutputFile = node.InnerText;
                        }
                        node = documentElement.SelectSingleNode("PROJECT_NAME");
                        if (node != null)
                        {
                            this.m_GlobalInfo.SummaryReport.ProjectName = node.InnerText;
                        }
                        node = documentElement.SelectSingleNode("BMF_VERSION");
                        if (node != null)
                        {
                            this.m_GlobalInfo.SummaryReport.BmfVersion = node.InnerText;
                        }
                        node = documentElement.SelectSingleNode("SHOW_PREVIEW");
                        if (node != null)
                        {
                            this.m_GlobalInfo.SummaryReport.ShowPreview = node.InnerText.Trim() == "YES";
                        }
                        node = documentElement.SelectSingleNode("PERFORMANCE_TEXT");
                        if (node != null)
                        {
                            this.m_GlobalInfo.SummaryReport.PerformanceText = node.InnerText;
                        }
                        node = documentElement.SelectSingleNode("WORKLOAD_TEXT");
                        if (node != null)
                        {
                            this.m_GlobalInfo.SummaryReport.WorkloadText = node.InnerText;
                        }
                        node = documentElement.SelectSingleNode("OVERALL_RESULT");
                        if (node != null)
                        {
                            this.m_GlobalInfo.SummaryReport.OverallResult = node.InnerText;
                        }
                        node = documentElement.SelectSingleNode("REMOVE_SLASHES");
                        if (node != null)
                        {
                            this.m_GlobalInfo.SummaryReport.RemoveSlashes = node.InnerText.Trim() == "YES";
                        }
                        // Pairs are assembled after both reports and all options have been read.
                        this.m_GlobalInfo.SummaryReport.AssemblePairs();
                    }
                }
            }
            catch (Exception exception)
            {
                PLHelper.HandleException(this, exception, ExceptionInd.Log);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Statistics summary from the last ParseXMLReport; each non-ADDM parse replaces the
        /// object.
        /// </summary>
        public StatsReportSummary GetReportClass()
        {
            return this.m_GlobalInfo.SummaryReport;
        }

        /// <summary>
        /// Seconds from the spin box, 1 to 30000 in steps of 5; UpdateProjectTimer applies it after
        /// the next repaint.
        /// </summary>
        private void seRefreshInterval_EditValueChanged(object sender, EventArgs e)
        {
            this.refreshIntervalSeconds = (int)this.seRefreshInterval.Value;
        }

        /// <summary>
        /// After a warning that all capture data will be lost, asks the server to cancel XML
        /// creation; Cancel stays disabled afterwards, and an error reaches the global UI exception
        /// handler.
        /// </summary>
        private void sbCancel_Click(object sender, EventArgs e)
        {
            if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Cancelling the creation of the xml data files will cause the lost of" + Environment.NewLine + "all capture information. Are you sure you want to continue?", "Cancel Create XML", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                Cursor.Current = Cursors.WaitCursor;
                this.sbCancel.Enabled = false;
                try
                {
                    this.m_GlobalInfo.CaptureServerInfo.Connection.CancelCreateXmlFile();
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Disposes designer-owned components such as the image lists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a status panel on top with the progress bar, refresh controls and
        /// StatusInfo, and a bottom panel with Start, Stop and Hide and four tabs for the details
        /// grid, export panel, session grid and history chart. The series names Capture, Others and
        /// Finish line set here are the keys RefreshChart uses.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.XYDiagram xyDiagram = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.SplineSeriesView splineSeriesView = new DevExpress.XtraCharts.SplineSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.SplineSeriesView splineSeriesView2 = new DevExpress.XtraCharts.SplineSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel3 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel4 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.SplineSeriesView splineSeriesView3 = new DevExpress.XtraCharts.SplineSeriesView();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mouse.FormMain));
            this.xtraStatusPageCtrl = new DevExpress.XtraTab.XtraTabControl();
            this.xtpDetails = new DevExpress.XtraTab.XtraTabPage();
            this.vgCaptureDetails = new DevExpress.XtraVerticalGrid.VGridControl();
            this.erDatabase = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erLoggedInAs = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erState = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erEndTime = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erRefreshTime = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.crTrace = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.erTracePattern = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erSharedDir = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erClientSharedDir = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erLocalAccessOnly = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.crReportType = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.erAWR = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.erSTATSPACK = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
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
            this.xtpExport = new DevExpress.XtraTab.XtraTabPage();
            this.expInfo = new Mouse.ExportStatusInfo();
            this.xtpTraces = new DevExpress.XtraTab.XtraTabPage();
            this.gcSessionActivity = new DevExpress.XtraGrid.GridControl();
            this.gvSessionActivity = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtpSessions = new DevExpress.XtraTab.XtraTabPage();
            this.ccActivity = new DevExpress.XtraCharts.ChartControl();
            this.ilLarge = new System.Windows.Forms.ImageList(this.components);
            this.ilSmall = new System.Windows.Forms.ImageList(this.components);
            this.ilBFSmall = new System.Windows.Forms.ImageList(this.components);
            this.ilBF = new System.Windows.Forms.ImageList(this.components);
            this.pnlStatus = new DevExpress.XtraEditors.PanelControl();
            this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
            this.seRefreshInterval = new DevExpress.XtraEditors.SpinEdit();
            this.lblRefreshInterval = new DevExpress.XtraEditors.LabelControl();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.progRemainTime = new DevExpress.XtraEditors.ProgressBarControl();
            this.pnlstatusInfo = new Mouse.StatusInfo();
            this.pbDatabase = new System.Windows.Forms.PictureBox();
            this.lblDBInfo = new DevExpress.XtraEditors.LabelControl();
            this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.btnHide = new DevExpress.XtraEditors.SimpleButton();
            this.btnStartCapture = new DevExpress.XtraEditors.SimpleButton();
            this.btnStopCapture = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBack = new DevExpress.XtraEditors.PanelControl();
            this.erADDM = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            ((System.ComponentModel.ISupportInitialize)(this.xtraStatusPageCtrl)).BeginInit();
            this.xtraStatusPageCtrl.SuspendLayout();
            this.xtpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vgCaptureDetails)).BeginInit();
            this.xtpExport.SuspendLayout();
            this.xtpTraces.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcSessionActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSessionActivity)).BeginInit();
            this.xtpSessions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ccActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splineSeriesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStatus)).BeginInit();
            this.pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seRefreshInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progRemainTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBack)).BeginInit();
            this.pnlBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraStatusPageCtrl
            // 
            this.xtraStatusPageCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraStatusPageCtrl.Location = new System.Drawing.Point(119, 3);
            this.xtraStatusPageCtrl.Name = "xtraStatusPageCtrl";
            this.xtraStatusPageCtrl.SelectedTabPage = this.xtpDetails;
            this.xtraStatusPageCtrl.Size = new System.Drawing.Size(513, 347);
            this.xtraStatusPageCtrl.TabIndex = 1;
            this.xtraStatusPageCtrl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtpDetails,
            this.xtpExport,
            this.xtpTraces,
            this.xtpSessions});
            // 
            // xtpDetails
            // 
            this.xtpDetails.Controls.Add(this.vgCaptureDetails);
            this.xtpDetails.Name = "xtpDetails";
            this.xtpDetails.Size = new System.Drawing.Size(506, 318);
            this.xtpDetails.Text = "Capture Details";
            // 
            // vgCaptureDetails
            // 
            this.vgCaptureDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vgCaptureDetails.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            this.vgCaptureDetails.Location = new System.Drawing.Point(0, 0);
            this.vgCaptureDetails.Name = "vgCaptureDetails";
            this.vgCaptureDetails.OptionsBehavior.Editable = false;
            this.vgCaptureDetails.OptionsBehavior.ResizeRowHeaders = false;
            this.vgCaptureDetails.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.erDatabase,
            this.erLoggedInAs,
            this.erState,
            this.erEndTime,
            this.erRefreshTime,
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
            this.vgCaptureDetails.Size = new System.Drawing.Size(506, 318);
            this.vgCaptureDetails.TabIndex = 3;
            this.vgCaptureDetails.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.ExplorerHalfPlus;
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
            // erRefreshTime
            // 
            this.erRefreshTime.Name = "erRefreshTime";
            this.erRefreshTime.Properties.Caption = "Last refreshed at:";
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
            // xtpExport
            // 
            this.xtpExport.Controls.Add(this.expInfo);
            this.xtpExport.Name = "xtpExport";
            this.xtpExport.Size = new System.Drawing.Size(506, 318);
            this.xtpExport.Text = "Export";
            // 
            // expInfo
            // 
            this.expInfo.Capture_Options = null;
            this.expInfo.Capture_ServerInfo = null;
            this.expInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expInfo.Exporting = false;
            this.expInfo.Location = new System.Drawing.Point(0, 0);
            this.expInfo.Name = "expInfo";
            this.expInfo.Options = null;
            this.expInfo.Size = new System.Drawing.Size(506, 318);
            this.expInfo.TabIndex = 0;
            // 
            // xtpTraces
            // 
            this.xtpTraces.Controls.Add(this.gcSessionActivity);
            this.xtpTraces.Name = "xtpTraces";
            this.xtpTraces.Size = new System.Drawing.Size(506, 318);
            this.xtpTraces.Text = "Active Traces";
            // 
            // gcSessionActivity
            // 
            this.gcSessionActivity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcSessionActivity.Location = new System.Drawing.Point(0, 0);
            this.gcSessionActivity.MainView = this.gvSessionActivity;
            this.gcSessionActivity.Name = "gcSessionActivity";
            this.gcSessionActivity.Size = new System.Drawing.Size(506, 318);
            this.gcSessionActivity.TabIndex = 0;
            this.gcSessionActivity.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSessionActivity});
            // 
            // gvSessionActivity
            // 
            this.gvSessionActivity.GridControl = this.gcSessionActivity;
            this.gvSessionActivity.Name = "gvSessionActivity";
            this.gvSessionActivity.OptionsBehavior.Editable = false;
            this.gvSessionActivity.OptionsView.ColumnAutoWidth = false;
            this.gvSessionActivity.OptionsView.ShowGroupPanel = false;
            this.gvSessionActivity.OptionsView.ShowIndicator = false;
            this.gvSessionActivity.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvSessionActivity_CustomDrawCell);
            // 
            // xtpSessions
            // 
            this.xtpSessions.Controls.Add(this.ccActivity);
            this.xtpSessions.Name = "xtpSessions";
            this.xtpSessions.Size = new System.Drawing.Size(506, 318);
            this.xtpSessions.Text = "Sessions History";
            // 
            // ccActivity
            // 
            xyDiagram.AxisX.Range.Auto = false;
            xyDiagram.AxisX.Range.MaxValueSerializable = "55";
            xyDiagram.AxisX.Range.MinValueSerializable = "1";
            xyDiagram.AxisX.Range.ScrollingRange.Auto = false;
            xyDiagram.AxisX.Range.ScrollingRange.MaxValueSerializable = "E";
            xyDiagram.AxisX.Range.ScrollingRange.MinValueSerializable = "A";
            xyDiagram.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram.AxisY.VisibleInPanesSerializable = "-1";
            this.ccActivity.Diagram = xyDiagram;
            this.ccActivity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccActivity.Location = new System.Drawing.Point(0, 0);
            this.ccActivity.Name = "ccActivity";
            pointSeriesLabel.LineVisible = true;
            pointSeriesLabel.Visible = false;
            series.Label = pointSeriesLabel;
            series.Name = "Capture";
            splineSeriesView.LineMarkerOptions.Visible = false;
            series.View = splineSeriesView;
            pointSeriesLabel2.LineVisible = true;
            pointSeriesLabel2.Visible = false;
            series2.Label = pointSeriesLabel2;
            series2.Name = "Others";
            splineSeriesView2.LineMarkerOptions.Visible = false;
            series2.View = splineSeriesView2;
            pointSeriesLabel3.LineVisible = true;
            pointSeriesLabel3.Visible = false;
            series3.Label = pointSeriesLabel3;
            series3.Name = "Finish line";
            lineSeriesView.LineMarkerOptions.Visible = false;
            series3.View = lineSeriesView;
            this.ccActivity.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series,
        series2,
        series3};
            pointSeriesLabel4.LineVisible = true;
            this.ccActivity.SeriesTemplate.Label = pointSeriesLabel4;
            this.ccActivity.SeriesTemplate.View = splineSeriesView3;
            this.ccActivity.Size = new System.Drawing.Size(506, 318);
            this.ccActivity.TabIndex = 0;
            // 
            // ilLarge
            // 
            this.ilLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilLarge.ImageStream")));
            this.ilLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.ilLarge.Images.SetKeyName(0, "settings.png");
            this.ilLarge.Images.SetKeyName(1, "base.png");
            this.ilLarge.Images.SetKeyName(2, "blue_base.png");
            this.ilLarge.Images.SetKeyName(3, "conflict.png");
            this.ilLarge.Images.SetKeyName(4, "new.png");
            this.ilLarge.Images.SetKeyName(5, "open_folder.png");
            this.ilLarge.Images.SetKeyName(6, "save2.png");
            this.ilLarge.Images.SetKeyName(7, "play.png");
            this.ilLarge.Images.SetKeyName(8, "record copy.png");
            this.ilLarge.Images.SetKeyName(9, "refresh.png");
            // 
            // ilSmall
            // 
            this.ilSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSmall.ImageStream")));
            this.ilSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.ilSmall.Images.SetKeyName(0, "stop.png");
            this.ilSmall.Images.SetKeyName(1, "base.png");
            this.ilSmall.Images.SetKeyName(2, "blue_base.png");
            this.ilSmall.Images.SetKeyName(3, "conflict.png");
            this.ilSmall.Images.SetKeyName(4, "mouse32.png");
            this.ilSmall.Images.SetKeyName(5, "mouse.png");
            this.ilSmall.Images.SetKeyName(6, "new.png");
            this.ilSmall.Images.SetKeyName(7, "open_folder.png");
            this.ilSmall.Images.SetKeyName(8, "play.png");
            this.ilSmall.Images.SetKeyName(9, "record copy.png");
            this.ilSmall.Images.SetKeyName(10, "refresh.png");
            this.ilSmall.Images.SetKeyName(11, "save2.png");
            this.ilSmall.Images.SetKeyName(12, "settings.png");
            // 
            // ilBFSmall
            // 
            this.ilBFSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilBFSmall.ImageStream")));
            this.ilBFSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.ilBFSmall.Images.SetKeyName(0, "Settings.ico");
            this.ilBFSmall.Images.SetKeyName(1, "BMF_Main.ico");
            this.ilBFSmall.Images.SetKeyName(2, "FileOpen2.ico");
            this.ilBFSmall.Images.SetKeyName(3, "New.ico");
            this.ilBFSmall.Images.SetKeyName(4, "ProfilesEdit.ico");
            this.ilBFSmall.Images.SetKeyName(5, "Save.ico");
            this.ilBFSmall.Images.SetKeyName(6, "SaveAs.ico");
            this.ilBFSmall.Images.SetKeyName(7, "blue_base.png");
            this.ilBFSmall.Images.SetKeyName(8, "base.png");
            // 
            // ilBF
            // 
            this.ilBF.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilBF.ImageStream")));
            this.ilBF.TransparentColor = System.Drawing.Color.Transparent;
            this.ilBF.Images.SetKeyName(0, "Settings.ico");
            this.ilBF.Images.SetKeyName(1, "BMF_Main.ico");
            this.ilBF.Images.SetKeyName(2, "FileOpen2.ico");
            this.ilBF.Images.SetKeyName(3, "New.ico");
            this.ilBF.Images.SetKeyName(4, "ProfilesEdit.ico");
            this.ilBF.Images.SetKeyName(5, "Save.ico");
            this.ilBF.Images.SetKeyName(6, "SaveAs.ico");
            // 
            // pnlStatus
            // 
            this.pnlStatus.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlStatus.Appearance.Options.UseBackColor = true;
            this.pnlStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlStatus.Controls.Add(this.sbCancel);
            this.pnlStatus.Controls.Add(this.seRefreshInterval);
            this.pnlStatus.Controls.Add(this.lblRefreshInterval);
            this.pnlStatus.Controls.Add(this.btnRefresh);
            this.pnlStatus.Controls.Add(this.progRemainTime);
            this.pnlStatus.Controls.Add(this.pnlstatusInfo);
            this.pnlStatus.Controls.Add(this.pbDatabase);
            this.pnlStatus.Controls.Add(this.lblDBInfo);
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStatus.Location = new System.Drawing.Point(0, 0);
            this.pnlStatus.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(665, 207);
            this.pnlStatus.TabIndex = 5;
            // 
            // sbCancel
            // 
            this.sbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbCancel.Location = new System.Drawing.Point(467, 178);
            this.sbCancel.Name = "sbCancel";
            this.sbCancel.Size = new System.Drawing.Size(66, 23);
            this.sbCancel.TabIndex = 8;
            this.sbCancel.Text = "Cancel";
            this.sbCancel.Visible = false;
            this.sbCancel.Click += new System.EventHandler(this.sbCancel_Click);
            // 
            // seRefreshInterval
            // 
            this.seRefreshInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.seRefreshInterval.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.seRefreshInterval.Location = new System.Drawing.Point(515, 179);
            this.seRefreshInterval.Name = "seRefreshInterval";
            this.seRefreshInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seRefreshInterval.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seRefreshInterval.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seRefreshInterval.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seRefreshInterval.Properties.IsFloatValue = false;
            this.seRefreshInterval.Properties.Mask.EditMask = "N00";
            this.seRefreshInterval.Properties.MaxValue = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.seRefreshInterval.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seRefreshInterval.Size = new System.Drawing.Size(65, 20);
            this.seRefreshInterval.TabIndex = 7;
            this.seRefreshInterval.Visible = false;
            this.seRefreshInterval.EditValueChanged += new System.EventHandler(this.seRefreshInterval_EditValueChanged);
            // 
            // lblRefreshInterval
            // 
            this.lblRefreshInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRefreshInterval.Location = new System.Drawing.Point(445, 182);
            this.lblRefreshInterval.Name = "lblRefreshInterval";
            this.lblRefreshInterval.Size = new System.Drawing.Size(67, 13);
            this.lblRefreshInterval.TabIndex = 6;
            this.lblRefreshInterval.Text = "Refresh(secs)";
            this.lblRefreshInterval.Visible = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Image = global::Mouse.Properties.Resources.refresh;
            this.btnRefresh.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnRefresh.Location = new System.Drawing.Point(590, 175);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(33, 30);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // progRemainTime
            // 
            this.progRemainTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progRemainTime.Location = new System.Drawing.Point(121, 182);
            this.progRemainTime.Name = "progRemainTime";
            this.progRemainTime.Properties.ShowTitle = true;
            this.progRemainTime.Size = new System.Drawing.Size(320, 18);
            this.progRemainTime.TabIndex = 3;
            this.progRemainTime.Visible = false;
            // 
            // pnlstatusInfo
            // 
            this.pnlstatusInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlstatusInfo.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlstatusInfo.Appearance.Options.UseBackColor = true;
            this.pnlstatusInfo.CaptureStart = "";
            this.pnlstatusInfo.ExportStart = "";
            this.pnlstatusInfo.Location = new System.Drawing.Point(121, 71);
            this.pnlstatusInfo.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlstatusInfo.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlstatusInfo.MouseState = Mouse.StatusInd.Connecting;
            this.pnlstatusInfo.Name = "pnlstatusInfo";
            this.pnlstatusInfo.RemainingTime = "";
            this.pnlstatusInfo.Size = new System.Drawing.Size(511, 116);
            this.pnlstatusInfo.TabIndex = 5;
            // 
            // pbDatabase
            // 
            this.pbDatabase.Image = global::Mouse.Properties.Resources.base_big;
            this.pbDatabase.Location = new System.Drawing.Point(30, 30);
            this.pbDatabase.Name = "pbDatabase";
            this.pbDatabase.Size = new System.Drawing.Size(59, 70);
            this.pbDatabase.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbDatabase.TabIndex = 1;
            this.pbDatabase.TabStop = false;
            // 
            // lblDBInfo
            // 
            this.lblDBInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDBInfo.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblDBInfo.Appearance.Options.UseFont = true;
            this.lblDBInfo.Appearance.Options.UseForeColor = true;
            this.lblDBInfo.Location = new System.Drawing.Point(121, 30);
            this.lblDBInfo.Name = "lblDBInfo";
            this.lblDBInfo.Size = new System.Drawing.Size(305, 35);
            this.lblDBInfo.TabIndex = 0;
            this.lblDBInfo.Text = "Capture Scenario Status";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlBottom.Appearance.Options.UseBackColor = true;
            this.pnlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBottom.Controls.Add(this.btnHide);
            this.pnlBottom.Controls.Add(this.btnStartCapture);
            this.pnlBottom.Controls.Add(this.btnStopCapture);
            this.pnlBottom.Controls.Add(this.xtraStatusPageCtrl);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 207);
            this.pnlBottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlBottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(665, 390);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnHide
            // 
            this.btnHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHide.Location = new System.Drawing.Point(552, 356);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(75, 23);
            this.btnHide.TabIndex = 2;
            this.btnHide.Text = "Hide";
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // btnStartCapture
            // 
            this.btnStartCapture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStartCapture.Location = new System.Drawing.Point(119, 356);
            this.btnStartCapture.Name = "btnStartCapture";
            this.btnStartCapture.Size = new System.Drawing.Size(75, 23);
            this.btnStartCapture.TabIndex = 2;
            this.btnStartCapture.Text = "Start Capture";
            this.btnStartCapture.Click += new System.EventHandler(this.btnStartCapture_Click);
            // 
            // btnStopCapture
            // 
            this.btnStopCapture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStopCapture.Location = new System.Drawing.Point(200, 356);
            this.btnStopCapture.Name = "btnStopCapture";
            this.btnStopCapture.Size = new System.Drawing.Size(75, 23);
            this.btnStopCapture.TabIndex = 2;
            this.btnStopCapture.Text = "Stop Capture";
            this.btnStopCapture.Click += new System.EventHandler(this.btnStopCapture_Click);
            // 
            // pnlBack
            // 
            this.pnlBack.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlBack.Appearance.Options.UseBackColor = true;
            this.pnlBack.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBack.Controls.Add(this.pnlBottom);
            this.pnlBack.Controls.Add(this.pnlStatus);
            this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBack.Location = new System.Drawing.Point(0, 0);
            this.pnlBack.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlBack.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(665, 597);
            this.pnlBack.TabIndex = 6;
            // 
            // erADDM
            // 
            this.erADDM.Name = "erADDM";
            this.erADDM.Properties.Caption = "ADDM";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 597);
            this.Controls.Add(this.pnlBack);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Benchmark Factory";
            ((System.ComponentModel.ISupportInitialize)(this.xtraStatusPageCtrl)).EndInit();
            this.xtraStatusPageCtrl.ResumeLayout(false);
            this.xtpDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vgCaptureDetails)).EndInit();
            this.xtpExport.ResumeLayout(false);
            this.xtpTraces.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcSessionActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSessionActivity)).EndInit();
            this.xtpSessions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splineSeriesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStatus)).EndInit();
            this.pnlStatus.ResumeLayout(false);
            this.pnlStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seRefreshInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progRemainTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBack)).EndInit();
            this.pnlBack.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
