using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Mouse;
using MouseCom;
using Xunit;

namespace Mouse.Tests
{
    /// <summary>
    /// The members Benchmark Factory calls, through the COM class, on project files and a stand-in server.
    /// </summary>
    public class MouseComTests : IDisposable
    {
        /// <summary>
        /// Each test object has its own service, share folder and COM instance.
        /// </summary>
        private readonly string mService = StandIn.NewService();
        private readonly string mShare = Path.Combine(StandIn.Dir, "share-" + Guid.NewGuid().ToString("N"));
        private readonly MouseCOM mMouse = new MouseCOM();

        public MouseComTests()
        {
            Directory.CreateDirectory(mShare);
            // Both paths get the same folder. It goes into the XML unescaped, so it must not
            // contain & or <.
            mMouse.Init(string.Format("<Options><LocalUserAppDataPath>{0}</LocalUserAppDataPath><CommonAppDataPath>{0}</CommonAppDataPath></Options>", StandIn.Dir));
        }

        public void Dispose()
        {
            // Only the share is removed; StandIn.Dir stays for the other tests.
            Directory.Delete(mShare, true);
        }

        // A project file as FormMain.SaveFile writes it, for SYSTEM's capture on this test's server.
        private ProjectInfo SaveProject(string name, Hashtable status)
        {
            ProjectInfo project = new ProjectInfo();
            project.CaptureServerInfo.Connection = StandIn.Connect(mService, "SYSTEM", "system");
            // The file keeps only this encrypted form.
            // ViewStatusAsksForALoginWhenTheStoredOneFails finds it as text in the file and
            // replaces it.
            project.CaptureServerInfo.Connection.ConnInfo.EncryptPwd = Config.DesEncrypt("system");
            project.Capture_Options.TraceNamePatters = name;
            project.Capture_Options.ClientPathToSharedDir = project.Capture_Options.ServerPathToSharedDir = mShare;
            foreach (DictionaryEntry entry in status)
            {
                ((ProjectState)entry.Value).ParaName = (string)entry.Key;
                project.Capture_Options.CaptureStatus.Add((ProjectState)entry.Value);
            }
            // The file is named after the capture with .mse in the share, and File.Create
            // overwrites an earlier file of that name.
            using (FileStream stream = File.Create(Path.Combine(mShare, name + ".mse")))
                new XmlSerializer(typeof(ProjectInfo)).Serialize(stream, project);
            return project;
        }

        // SYSTEM's capture running on this test's server, with its project file.
        private MouseConnection RunningCapture(string name)
        {
            MouseConnection system = StandIn.Connect(mService, "SYSTEM", "system");
            StandIn.SubmitCapture(system, name);
            system.StartCapture();
            // The file says STOPPED while the server runs the capture, so a STARTED shown later
            // can only come from the server.
            SaveProject(name, Stopped(name));
            return system;
        }

        private static Hashtable Stopped(string name)
        {
            Hashtable status = new Hashtable();
            status["CAPTURE_NAME"] = new ProjectState(1, name, 0, DateTime.MinValue);
            status["STATUS_CAPTURE"] = new ProjectState(1, "STOPPED", 0, DateTime.MinValue);
            return status;
        }

        [Fact]
        public void CapturesStatusAndPackageComeFromTheProjectFiles()
        {
            // Only CAPA reaches the server; CAPB exists just as a file, yet both are listed below.
            StandIn.SubmitCapture(StandIn.Connect(mService, "SYSTEM", "system"), "CAPA");
            SaveProject("CAPA", Stopped("CAPA"));
            SaveProject("CAPB", Stopped("CAPB"));

            string captures = mMouse.GetCaptures(mShare);
            Assert.Contains("<CAPTURE_NAME>CAPA</CAPTURE_NAME>", captures);
            Assert.Contains("<CAPTURE_NAME>CAPB</CAPTURE_NAME>", captures);
            string status = mMouse.GetCaptureStatus(mShare, "CAPB");
            Assert.Contains("<STATUS>STOPPED</STATUS>", status);
            Assert.DoesNotContain("CAPA", status);
            string package = mMouse.GetXMLPackage(mShare, "CAPA");
            Assert.Contains("<Capture Name=\"CAPA\"", package);
            // The package carries the login with the password decrypted from EncryptPwd.
            Assert.Contains("User=\"SYSTEM\" Password=\"system\"", package);
            Assert.Contains("User_Name=\"SCOTT\"", package);

            // An unknown capture gives an empty string, not an exception.
            Assert.Equal("", mMouse.GetCaptureStatus(mShare, "NONE"));
            Assert.Equal("", mMouse.GetXMLPackage(mShare, "NONE"));
        }

        [Fact]
        public void ViewStatusShowsTheCaptureTheServerRuns()
        {
            RunningCapture("CAPV");

            StatusInd shown = StatusInd.None;
            string result = null;
            StandIn.WithWindows(() => result = mMouse.ViewStatus(mShare, "CAPV"), form =>
            {
                if (!(form is FormMain))
                    return true;
                shown = ((StatusInfo)typeof(FormMain).GetField("pnlstatusInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).MouseState;
                return shown == StatusInd.Capturing;
            });
            Assert.Equal(StatusInd.Capturing, shown);
            Assert.Contains("<STATUS>STARTED</STATUS>", result);
            // the project file keeps the status the window last showed
            Assert.Contains("<STATUS>STARTED</STATUS>", new MouseCOM().GetCaptureStatus(mShare, "CAPV"));
        }

        private static T Field<T>(Form form, string name)
        {
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Answers the window's "Stop capture" question with Yes.
        private static void AnswerYes(Form form)
        {
            foreach (Control button in form.Controls)
                if (button.Text.Replace("&", "") == "Yes")
                    ((Button)button).PerformClick();
        }

        [Fact]
        public void AfterAStoppedCaptureTheNextOneCanBeStopped()
        {
            RunningCapture("CAPS");
            bool clicked = false;
            StandIn.WithWindows(() => mMouse.ViewStatus(mShare, "CAPS"), form =>
            {
                if (form.Text == "Stop capture")
                    AnswerYes(form);
                if (!(form is FormMain))
                    return false;
                StatusInd state = Field<StatusInfo>(form, "pnlstatusInfo").MouseState;
                if (!clicked && state == StatusInd.Capturing)
                {
                    // The click is posted rather than called, so the handler returns before the
                    // click raises its "Stop capture" question. A later call of the handler
                    // answers that question.
                    form.BeginInvoke(new MethodInvoker(Field<SimpleButton>(form, "btnStopCapture").PerformClick));
                    // The flag makes the stop a single click, even if Capturing is seen again.
                    clicked = true;
                }
                // The handler is done once the first capture has left both Capturing and Stopping.
                return clicked && state != StatusInd.Capturing && state != StatusInd.Stopping;
            });

            RunningCapture("CAPT");
            StatusInd? shown = null;
            bool stopEnabled = false;
            StandIn.WithWindows(() => mMouse.ViewStatus(mShare, "CAPT"), form =>
            {
                if (!(form is FormMain))
                    return true;
                StatusInd state = Field<StatusInfo>(form, "pnlstatusInfo").MouseState;
                // Only the first Capturing or Stopping state is kept, because a Stopping here
                // would be left over from CAPS.
                if (shown == null && (state == StatusInd.Capturing || state == StatusInd.Stopping))
                {
                    shown = state;
                    stopEnabled = Field<SimpleButton>(form, "btnStopCapture").Enabled;
                }
                return shown != null;
            });
            Assert.True(clicked);
            Assert.Equal(StatusInd.Capturing, shown);
            Assert.True(stopEnabled);
        }

        [Fact]
        public void AStopTheServerRefusesIsReportedAndTheWindowStays()
        {
            MouseConnection system = RunningCapture("CAPF");
            bool clicked = false, unhandled = false;
            UnhandledExceptionEventHandler onUnhandled = (sender, e) => unhandled = true;
            AppDomain.CurrentDomain.UnhandledException += onUnhandled;
            StandIn.WithWindows(() => mMouse.ViewStatus(mShare, "CAPF"), form =>
            {
                if (form.Text == "Stop capture")
                    AnswerYes(form);
                if (!(form is FormMain))
                    return form.Text == "Capture is in progress";
                if (!clicked && Field<StatusInfo>(form, "pnlstatusInfo").MouseState == StatusInd.Capturing)
                {
                    // the window's session is lost and the server no longer takes its login
                    string sql = "ALTER USER SYSTEM IDENTIFIED BY changed";
                    system.ExecuteNonQuery(ref sql);
                    // This is the window's own project connection, read from its m_GlobalInfo.
                    Field<ProjectInfo>(form, "m_GlobalInfo").CaptureServerInfo.Connection.Disconnect();
                    form.BeginInvoke(new MethodInvoker(Field<SimpleButton>(form, "btnStopCapture").PerformClick));
                    clicked = true;
                }
                // The log is written as UTF-16, and the handler waits until it mentions DropJob.
                return clicked && File.Exists(PLHelper.LogFileName) && File.ReadAllText(PLHelper.LogFileName, System.Text.Encoding.Unicode).Contains("DropJob");
            });
            AppDomain.CurrentDomain.UnhandledException -= onUnhandled;
            // an exception no one handles ends the program
            Assert.False(unhandled);
            FormSupportBundle bundle = null;
            foreach (Form form in Application.OpenForms)
                bundle = form as FormSupportBundle ?? bundle;
            Assert.True(bundle != null && bundle.Visible);
            bundle.Hide();
        }

        [Fact]
        public void RecaptureOpensTheProjectThenTheWizardOnIt()
        {
            ProjectInfo project = SaveProject("CAPO", Stopped("CAPO"));
            // These are options the project saved and the wizard is expected to take over, so the
            // file is written again with them.
            project.Capture_Options.StopCapAfter = "01:15:00";
            project.Capture_Options.EncryptPwd = Config.DesEncrypt("perfstat");
            project.Capture_Options.CreateSubDirectory = false;
            project.Capture_Options.DefaultDiagnosticDest = mShare;
            project.Capture_Options.AutoIncludedSchemas.Add(new AutoSchemas("HR"));
            using (FileStream stream = File.Create(Path.Combine(mShare, "CAPO.mse")))
                new XmlSerializer(typeof(ProjectInfo)).Serialize(stream, project);

            string summary = null, login = null, clientDir = null;
            CaptureOptions shown = null;
            // result starts non-empty, so the "" asserted below shows that ExecuteRecapture
            // returned it.
            string result = StandIn.Dir;
            StandIn.WithWindows(() => result = mMouse.ExecuteRecapture(mShare, "CAPO"), form =>
            {
                if (form is FormOpenProject)
                {
                    summary = form.Controls[1].Text;
                    // Setting DialogResult closes the modal dialog with OK.
                    form.DialogResult = DialogResult.OK;
                }
                else if (form.Text == "Confirmation")
                {
                    foreach (Control button in form.Controls)
                        if (button.Text.Replace("&", "") == "Yes")
                            ((Button)button).PerformClick();
                }
                else if (form is FormCaptureWizard && login == null)
                {
                    // the wizard on the project, left with its Cancel button
                    login = ((FormCaptureWizard)form).Capture_ServerInfo.Connection.ConnInfo.Login;
                    clientDir = ((ButtonEdit)typeof(FormCaptureWizard).GetField("beClientDir", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text;
                    // the wizard works on a copy of the project's options: it clears its auto-included lists when the chosen schemas change
                    shown = ((FormCaptureWizard)form).Capture_Options;
                    shown.AutoIncludedSchemas.Clear();
                    // Controls[0] is the wizard control. The cancel is posted, so it runs after
                    // the handler returns.
                    form.BeginInvoke(new MethodInvoker(((DevExpress.XtraWizard.WizardControl)form.Controls[0]).PerformCancel));
                }
                return false;
            });
            Assert.Contains("Capture name: CAPO", summary);
            Assert.Equal("SYSTEM", login);
            Assert.Equal(mShare, clientDir);
            Assert.Equal("", result);
            Assert.Equal("01:15:00", shown.StopCapAfter);
            Assert.Equal(Config.DesEncrypt("perfstat"), shown.EncryptPwd);
            Assert.False(shown.CreateSubDirectory);
            Assert.Equal(mShare, shown.DefaultDiagnosticDest);
            object main = typeof(MouseCOM).GetField("mMain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mMouse);
            ProjectInfo kept = (ProjectInfo)typeof(FormMain).GetField("m_GlobalInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            // HR is still in the main window's project after the wizard cleared its own list,
            // which shows the wizard had a copy.
            Assert.Equal("HR", Assert.Single(kept.Capture_Options.AutoIncludedSchemas).Schemas);
        }

        [Fact]
        public void ViewStatusAsksForALoginWhenTheStoredOneFails()
        {
            ProjectInfo project = SaveProject("CAPL", Stopped("CAPL"));
            string file = Path.Combine(mShare, "CAPL.mse");
            // The stored password no longer matches, so connecting fails with ORA-01017 and the
            // login dialog opens.
            File.WriteAllText(file, File.ReadAllText(file).Replace(project.CaptureServerInfo.Connection.ConnInfo.EncryptPwd, Config.DesEncrypt("wrong")));

            bool asked = false;
            // |= keeps asked true once any FormConnect has been seen.
            StandIn.WithWindows(() => mMouse.ViewStatus(mShare, "CAPL"), form => asked |= form is FormConnect);
            Assert.True(asked);
            Assert.Contains("ORA-01017", File.ReadAllText(PLHelper.LogFileName, System.Text.Encoding.Unicode));
        }

        [Fact]
        public void DeleteCaptureRemovesTheProjectAndItsDirectory()
        {
            SaveProject("CAPD", Stopped("CAPD"));
            // The capture folder gets a nested folder with a file, so only a recursive delete
            // removes it.
            Directory.CreateDirectory(Path.Combine(mShare, "CAPD", "sub"));
            File.WriteAllText(Path.Combine(mShare, "CAPD", "sub", "a.trc"), "trace");

            mMouse.DeleteCapture(mShare, "CAPD");
            Assert.False(File.Exists(Path.Combine(mShare, "CAPD.mse")));
            Assert.False(Directory.Exists(Path.Combine(mShare, "CAPD")));
        }

        [Fact]
        public void DeleteCaptureRefusesTheDiagnosticDirectory()
        {
            ProjectInfo project = SaveProject("CAPG", Stopped("CAPG"));
            MouseConnection system = StandIn.Connect(mService, "SYSTEM", "system");
            string dest = Path.Combine(mShare, "CAPG");
            // The capture's own folder becomes the server's diagnostic_dest. DeleteCapture must
            // then keep both the file and the folder and open FormEmergency.
            string sql = string.Format("ALTER SYSTEM SET diagnostic_dest = '{0}'", dest);
            system.ExecuteNonQuery(ref sql);
            Directory.CreateDirectory(dest);

            bool emergency = false;
            StandIn.WithWindows(() => mMouse.DeleteCapture(mShare, "CAPG"), form =>
            {
                emergency |= form is FormEmergency;
                return !(form is FormCheckConnection);
            });
            Assert.True(emergency);
            Assert.True(File.Exists(Path.Combine(mShare, "CAPG.mse")));
            Assert.True(Directory.Exists(dest));
        }

        [Fact]
        public void EmergencyCallListsTheDiagnosticHistory()
        {
            MouseConnection system = StandIn.Connect(mService, "SYSTEM", "system");
            StandIn.SubmitCapture(system, "CAPE");
            Config config = new Config();
            config.ConnectPara = system.ConnInfo;
            // EmergencyCall connects with the saved options' ConnectPara.
            config.SaveOptions();

            // Starting at -1 tells "no FormEmergency seen" apart from an empty history.
            int rows = -1;
            StandIn.WithWindows(() => mMouse.EmergencyCall(), form =>
            {
                if (form is FormEmergency)
                    rows = ((FormEmergency)form).History.Count;
                return true;
            });
            // One submitted capture gives one history row.
            Assert.Equal(1, rows);
        }

        [Fact]
        public void OptionsAreSavedAndReadBack()
        {
            // The log path is kept so it can be set back after loading or saving options moves the
            // log to options.log.
            string log = PLHelper.LogFileName;
            // Options are saved under the share, not StandIn.Dir, and the path is set back before
            // the assertions.
            COMApplication.CommonAppDataPath = mShare;
            Config config = new Config();
            config.LoadOptions();
            using (FormOptions form = new FormOptions())
            {
                form.ConfigParams = config;
                form.FromConfigToGUI();
                config.RefreshActivityTime = 7;
                config.SharedDirectory = mShare;
                form.FromGUIToConfig();
                config.LogFile = Path.Combine(mShare, "options.log");
                config.SaveOptions();
            }
            // The log path is set back both before and after LoadOptions, so later tests read the
            // usual log file.
            PLHelper.LogFileName = log;
            Config read = new Config();
            read.LoadOptions();
            string readLog = read.LogFile;
            PLHelper.LogFileName = log;
            COMApplication.CommonAppDataPath = StandIn.Dir;
            Assert.Equal(7, read.RefreshActivityTime);
            Assert.Equal(mShare, read.SharedDirectory);
            Assert.Equal(Path.Combine(mShare, "options.log"), readLog);
        }

        [Fact]
        public void OptionsRefuseLessThanAMinuteAndKeepTheOldValue()
        {
            Config config = new Config();
            using (FormOptions form = new FormOptions())
            {
                form.ConfigParams = config;
                form.FromConfigToGUI();
                form.Show();
                VGridControl grid = (VGridControl)form.Controls.Find("vgOptions", true)[0];
                // The grid's first child is taken as the cell grid, whose rows carry the grid rows
                // in Tag.
                DataGridView cells = (DataGridView)grid.Controls[0];
                foreach (DataGridViewRow row in cells.Rows)
                    if (((BaseRow)row.Tag).Properties.FieldName == "RefreshActivityTime")
                        typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cells, new object[] { new DataGridViewCellEventArgs(1, row.Index) });
                SpinEdit editor = null;
                foreach (Control control in cells.Controls)
                    editor = control as SpinEdit ?? editor;
                // 0 is below the one-minute minimum, so the editor stays open and the config keeps
                // 1.
                editor.Value = 0;
                grid.CloseEditor();
                Assert.True(editor.Visible);
                Assert.Equal(1, config.RefreshActivityTime);
                // 5 is accepted, so the editor closes and the config gets 5.
                editor.Value = 5;
                grid.CloseEditor();
                Assert.False(editor.Visible);
                Assert.Equal(5, config.RefreshActivityTime);
            }
        }

        [Fact]
        public void UnhandledErrorsReachTheSupportBundle()
        {
            // With no sender, the message is both shown and logged.
            PLHelper.HandleException(null, new InvalidOperationException("lost the plot"), ExceptionInd.MessageAndLog);
            FormSupportBundle bundle = null;
            foreach (Form form in Application.OpenForms)
                bundle = form as FormSupportBundle ?? bundle;
            Assert.NotNull(bundle);
            Assert.True(bundle.Visible);
            bundle.Hide();
            // The log file is UTF-16, hence Encoding.Unicode.
            Assert.Contains("lost the plot", File.ReadAllText(PLHelper.LogFileName, System.Text.Encoding.Unicode));
        }
    }
}
