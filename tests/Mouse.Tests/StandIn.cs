using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Devart.Data.Oracle;
using Mouse;
using Xunit;

// The tests share process-wide settings (the stand-in's folder, COMApplication's paths) and open modal windows.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mouse.Tests
{
    /// <summary>
    /// The Oracle server stand-in in a temporary folder for the whole run; each caller takes its own server (service name).
    /// </summary>
    internal static class StandIn
    {
        /// <summary>
        /// One folder for the whole test run. The field is set before the static constructor body
        /// uses it.
        /// </summary>
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "ora-" + Guid.NewGuid().ToString("N"));

        static StandIn()
        {
            Directory.CreateDirectory(Dir);
            // The variable is set before any connection is made, because the first use of StandIn
            // runs this constructor.
            Environment.SetEnvironmentVariable("ORACLE_STANDIN_DIR", Dir);
            COMApplication.CommonAppDataPath = COMApplication.LocalUserAppDataPath = Dir;
        }

        public static string NewService()
        {
            // "T" and 12 upper-case hex digits: a service name that starts with a letter and
            // differs for each caller.
            return "T" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant();
        }

        public static MouseConnection Connect(string service, string login, string password, ConnectTypeInd connectAs = ConnectTypeInd.Normal)
        {
            MouseConnection connection = new MouseConnection();
            connection.ConnInfo = new ConnectParams { Login = login, Password = password, ConnectAs = connectAs, HostName = "localhost", Port = 1521, UseServiceName = true, ServiceName = service };
            return connection;
        }

        /// <summary>
        /// Deploys the repository and submits a trace-file capture of the whole database, as the wizard's submit does.
        /// </summary>
        public static void SubmitCapture(MouseConnection connection, string name)
        {
            Assert.True(connection.DeployScripts());
            // FULL_CLEANUP runs first so a capture starts without leftovers.
            List<OracleCommand> commands = new List<OracleCommand> { new OracleCommand("QUEST_BMF_CAPTURE.FULL_CLEANUP") { CommandType = System.Data.CommandType.StoredProcedure } };
            foreach (string row in new[] { "'CAPTURE_NAME', 1, '" + name + "'", "'CAPTURE_METHOD', 1, 'TRACEFILES'", "'CAPTURE_SCOPE', 1, 'DATABASE'", "'STATUS_CAPTURE', 1, 'NOT STARTED'" })
                commands.Add(new OracleCommand("INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES (" + row + ")"));
            foreach (string procedure in new[] { "INIT_SETUP", "TRACE_ENTIRE_DB" })
                commands.Add(new OracleCommand("QUEST_BMF_CAPTURE." + procedure) { CommandType = System.Data.CommandType.StoredProcedure });
            // The final COMMIT makes the project rows and the setup lasting.
            commands.Add(new OracleCommand("COMMIT"));
            connection.ExecuteCommands(commands);
        }

        /// <summary>
        /// Runs a call that shows modal windows, handing each window it opens to the handler, which closes it.
        /// </summary>
        public static void WithWindows(Action call, Func<Form, bool> handler)
        {
            // A Windows Forms timer ticks only on this thread's message loop, which a modal window
            // pumps while call is blocked in it.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // OpenForms is copied first because closing a form changes the collection.
                List<Form> forms = new List<Form>();
                foreach (Form form in Application.OpenForms)
                    forms.Add(form);
                foreach (Form form in forms)
                {
                    if (form.Visible && handler(form))
                        form.BeginInvoke(new MethodInvoker(form.Close));
                }
            };
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                // The timer is disposed even when the call throws, so it never closes windows of a
                // later test.
                timer.Dispose();
            }
        }
    }
}
