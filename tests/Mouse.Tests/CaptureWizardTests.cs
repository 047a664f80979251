using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace Mouse.Tests
{
    /// <summary>
    /// The capture wizard's page checks and its submit, through its own methods on a stand-in server.
    /// </summary>
    public class CaptureWizardTests : IDisposable
    {
        /// <summary>
        /// Each test object gets its own service and share folder, so no two tests see each other's
        /// server state or files.
        /// </summary>
        private readonly string mService = StandIn.NewService();
        private readonly string mShare = Path.Combine(StandIn.Dir, "cw-" + Guid.NewGuid().ToString("N"));

        public CaptureWizardTests()
        {
            Directory.CreateDirectory(mShare);
        }

        public void Dispose()
        {
            // The delete is recursive because the submit leaves a subdirectory named after the
            // capture in the share.
            Directory.Delete(mShare, true);
        }

        private static T Field<T>(object o, string name)
        {
            // Only non-public instance fields of FormCaptureWizard are found. A wrong name makes
            // GetField return null, and the call then fails with NullReferenceException.
            return (T)typeof(FormCaptureWizard).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // Exceptions thrown by the invoked method come back wrapped in
            // TargetInvocationException.
            return typeof(FormCaptureWizard).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        // A wizard as FormMain opens it, filled in as a user does: trace files of SCOTT, no report, no export, immediate start.
        private FormCaptureWizard NewWizard(string login, string password, string name)
        {
            FormCaptureWizard wizard = new FormCaptureWizard();
            wizard.Capture_Options = new CaptureOptions { TraceNamePatters = name, ServerPathToSharedDir = mShare, ClientPathToSharedDir = mShare, DefaultSharedDir = mShare };
            wizard.Capture_ServerInfo = new ServerInfo { Connection = StandIn.Connect(mService, login, password) };
            wizard.Options = new Config();
            wizard.InitWizardPages();
            // What the user enters on the connect page
            wizard.Capture_ServerInfo.Connection.ConnInfo = StandIn.Connect(mService, login, password).ConnInfo;
            object page = Field<object>(wizard, "connectTNSPage2");
            page.GetType().GetProperty("MConnection").SetValue(page, wizard.Capture_ServerInfo.Connection);
            Field<CheckEdit>(wizard, "ceTraceFile").Checked = true;
            Field<CheckEdit>(wizard, "ceNone").Checked = true;
            Field<CheckEdit>(wizard, "ceSchemas").Checked = true;
            Field<CheckEdit>(wizard, "ceExportSelectedSchema").Checked = false;
            Field<CheckEdit>(wizard, "ceImmediately").Checked = true;
            wizard.Capture_Options.ChoosenSchemas.Add(new Schema("SCOTT"));
            // This filter is stored upper-cased: it reads back as (UPPER(MODULE) LIKE 'SQLPLUS%').
            wizard.Capture_Options.CaptureFilter.Add(new FilterItem(new Attribute(CaptureFilerInd.Module), new Condition(ConditionInd.Like), "sqlplus%"));
            return wizard;
        }

        // The Apply Privileges page with SYS's login: grants, then deploys the repository or finds the running capture.
        private static bool ApplyPrivileges(FormCaptureWizard wizard)
        {
            Call(wizard, "InitApplyPrivilegePage");
            Field<TextEdit>(wizard, "teUser").Text = "SYS";
            Field<TextEdit>(wizard, "tePwd").Text = "sys";
            return (bool)Call(wizard, "CaptureApplyPriPagePassed", false);
        }

        private static string Rows(MouseConnection connection, string sql)
        {
            string result = "";
            foreach (System.Data.DataRow row in connection.ExecuteQuery(ref sql).Rows)
                result += row[0] + "\n";
            return result;
        }

        private string Param(MouseConnection connection, string name)
        {
            // The name goes into the literal as it is, so it must not contain a quote.
            string sql = "SELECT PARAM_1 FROM QUEST_BMF_CAPTURE_PROJECT WHERE PARAM_NAME = '" + name + "'";
            // A missing parameter reads as "", since Convert.ToString turns null and DBNull into
            // an empty string.
            return Convert.ToString(connection.ExecuteScalar(ref sql));
        }

        [Fact]
        public void SubmitWritesTheProjectAndTheCaptureStarts()
        {
            // a session of SCOTT's, which a filter on its module (in its own case) leaves out of the trace
            StandIn.Connect(mService, "SCOTT", "scott").Connect();
            // Trim drops the newline that Rows adds. The Equal filter below needs exactly one
            // SCOTT session, the one opened just above.
            string module = Rows(StandIn.Connect(mService, "SYSTEM", "system"), "SELECT MODULE FROM V$SESSION WHERE USERNAME = 'SCOTT'").Trim();
            FormCaptureWizard wizard = NewWizard("SYSTEM", "system", "CAPW");
            wizard.Capture_Options.CaptureFilter.Add(new FilterItem(new Attribute(CaptureFilerInd.Module), new Condition(ConditionInd.Equal), module));
            Assert.True(ApplyPrivileges(wizard));
            Assert.True((bool)Call(wizard, "StartCapture"));
            wizard.CopyFromGUIToCaptureOptions();

            MouseConnection server = StandIn.Connect(mService, "SYSTEM", "system");
            Assert.Equal("CAPW", Param(server, "CAPTURE_NAME"));
            Assert.Equal("TRACEFILES", Param(server, "CAPTURE_METHOD"));
            Assert.Equal("SCHEMAS", Param(server, "CAPTURE_SCOPE"));
            Assert.Equal("NO", Param(server, "EXPORT_PERFORM"));
            Assert.Equal(Path.Combine(mShare, "CAPW"), Param(server, "SERVER_SHARED_DIR"));
            Assert.Contains("SCOTT", Rows(server, "SELECT USER_NAME FROM QUEST_BMF_CAPTURE_TRACE_USERS"));
            string filters = Rows(server, "SELECT FILTER FROM QUEST_BMF_EXCLUDE_FILTER");
            Assert.Contains("(UPPER(MODULE) LIKE 'SQLPLUS%')", filters);
            // This test never adds this filter, so the submit writes it on its own.
            Assert.Contains("BFactory.exe", filters);
            Assert.Equal(MouseStateInd.Running, server.GetMouseState(false));

            // The status the capture leads to, as the status window reads it
            Hashtable status = null;
            // The loop polls up to 40 times, 250 ms apart, which is about 10 seconds. If the
            // status never arrives, the assertion below fails on the last status read.
            for (int i = 0; i < 40; i++)
            {
                status = server.GetProjectStatus();
                if (((ProjectState)status["STATUS_CAPTURE"]).Param_1 == "STOP_JOB_CREATED")
                    break;
                Thread.Sleep(250);
            }
            Assert.Equal("STOP_JOB_CREATED", ((ProjectState)status["STATUS_CAPTURE"]).Param_1);
            Assert.Equal("SYSTEM", ((ProjectState)status["CAPTURE_USER"]).Param_1);
            Assert.True(status.ContainsKey("CAPTURE_START_REAL_TIME"));
            Assert.True(status.ContainsKey("CAPTURE_PLANNED_STOP_TIME"));
            // SCOTT is a traced user, but the filter on his session's module keeps SQL trace off
            // for that session.
            Assert.Equal("DISABLED\n", Rows(server, "SELECT SQL_TRACE FROM V$SESSION WHERE USERNAME = 'SCOTT'"));
        }

        [Fact]
        public void AnEmptyCaptureNameIsRefused()
        {
            FormCaptureWizard wizard = NewWizard("SYSTEM", "system", "CAPE");
            // StartCapture reads the capture name from this field, not from TraceNamePatters,
            // which still holds CAPE.
            Field<ComboBoxEdit>(wizard, "teTracePattern").Text = "";
            Assert.False((bool)Call(wizard, "StartCapture"));
            Assert.Equal("Not all params are filled. Please fill capture name.", Field<WarningInfo>(wizard, "wiSubmit").Message);
        }

        [Fact]
        public void MissingPrivilegesNeedASysdbaLogin()
        {
            FormCaptureWizard wizard = NewWizard("SCOTT", "scott", "CAPP");
            Assert.False(wizard.Capture_ServerInfo.Connection.PrivilegesPassed(false));
            Call(wizard, "InitApplyPrivilegePage");
            Assert.False((bool)Call(wizard, "CaptureApplyPriPagePassed", false));
            Assert.Equal("The username and password must be specified.", Field<Label>(wizard, "lblWarnAppPri").Text);
        }

        [Fact]
        public void ACaptureAlreadyRunningIsReported()
        {
            MouseConnection system = StandIn.Connect(mService, "SYSTEM", "system");
            // A second capture is already running before the wizard opens with CAPN.
            StandIn.SubmitCapture(system, "CAPR");
            system.StartCapture();
            FormCaptureWizard wizard = NewWizard("SYSTEM", "system", "CAPN");
            bool passed = true;
            string shown = null;
            StandIn.WithWindows(() => passed = ApplyPrivileges(wizard), form =>
            {
                // shown starts null, and += on a null string yields just the added text.
                shown += form.Text;
                return true;
            });
            Assert.False(passed);
            Assert.Contains("Capture Exist", shown);
        }
    }
}
