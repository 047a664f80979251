// Stand-in for the Oracle server (no Oracle server can be had here): one SQLite database per server name in ORACLE_STANDIN_DIR
// (default <LocalApplicationData>/OracleStandIn), sessions (V$SESSION rows), logon, privileges, statement execution.
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace Devart.Data.Oracle
{
    /// <summary>
    /// Imitates an Oracle server on SQLite. OraServer.Logon keeps one OraServer per server name,
    /// and its database file is seeded once under an exclusive transaction. It then opens a
    /// Session, which checks the password, connect mode, account status and CREATE SESSION before
    /// adding a SESSION$ row, USERENV context and per-user temp views. Session.Execute confirms the
    /// session row still exists, lexes and trims the text, then runs it. Query and Dml translate
    /// tokens to SQLite, bind values through IBinds, convert values with ToDb and FromDb, and map
    /// SQLite errors to OracleException.
    /// </summary>
    internal interface IBinds
    {
        object Get(string name, int ordinal);
        void Set(string name, object value);
    }

    internal sealed class ParamBinds : IBinds
    {
        private readonly OracleParameterCollection mP;
        public ParamBinds(OracleParameterCollection p) { mP = p; }

        public object Get(string name, int ordinal)
        {
            int i = mP.IndexOf(name);
            if (i < 0 && ordinal < mP.Count) i = ordinal;
            if (i < 0) throw new OracleException(1008, "not all variables bound");
            return mP[i].Value;
        }

        public void Set(string name, object value)
        {
            int i = mP.IndexOf(name);
            if (i < 0) throw new OracleException(1008, "not all variables bound");
            OracleParameter p = mP[i];
            p.Value = Session.FromDb(value, p.OracleDbType == OracleDbType.Date || p.OracleDbType == OracleDbType.TimeStamp, p.TypeSet && (p.OracleDbType == OracleDbType.VarChar || p.OracleDbType == OracleDbType.Char || p.OracleDbType == OracleDbType.NVarChar || p.OracleDbType == OracleDbType.Clob));
        }
    }

    internal sealed class OraServer
    {
        private static readonly Dictionary<string, OraServer> sAll = new Dictionary<string, OraServer>();
        public readonly string Name, File, Host;
        public readonly int Port;
        private HashSet<string> mSchemas;
        public DateTime NextTick;

        static OraServer() { SqliteFunction.RegisterFunction(typeof(OraFn)); }

        private OraServer(Target t)
        {
            Name = t.Name;
            Host = t.Host;
            Port = t.Port;
            string dir = Environment.GetEnvironmentVariable("ORACLE_STANDIN_DIR");
            if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OracleStandIn");
            Directory.CreateDirectory(dir);
            File = Path.Combine(dir, new string(Name.Select(c => char.IsLetterOrDigit(c) || c == '_' || c == '.' ? c : '_').ToArray()) + ".db");
        }

        public static Session Logon(Target t, string user, string password, OracleConnectMode mode)
        {
            OraServer db;
            lock (sAll)
            {
                if (!sAll.TryGetValue(t.Name, out db)) sAll[t.Name] = db = new OraServer(t);
            }
            return new Session(db, user, password, mode);
        }

        public SqliteConnection OpenRaw()
        {
            SqliteConnection c = new SqliteConnection("Data Source=" + File + ";Default Timeout=30;Journal Mode=WAL");
            c.Open();
            try { Init(c); }
            catch { c.Dispose(); throw; }
            return c;
        }

        private void Init(SqliteConnection c)
        {
            Session.Exec(c, "PRAGMA busy_timeout = 30000; PRAGMA case_sensitive_like = ON;");
            if (Convert.ToInt64(Session.Scalar(c, "SELECT COUNT(*) FROM sqlite_master WHERE name = 'DUAL'")) == 0)
            {
                Session.Exec(c, "BEGIN EXCLUSIVE");
                try
                {
                    if (Convert.ToInt64(Session.Scalar(c, "SELECT COUNT(*) FROM sqlite_master WHERE name = 'DUAL'")) == 0)
                        Seed.Run(c, this);
                    Session.Exec(c, "COMMIT");
                }
                catch
                {
                    Session.Exec(c, "ROLLBACK");
                    throw;
                }
            }
        }

        public bool IsSchema(string name)
        {
            HashSet<string> s = mSchemas;
            return s != null && s.Contains(name);
        }

        public void LoadSchemas(SqliteConnection c)
        {
            HashSet<string> s = new HashSet<string> { "PUBLIC" };
            foreach (object[] r in Session.Rows(c, "SELECT USERNAME FROM DBA_USERS")) s.Add((string)r[0]);
            mSchemas = s;
        }
    }

    internal sealed partial class Session
    {
        public readonly OraServer Db;
        public SqliteConnection C;
        public string User;
        public long UserId, Sid, Serial, Audsid;
        public bool SysDba, Closed;
        private SqliteTransaction mTx;
        private bool mBusy;

        public Session(OraServer db, string user, string password, OracleConnectMode mode)
        {
            Db = db;
            C = db.OpenRaw();
            try
            {
                Db.LoadSchemas(C);
                user = (user ?? "").Trim();
                user = user.StartsWith("\"") ? user.Trim('"') : user.ToUpperInvariant();
                object pwd = Scalar(C, "SELECT PASSWORD FROM USER$ WHERE USERNAME = @p0", user);
                if (pwd == null || (string)pwd != (password ?? "")) throw new OracleException(1017, "invalid username/password; logon denied");
                if (mode != OracleConnectMode.Default)
                {
                    if (Scalar(C, "SELECT USERNAME FROM V$PWFILE_USERS WHERE USERNAME = @p0 AND " + (mode == OracleConnectMode.SysDba ? "SYSDBA" : "SYSOPER") + " = 'TRUE'", user) == null)
                        throw new OracleException(1031, "insufficient privileges");
                    SysDba = true;
                    user = mode == OracleConnectMode.SysDba ? "SYS" : "PUBLIC";
                }
                else if (user == "SYS") throw new OracleException(28009, "connection as SYS should be as SYSDBA or SYSOPER");
                User = user;
                UserId = Convert.ToInt64(Scalar(C, "SELECT IFNULL(MAX(USER_ID), 1) FROM DBA_USERS WHERE USERNAME = @p0", user));
                if (!SysDba)
                {
                    if ((string)Scalar(C, "SELECT ACCOUNT_STATUS FROM DBA_USERS WHERE USERNAME = @p0", user) != "OPEN") throw new OracleException(28000, "the account is locked");
                    if (!Has("CREATE SESSION")) throw new OracleException(1045, "user " + user + " lacks CREATE SESSION privilege; logon denied");
                }
                Register();
            }
            catch
            {
                C.Dispose();
                throw;
            }
        }

        // One V$SESSION row per open connection; rows of processes that are gone are removed at each logon.
        private void Register()
        {
            int pid = Process.GetCurrentProcess().Id;
            foreach (object[] r in Rows(C, "SELECT DISTINCT OS_PID FROM SESSION$ WHERE HOST$ = @p0 AND OS_PID > 0 AND OS_PID <> @p1", Environment.MachineName, pid))
            {
                bool alive;
                try { alive = !Process.GetProcessById(Convert.ToInt32(r[0])).HasExited; }
                catch (Exception) { alive = false; }
                if (!alive) Exec(C, "DELETE FROM SESSION$ WHERE OS_PID = @p0 AND HOST$ = @p1", r[0], Environment.MachineName);
            }
            Audsid = (long)Sequence("AUDSES$", true);
            Sid = Convert.ToInt64(Scalar(C, "SELECT IFNULL(MAX(SID), 20) + 1 FROM SESSION$"));
            Serial = new Random().Next(1, 65535);
            string program = AppDomain.CurrentDomain.FriendlyName;
            Exec(C, "INSERT INTO SESSION$ (SADDR, SID, SERIAL#, AUDSID, PADDR, USER#, USERNAME, COMMAND, STATUS, SERVER, SCHEMANAME, OSUSER, PROCESS, MACHINE, TERMINAL, PROGRAM, TYPE, MODULE, LOGON_TIME, SERVICE_NAME, SQL_TRACE, SQL_TRACE_WAITS, SQL_TRACE_BINDS, EVENT, STATE, OS_PID, HOST$) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 0, 'INACTIVE', 'DEDICATED', @p6, @p7, @p8, @p9, @p10, @p11, 'USER', @p11, ORA_FN('SYSDATE'), @p12, 'DISABLED', 'FALSE', 'FALSE', 'SQL*Net message from client', 'WAITING', @p8, @p9)",
                (0x3A000000L + Sid * 64).ToString("X16"), Sid, Serial, Audsid, (0x3B000000L + Sid * 64).ToString("X16"), UserId, User, Environment.UserName, pid, Environment.MachineName, "pts/0", program, Db.Name);
            string[] ctx = { "SESSION_USER", User, "CURRENT_USER", User, "CURRENT_SCHEMA", User, "SESSIONID", Audsid.ToString(), "SID", Sid.ToString(),
                "HOST", Environment.MachineName, "TERMINAL", "pts/0", "OS_USER", Environment.UserName, "IP_ADDRESS", "127.0.0.1", "DB_NAME", Db.Name, "DB_UNIQUE_NAME", Db.Name,
                "INSTANCE_NAME", Db.Name.ToLowerInvariant(), "SERVICE_NAME", Db.Name, "SERVER_HOST", Db.Host, "ISDBA", SysDba ? "TRUE" : "FALSE", "MODULE", program, "INSTANCE", "1",
                "LANGUAGE", "AMERICAN_AMERICA.AL32UTF8", "NLS_DATE_FORMAT", "DD-MON-RR", "AUTHENTICATION_METHOD", "PASSWORD", "DB_DOMAIN", null, "ACTION", null, "CLIENT_INFO", null };
            Exec(C, "CREATE TEMP TABLE SESSION_CTX (NAMESPACE TEXT, ATTRIBUTE TEXT, VALUE TEXT)");
            for (int i = 0; i < ctx.Length; i += 2) Exec(C, "INSERT INTO SESSION_CTX VALUES ('USERENV', @p0, @p1)", ctx[i], ctx[i + 1]);
            string u = "'" + User + "'", roles = "(WITH RECURSIVE R(N) AS (SELECT " + u + " UNION SELECT 'PUBLIC' UNION SELECT GRANTED_ROLE FROM DBA_ROLE_PRIVS JOIN R ON GRANTEE = N) SELECT N FROM R)";
            string[] views = {
                "USER_TABLES", "SELECT * FROM DBA_TABLES WHERE OWNER = " + u, "USER_OBJECTS", "SELECT * FROM DBA_OBJECTS WHERE OWNER = " + u,
                "USER_USERS", "SELECT * FROM DBA_USERS WHERE USERNAME = " + u, "USER_SEQUENCES", "SELECT * FROM DBA_SEQUENCES WHERE SEQUENCE_OWNER = " + u,
                "USER_SYNONYMS", "SELECT * FROM DBA_SYNONYMS WHERE OWNER = " + u, "USER_SOURCE", "SELECT NAME, TYPE, LINE, TEXT FROM DBA_SOURCE WHERE OWNER = " + u,
                "USER_TRIGGERS", "SELECT * FROM DBA_TRIGGERS WHERE OWNER = " + u,
                "USER_SCHEDULER_JOBS", "SELECT * FROM DBA_SCHEDULER_JOBS WHERE OWNER = " + u, "USER_DATAPUMP_JOBS", "SELECT * FROM DBA_DATAPUMP_JOBS WHERE OWNER_NAME = " + u,
                "USER_ROLE_PRIVS", "SELECT GRANTEE AS USERNAME, GRANTED_ROLE, ADMIN_OPTION, DEFAULT_ROLE, 'NO' AS OS_GRANTED FROM DBA_ROLE_PRIVS WHERE GRANTEE IN (" + u + ", 'PUBLIC')",
                "USER_SYS_PRIVS", "SELECT GRANTEE AS USERNAME, PRIVILEGE, ADMIN_OPTION FROM DBA_SYS_PRIVS WHERE GRANTEE IN (" + u + ", 'PUBLIC')",
                "USER_TAB_PRIVS", "SELECT * FROM DBA_TAB_PRIVS WHERE " + u + " IN (GRANTEE, OWNER, GRANTOR)",
                "SESSION_ROLES", "SELECT GRANTED_ROLE AS ROLE FROM DBA_ROLE_PRIVS WHERE GRANTEE IN " + roles,
                "SESSION_PRIVS", "SELECT DISTINCT PRIVILEGE FROM DBA_SYS_PRIVS WHERE GRANTEE IN " + roles };
            for (int i = 0; i < views.Length; i += 2) Exec(C, "CREATE TEMP VIEW " + views[i] + " AS " + views[i + 1]);
        }

        public void Close()
        {
            if (Closed) return;
            Closed = true;
            try
            {
                if (mTx != null) mTx.Rollback();
                Exec(C, "DELETE FROM SESSION$ WHERE SID = @p0 AND SERIAL# = @p1", Sid, Serial);
            }
            catch (Exception) { }
            C.Dispose();
        }

        public void Begin() { lock (this) mTx = C.BeginTransaction(); }

        public void End(bool commit)
        {
            lock (this)
            {
                if (mTx == null) return;
                if (commit) mTx.Commit(); else mTx.Rollback();
                mTx = null;
            }
        }

        // Entry point of every client command.
        public Result Execute(string sql, OracleParameterCollection prms, bool storedProcedure)
        {
            lock (this)
            {
                if (Scalar(C, "SELECT COUNT(*) FROM SESSION$ WHERE SID = @p0 AND SERIAL# = @p1", Sid, Serial).Equals(0L))
                {
                    Close();
                    throw new OracleException(28, "your session has been killed");
                }
                Tick();
                IBinds b = new ParamBinds(prms);
                if (storedProcedure) return Call(sql.Trim(), prms);
                sql = sql.Trim();
                List<Tok> t = Sql.Lex(sql);
                if (t.Count > 0 && t[t.Count - 1].Is("/")) t.RemoveAt(t.Count - 1);
                if (t.Count == 0) throw new OracleException(900, "invalid SQL statement");
                // Trailing semicolons of plain SQL statements are silently dropped here, whereas
                // Oracle rejects a SQL statement sent with a trailing semicolon with ORA-00911
                // invalid character.
                if (!t[0].Is("BEGIN") && !t[0].Is("DECLARE") && !(t[0].Is("CREATE") && IsPlsqlUnit(t)))
                    while (t.Count > 0 && t[t.Count - 1].Is(";")) t.RemoveAt(t.Count - 1);
                return Run(t, b, sql);
            }
        }

        // ---------- raw SQLite helpers ----------
        // Oracle names with '#' (SERIAL#, THREAD#) are quoted for SQLite.
        private static readonly System.Text.RegularExpressions.Regex sHash = new System.Text.RegularExpressions.Regex(@"'(?:[^']|'')*'|""[^""]*""|\b([A-Za-z_][\w$]*#[\w$#]*)");

        public static SqliteCommand Cmd(SqliteConnection c, string sql, object[] args)
        {
            SqliteCommand cmd = c.CreateCommand();
            cmd.CommandText = sql.IndexOf('#') < 0 ? sql : sHash.Replace(sql, m => m.Groups[1].Success ? "\"" + m.Groups[1].Value + "\"" : m.Value);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, ToDb(args[i]));
            return cmd;
        }

        public static int Exec(SqliteConnection c, string sql, params object[] args)
        {
            using (SqliteCommand cmd = Cmd(c, sql, args)) return cmd.ExecuteNonQuery();
        }

        public static object Scalar(SqliteConnection c, string sql, params object[] args)
        {
            using (SqliteCommand cmd = Cmd(c, sql, args))
            {
                object o = cmd.ExecuteScalar();
                return o is DBNull ? null : o;
            }
        }

        public static List<object[]> Rows(SqliteConnection c, string sql, params object[] args)
        {
            List<object[]> l = new List<object[]>();
            using (SqliteCommand cmd = Cmd(c, sql, args))
            using (SqliteDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    object[] row = new object[r.FieldCount];
                    r.GetValues(row);
                    for (int i = 0; i < row.Length; i++) if (row[i] is DBNull) row[i] = null;
                    l.Add(row);
                }
            return l;
        }

        public int Exec(string sql, params object[] args) { return Exec(C, sql, args); }
        public object Scalar(string sql, params object[] args) { return Scalar(C, sql, args); }
        public List<object[]> Rows(string sql, params object[] args) { return Rows(C, sql, args); }
        public string Str(string sql, params object[] args) { object o = Scalar(C, sql, args); return o == null ? null : OraFn.Str(o); }
        public bool Exists(string sql, params object[] args) { return Scalar(C, sql, args) != null; }
        public bool TableExists(string name) { return Exists("SELECT 1 FROM sqlite_master WHERE type IN ('table', 'view') AND name = @p0 COLLATE NOCASE", name); }

        public static object ToDb(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is DateTime) return ((DateTime)v).ToOADate();
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is string) return ((string)v).Length == 0 ? null : v;
            if (v is decimal) { decimal d = (decimal)v; return d == Math.Truncate(d) && Math.Abs(d) < long.MaxValue ? (object)(long)d : (double)d; }
            if (v is int || v is short || v is byte || v is long || v is uint || v is ushort || v is sbyte || v is Enum) return Convert.ToInt64(v);
            if (v is float) return (double)(float)v;
            if (v is TimeSpan) return ((TimeSpan)v).TotalDays;
            if (v is Guid || v is char) return v.ToString();
            return v;
        }

        public static object FromDb(object v, bool date, bool text = false)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (date)
            {
                if (v is double || v is long) return DateTime.FromOADate(Convert.ToDouble(v));
                DateTime d;
                if (v is string && DateTime.TryParse((string)v, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            }
            if (text) return OraFn.Str(v);
            if (v is long) return (decimal)(long)v;
            if (v is double) { double d = (double)v; return Math.Abs(d) < 7.9e27 ? (object)Math.Round((decimal)d, 15) : d; }
            return v;
        }

        // ---------- privileges ----------
        private const string RolesOf = "WITH RECURSIVE R(N) AS (SELECT @p0 UNION SELECT 'PUBLIC' UNION SELECT GRANTED_ROLE FROM DBA_ROLE_PRIVS JOIN R ON GRANTEE = N) ";

        public bool Has(string priv)
        {
            return SysDba || Exists(RolesOf + "SELECT 1 FROM DBA_SYS_PRIVS WHERE GRANTEE IN (SELECT N FROM R) AND PRIVILEGE = @p1", User, priv);
        }

        public bool HasRole(string role)
        {
            return SysDba || Exists(RolesOf + "SELECT 1 FROM R WHERE N = @p1", User, role);
        }

        public bool HasObj(string owner, string name, string priv)
        {
            return SysDba || owner == User || Exists(RolesOf + "SELECT 1 FROM DBA_TAB_PRIVS WHERE GRANTEE IN (SELECT N FROM R) AND OWNER = @p1 AND TABLE_NAME = @p2 AND PRIVILEGE = @p3", User, owner, name, priv);
        }

        public void Need(string priv)
        {
            if (!Has(priv)) throw new OracleException(1031, "insufficient privileges");
        }

        public decimal Sequence(string name, bool next)
        {
            object[] r = Rows("SELECT SEQUENCE_OWNER, LAST_NUMBER, INCREMENT_BY FROM DBA_SEQUENCES WHERE SEQUENCE_NAME = @p0", name).FirstOrDefault();
            if (r == null) throw new OracleException(2289, "sequence does not exist");
            // Without next this returns the stored LAST_NUMBER, which every session shares,
            // whereas Oracle's CURRVAL is per session and raises ORA-08002 until that session has
            // called NEXTVAL.
            if (!next) return Convert.ToDecimal(r[1]);
            Exec("UPDATE DBA_SEQUENCES SET LAST_NUMBER = LAST_NUMBER + INCREMENT_BY WHERE SEQUENCE_NAME = @p0", name);
            return Convert.ToDecimal(r[1]) + Convert.ToDecimal(r[2]);
        }

        // ---------- queries ----------
        private static readonly HashSet<string> sRoleViews = new HashSet<string> { "ROLE_SYS_PRIVS", "ROLE_TAB_PRIVS", "ROLE_ROLE_PRIVS", "USER$", "SESSION$", "QBC_TRACED$" };

        private void CheckDictionary(List<Tok> t)
        {
            if (mBusy || SysDba) return;
            foreach (Tok x in t)
            {
                string u = x.U;
                if (u == null || !(u.StartsWith("DBA_") || u.StartsWith("V$") || u.StartsWith("GV$") || sRoleViews.Contains(u))) continue;
                if (u == "USER$" || u == "SESSION$" || u == "QBC_TRACED$" || !Has("SELECT ANY DICTIONARY") && !HasRole("SELECT_CATALOG_ROLE"))
                    throw new OracleException(942, "table or view does not exist");
                return;
            }
        }

        public Result Query(List<Tok> t, IBinds b)
        {
            CheckDictionary(t);
            List<object> vals = new List<object>();
            string sql = Sql.Translate(this, t, b.Get, vals);
            bool[] dates = Sql.DateItems(t);
            string[] names = Sql.ItemNames(t);
            try
            {
                using (SqliteCommand cmd = Cmd(C, sql, vals.ToArray()))
                using (SqliteDataReader r = cmd.ExecuteReader())
                {
                    Result res = new Result { Rows = new List<object[]>(), Names = new string[r.FieldCount], Types = new Type[r.FieldCount] };
                    bool[] isDate = new bool[r.FieldCount];
                    HashSet<string> quoted = new HashSet<string>(t.Where(x => x.K == K.QId).Select(x => x.S));
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        string decl = (r.GetDataTypeName(i) ?? "").ToUpperInvariant();
                        isDate[i] = decl.StartsWith("ODATE") || decl.StartsWith("OTIMESTAMP") || i < dates.Length && dates[i];
                        string n = r.GetName(i);
                        res.Names[i] = names != null && names.Length == r.FieldCount ? names[i] : quoted.Contains(n) ? n : n.ToUpperInvariant();
                        res.Types[i] = isDate[i] ? typeof(DateTime) : decl.Contains("CHAR") || decl.Contains("CLOB") || decl.Contains("TEXT") ? typeof(string)
                            : decl.Contains("NUM") || decl.Contains("INT") || decl.Contains("FLOAT") || decl.Contains("DEC") ? typeof(decimal) : decl.Contains("BLOB") || decl.Contains("RAW") ? typeof(byte[]) : null;
                    }
                    while (r.Read())
                    {
                        object[] row = new object[r.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                        {
                            row[i] = FromDb(r.GetValue(i), isDate[i], res.Types[i] == typeof(string));
                            if (row[i] == DBNull.Value) continue;
                            Type vt = row[i].GetType();
                            if (res.Types[i] == null) res.Types[i] = vt;
                            else if (res.Types[i] != vt && res.Types[i] != typeof(object))
                            {
                                if (res.Types[i] == typeof(decimal) && row[i] is string) { decimal dv; row[i] = decimal.TryParse((string)row[i], NumberStyles.Float, CultureInfo.InvariantCulture, out dv) ? (object)dv : row[i]; }
                                if (res.Types[i] != row[i].GetType()) res.Types[i] = typeof(object);
                            }
                        }
                        res.Rows.Add(row);
                    }
                    for (int i = 0; i < res.Types.Length; i++)
                    {
                        if (res.Types[i] == null) res.Types[i] = typeof(string);
                        if (res.Types[i] == typeof(object)) foreach (object[] row in res.Rows) if (row[i] != DBNull.Value) row[i] = OraFn.Str(row[i] is DateTime ? ((DateTime)row[i]).ToOADate() : row[i]);
                        if (res.Types[i] == typeof(object)) res.Types[i] = typeof(string);
                    }
                    return res;
                }
            }
            catch (Exception e) { throw Map(e); }
        }

        public int Dml(List<Tok> t, IBinds b)
        {
            CheckDictionary(t);
            if (t[0].Is("DELETE") && !t[1].Is("FROM")) t.Insert(1, new Tok(K.Id, "FROM"));
            // The RETURNING clause is cut off before translation, so its INTO bind variables
            // receive no values, unlike Oracle, which fills them from the affected rows.
            int ret = t.FindIndex(x => x.Is("RETURNING"));
            if (ret > 0) t = t.GetRange(0, ret);
            List<object> vals = new List<object>();
            string sql = Sql.Translate(this, t, b.Get, vals);
            try { return Exec(C, sql, vals.ToArray()); }
            catch (Exception e) { throw Map(e); }
        }

        public static Exception Map(Exception e)
        {
            if (e is OracleException) return e;
            string m = e.Message, d = m.Contains("\n") ? m.Substring(m.LastIndexOf('\n') + 1).Trim() : m;
            System.Text.RegularExpressions.Match x = System.Text.RegularExpressions.Regex.Match(d, @"no such (table|column|function): (\S+)");
            if (x.Success)
                return x.Groups[1].Value == "table" ? new OracleException(942, "table or view does not exist")
                    : new OracleException(904, "\"" + x.Groups[2].Value.Split('.').Last().ToUpperInvariant() + "\": invalid identifier");
            if (d.Contains("already exists")) return new OracleException(955, "name is already used by an existing object");
            // The text in parentheses is SQLite's table.column list, whereas Oracle's ORA-00001
            // names the violated constraint as owner.constraint_name.
            if (d.Contains("UNIQUE constraint failed")) return new OracleException(1, "unique constraint (" + d.Substring(d.IndexOf(':') + 1).Trim() + ") violated");
            if (d.Contains("NOT NULL constraint failed")) return new OracleException(1400, "cannot insert NULL into (" + d.Substring(d.IndexOf(':') + 1).Trim() + ")");
            // SQLite lock and busy errors become ORA-00054 once the busy timeout runs out, whereas
            // Oracle by default waits on a row lock held by another session without any time
            // limit.
            if (d.Contains("locked") || d.Contains("busy")) return new OracleException(54, "resource busy and acquire with NOWAIT specified or timeout expired");
            if (d.Contains("incomplete input")) return new OracleException(921, "unexpected end of SQL command");
            if (d.Contains("syntax error")) return new OracleException(933, "SQL command not properly ended");
            if (d.Contains("mismatch")) return new OracleException(932, "inconsistent datatypes");
            if (e is InvalidCastException || e is FormatException) return new OracleException(1722, "invalid number");
            // Any SQLite error not matched above becomes ORA-00600 with SQLite's message, whereas
            // Oracle raises a specific error code for each such failure.
            return new OracleException(600, "internal error code, arguments: [" + d + "]");
        }
    }
}
