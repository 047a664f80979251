/*
 * Tests MouseConnection and the forms and helpers built on it, each test against a fresh server
 * named by a service that StandIn creates. `GrantedScott` is the shared setup. It has
 * FormPrivileges work out SCOTT's missing grants, runs that script over a separate SYSDBA
 * connection, and hands back SCOTT's connection. The other tests start from a bare or granted
 * SCOTT and check one behaviour each: login failure, privilege scripts and errors, repository
 * deploy, capture start and stop through a schedule file saved and reopened, refusal of a schedule
 * file of another type, the login dialog and registry lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Devart.Data.Oracle;
using Mouse;
using Xunit;

namespace Mouse.Tests
{
    /// <summary>
    /// MouseConnection on the Oracle server stand-in: each test gets its own server (service name) in a temporary folder.
    /// </summary>
    public class MouseConnectionTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own service name
        /// and its own server.
        /// </summary>
        private readonly string mService = StandIn.NewService();

        /// <summary>
        /// Only builds a MouseConnection with connection parameters; nothing connects until a
        /// caller asks, as `WrongPasswordFailsWithOra01017` does with `Connect()`.
        /// </summary>
        private MouseConnection Connect(string login, string password, ConnectTypeInd connectAs = ConnectTypeInd.Normal)
        {
            return StandIn.Connect(mService, login, password, connectAs);
        }

        // SCOTT after the grants FormPrivileges writes for him, applied as SYS the way the capture wizard applies them.
        private MouseConnection GrantedScott()
        {
            // SCOTT's connection is handed to the form unconnected, and the same object is
            // returned once the grants are in place.
            MouseConnection scott = Connect("scott", "scott");
            using (FormPrivileges form = new FormPrivileges())
            {
                form.Connection = scott;
                form.InitialCheckPrivileges();
                MouseConnection sys = Connect("sys", "sys", ConnectTypeInd.SYSDBA);
                // The script text is split into commands by the SYS connection itself, then run as
                // SYSDBA, because SCOTT cannot grant these privileges to himself.
                sys.ExecuteCommandScript(sys.GetCommandList(form.GetRequiredScript()));
                sys.Disconnect();
            }
            return scott;
        }

        [Fact]
        public void WrongPasswordFailsWithOra01017()
        {
            // SCOTT's password on this server is "scott", as the other tests use, so "tiger" is
            // refused.
            OracleException ex = Assert.Throws<OracleException>(() => Connect("scott", "tiger").Connect());
            Assert.Contains("ORA-01017", ex.Message);
        }

        [Fact]
        public void PrivilegesPassAfterTheRequiredScriptRunsAsSys()
        {
            // The same login fails the check before the grants and passes after them.
            Assert.False(Connect("scott", "scott").PrivilegesPassed(false));
            Assert.True(GrantedScott().PrivilegesPassed(false));
        }

        [Fact]
        public void PrivilegeScriptOfASysoperLoginGrantsToTheLoginNotPublic()
        {
            using (FormPrivileges form = new FormPrivileges())
            {
                // A SYSOPER login is checked instead of SCOTT, so the script must grant to that
                // login itself.
                form.Connection = Connect("sys", "sys", ConnectTypeInd.SYSOPER);
                form.InitialCheckPrivileges();
                string script = form.GetRequiredScript();
                Assert.Contains("GRANT SELECT ANY DICTIONARY TO SYS;", script);
                Assert.DoesNotContain("TO PUBLIC", script);
            }
        }

        [Fact]
        public void ScriptErrorsKeepTheServerText()
        {
            MouseConnection scott = Connect("scott", "scott");
            // `ThrowsAny` accepts any exception type, so only the message matters: it must still
            // carry the server's ORA code after passing through the script runner.
            Exception ex = Assert.ThrowsAny<Exception>(() => scott.ExecuteCommandScript(scott.GetCommandList("GRANT DBA TO SCOTT;\r\n")));
            Assert.Contains("ORA-01031", ex.Message);
        }

        [Fact]
        public void DeployScriptsTurnsNoPackageIntoConnected()
        {
            MouseConnection scott = GrantedScott();
            // A granted login with no repository reports NoPackage until `DeployScripts` installs
            // it.
            Assert.Equal(MouseStateInd.NoPackage, scott.GetMouseState(false));
            Assert.True(scott.DeployScripts());
            Assert.Equal(MouseStateInd.Connected, scott.GetMouseState(false));
        }

        [Fact]
        public void CaptureScheduleStartAndStopMoveStatusCapture()
        {
            MouseConnection scott = GrantedScott();
            // Deploys the repository and sets up a trace-file capture named CAP1 whose status
            // starts as NOT STARTED.
            StandIn.SubmitCapture(scott, "CAP1");

            // The file is named after this test's service, so it does not clash with other files
            // in StandIn's shared folder.
            string file = Path.Combine(StandIn.Dir, mService + ".sch");
            // Start and stop run on the schedule reopened from the file, so they also check that
            // the connection survives the save and open.
            new CaptureSchedule { Capture = new CaptureOptions(), Connection = scott }.SaveFile(file);
            CaptureSchedule schedule = CaptureSchedule.OpenFile(file);

            schedule.DoCaptureStart();
            Assert.Equal("STARTING", Status(scott));
            // After the 1100 ms wait the capture status has moved on from STARTING to STARTED, and
            // the connection reports Running.
            System.Threading.Thread.Sleep(1100);
            Assert.Equal("STARTED", Status(scott));
            Assert.Equal(MouseStateInd.Running, scott.GetMouseState(false));
            schedule.DoCaptureStop();
            Assert.Equal("STOPPING", Status(scott));
        }

        [Fact]
        public void ScheduleFileNamingAnotherTypeIsRefused()
        {
            string file = Path.Combine(StandIn.Dir, mService + ".sch");
            // The file holds a serialized Version, a valid binary stream of a type that neither
            // loader expects.
            using (FileStream stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, new Version(1, 0));

            Assert.Throws<SerializationException>(() => CaptureSchedule.OpenFile(file));
            Assert.Throws<SerializationException>(() => ReplayOptions.OpenFile(file));
        }

        [Fact]
        public void LoginDialogChecksPrivilegesOnTheServerItConnectedTo()
        {
            MouseConnection scott = GrantedScott();
            bool ok = false, clicked = false, failed = false;
            // The timer passes each visible window to the handler. The first window gets Ok
            // pressed and then its service field changed to OTHER. Later windows mark the check
            // failed if they are not FormConnect or if they show the privilege warning, and only
            // failed windows are closed.
            StandIn.WithWindows(() => ok = FormConnect.Exec(null, scott, true), form =>
            {
                if (clicked) // a message box or the privilege warning fails the check; the dialog then closes too
                    return failed |= !(form is FormConnect) || form.Controls.Find("wiPrivileges", true)[0].Visible;
                // Ok, then the service field, which stays editable while the page connects, changes
                clicked = true;
                ((System.Windows.Forms.Button)form.AcceptButton).PerformClick();
                form.Controls.Find("teServiceNameOrSID", true)[0].Text = "OTHER";
                return false;
            });
            Assert.True(ok);
            // The connection keeps the service it connected to, so the edit made after Ok did not
            // reach ConnInfo.
            Assert.Equal(mService, scott.ConnInfo.ServiceName);
        }

        [Fact]
        public void RegistryValueTheKeyLacksIsAWrongValueName()
        {
            // The subkey name includes the service name, so each run writes its own key, and the
            // `finally` block deletes it even when an assertion fails.
            string subKey = @"Software\MouseTests" + mService;
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(subKey))
                key.SetValue("TNS_ADMIN", "/tmp");
            try
            {
                Assert.Equal("/tmp", RegistryHelper.GetValue(@"HKEY_CURRENT_USER\" + subKey, "TNS_ADMIN"));
                // A value name the key lacks raises ApplicationException with this exact message,
                // rather than returning null.
                ApplicationException ex = Assert.Throws<ApplicationException>(() => RegistryHelper.GetValue(@"HKEY_CURRENT_USER\" + subKey, "ORACLE_HOME_NAME"));
                Assert.Equal("Wrong value name 'ORACLE_HOME_NAME'", ex.Message);
            }
            finally
            {
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(subKey);
            }
        }

        private static string Status(MouseConnection connection)
        {
            // The capture status sits under STATUS_CAPTURE in the project status table, and its
            // text is Param_1.
            Hashtable status = connection.GetProjectStatus();
            return ((ProjectState)status["STATUS_CAPTURE"]).Param_1;
        }
    }
}
