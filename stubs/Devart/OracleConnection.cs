// Stand-in for Devart dotConnect for Oracle (Devart.Data.Oracle.OracleConnection, OracleHome(s), OracleException): not served by any registry.
// It keeps the connection-string keys the project writes (Home, User Id, Password, Server, Connect Mode) and logs on to the
// Oracle server stand-in (Server.cs): one SQLite database per server name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;

namespace Devart.Common
{
    public abstract class DbConnectionBase : DbConnection { }
}

namespace Devart.Data
{
    public abstract class DbCommandBase : DbCommand { }
}

namespace Devart.Data.Oracle
{
    public enum OracleConnectMode { Default, SysDba, SysOper }

    public class OracleConnection : Devart.Common.DbConnectionBase, ICloneable
    {
        private readonly DbConnectionStringBuilder mBuilder = new DbConnectionStringBuilder();
        private Session mSession;
        internal OracleTransaction Tx;

        public OracleConnection() { }
        public OracleConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return mBuilder.ConnectionString; }
            set { mBuilder.ConnectionString = value ?? ""; }
        }

        public string Home { get { return Get("Home"); } set { Set("Home", value); } }
        public string UserId { get { return Get("User Id"); } set { Set("User Id", value); } }
        public string Password { get { return Get("Password"); } set { Set("Password", value); } }
        public string Server { get { return Get("Server"); } set { Set("Server", value); } }

        public OracleConnectMode ConnectMode
        {
            get
            {
                string mode = Get("Connect Mode");
                return string.IsNullOrEmpty(mode) ? OracleConnectMode.Default : (OracleConnectMode)Enum.Parse(typeof(OracleConnectMode), mode, true);
            }
            set { Set("Connect Mode", value == OracleConnectMode.Default ? null : value.ToString()); }
        }

        public int Port
        {
            get
            {
                int p;
                if (int.TryParse(Get("Port"), out p)) return p;
                Target t = Tns.TryResolve(Server, Home);
                return t != null ? t.Port : 1521;
            }
            set { Set("Port", value.ToString()); }
        }

        private string Get(string key)
        {
            object value;
            return mBuilder.TryGetValue(key, out value) ? Convert.ToString(value) : null;
        }

        private void Set(string key, string value)
        {
            if (value == null)
                mBuilder.Remove(key);
            else
                mBuilder[key] = value;
        }

        public static OracleHomeCollection Homes { get { return OracleHomeCollection.FromEnvironment(); } }

        internal Session Session
        {
            get
            {
                if (mSession == null || mSession.Closed)
                {
                    mSession = null;
                    throw new InvalidOperationException("Connection is not opened.");
                }
                return mSession;
            }
        }

        public override ConnectionState State { get { return mSession != null && !mSession.Closed ? ConnectionState.Open : ConnectionState.Closed; } }
        public override string Database { get { return mSession != null ? mSession.Db.Name : Server ?? ""; } }
        public override string DataSource { get { return Server ?? ""; } }
        public override string ServerVersion { get { return Seed.Version; } }

        public override void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("Connection is already open.");
            string server = Server;
            // Host, Port, Service Name and SID are used whenever Server is empty, with no Direct
            // key needed, unlike dotConnect, where these keys belong to Direct mode.
            if (string.IsNullOrEmpty(server) && !string.IsNullOrEmpty(Get("Host")))
                server = string.Format("(DESCRIPTION=(ADDRESS=(HOST={0})(PORT={1}))(CONNECT_DATA=(SERVICE_NAME={2})(SID={3})))", Get("Host"), Get("Port") ?? "1521", Get("Service Name"), Get("SID"));
            mSession = OraServer.Logon(Tns.Resolve(server, Home), UserId, Password, ConnectMode);
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (mSession == null) return;
            if (Tx != null) { try { Tx.Rollback(); } catch (Exception) { } }
            mSession.Close();
            mSession = null;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        public new OracleTransaction BeginTransaction() { return (OracleTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (Tx != null) throw new InvalidOperationException("Connection already has a transaction.");
            // The isolation level is only stored and reported back, because Session.Begin is not
            // told it, so Serializable behaves like ReadCommitted here, whereas dotConnect sets
            // the level on the server.
            Session.Begin();
            return Tx = new OracleTransaction(this, isolationLevel);
        }

        public new OracleCommand CreateCommand() { return new OracleCommand(null, this); }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        public object Clone() { return new OracleConnection(ConnectionString); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    public sealed class OracleTransaction : DbTransaction
    {
        private OracleConnection mConn;
        private readonly IsolationLevel mLevel;

        internal OracleTransaction(OracleConnection conn, IsolationLevel level) { mConn = conn; mLevel = level; }

        public new OracleConnection Connection { get { return mConn; } }
        protected override DbConnection DbConnection { get { return mConn; } }
        public override IsolationLevel IsolationLevel { get { return mLevel; } }

        public override void Commit() { End(true); }
        public override void Rollback() { End(false); }

        private void End(bool commit)
        {
            if (mConn == null) throw new InvalidOperationException("Transaction has already been committed or rolled back.");
            OracleConnection c = mConn;
            mConn = null;
            c.Tx = null;
            c.Session.End(commit);
        }
    }

    public class OracleHome
    {
        internal OracleHome(string name, string path, bool isDefault) { Name = name; Path = path; IsDefault = isDefault; }
        public string Name { get; private set; }
        public string Path { get; private set; }
        public bool IsDefault { get; private set; }
        public override string ToString() { return Name; }
    }

    // The homes come from a setting: ORACLE_HOME (path) and ORACLE_HOME_NAME (name, default OraHome1).
    public class OracleHomeCollection : IEnumerable<OracleHome>
    {
        private readonly List<OracleHome> mList = new List<OracleHome>();

        internal static OracleHomeCollection FromEnvironment()
        {
            OracleHomeCollection c = new OracleHomeCollection();
            string path = Environment.GetEnvironmentVariable("ORACLE_HOME");
            if (!string.IsNullOrEmpty(path))
                c.mList.Add(new OracleHome(Environment.GetEnvironmentVariable("ORACLE_HOME_NAME") ?? "OraHome1", path, true));
            return c;
        }

        public int Count { get { return mList.Count; } }
        public OracleHome this[int index] { get { return mList[index]; } }
        public OracleHome this[string name] { get { return mList.Find(h => string.Equals(h.Name, name, StringComparison.OrdinalIgnoreCase)); } }
        public OracleHome DefaultHome { get { return mList.Find(h => h.IsDefault); } }
        public IEnumerator<OracleHome> GetEnumerator() { return mList.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return mList.GetEnumerator(); }
    }

    [Serializable]
    public class OracleException : DbException
    {
        private readonly int mCode;

        public OracleException(int code, string text) : base(text.StartsWith("ORA-") || text.StartsWith("PLS-") ? text : string.Format("ORA-{0:00000}: {1}", code, text)) { mCode = code; }

        public int Code { get { return mCode; } }
    }

    // Server-name resolution: a DESCRIPTION string, host:port/service, or a TNS alias read from tnsnames.ora
    // (TNS_ADMIN, then <home>/network/admin). The database name is the SERVICE_NAME or SID (an alias resolves to its descriptor's).
    internal sealed class Target
    {
        public string Name, Host;
        public int Port = 1521;
    }

    internal static class Tns
    {
        public static Target Resolve(string server, string home)
        {
            Target t = TryResolve(server, home);
            if (t == null) throw new OracleException(12154, "TNS:could not resolve the connect identifier specified");
            return t;
        }

        public static Target TryResolve(string server, string home)
        {
            server = (server ?? "").Trim();
            if (server.Length == 0) return null;
            if (server.StartsWith("(")) return FromDescriptor(server);
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(server, @"^(?://)?([\w.\-]+)(?::(\d+))?/([\w.\-$#]+)$");
            if (m.Success) return new Target { Host = m.Groups[1].Value, Port = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 1521, Name = m.Groups[3].Value.ToUpperInvariant() };
            string text = ReadTnsNames(home);
            if (text == null) return null;
            m = System.Text.RegularExpressions.Regex.Match(text, @"^[ \t]*" + System.Text.RegularExpressions.Regex.Escape(server) + @"(\.[\w.]+)?[ \t]*=", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline);
            if (!m.Success) return null;
            int i = text.IndexOf('(', m.Index + m.Length), depth = 0, j = i;
            if (i < 0) return null;
            for (; j < text.Length; j++)
            {
                if (text[j] == '(') depth++;
                else if (text[j] == ')' && --depth == 0) break;
            }
            Target t = FromDescriptor(text.Substring(i, Math.Min(j + 1, text.Length) - i));
            if (t != null && string.IsNullOrEmpty(t.Name)) t.Name = server.ToUpperInvariant();
            return t;
        }

        private static Target FromDescriptor(string d)
        {
            Func<string, string> get = key =>
            {
                System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(d, @"\(\s*" + key + @"\s*=\s*([^)\s]*)\s*\)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                return m.Success && m.Groups[1].Value.Length > 0 ? m.Groups[1].Value : null;
            };
            string name = get("SERVICE_NAME") ?? get("SID");
            if (name == null) return null;
            int port;
            return new Target { Name = name.ToUpperInvariant(), Host = get("HOST") ?? Environment.MachineName, Port = int.TryParse(get("PORT"), out port) ? port : 1521 };
        }

        private static string ReadTnsNames(string home)
        {
            List<string> dirs = new List<string>();
            dirs.Add(Environment.GetEnvironmentVariable("TNS_ADMIN"));
            OracleHomeCollection homes = OracleHomeCollection.FromEnvironment();
            OracleHome h = (home != null ? homes[home] : null) ?? homes.DefaultHome;
            if (h != null) dirs.Add(System.IO.Path.Combine(System.IO.Path.Combine(h.Path, "network"), "admin"));
            foreach (string dir in dirs)
            {
                if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) continue;
                foreach (string f in Directory.GetFiles(dir))
                    if (string.Equals(System.IO.Path.GetFileName(f), "tnsnames.ora", StringComparison.OrdinalIgnoreCase))
                        return File.ReadAllText(f);
            }
            return null;
        }
    }
}
