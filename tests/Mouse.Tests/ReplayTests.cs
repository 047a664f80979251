/*
 * Drives the replay wizard's private steps through reflection against a root trace file and its
 * continuation. The constructor writes both files and maps uid 84 to SCOTT/scott. It also gives
 * the wizard a SYSTEM connection to a fresh server. The analysis test lists and analyzes the files
 * and checks the continuation is chained as the root's child. It then checks each file's parse and
 * exec chunks with their binds, the wait times worked out from the trace timestamps, and the
 * root's summary. The replay test runs the statements, reads back what SCOTT's table holds, and
 * checks the private progress field for the one statement the target refuses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using Mouse;
using Xunit;

namespace Mouse.Tests
{
    /// <summary>
    /// The replay wizard's analysis and replay of a root trace file and its continuation, on a stand-in target.
    /// </summary>
    public class ReplayTests : IDisposable
    {
        /// <summary>
        /// `{0}` takes each file's own full path.
        /// </summary>
        private const string Header = "Dump file {0}\nOracle Database 11g Enterprise Edition Release 11.2.0.1.0 - Production\n" +
            "Instance name: orcl\nRedo thread mounted by this instance: 1\nOracle process number: 18\n*** 2010-03-01 09:00:00.000\n";

        // Session of SCOTT (uid 84): a table and an insert with binds; the continuation runs the insert again with
        // new binds, a statement the target refuses (which took longer than the trace's gap before it), and a commit.
        private const string Root = "=====================\n" +
            "PARSING IN CURSOR #1 len=40 dep=0 uid=84 oct=1 lid=84 tim=1000000000 hv=1 ad='1'\ncreate table rp_t (a number, b varchar2(10))\nEND OF STMT\n" +
            "PARSE #1:c=0,e=1000,p=0,cr=0,cu=0,mis=1,r=0,dep=0,og=1,tim=1000001000\nEXEC #1:c=0,e=2000,p=0,cr=0,cu=0,mis=0,r=0,dep=0,og=1,tim=1000004000\n=====================\n" +
            "PARSING IN CURSOR #2 len=30 dep=0 uid=84 oct=2 lid=84 tim=1000100000 hv=2 ad='2'\ninsert into rp_t (a, b) values (:1, :2)\nEND OF STMT\n" +
            "PARSE #2:c=0,e=1000,p=0,cr=0,cu=0,mis=1,r=0,dep=0,og=1,tim=1000102000\nBINDS #2:\n Bind#0\n  oacdty=02 mxl=22(22) mxlc=00 mal=00 scl=00 pre=00\n  value=10\n" +
            " Bind#1\n  oacdty=01 mxl=32(04) mxlc=00 mal=00 scl=00 pre=00\n  value=\"ABCD\"\nEXEC #2:c=0,e=3000,p=0,cr=1,cu=3,mis=0,r=1,dep=0,og=1,tim=1000110000\n";

        /// <summary>
        /// `{0}` takes the root's full path, so the continuation names the file it follows. Its
        /// first BINDS and EXEC reuse cursor #2, which is parsed only in the root.
        /// </summary>
        private const string Continued = "*** TRACE DUMP CONTINUED FROM FILE {0} ***\nBINDS #2:\n Bind#0\n  oacdty=02 mxl=22(22) mxlc=00 mal=00 scl=00 pre=00\n  value=20\n" +
            " Bind#1\n  oacdty=01 mxl=32(02) mxlc=00 mal=00 scl=00 pre=00\n  value=\"EF\"\nEXEC #2:c=0,e=3000,p=0,cr=1,cu=3,mis=0,r=1,dep=0,og=1,tim=1000200000\n=====================\n" +
            "PARSING IN CURSOR #3 len=30 dep=0 uid=84 oct=2 lid=84 tim=1000300000 hv=3 ad='3'\ninsert into rp_missing (x) values (1)\nEND OF STMT\n" +
            "PARSE #3:c=0,e=1000,p=0,cr=0,cu=0,mis=1,r=0,dep=0,og=1,tim=1000301000\nEXEC #3:c=0,e=3000,p=0,cr=0,cu=0,mis=0,r=0,dep=0,og=1,tim=1000302000\n=====================\n" +
            "PARSING IN CURSOR #4 len=6 dep=0 uid=84 oct=44 lid=84 tim=1000400000 hv=4 ad='4'\ncommit\nEND OF STMT\n" +
            "PARSE #4:c=0,e=100,p=0,cr=0,cu=0,mis=0,r=0,dep=0,og=1,tim=1000400100\nEXEC #4:c=0,e=1000,p=0,cr=0,cu=1,mis=0,r=0,dep=0,og=1,tim=1000401100\n";

        /// <summary>
        /// Both the service and the trace folder are new for each test instance, since xUnit builds
        /// one per test.
        /// </summary>
        private readonly string mService = StandIn.NewService();
        private readonly string mDir = Path.Combine(StandIn.Dir, "traces-" + Guid.NewGuid().ToString("N"));
        private readonly FormReplayWizard mWizard = new FormReplayWizard();
        private readonly ReplayOptions mOptions = new ReplayOptions();

        public ReplayTests()
        {
            // The root is `orcl_ora_1.trc` and the continuation is `orcl_ora_1_2.trc`, each
            // starting with the header that names its own path.
            string root = Path.Combine(mDir, "orcl_ora_1.trc"), child = Path.Combine(mDir, "orcl_ora_1_2.trc");
            Directory.CreateDirectory(mDir);
            File.WriteAllText(root, string.Format(Header, root) + Root);
            File.WriteAllText(child, string.Format(Header, child) + string.Format(Continued, root));
            mOptions.ClientPathToSharedDir = mDir;
            // Uid 84 matches `uid=84` in every PARSING IN CURSOR line, so replay runs the session
            // as SCOTT.
            mOptions.Users.Add(new UserMatrix { Uid = 84, User_Name = "SCOTT", Password = "scott", Selected = true, IsValid = true });
            mWizard.Replay_Options = mOptions;
            mWizard.Capture_Options = new CaptureOptions();
            mWizard.Replay_ServerInfo = new ServerInfo { Connection = StandIn.Connect(mService, "SYSTEM", "system") };
        }

        public void Dispose()
        {
            mWizard.Dispose();
            Directory.Delete(mDir, true);
        }

        private object Call(string method)
        {
            // Invokes a private parameterless instance method of the wizard by name; a misspelled
            // name gives a null MethodInfo and the call throws.
            return typeof(FormReplayWizard).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mWizard, null);
        }

        private TraceFileItem Trace(string file)
        {
            // Matches on the bare file name, not the path, and returns null when the listing lacks
            // that file.
            return mOptions.Tracing.Traces.Find(t => t.FileName == file);
        }

        private static string Binds(TraceItem item)
        {
            // Joins bind values with `|`, keeping the quotes that character values carry in the
            // trace; with no binds the result is empty, so `Describe`'s trim drops the trailing
            // space.
            return item.Binds == null ? "" : string.Join("|", item.Binds.ConvertAll(b => b.Value).ToArray());
        }

        [Fact]
        public void AnalysisChainsTheContinuationAndReadsStatementsBindsWaitsAndSummary()
        {
            mWizard.InitWizardPages();
            // Reading Handle creates the form's window before the steps run.
            Assert.NotEqual(IntPtr.Zero, mWizard.Handle);
            Call("DoListTraceFiles");
            Call("DoAnalyzeTrace");
            Call("DoAnalyzeTrace"); // a second analysis replaces the first

            TraceFileItem root = Trace("orcl_ora_1.trc"), child = Trace("orcl_ora_1_2.trc");
            Assert.Same(child, root.Child);
            // The root ends at the first insert with binds 10 and "ABCD". The continuation's first
            // chunk is an exec of that same insert with new binds, which it can only resolve
            // through its root.
            Assert.Equal(new[] { "P create", "E create", "P insert", "E insert 10|\"ABCD\"" }, Describe(root));
            Assert.Equal(new[] { "E insert 20|\"EF\"", "P insert", "E insert", "P commit", "E commit" }, Describe(child));
            Assert.Equal(5, root.TraceChunks[3].WaitTime); // 8 ms between PARSE and EXEC, less the 3 ms the EXEC took
            // EXEC #3 is at 1000302000 and PARSE #3 at 1000301000, 1 ms apart, while the exec took
            // e=3000, 3 ms, so the wait is clamped to 0.
            Assert.Equal(0, child.TraceChunks[2].WaitTime); // it took 3 ms, 1 ms after the PARSE: no wait, not a negative one
            // EXEC #3 is at 1000302000 and PARSE #4 at 1000400100, 98100 microseconds apart, which
            // gives 98.
            Assert.Equal(98, child.TraceChunks[3].WaitTime); // from the EXEC before it, in milliseconds
            List<string> summary = root.TraceSummary.ConvertAll(s => s.Name + "=" + s.Count);
            Assert.Equal(3, summary.Count);
            Assert.Contains("Users=1", summary);
            // The root's summary counts only its own four chunks: the parse and exec of the create
            // give 2, the parse and exec of the insert give 2, and there is one user.
            Assert.Contains("CREATE TABLE=2", summary);
            Assert.Contains("INSERT=2", summary);
        }

        private static string[] Describe(TraceFileItem file)
        {
            // Each chunk becomes P or E, then the first word of its SQL, then its binds, for
            // example `E insert 10|"ABCD"`.
            return file.TraceChunks.ConvertAll(c => ((c.IsParseStatement ? "P " : "E ") + c.SQL.Split(' ')[0] + " " + Binds(c)).Trim()).ToArray();
        }

        [Fact]
        public void ReplayRunsTheStatementsWithTheirBindsAsTheMappedLoginAndReportsWhatTheTargetRefuses()
        {
            // Replay runs without an explicit listing step; these assertions show it still finds
            // both files and replays the insert with both bind sets.
            Call("DoScheduledReplay");

            MouseConnection scott = StandIn.Connect(mService, "scott", "scott");
            string sql = "SELECT a, b FROM SCOTT.RP_T ORDER BY a";
            List<string> rows = new List<string>();
            IDataReader reader = scott.ExecuteReader(ref sql, null);
            while (reader.Read())
                rows.Add(reader[0] + " " + reader[1]);
            reader.Close();
            // Both inserts landed in SCOTT's schema with their own binds, so the rows show the
            // mapped login was used and the continuation's exec reached cursor #2.
            Assert.Equal(new[] { "10 ABCD", "20 EF" }, rows);

            ReplayDetails progress = (ReplayDetails)typeof(FormReplayWizard).GetField("mReplayProgress", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mWizard);
            // The insert into the missing table is the only refused statement. It is recorded with
            // its ORA code and the login it ran as, and replay carries on to the commit.
            ReplayMessage message = Assert.Single(progress.ReplayMessageList);
            Assert.Equal("ORA-00942", message.OracleCode);
            Assert.Equal("SCOTT", message.User.ToUpperInvariant());
            Assert.True(Trace("orcl_ora_1.trc").Connection.IsConnectionClosed()); // the session's connection ends with it

            // A continuation selected without its root is replayed alone (the root's cursors are unknown to it).
            Trace("orcl_ora_1.trc").Selected = false;
            Call("DoScheduledReplay");
            // With the root deselected, the continuation is replayed alone and still reaches the
            // refused insert.
            Assert.Equal("ORA-00942", Assert.Single(progress.ReplayMessageList).OracleCode);
        }
    }
}
