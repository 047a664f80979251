using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Devart.Data.Oracle;
using Mouse;
using Xunit;

namespace Mouse.Tests
{
    /// <summary>
    /// MouseConnection on the Oracle server stand-in: each test gets its own server (service name) in a temporary folder.
    /// </summary>
    public class MouseConnectionTests : IDisposable
    {
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "ora-" + Guid.NewGuid().ToString("N"));
        private readonly string mService = "T" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant();

        public MouseConnectionTests()
        {
            Directory.CreateDirectory(mDir);
            Environment.SetEnvironmentVariable("ORACLE_STANDIN_DIR", mDir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ORACLE_STANDIN_DIR", null);
            try { Directory.Delete(mDir, true); }
            catch (IOException) { }
        }

        private MouseConnection Connect(string login, string password, ConnectTypeInd connectAs = ConnectTypeInd.Normal)
        {
            MouseConnection connection = new MouseConnection();
            connection.ConnInfo = new ConnectParams { Login = login, Password = password, ConnectAs = connectAs, HostName = "localhost", Port = 1521, UseServiceName = true, ServiceName = mService };
            return connection;
        }

        // SCOTT after the grants FormPrivileges writes for him, applied as SYS the way the capture wizard applies them.
        private MouseConnection GrantedScott()
        {
            MouseConnection scott = Connect("scott", "scott");
            using (FormPrivileges form = new FormPrivileges())
            {
                form.Connection = scott;
                form.InitialCheckPrivileges();
                MouseConnection sys = Connect("sys", "sys", ConnectTypeInd.SYSDBA);
                sys.ExecuteCommandScript(sys.GetCommandList(form.GetRequiredScript()));
                sys.Disconnect();
            }
            return scott;
        }

        [Fact]
        public void WrongPasswordFailsWithOra01017()
        {
            OracleException ex = Assert.Throws<OracleException>(() => Connect("scott", "tiger").Connect());
            Assert.Contains("ORA-01017", ex.Message);
        }

        [Fact]
        public void PrivilegesPassAfterTheRequiredScriptRunsAsSys()
        {
            Assert.False(Connect("scott", "scott").PrivelegesPassed(false));
            Assert.True(GrantedScott().PrivelegesPassed(false));
        }

        [Fact]
        public void ScriptErrorsKeepTheServerText()
        {
            MouseConnection scott = Connect("scott", "scott");
            Exception ex = Assert.ThrowsAny<Exception>(() => scott.ExecuteCommandScript(scott.GetCommandList("GRANT DBA TO SCOTT;\r\n")));
            Assert.Contains("ORA-01031", ex.Message);
        }

        [Fact]
        public void DeployScriptsTurnsNoPackageIntoConnected()
        {
            MouseConnection scott = GrantedScott();
            Assert.Equal(MouseStateInd.NoPackage, scott.GetMouseState(false));
            Assert.True(scott.DeployScripts());
            Assert.Equal(MouseStateInd.Connected, scott.GetMouseState(false));
        }

        [Fact]
        public void CaptureScheduleStartAndStopMoveStatusCapture()
        {
            MouseConnection scott = GrantedScott();
            Assert.True(scott.DeployScripts());
            List<OracleCommand> commands = new List<OracleCommand> { new OracleCommand("QUEST_BMF_CAPTURE.FULL_CLEANUP") { CommandType = System.Data.CommandType.StoredProcedure } };
            foreach (string row in new[] { "'CAPTURE_NAME', 1, 'CAP1'", "'CAPTURE_METHOD', 1, 'TRACEFILES'", "'CAPTURE_SCOPE', 1, 'DATABASE'", "'STATUS_CAPTURE', 1, 'NOT STARTED'" })
                commands.Add(new OracleCommand("INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES (" + row + ")"));
            commands.Add(new OracleCommand("QUEST_BMF_CAPTURE.INIT_SETUP") { CommandType = System.Data.CommandType.StoredProcedure });
            commands.Add(new OracleCommand("COMMIT"));
            scott.ExecuteCommands(commands);

            string file = Path.Combine(mDir, "capture.sch");
            new CaptureSchedule { Capture = new CaptureOptions(), Connection = scott }.SaveFile(file);
            CaptureSchedule schedule = CaptureSchedule.OpenFile(file);

            schedule.DoCaptureStart();
            Assert.Equal("STARTING", Status(scott));
            System.Threading.Thread.Sleep(1100);
            Assert.Equal("STARTED", Status(scott));
            Assert.Equal(MouseStateInd.Running, scott.GetMouseState(false));
            schedule.DoCaptureStop();
            Assert.Equal("STOPPING", Status(scott));
        }

        private static string Status(MouseConnection connection)
        {
            Hashtable status = connection.GetProjectStatus();
            return ((ProjectState)status["STATUS_CAPTURE"]).Param_1;
        }
    }
}
