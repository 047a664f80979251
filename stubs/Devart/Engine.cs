// Stand-in for the server-side packages the project calls: QUEST_BMF_CAPTURE (the product's capture engine, see notes/capture-wizard.md §4),
// DBMS_SCHEDULER.CREATE_JOB/DROP_JOB (jobs run when due), DBMS_JAVA.GRANT_PERMISSION, DBMS_SYSTEM.GET_ENV and UTL_FILE.FOPEN/FCLOSE/FREMOVE;
// the capture takes its own AWR/STATSPACK snapshots, FGA policies and session traces. Time-driven work happens lazily:
// every statement any session sends first advances the capture state machine and runs due jobs (Tick).
// QUEST_BMF_CAPTURE counts as installed while a PACKAGE BODY QUEST_BMF_CAPTURE is in DBA_OBJECTS: CREATE TABLE QUEST_BMF_CAPTURE_PROJECT
// (the project's repository script) registers it for the table's owner, CREATE PACKAGE [BODY] QUEST_BMF_CAPTURE registers/keeps its source,
// DROP PACKAGE or DROP TABLE QUEST_BMF_CAPTURE_PROJECT removes it. The procedures themselves are implemented here; no trace or dump file is written.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Devart.Data.Oracle
{
    internal static class Engine
    {
        private delegate object Proc(Session s, Args a);

        private static readonly Dictionary<string, Proc> sProcs = new Dictionary<string, Proc>
        {
            { "QUEST_BMF_CAPTURE.FULL_CLEANUP", (s, a) => s.FullCleanup() },
            { "QUEST_BMF_CAPTURE.INIT_SETUP", (s, a) => s.InitSetup() },
            { "QUEST_BMF_CAPTURE.ADD_EXPORT_OWNER", (s, a) => s.AddExportOwner(a.S(0, "P_USER_NAME")) },
            { "QUEST_BMF_CAPTURE.EXPORT_ENTIRE_DB", (s, a) => s.AddExportOwner(null) },
            { "QUEST_BMF_CAPTURE.ADD_FILE_ON_SERVER", (s, a) => s.AddFile(a.S(0, "P_FILENAME"), a.S(1, "P_CONTENT")) },
            { "QUEST_BMF_CAPTURE.ADD_TRACE_OWNER", (s, a) => s.AddTraceOwner(a.S(0, "P_USER_NAME")) },
            { "QUEST_BMF_CAPTURE.ADD_DEPEN_USERS", (s, a) => s.AddDependentUsers() },
            { "QUEST_BMF_CAPTURE.TRACE_ENTIRE_DB", (s, a) => s.AddTraceOwner(null) },
            { "QUEST_BMF_CAPTURE.CAPTURE_SUBMIT", (s, a) => s.CaptureSubmit() },
            { "QUEST_BMF_CAPTURE.CAPTURE_STOP", (s, a) => s.CaptureStop() },
            { "QUEST_BMF_CAPTURE.POST_CLEANUP", (s, a) => s.PostCleanup() },
            { "QUEST_BMF_CAPTURE.ACTIVE_TRACE_PASSED", (s, a) => s.Exists("SELECT 1 FROM QBC_TRACED$ WHERE AUDSID = @p0", a[0, "P_AUDSID"]) ? "TRUE" : "FALSE" },
            { "DBMS_JAVA.GRANT_PERMISSION", (s, a) => s.JavaPermission(a) },
            { "DBMS_SCHEDULER.CREATE_JOB", (s, a) => s.CreateJob(a.S(0, "JOB_NAME").ToUpperInvariant(), a.S(1, "JOB_TYPE"), a.S(2, "JOB_ACTION"), a[4, "START_DATE"], a.S(5, "REPEAT_INTERVAL"), Bool(a[8, "ENABLED"], false), Bool(a[9, "AUTO_DROP"], true), a.S(10, "COMMENTS")) },
            { "DBMS_SCHEDULER.DROP_JOB", (s, a) => s.DropJob(a.S(0, "JOB_NAME")) },
            { "DBMS_SYSTEM.GET_ENV", (s, a) => { a.Out(1, "VAL", s.Env(a.S(0, "VAR"))); return null; } },
            { "UTL_FILE.FOPEN", (s, a) => s.FileOpen(a.S(0, "LOCATION"), a.S(1, "FILENAME"), a.S(2, "OPEN_MODE")) },
            { "UTL_FILE.FCLOSE", (s, a) => null },
            { "UTL_FILE.FREMOVE", (s, a) => { File.Delete(s.FileOpen(a.S(0, "LOCATION"), a.S(1, "FILENAME"), "r")); return null; } },
        };

        public static bool Known(string name) { return sProcs.ContainsKey(name); }

        public static object Call(Session s, string name, Args a, Tok at)
        {
            string pkg = name.Substring(0, name.IndexOf('.'));
            string owner = pkg == "QUEST_BMF_CAPTURE" ? s.Str("SELECT OWNER FROM DBA_OBJECTS WHERE OBJECT_NAME = @p0 AND OBJECT_TYPE = 'PACKAGE BODY'", pkg) : "SYS";
            if (owner == null || !s.Exists("SELECT 1 FROM DBA_OBJECTS WHERE OWNER = @p0 AND OBJECT_NAME = @p1", owner, pkg) || !s.HasObj(owner, pkg, "EXECUTE") && !s.Has("EXECUTE ANY PROCEDURE"))
                throw Plsql.Pls(at, "PLS-00201: identifier '" + name + "' must be declared");
            object r = sProcs[name](s, a);
            if (a.Return != null) a.Return(r);
            return r;
        }

        public static bool Bool(object o, bool def)
        {
            if (o == null || o is DBNull) return def;
            string v = OraFn.Str(o).ToUpperInvariant();
            return v == "1" || v == "TRUE" || v == "Y" || v == "YES";
        }
    }

    internal sealed partial class Session
    {
        public static readonly double PhaseSeconds = double.Parse(Environment.GetEnvironmentVariable("ORACLE_STANDIN_PHASE_SECONDS") ?? "5", System.Globalization.CultureInfo.InvariantCulture);
        private const string Proj = "QUEST_BMF_CAPTURE_PROJECT", Synonym = "QUEST_BMF_CAPTURE_PROJ_PUBLIC", StopJob = "QUEST_BMF_STOP_CAPTURE", Trigger = "QUEST_BMF_CAPTURE_TRG", DpJob = "QUEST_BMF_EXPORT";

        public bool PackageInstalled() { return Exists("SELECT 1 FROM DBA_OBJECTS WHERE OBJECT_NAME = 'QUEST_BMF_CAPTURE' AND OBJECT_TYPE = 'PACKAGE BODY'"); }

        // A command of CommandType.StoredProcedure: the parameters are the named arguments; ReturnValue gets a function's result.
        private Result Call(string name, OracleParameterCollection prms)
        {
            Args a = new Args();
            foreach (OracleParameter p in prms)
            {
                OracleParameter q = p;
                if (p.Direction == System.Data.ParameterDirection.ReturnValue) { a.Return = v => q.Value = FromDb(ToDb(v), false); continue; }
                a.Names.Add(string.IsNullOrEmpty(p.ParameterName) ? null : OracleParameterCollection.Norm(p.ParameterName));
                a.Values.Add(() => q.Direction == System.Data.ParameterDirection.Output ? null : q.Value);
                a.Outs.Add(v => q.Value = FromDb(ToDb(v), q.OracleDbType == OracleDbType.Date));
            }
            List<string> parts = name.ToUpperInvariant().Split('.').ToList();
            if (parts.Count == 3 || parts.Count == 2 && Db.IsSchema(parts[0]) && !Engine.Known(string.Join(".", parts))) parts.RemoveAt(0);
            string n = string.Join(".", parts);
            if (!Engine.Known(n)) throw Plsql.Pls(null, "PLS-00201: identifier '" + name.ToUpperInvariant() + "' must be declared");
            Engine.Call(this, n, a, null);
            return Empty;
        }

        // Runs a statement with the server's own rights (the package code runs as its definer).
        private void Internal(string sql, params object[] binds)
        {
            bool saved = SysDba, busy = mBusy;
            SysDba = mBusy = true;
            try { Run(Sql.Lex(sql), new ListBinds(binds), sql); }
            finally { SysDba = saved; mBusy = busy; }
        }

        private sealed class ListBinds : IBinds
        {
            private readonly object[] mV;
            public ListBinds(object[] v) { mV = v; }
            public object Get(string name, int ordinal) { if (ordinal >= mV.Length) throw new OracleException(1008, "not all variables bound"); return mV[ordinal]; }
            public void Set(string name, object value) { }
        }

        // ---------- repository parameters ----------
        private string P1(string name) { return TableExists(Proj) ? Str("SELECT PARAM_1 FROM " + Proj + " WHERE PARAM_NAME = @p0", name) : null; }
        private DateTime? P3(string name) { object o = Scalar("SELECT PARAM_3 FROM " + Proj + " WHERE PARAM_NAME = @p0", name); return o == null ? (DateTime?)null : DateTime.FromOADate(Convert.ToDouble(o)); }
        private decimal P2(string name) { object o = Scalar("SELECT PARAM_2 FROM " + Proj + " WHERE PARAM_NAME = @p0", name); return o == null ? 0 : Convert.ToDecimal(o); }

        private void SetP(string name, int num, object value, DateTime? date = null)
        {
            string col = num == 1 ? "PARAM_1" : num == 2 ? "PARAM_2" : "PARAM_3";
            object v = num == 3 ? (object)(date ?? DateTime.Now) : value;
            if (Exec("UPDATE " + Proj + " SET PARAM_NUM = @p1, " + col + " = @p2" + (num == 2 && date != null ? ", PARAM_3 = @p3" : "") + " WHERE PARAM_NAME = @p0", name, num, v, date) == 0)
                Exec("INSERT INTO " + Proj + " (PARAM_NAME, PARAM_NUM, " + col + (num == 2 && date != null ? ", PARAM_3" : "") + ") VALUES (@p0, @p1, @p2" + (num == 2 && date != null ? ", @p3" : "") + ")", name, num, v, date);
        }

        private void Status(string status, DateTime now)
        {
            if (Exec("UPDATE " + Proj + " SET PARAM_1 = @p0, PARAM_2 = 0, PARAM_3 = @p1 WHERE PARAM_NAME = 'STATUS_CAPTURE'", status, now) == 0)
                Exec("INSERT INTO " + Proj + " (PARAM_NAME, PARAM_NUM, PARAM_1, PARAM_2, PARAM_3) VALUES ('STATUS_CAPTURE', 1, @p0, 0, @p1)", status, now);
        }

        private void NeedRepository()
        {
            if (!TableExists(Proj)) throw new OracleException(942, "table or view does not exist\nORA-06512: at \"QUEST_BMF_CAPTURE\", line 1");
        }

        private void DeleteIf(string table) { if (TableExists(table)) Exec("DELETE FROM " + table); }

        // ---------- QUEST_BMF_CAPTURE ----------
        public object FullCleanup()
        {
            PostCleanup();
            Exec("DELETE FROM DBA_SCHEDULER_JOBS WHERE JOB_NAME LIKE 'QUEST_BMF%' OR JOB_NAME IN (SELECT PARAM_1 FROM " + Proj + " WHERE PARAM_NAME = 'START_LATE_JOB')");
            Exec("DELETE FROM DBA_DATAPUMP_JOBS WHERE JOB_NAME = @p0", DpJob);
            Exec("DELETE FROM SESSION$ WHERE SADDR IN (SELECT SADDR FROM DBA_DATAPUMP_SESSIONS WHERE JOB_NAME = @p0)", DpJob);
            Exec("DELETE FROM DBA_DATAPUMP_SESSIONS WHERE JOB_NAME = @p0", DpJob);
            foreach (string t in new[] { Proj, "QUEST_BMF_EXCLUDE_FILTER", "QUEST_BMF_CAPTURE_TRACE_USERS", "QUEST_BMF_CAPTURE_EXPORT_USERS" }) DeleteIf(t);
            return null;
        }

        public object PostCleanup()
        {
            TracingOff();
            Exec("DELETE FROM DBA_SCHEDULER_JOBS WHERE JOB_NAME = @p0", StopJob);
            Exec("DELETE FROM DBA_TRIGGERS WHERE TRIGGER_NAME = @p0", Trigger);
            Exec("DELETE FROM DBA_OBJECTS WHERE OBJECT_NAME = @p0 AND OBJECT_TYPE = 'TRIGGER'", Trigger);
            Exec("DELETE FROM DBA_AUDIT_POLICIES WHERE POLICY_NAME LIKE 'QUEST_BMF%'");
            if (Exists("SELECT 1 FROM DBA_SYNONYMS WHERE OWNER = 'PUBLIC' AND SYNONYM_NAME = @p0", Synonym)) DropSynonym("PUBLIC", Synonym);
            return null;
        }

        public object InitSetup()
        {
            NeedRepository();
            DateTime now = DateTime.Now;
            if (P1("CAPTURE_METHOD") != "FGA" && Exists("SELECT 1 FROM SESSION$ WHERE SQL_TRACE <> 'DISABLED' AND QBC$ = 0 AND TYPE = 'USER'"))
                throw new OracleException(20102, "ORA-20102: Trace activity already exists on the server\nORA-06512: at \"QUEST_BMF_CAPTURE\", line 1");
            string trg = Str("SELECT OWNER FROM DBA_TRIGGERS WHERE TRIGGER_NAME = @p0", Trigger);
            if (trg != null) throw new OracleException(20103, "ORA-20103: A capture trigger already exists in schema " + trg + "\nORA-06512: at \"QUEST_BMF_CAPTURE\", line 1");
            SetP("CAPTURE_USER", 1, User);
            string dir = P1("SERVER_SHARED_DIR");
            if (!string.IsNullOrEmpty(dir)) Internal("CREATE OR REPLACE DIRECTORY QUEST_BMF_CAPTURE_DIR AS '" + dir.Replace("'", "''") + "'");
            if (!Exists("SELECT 1 FROM DBA_SYNONYMS WHERE OWNER = 'PUBLIC' AND SYNONYM_NAME = @p0", Synonym)) Internal("CREATE PUBLIC SYNONYM " + Synonym + " FOR " + OwnerOf(Proj, "TABLE") + "." + Proj);
            if (TableExists("QUEST_BMF_DIAGNOSTIC_DEST") && !Exists("SELECT 1 FROM QUEST_BMF_DIAGNOSTIC_DEST"))
                Exec("INSERT INTO QUEST_BMF_DIAGNOSTIC_DEST (ISDEFAULT, IDENTIFIEDAT, DIRECTORY) VALUES (1, @p0, (SELECT VALUE FROM V$PARAMETER WHERE NAME = 'diagnostic_dest'))", now);
            return null;
        }

        public object AddExportOwner(string user)
        {
            NeedRepository();
            Exec("INSERT INTO QUEST_BMF_CAPTURE_EXPORT_USERS (USER_NAME, OWN_OBJECTS) SELECT USERNAME, CASE WHEN EXISTS (SELECT 1 FROM DBA_OBJECTS WHERE OWNER = USERNAME) THEN 1 ELSE 0 END " +
                "FROM DBA_USERS WHERE (USERNAME = UPPER(@p0) OR @p0 IS NULL AND USERNAME NOT IN ('SYS', 'SYSTEM')) AND USERNAME NOT IN (SELECT USER_NAME FROM QUEST_BMF_CAPTURE_EXPORT_USERS)", user);
            return null;
        }

        public object AddTraceOwner(string user)
        {
            NeedRepository();
            if (user == null) SetP("TRACE_ENTIRE_DB", 1, "YES");
            Exec("INSERT INTO QUEST_BMF_CAPTURE_TRACE_USERS (USER_NAME) SELECT USERNAME FROM DBA_USERS WHERE (USERNAME = UPPER(@p0) OR @p0 IS NULL AND USERNAME <> 'SYS') " +
                "AND USERNAME NOT IN (SELECT USER_NAME FROM QUEST_BMF_CAPTURE_TRACE_USERS)", user);
            return null;
        }

        // Users that reach the traced owners' objects through object grants, directly or through (nested) roles.
        public object AddDependentUsers()
        {
            NeedRepository();
            Exec("INSERT INTO QUEST_BMF_CAPTURE_TRACE_USERS (USER_NAME) WITH RECURSIVE G(N) AS (SELECT GRANTEE FROM DBA_TAB_PRIVS WHERE OWNER IN (SELECT USER_NAME FROM QUEST_BMF_CAPTURE_TRACE_USERS) " +
                "UNION SELECT GRANTEE FROM DBA_ROLE_PRIVS JOIN G ON GRANTED_ROLE = N) SELECT DISTINCT N FROM G WHERE N IN (SELECT USERNAME FROM DBA_USERS) AND N <> 'SYS' " +
                "AND N NOT IN (SELECT USER_NAME FROM QUEST_BMF_CAPTURE_TRACE_USERS)");
            return null;
        }

        public object AddFile(string name, string content)
        {
            NeedRepository();
            string dir = P1("SERVER_SHARED_DIR") ?? Str("SELECT DIRECTORY_PATH FROM DBA_DIRECTORIES WHERE DIRECTORY_NAME = 'QUEST_BMF_CAPTURE_DIR'");
            if (string.IsNullOrEmpty(dir) || string.IsNullOrEmpty(name) || !Directory.Exists(dir))
                throw new OracleException(29283, "ORA-29283: invalid file operation\nORA-06512: at \"SYS.UTL_FILE\", line 536\nORA-06512: at \"QUEST_BMF_CAPTURE\", line 1");
            File.WriteAllText(Path.Combine(dir, name), content ?? "");
            return null;
        }

        public object CaptureSubmit()
        {
            NeedRepository();
            DateTime now = DateTime.Now;
            string st = P1("STATUS_CAPTURE");
            if (st == null) throw new OracleException(20101, "ORA-20101: The capture project is not initialized\nORA-06512: at \"QUEST_BMF_CAPTURE\", line 1");
            if (st == "NOT STARTED" && P1("EXPORT_PERFORM") == "YES" && P1("STATUS_EXPORT") == "NOT STARTED")
            {
                string dir = P1("SERVER_SHARED_DIR");
                if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir) && Directory.GetFiles(dir, "*.dmp").Length > 0)
                    throw new OracleException(39001, "ORA-39001: invalid argument value\nORA-39000: bad dump file specification\nORA-31641: unable to create dump file \"" + Directory.GetFiles(dir, "*.dmp")[0] + "\"\nORA-27038: created file already exists");
                SetP("EXPORT_HANDLE_CAPTURE_SUBMIT", 1, "YES");
                SetP("JOB_ID_START_EXPORT", 2, Sequence("QBC_JOB$", true), now);
                Status("EXPORTING", now);
            }
            else if (st == "NOT STARTED" || st == "EXPORTED") Status("STARTING", now);
            return null;
        }

        public object CaptureStop()
        {
            NeedRepository();
            DateTime now = DateTime.Now;
            string st = P1("STATUS_CAPTURE");
            if (st == "STARTING" || st == "STARTED" || st == "STOP_JOB_CREATED")
            {
                SetP("CAPTURE_STOP_REAL_TIME", 3, null, now);
                TracingOff();
                Exec("DELETE FROM DBA_SCHEDULER_JOBS WHERE JOB_NAME = @p0", StopJob);
                Status("STOPPING", now);
            }
            else if (st == "NOT STARTED" || st == "EXPORTING" || st == "EXPORTED")
            {
                if (st == "EXPORTING") SetP("STATUS_EXPORT", 1, "ABORTED");
                Exec("DELETE FROM DBA_DATAPUMP_JOBS WHERE JOB_NAME = @p0", DpJob);
                Exec("DELETE FROM SESSION$ WHERE SADDR IN (SELECT SADDR FROM DBA_DATAPUMP_SESSIONS WHERE JOB_NAME = @p0)", DpJob);
                Exec("DELETE FROM DBA_DATAPUMP_SESSIONS WHERE JOB_NAME = @p0", DpJob);
                Status("ABORTED", now);
            }
            return null;
        }

        // ---------- time-driven work ----------
        private void Tick()
        {
            if (mBusy || DateTime.Now < Db.NextTick) return;
            Db.NextTick = DateTime.Now.AddMilliseconds(500);
            mBusy = true;
            List<object[]> due = null;
            try
            {
                bool own = mTx == null;
                if (own) Exec("BEGIN IMMEDIATE");
                try
                {
                    DateTime now = DateTime.Now;
                    if (TableExists(Proj) && TableExists("QUEST_BMF_CAPTURE_TRACE_USERS")) Progress(now);
                    if (own && Str("SELECT VALUE FROM V$PARAMETER WHERE NAME = 'job_queue_processes'") != "0")
                    {
                        due = Rows("SELECT OWNER, JOB_NAME, JOB_TYPE, JOB_ACTION, AUTO_DROP FROM DBA_SCHEDULER_JOBS WHERE ENABLED = 'TRUE' AND STATE = 'SCHEDULED' AND NEXT_RUN_DATE <= @p0", now);
                        Exec("UPDATE DBA_SCHEDULER_JOBS SET STATE = 'RUNNING', LAST_START_DATE = @p0 WHERE ENABLED = 'TRUE' AND STATE = 'SCHEDULED' AND NEXT_RUN_DATE <= @p0", now);
                    }
                    if (own) Exec("COMMIT");
                }
                catch
                {
                    if (own) Exec("ROLLBACK");
                    throw;
                }
            }
            finally { mBusy = false; }
            if (due != null) foreach (object[] j in due) RunJobRow(j);
        }

        private void Progress(DateTime now)
        {
            string st = P1("STATUS_CAPTURE");
            DateTime since = P3("STATUS_CAPTURE") ?? now;
            double secs = (now - since).TotalSeconds;
            switch (st)
            {
                case "EXPORTING":
                    DateTime? started = P3("EXPORT_START_REAL_TIME");
                    string user = P1("CAPTURE_USER") ?? User;
                    if (started == null && secs >= 1)
                    {
                        SetP("EXPORT_START_REAL_TIME", 3, null, now);
                        SetP("STATUS_EXPORT", 1, "EXPORTING");
                        string saddr = (0x3C000000L + Sid).ToString("X16");
                        Exec("INSERT INTO DBA_DATAPUMP_JOBS (OWNER_NAME, JOB_NAME, OPERATION, JOB_MODE, STATE, DEGREE, ATTACHED_SESSIONS, DATAPUMP_SESSIONS) VALUES (@p0, @p1, 'EXPORT', @p2, 'EXECUTING', 1, 0, 2)",
                            user, DpJob, P1("EXPORT_ENTIRE_DB") == "YES" ? "FULL" : "SCHEMA");
                        Exec("INSERT INTO DBA_DATAPUMP_SESSIONS (OWNER_NAME, JOB_NAME, INST_ID, SADDR, SESSION_TYPE) VALUES (@p0, @p1, 1, @p2, 'WORKER')", user, DpJob, saddr);
                        Exec("INSERT INTO SESSION$ (SADDR, SID, SERIAL#, AUDSID, PADDR, USERNAME, STATUS, SERVER, SCHEMANAME, PROGRAM, TYPE, MODULE, LOGON_TIME, SQL_TRACE, SQL_TRACE_WAITS, SQL_TRACE_BINDS, OS_PID, HOST$, QBC$) " +
                            "VALUES (@p0, (SELECT MAX(SID) + 1 FROM SESSION$), 1, @p1, @p0, @p2, 'ACTIVE', 'DEDICATED', @p2, @p3, 'USER', 'Data Pump Worker', @p4, 'DISABLED', 'FALSE', 'FALSE', 0, '', 0)",
                            saddr, Sequence("AUDSES$", true), user, "oracle@" + Db.Host + " (DW00)", now);
                    }
                    else if (started != null)
                    {
                        double p = (now - started.Value).TotalSeconds / PhaseSeconds;
                        Exec("UPDATE " + Proj + " SET PARAM_2 = @p0 WHERE PARAM_NAME = 'STATUS_EXPORT'", Math.Min(100, (int)(p * 100)));
                        if (p < 1) break;
                        SetP("EXPORT_STOP_REAL_TIME", 3, null, now);
                        SetP("STATUS_EXPORT", 1, "COMPLETED");
                        Exec("DELETE FROM DBA_DATAPUMP_JOBS WHERE JOB_NAME = @p0", DpJob);
                        Exec("DELETE FROM SESSION$ WHERE SADDR IN (SELECT SADDR FROM DBA_DATAPUMP_SESSIONS WHERE JOB_NAME = @p0)", DpJob);
                        Exec("DELETE FROM DBA_DATAPUMP_SESSIONS WHERE JOB_NAME = @p0", DpJob);
                        Status("EXPORTED", now);
                    }
                    break;
                case "EXPORTED":
                    if (P1("SCHEDULE_MANUALLY_START_CAPTURE_AFTER_EXPORT") != "YES") Status("STARTING", now);
                    break;
                case "STARTING":
                    if (secs < 1) break;
                    SetP("CAPTURE_START_REAL_TIME", 3, null, now);
                    Snapshots("START", now);
                    string owner = P1("CAPTURE_USER") ?? User;
                    if (P1("CAPTURE_METHOD") == "FGA")
                        Exec("INSERT INTO DBA_AUDIT_POLICIES (OBJECT_SCHEMA, OBJECT_NAME, POLICY_OWNER, POLICY_NAME, ENABLED) SELECT OWNER, TABLE_NAME, @p0, 'QUEST_BMF_FGA_' || ROWID, 'YES' FROM DBA_TABLES " +
                            "WHERE OWNER IN (SELECT USER_NAME FROM QUEST_BMF_CAPTURE_TRACE_USERS)", owner);
                    else
                    {
                        Exec("INSERT INTO DBA_TRIGGERS (OWNER, TRIGGER_NAME, TRIGGER_TYPE, TRIGGERING_EVENT, TABLE_OWNER, BASE_OBJECT_TYPE, STATUS) VALUES (@p0, @p1, 'AFTER EVENT', 'LOGON ', @p0, 'DATABASE', 'ENABLED')", owner, Trigger);
                        AddObj(owner, Trigger, "TRIGGER");
                    }
                    decimal minutes = P2("SCHEDULE_STOP_CAPTURE_AFTER_HR") * 60 + P2("SCHEDULE_STOP_CAPTURE_AFTER_MIN");
                    if (minutes > 0)
                    {
                        DateTime stop = now.AddMinutes((double)minutes);
                        SetP("CAPTURE_PLANNED_STOP_TIME", 3, null, stop);
                        Exec("DELETE FROM DBA_SCHEDULER_JOBS WHERE JOB_NAME = @p0", StopJob);
                        CreateJob(StopJob, "PLSQL_BLOCK", "BEGIN QUEST_BMF_CAPTURE.CAPTURE_STOP; QUEST_BMF_CAPTURE.POST_CLEANUP; END;", stop, null, true, true, "Stops the capture", owner);
                        Status("STOP_JOB_CREATED", now);
                    }
                    else Status("STARTED", now);
                    UpdateTracing();
                    break;
                case "STARTED": case "STOP_JOB_CREATED":
                    UpdateTracing();
                    break;
                case "STOPPING":
                    if (secs >= 1) Status(P1("CAPTURE_METHOD") == "FGA" ? "CREATING_XML" : "STOPPED", now);
                    break;
                case "CREATING_XML":
                    int pct = (int)Math.Min(100, secs / PhaseSeconds * 100);
                    Exec("UPDATE " + Proj + " SET PARAM_2 = @p0 WHERE PARAM_NAME = 'STATUS_CAPTURE'", pct);
                    if (pct >= 100 || P1("CANCEL_CREATE_XML") == "YES") Status("STOPPED", now);
                    break;
                case "STOPPED":
                    if (secs < 1) break;
                    Snapshots("STOP", now);
                    PostCleanup();
                    Status("COMPLETED_WITH_REPORTS", now);
                    break;
            }
        }

        private void Snapshots(string which, DateTime now)
        {
            string rep = P1("STAT_REPORT") ?? "";
            if (rep.Contains("STATSPACK")) SetP("STATSPACK_REPORT_" + which + "_ID", 2, Snapshot(true), now);
            if (rep.Contains("AWR") || rep == "ADDM") SetP("AWR_REPORT_" + which + "_ID", 2, Snapshot(false), now);
        }

        // Each session is traced when its user is in scope and no exclude filter (run with :1 = its AUDSID) counts it.
        private void UpdateTracing()
        {
            bool entire = P1("CAPTURE_SCOPE") == "DATABASE" || P1("TRACE_ENTIRE_DB") == "YES";
            HashSet<string> users = new HashSet<string>(Rows("SELECT USER_NAME FROM QUEST_BMF_CAPTURE_TRACE_USERS").Select(r => OraFn.Str(r[0])));
            List<string> filters = TableExists("QUEST_BMF_EXCLUDE_FILTER") ? Rows("SELECT FILTER FROM QUEST_BMF_EXCLUDE_FILTER").Select(r => OraFn.Str(r[0])).ToList() : new List<string>();
            Exec("DELETE FROM QBC_TRACED$");
            foreach (object[] s in Rows("SELECT AUDSID, USERNAME FROM SESSION$ WHERE TYPE = 'USER' AND AUDSID > 0 AND USERNAME IS NOT NULL"))
            {
                string u = OraFn.Str(s[1]);
                if (!(entire ? u != "SYS" : users.Contains(u))) continue;
                bool excluded = false;
                foreach (string f in filters)
                {
                    try { excluded = Convert.ToDecimal(Query(Sql.Lex(f), new ListBinds(new[] { s[0] })).Rows[0][0]) > 0; }
                    catch (Exception) { }
                    if (excluded) break;
                }
                if (!excluded) Exec("INSERT INTO QBC_TRACED$ (AUDSID) VALUES (@p0)", s[0]);
            }
            if (P1("CAPTURE_METHOD") == "FGA") return;
            Exec("UPDATE SESSION$ SET SQL_TRACE = 'ENABLED', SQL_TRACE_WAITS = 'TRUE', SQL_TRACE_BINDS = 'TRUE', QBC$ = 1 WHERE AUDSID IN (SELECT AUDSID FROM QBC_TRACED$)");
            Exec("UPDATE SESSION$ SET SQL_TRACE = 'DISABLED', SQL_TRACE_WAITS = 'FALSE', SQL_TRACE_BINDS = 'FALSE', QBC$ = 0 WHERE QBC$ = 1 AND AUDSID NOT IN (SELECT AUDSID FROM QBC_TRACED$)");
        }

        private void TracingOff()
        {
            Exec("UPDATE SESSION$ SET SQL_TRACE = 'DISABLED', SQL_TRACE_WAITS = 'FALSE', SQL_TRACE_BINDS = 'FALSE', QBC$ = 0 WHERE QBC$ = 1");
            Exec("DELETE FROM QBC_TRACED$");
        }

        // ---------- jobs ----------
        public object CreateJob(string name, string type, string action, object start, string repeat, bool enabled, bool autoDrop, string comments, string owner = null)
        {
            if (!mBusy && !Has("CREATE ANY JOB")) Need(owner != null && owner != User ? "CREATE ANY JOB" : "CREATE JOB");
            // This check looks for the job name in every owner's jobs. A name already used by
            // another schema's job therefore fails with ORA-27477 here. DBMS_SCHEDULER keeps job
            // names unique only within a schema.
            if (Exists("SELECT 1 FROM DBA_SCHEDULER_JOBS WHERE JOB_NAME = @p0", name)) throw new OracleException(27477, "\"" + (owner ?? User) + "\".\"" + name + "\" already exists");
            object first = start ?? DateTime.Now;
            Exec("INSERT INTO DBA_SCHEDULER_JOBS (OWNER, JOB_NAME, JOB_TYPE, JOB_ACTION, START_DATE, REPEAT_INTERVAL, ENABLED, AUTO_DROP, STATE, RUN_COUNT, FAILURE_COUNT, NEXT_RUN_DATE, COMMENTS) " +
                "VALUES (@p0, @p1, UPPER(@p2), @p3, @p4, @p5, @p6, @p7, @p8, 0, 0, @p4, @p9)", owner ?? User, name, type ?? "PLSQL_BLOCK", action, first, repeat,
                enabled ? "TRUE" : "FALSE", autoDrop ? "TRUE" : "FALSE", enabled ? "SCHEDULED" : "DISABLED", comments);
            AddObj(owner ?? User, name, "JOB");
            return null;
        }

        public object DropJob(string name)
        {
            foreach (string n in (name ?? "").Split(',').Select(x => x.Trim().ToUpperInvariant()))
            {
                string[] parts = n.Split('.');
                // Only the last dot-separated part of each name is matched, so the schema prefix
                // is ignored. A job with that name is deleted from whichever schema owns it.
                // DBMS_SCHEDULER.DROP_JOB drops the job in the named schema, or in the caller's
                // schema when no schema is given.
                if (Exec("DELETE FROM DBA_SCHEDULER_JOBS WHERE JOB_NAME = @p0", parts.Last()) == 0) throw new OracleException(27475, "\"" + User + "\".\"" + parts.Last() + "\" must be a job");
                Exec("DELETE FROM DBA_OBJECTS WHERE OBJECT_NAME = @p0 AND OBJECT_TYPE = 'JOB'", parts.Last());
            }
            return null;
        }

        private void RunJobRow(object[] j)
        {
            string error = null;
            try { RunAs((string)j[0], (string)j[2], (string)j[3]); }
            catch (Exception e) { error = e.Message; }
            // A job with a REPEAT_INTERVAL is still deleted or disabled after its first run in
            // this stub. DBMS_SCHEDULER would instead compute the job's next run from that
            // interval and keep it scheduled.
            if (OraFn.Str(j[4]) == "TRUE") { Exec("DELETE FROM DBA_SCHEDULER_JOBS WHERE JOB_NAME = @p0", j[1]); Exec("DELETE FROM DBA_OBJECTS WHERE OBJECT_NAME = @p0 AND OBJECT_TYPE = 'JOB'", j[1]); }
            else Exec("UPDATE DBA_SCHEDULER_JOBS SET STATE = @p1, ENABLED = 'FALSE', RUN_COUNT = RUN_COUNT + 1, FAILURE_COUNT = FAILURE_COUNT + @p2 WHERE JOB_NAME = @p0", j[1], error != null ? "FAILED" : "SUCCEEDED", error != null ? 1 : 0);
            if (error != null && TableExists("QUEST_BMF_CAPTURE_ERRORS"))
            {
                try { Exec("INSERT INTO QUEST_BMF_CAPTURE_ERRORS (RAISEDAT, CODE, MSG, BACKTRACE) VALUES (@p0, @p1, @p2, @p3)", DateTime.Now, error.StartsWith("ORA-") ? -int.Parse(error.Substring(4, 5)) : -600, error, "job " + j[1]); }
                catch (Exception) { }
            }
        }

        // A job runs in its own session of the job's owner.
        private void RunAs(string owner, string type, string action)
        {
            Session js = new Session(Db, owner);
            try
            {
                js.mBusy = true;
                string text = (action ?? "").Trim();
                if (type == "STORED_PROCEDURE") text = "BEGIN " + text + "; END;";
                else if (!text.StartsWith("BEGIN", StringComparison.OrdinalIgnoreCase) && !text.StartsWith("DECLARE", StringComparison.OrdinalIgnoreCase)) text = "BEGIN " + text + " END;";
                new Plsql(js, new ListBinds(new object[0])).Run(Sql.Lex(text));
            }
            finally { js.Close(); }
        }

        private Session(OraServer db, string owner)
        {
            Db = db;
            C = db.OpenRaw();
            User = owner;
            UserId = Convert.ToInt64(Scalar("SELECT IFNULL(MAX(USER_ID), 0) FROM DBA_USERS WHERE USERNAME = @p0", owner));
            Register();
            Exec("UPDATE SESSION$ SET PROGRAM = @p1, MODULE = 'DBMS_SCHEDULER', OS_PID = 0 WHERE SID = @p0", Sid, "oracle@" + Db.Host + " (J000)");
        }

        // ---------- other packages ----------
        public object JavaPermission(Args a)
        {
            if (!SysDba && !HasRole("JAVA_ADMIN"))
                throw new OracleException(29532, "ORA-29532: Java call terminated by uncaught Java exception: java.lang.SecurityException: policy table update " + a.S(1, "PERMISSION_TYPE") + ", " + a.S(2, "PERMISSION_NAME"));
            string type = a.S(1, "PERMISSION_TYPE") ?? "", schema = type.Contains(":") ? type.Substring(0, type.IndexOf(':')) : "SYS";
            string cls = type.Contains(":") ? type.Substring(type.IndexOf(':') + 1) : type, grantee = (a.S(0, "GRANTEE") ?? "").ToUpperInvariant();
            Exec("DELETE FROM DBA_JAVA_POLICY WHERE GRANTEE = @p0 AND TYPE_SCHEMA = @p1 AND TYPE_NAME = @p2 AND NAME = @p3 AND ACTION = @p4", grantee, schema, cls, a.S(2, "PERMISSION_NAME"), a.S(3, "PERMISSION_ACTION"));
            Exec("INSERT INTO DBA_JAVA_POLICY (KIND, GRANTEE, TYPE_SCHEMA, TYPE_NAME, NAME, ACTION, ENABLED, SEQ) VALUES ('GRANT', @p0, @p1, @p2, @p3, @p4, 'ENABLED', (SELECT IFNULL(MAX(SEQ), 100) + 1 FROM DBA_JAVA_POLICY))",
                grantee, schema, cls, a.S(2, "PERMISSION_NAME"), a.S(3, "PERMISSION_ACTION"));
            return null;
        }

        public decimal Snapshot(bool statspack)
        {
            decimal id = Sequence(statspack ? "STATS$SNAPSHOT_ID" : "WRM$_SNAPSHOT_ID", true);
            object dbid = Scalar("SELECT DBID FROM V$DATABASE");
            // Only the snapshot row itself is inserted, with its ID, DBID and times. No statistics
            // are gathered. A real STATSPACK or AWR snapshot also captures the instance statistics
            // that reports are built from.
            if (statspack) Exec("INSERT INTO STATS$SNAPSHOT (SNAP_ID, DBID, INSTANCE_NUMBER, SNAP_TIME, SNAP_LEVEL) VALUES (@p0, @p1, 1, ORA_FN('SYSDATE'), 5)", id, dbid);
            else Exec("INSERT INTO DBA_HIST_SNAPSHOT (SNAP_ID, DBID, INSTANCE_NUMBER, BEGIN_INTERVAL_TIME, END_INTERVAL_TIME, FLUSH_ELAPSED, SNAP_LEVEL) " +
                "VALUES (@p0, @p1, 1, IFNULL((SELECT MAX(END_INTERVAL_TIME) FROM DBA_HIST_SNAPSHOT), ORA_FN('SYSDATE')), ORA_FN('SYSDATE'), 0, 1)", id, dbid);
            return id;
        }

        public string Env(string name)
        {
            // This stub returns fixed values for some names instead of the server process
            // environment that DBMS_SYSTEM.GET_ENV reads. ORACLE_HOME falls back to a fixed path
            // when the host has no such variable, ORACLE_BASE is always a fixed path, and
            // ORACLE_SID is the database's name in lower case.
            switch ((name ?? "").ToUpperInvariant())
            {
                case "ORACLE_HOME": return Environment.GetEnvironmentVariable("ORACLE_HOME") ?? "/u01/app/oracle/product/11.2.0/dbhome_1";
                case "ORACLE_SID": return Db.Name.ToLowerInvariant();
                case "ORACLE_BASE": return "/u01/app/oracle";
            }
            return Environment.GetEnvironmentVariable(name ?? "");
        }

        // The file handle is the file's path; 'w' creates or truncates the file, 'a' creates it, 'r' needs it.
        public string FileOpen(string location, string name, string mode)
        {
            // The directory object is looked up with UPPER, so a lower-case location still
            // matches. No READ or WRITE privilege on it is checked. UTL_FILE.FOPEN treats the
            // location as a case-sensitive directory name and needs the matching privilege on that
            // directory.
            string dir = Str("SELECT DIRECTORY_PATH FROM DBA_DIRECTORIES WHERE DIRECTORY_NAME = UPPER(@p0)", location);
            if (dir == null) throw new OracleException(29280, "ORA-29280: invalid directory path\nORA-06512: at \"SYS.UTL_FILE\", line 41");
            string f = Path.Combine(dir, name ?? "");
            mode = (mode ?? "r").ToLowerInvariant();
            try
            {
                // A mode starting with neither r, w nor a only checks that the directory exists,
                // and it opens nothing. UTL_FILE.FOPEN rejects such a mode with ORA-29281 invalid
                // mode.
                if (mode.StartsWith("r") ? !File.Exists(f) : !Directory.Exists(dir)) throw new IOException(f);
                if (mode.StartsWith("w")) File.WriteAllText(f, "");
                else if (mode.StartsWith("a") && !File.Exists(f)) File.WriteAllText(f, "");
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new OracleException(29283, "ORA-29283: invalid file operation\nORA-06512: at \"SYS.UTL_FILE\", line 536");
            }
            return f;
        }
    }
}
