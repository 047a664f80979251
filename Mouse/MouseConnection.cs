using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using Devart.Data.Oracle;

namespace Mouse
{
    /// <summary>
    /// The project's connection to an Oracle server: the parameters it keeps in project and schedule files,
    /// and the Devart connection it opens from them. One instance is used from several threads.
    /// </summary>
    [Serializable]
    public class MouseConnection
    {
        #region Variables
        private ConnectParams mConnInfo = new ConnectParams();
        /// <summary>
        /// The connection, lock object and Hiding are not serialized; a deserialized instance
        /// recreates the lock lazily and the connection on first use.
        /// </summary>
        [NonSerialized]
        private OracleConnection mConnection;
        [NonSerialized]
        private object mLockedObject;
        [NonSerialized]
        private bool mHiding;
        /// <summary>
        /// Set by Connect only after the connection has opened.
        /// </summary>
        private static MouseConnection mGlobalConnection;

        private const string ProjectTable = "QUEST_BMF_CAPTURE_PROJECT";
        private const string ProjectSynonym = "QUEST_BMF_CAPTURE_PROJ_PUBLIC";
        private const string StartJob = "QUEST_BMF_START_CAPTURE";
        private const string TestDirectory = "QUEST_BMF_TEST_DIR";
        /// <summary>
        /// GetMouseState needs every one of these tables; any missing table reports OutOfDate.
        /// </summary>
        private static readonly string[] RepositoryTables = { ProjectTable, "QUEST_BMF_CAPTURE_ERRORS", "QUEST_BMF_CAPTURE_TRACE_USERS",
            "QUEST_BMF_CAPTURE_EXPORT_USERS", "QUEST_BMF_EXCLUDE_FILTER", "QUEST_BMF_DIAGNOSTIC_DEST" };
        #endregion

        #region Properties
        public static MouseConnection GlobalConnection
        {
            get { return mGlobalConnection; }
            set { mGlobalConnection = value; }
        }

        public ConnectParams ConnInfo
        {
            get { return mConnInfo; }
            set { mConnInfo = value; }
        }

        /// <summary>
        /// The Devart connection for the current ConnInfo; a new one when ConnInfo has changed.
        /// </summary>
        [XmlIgnore]
        public OracleConnection Connection
        {
            get
            {
                // The lock keeps two threads from both replacing mConnection at once.
                lock (LockedObject)
                {
                    string connectionString = mConnInfo.ConnectionString;
                    // Changing ConnInfo closes the old connection and creates a new one from the
                    // new string.
                    if (mConnection == null || mConnection.ConnectionString != connectionString)
                    {
                        if (mConnection != null)
                            mConnection.Close();
                        mConnection = new OracleConnection(connectionString);
                    }
                    return mConnection;
                }
            }
        }

        [XmlIgnore]
        public object LockedObject
        {
            get
            {
                // CompareExchange makes threads racing on the first access share one lock object;
                // the object a losing thread created is dropped.
                if (mLockedObject == null)
                    System.Threading.Interlocked.CompareExchange(ref mLockedObject, new object(), null);
                return mLockedObject;
            }
        }

        [XmlIgnore]
        public bool Hiding
        {
            get { return mHiding; }
            set { mHiding = value; }
        }

        /// <summary>
        /// DB_UNIQUE_NAME of the server (DB_NAME before 10g): the SID of the direct descriptor the v9 export script connects with.
        /// </summary>
        [XmlIgnore]
        public string ServerDB_UNIQUE_NAME
        {
            get
            {
                // Reading OracleVersion runs a query, so each read of this property costs two
                // round trips.
                string sql = OracleVersion < new OracleVersion(10, 0) ? "SELECT NAME FROM V$DATABASE" : "SELECT DB_UNIQUE_NAME FROM V$DATABASE";
                return Convert.ToString(ExecuteScalar(ref sql));
            }
        }
        #endregion

        #region Connection state
        public void Connect()
        {
            lock (LockedObject)
            {
                // Goes through Connection, so a changed ConnInfo is opened with its new connection
                // string.
                OracleConnection connection = Connection;
                if (connection.State != ConnectionState.Open)
                    connection.Open();
                mGlobalConnection = this;
            }
        }

        public void Disconnect()
        {
            lock (LockedObject)
            {
                // Only closes the connection; Connect reopens the same object while ConnInfo is
                // unchanged.
                if (mConnection != null)
                    mConnection.Close();
            }
        }

        public bool IsConnectionClosed()
        {
            // Reads the state without taking the lock.
            return mConnection == null || mConnection.State != ConnectionState.Open;
        }

        /// <summary>
        /// Opens the connection if needed; false when it cannot be opened (the reason goes to the log).
        /// </summary>
        public bool CanConnectionBeOpened()
        {
            try
            {
                Connect();
                return true;
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
                return false;
            }
        }
        #endregion

        #region Execution
        private OracleCommand CreateCommand(string sql)
        {
            // Opens the connection if needed; the callers already hold the lock.
            Connect();
            return new OracleCommand(sql, mConnection);
        }

        public object ExecuteScalar(ref string sql)
        {
            lock (LockedObject)
            {
                using (OracleCommand command = CreateCommand(sql))
                    return command.ExecuteScalar();
            }
        }

        public IDataReader ExecuteReader(ref string sql)
        {
            lock (LockedObject)
            {
                using (OracleCommand command = CreateCommand(sql))
                    return command.ExecuteReader();
            }
        }

        /// <summary>
        /// Runs a query; args, when given, are the values of its :1, :2... parameters.
        /// </summary>
        public IDataReader ExecuteReader(ref string sql, object[] args)
        {
            lock (LockedObject)
            {
                using (OracleCommand command = CreateCommand(sql))
                {
                    // The names "1", "2"... bind the values to :1, :2... in order; null args adds
                    // no parameters.
                    for (int i = 0; args != null && i < args.Length; i++)
                        command.Parameters.Add(new OracleParameter((i + 1).ToString(), args[i]));
                    return command.ExecuteReader();
                }
            }
        }

        public DataTable ExecuteQuery(ref string sql)
        {
            lock (LockedObject)
            {
                DataTable table = new DataTable();
                using (OracleCommand command = CreateCommand(sql))
                using (OracleDataAdapter adapter = new OracleDataAdapter(command))
                    adapter.Fill(table);
                return table;
            }
        }

        public int ExecuteNonQuery(ref string sql)
        {
            lock (LockedObject)
            {
                using (OracleCommand command = CreateCommand(sql))
                    return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs a prepared command (its text, type and parameters) on this connection.
        /// </summary>
        public void ExecuteCommand(OracleCommand command)
        {
            lock (LockedObject)
            {
                Connect();
                // Any connection already set on the command is replaced with this one.
                command.Connection = mConnection;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the commands in order; an OracleCommandMouse marked ExecuteAsScript is split into its statements first.
        /// </summary>
        public void ExecuteCommands(List<OracleCommand> commands)
        {
            lock (LockedObject)
            {
                foreach (OracleCommand command in commands)
                {
                    OracleCommandMouse script = command as OracleCommandMouse;
                    if (script != null && script.ExecuteAsScript)
                        ExecuteCommandScript(GetCommandList(script.CommandText));
                    else
                        ExecuteCommand(command);
                }
            }
        }

        public void ExecuteScript(ref string script)
        {
            ExecuteCommandScript(GetCommandList(script));
        }

        /// <summary>
        /// Splits a SQL*Plus-style script into statements and PL/SQL blocks: a statement ends with ';' at the end of a line,
        /// a block (DECLARE/BEGIN/CREATE PACKAGE...) runs to a line starting with '/' or to the end; '--' lines between them are skipped.
        /// </summary>
        public List<string> GetCommandList(string script)
        {
            List<string> commands = new List<string>();
            StringBuilder current = new StringBuilder();
            bool block = false;
            // A null script yields an empty list; CRLF is normalized, so both line endings split
            // alike.
            foreach (string text in (script ?? "").Replace("\r\n", "\n").Split('\n'))
            {
                string line = text.Trim();
                // A '/' line ends the current command; any text after the '/' begins the next one.
                if (line.StartsWith("/"))
                {
                    AddCommand(commands, current, block);
                    line = line.Substring(1).Trim();
                }
                // Whether a command is a block is decided on its first line only; '--' lines
                // inside a command are kept.
                if (current.Length == 0)
                {
                    if (line.Length == 0 || line.StartsWith("--"))
                        continue;
                    block = Regex.IsMatch(line, @"^(DECLARE|BEGIN|CREATE\s+(OR\s+REPLACE\s+)?(PACKAGE|PROCEDURE|FUNCTION|TRIGGER|TYPE))\b", RegexOptions.IgnoreCase);
                }
                current.AppendLine(line);
                // Inside a block a ';' never ends the command; only '/' or the end of the script
                // does.
                if (!block && line.EndsWith(";"))
                    AddCommand(commands, current, block);
            }
            // Text left without a terminator still becomes the last command.
            AddCommand(commands, current, block);
            return commands;
        }

        private static void AddCommand(List<string> commands, StringBuilder current, bool block)
        {
            string command = current.ToString().Trim();
            // "SELECT 1 FROM DUAL;" is sent as "SELECT 1 FROM DUAL", because Oracle rejects a
            // trailing ';' on plain SQL, while a block keeps its final "END;".
            if (!block)
                command = command.TrimEnd(';').Trim();
            if (command.Length > 0)
                commands.Add(command);
            // Clears the builder for the next command.
            current.Length = 0;
        }

        /// <summary>
        /// Runs the statements of GetCommandList in order; the first failure stops it with the server's ORA-/PLS- error.
        /// </summary>
        public void ExecuteCommandScript(List<string> commands)
        {
            lock (LockedObject)
            {
                foreach (string sql in commands)
                    using (OracleCommand command = CreateCommand(sql))
                        command.ExecuteNonQuery();
            }
        }

        private int Count(string sql)
        {
            // A null result converts to 0.
            return Convert.ToInt32(ExecuteScalar(ref sql));
        }

        private void CallProcedure(string name)
        {
            // No connection is set here; ExecuteCommand assigns it.
            OracleCommand command = new OracleCommand(name);
            command.CommandType = CommandType.StoredProcedure;
            ExecuteCommand(command);
        }
        #endregion

        #region Capture state
        /// <summary>
        /// What the server allows: version, privileges, job queue, export views, a running capture, the repository and its package.
        /// </summary>
        public MouseStateInd GetMouseState(bool useFGA)
        {
            lock (LockedObject)
            {
                // The checks run in this order and the first one that fails decides the state.
                if (OracleVersionFailed())
                    return MouseStateInd.IncompatibleOracleVersion;
                if (!PrivilegesPassed(useFGA))
                    return MouseStateInd.NoPreveleges;
                if (Count("SELECT COUNT(*) FROM V$PARAMETER WHERE NAME = 'job_queue_processes' AND VALUE = '0'") > 0)
                    return MouseStateInd.NoJobProcess;
                if (Count("SELECT COUNT(*) FROM DBA_OBJECTS WHERE OWNER = 'SYS' AND OBJECT_NAME = 'EXU8USR' AND OBJECT_TYPE = 'VIEW'") == 0)
                    return MouseStateInd.NoExpImpTable;
                // The public synonym means a capture is running on the server, whoever started it,
                // so this is checked before this user's package and tables.
                if (Count("SELECT COUNT(*) FROM DBA_SYNONYMS WHERE OWNER = 'PUBLIC' AND SYNONYM_NAME = '" + ProjectSynonym + "'") > 0)
                    return MouseStateInd.Running;
                if (!IsPackageExists())
                    return MouseStateInd.NoPackage;
                // The count equals RepositoryTables.Length (6) only when every table exists.
                if (!IsPackageValid() || Count("SELECT COUNT(*) FROM USER_TABLES WHERE TABLE_NAME IN ('" + string.Join("', '", RepositoryTables) + "')") < RepositoryTables.Length)
                    return MouseStateInd.OutOfDate;
                return MouseStateInd.Connected;
            }
        }

        public bool PrivilegesPassed(bool useFGA)
        {
            try
            {
                Permission permission = new Permission(this, useFGA);
                permission.StartVerification();
                return permission.IsVerificationPassed();
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
                return false;
            }
        }

        /// <summary>
        /// Creates the missing repository tables (Mouse.Scripts.CREATE_REPOSITORY.SQL); true when the capture package is then there.
        /// </summary>
        public bool DeployScripts()
        {
            try
            {
                string script = ResourceHelper.GetFromResources("Mouse.Scripts.CREATE_REPOSITORY.SQL");
                ExecuteScript(ref script);
                // A failing script is logged and gives false instead of throwing.
                return IsPackageExists();
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
                return false;
            }
        }

        public bool IsPackageExists()
        {
            // Only the body is checked; IsPackageValid also requires both the spec and the body to
            // be VALID.
            return Count("SELECT COUNT(*) FROM USER_OBJECTS WHERE OBJECT_NAME = 'QUEST_BMF_CAPTURE' AND OBJECT_TYPE = 'PACKAGE BODY'") > 0;
        }

        public bool IsPackageValid()
        {
            return IsPackageExists() &&
                Count("SELECT COUNT(*) FROM USER_OBJECTS WHERE OBJECT_NAME = 'QUEST_BMF_CAPTURE' AND OBJECT_TYPE IN ('PACKAGE', 'PACKAGE BODY') AND STATUS <> 'VALID'") == 0;
        }

        /// <summary>
        /// The repository rows of this user's capture: PARAM_NAME -> ProjectState.
        /// </summary>
        public Hashtable GetProjectStatus()
        {
            return ReadProjectStatus(ProjectTable);
        }

        /// <summary>
        /// The repository rows of the capture running on the server, whoever runs it (through the public synonym).
        /// </summary>
        public Hashtable GetCapturingProjStatus()
        {
            return ReadProjectStatus(ProjectSynonym);
        }

        private Hashtable ReadProjectStatus(string source)
        {
            // Only rows with PARAM_NUM up to 3 are read.
            string sql = "SELECT PARAM_NAME, PARAM_NUM, PARAM_1, PARAM_2, PARAM_3 FROM " + source + " WHERE PARAM_NUM <= 3";
            Hashtable status = new Hashtable();
            lock (LockedObject)
            {
                IDataReader rdr = ExecuteReader(ref sql);
                while (rdr.Read())
                {
                    // For a duplicate PARAM_NAME the first row read is kept.
                    if (!status.ContainsKey(rdr["PARAM_NAME"].ToString()))
                    {
                        status.Add(
                            rdr["PARAM_NAME"].ToString(),
                            new ProjectState(
                                Convert.ToInt32(rdr["PARAM_NUM"]),
                                rdr["PARAM_1"] == DBNull.Value ? "" : rdr["PARAM_1"].ToString(),
                                rdr["PARAM_2"] == DBNull.Value ? 0 : Convert.ToInt32(rdr["PARAM_2"]),
                                rdr["PARAM_3"] != DBNull.Value ? (DateTime)rdr["PARAM_3"] : new DateTime()
                                ));
                    }
                }
                rdr.Close();
            }
            return status;
        }

        /// <summary>
        /// True once the export of the capture has ended (its stop time is recorded or its status is COMPLETED).
        /// </summary>
        public bool ExportWasProcessed()
        {
            return Count("SELECT COUNT(*) FROM " + ProjectTable + " WHERE (PARAM_NAME = 'EXPORT_STOP_REAL_TIME' AND PARAM_3 IS NOT NULL) OR (PARAM_NAME = 'STATUS_EXPORT' AND PARAM_1 = 'COMPLETED')") > 0;
        }

        /// <summary>
        /// A v9 export (exp) or Data Pump (10g and later) session of this user that still runs: its SID and SERIAL#.
        /// </summary>
        public bool IsExportInProgressAlready(out int sid, out int serial)
        {
            // Both out values stay 0 when no session is found.
            sid = serial = 0;
            string sql = "SELECT SID, SERIAL# FROM V$SESSION WHERE USERNAME = USER AND (UPPER(PROGRAM) LIKE 'EXP%'" +
                (OracleVersion < new OracleVersion(10, 0) ? ")" : " OR SADDR IN (SELECT SADDR FROM DBA_DATAPUMP_SESSIONS))");
            IDataReader reader = ExecuteReader(ref sql);
            try
            {
                if (!reader.Read())
                    return false;
                sid = Convert.ToInt32(reader["SID"]);
                serial = Convert.ToInt32(reader["SERIAL#"]);
                return true;
            }
            finally
            {
                reader.Close();
            }
        }
        #endregion

        #region Capture control
        public void StartCapture()
        {
            CallProcedure("QUEST_BMF_CAPTURE.CAPTURE_SUBMIT");
        }

        public void StopCapture()
        {
            CallProcedure("QUEST_BMF_CAPTURE.CAPTURE_STOP");
        }

        /// <summary>
        /// Stops the capture now and cleans up its server objects (run from a worker thread: failures go to the log).
        /// An FGA capture keeps its audit rows until its XML files are written, so it is not cleaned up here.
        /// </summary>
        public void StopCaptureImmediate(bool useFGA)
        {
            try
            {
                List<OracleCommand> commands = new List<OracleCommand>();
                commands.Add(new OracleCommand("QUEST_BMF_CAPTURE.CAPTURE_STOP"));
                // Leaving out POST_CLEANUP for FGA keeps the audit rows for the XML files.
                if (!useFGA)
                    commands.Add(new OracleCommand("QUEST_BMF_CAPTURE.POST_CLEANUP"));
                foreach (OracleCommand command in commands)
                    command.CommandType = CommandType.StoredProcedure;
                // A failure of CAPTURE_STOP also skips POST_CLEANUP; failures are logged, not
                // thrown.
                ExecuteCommands(commands);
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
            }
        }

        /// <summary>
        /// Drops the scheduler job that would start a scheduled capture later (Mouse.Scripts.DBMS_SCHEDULER_JOB.SQL), if it is still there.
        /// </summary>
        public void DropJob()
        {
            lock (LockedObject)
            {
                // Checked first so that a job that is already gone does not raise an error.
                if (Count("SELECT COUNT(*) FROM USER_SCHEDULER_JOBS WHERE JOB_NAME = '" + StartJob + "'") > 0)
                {
                    string sql = "BEGIN DBMS_SCHEDULER.DROP_JOB(JOB_NAME => '" + StartJob + "', FORCE => TRUE); END;";
                    ExecuteNonQuery(ref sql);
                }
            }
        }

        /// <summary>
        /// Asks the server to stop writing the XML files of an FGA capture.
        /// </summary>
        public void CancelCreateXmlFile()
        {
            // Updates nothing when the CANCEL_CREATE_XML row is absent.
            string sql = "UPDATE " + ProjectTable + " SET PARAM_1 = 'YES' WHERE PARAM_NAME = 'CANCEL_CREATE_XML'";
            ExecuteNonQuery(ref sql);
        }

        /// <summary>
        /// Moves the FGA audit trail (SYS.FGA_LOG$) into the tablespace chosen for the FGA capture.
        /// </summary>
        public void ChangeTabSpace(string tabSpace)
        {
            // A null or empty name leaves the audit trail where it is.
            if (string.IsNullOrEmpty(tabSpace))
                return;
            string sql = "ALTER TABLE SYS.FGA_LOG$ MOVE TABLESPACE " + tabSpace;
            ExecuteNonQuery(ref sql);
        }
        #endregion

        #region Server facts
        /// <summary>
        /// The server release, e.g. 11.2.0.4.0 (PRODUCT_COMPONENT_VERSION: readable without dictionary privileges).
        /// </summary>
        public string GetCurrentOracleVersion()
        {
            string sql = "SELECT VERSION FROM PRODUCT_COMPONENT_VERSION WHERE PRODUCT LIKE 'Oracle%'";
            return Convert.ToString(ExecuteScalar(ref sql));
        }

        private OracleVersion OracleVersion
        {
            // Every read queries the server.
            get { return new OracleVersion(PLExt.GetVersion(GetCurrentOracleVersion())); }
        }

        /// <summary>
        /// True below the supported patch set of the release: 9.2.0.7, 10.1.0.4, 10.2.0.4, 11.1.0.6, 11.2.0.1.
        /// </summary>
        public bool OracleVersionFailed()
        {
            OracleVersion version = OracleVersion;
            OracleVersion[] minimums = { new OracleVersion(9, 2, 0, 7), new OracleVersion(10, 1, 0, 4), new OracleVersion(10, 2, 0, 4), new OracleVersion(11, 1, 0, 6), new OracleVersion(11, 2, 0, 1) };
            if (version < minimums[0])
                return true;
            foreach (OracleVersion minimum in minimums)
                if (version.Major == minimum.Major && version.Minor == minimum.Minor)
                    return version < minimum;
            return false;
        }

        /// <summary>
        /// The v9 capture package (export with exp through DBMS_JAVA) is the one deployed on servers before 10g.
        /// </summary>
        public bool IsVersion9Server()
        {
            return OracleVersion < new OracleVersion(10, 0);
        }

        public bool IsJVMExists()
        {
            return Count("SELECT COUNT(*) FROM ALL_OBJECTS WHERE OWNER = 'SYS' AND OBJECT_NAME = 'java/lang/Object' AND OBJECT_TYPE = 'JAVA CLASS'") > 0;
        }

        public bool IsDBMS_JAVAExists()
        {
            return Count("SELECT COUNT(*) FROM ALL_OBJECTS WHERE OWNER = 'SYS' AND OBJECT_NAME = 'DBMS_JAVA' AND OBJECT_TYPE = 'PACKAGE'") > 0;
        }

        public bool IsCluster()
        {
            return Count("SELECT COUNT(*) FROM V$PARAMETER WHERE NAME = 'cluster_database' AND UPPER(VALUE) = 'TRUE'") > 0;
        }

        /// <summary>
        /// True when connected to a pluggable database of a 12c+ container database (V$DATABASE.CDB does not exist before 12c);
        /// false while not connected.
        /// </summary>
        public bool IsPluggableDatabase()
        {
            // While not connected this returns false without a query; before 12 the CDB column
            // does not exist.
            if (IsConnectionClosed() || OracleVersion.Major < 12)
                return false;
            try
            {
                return Count("SELECT COUNT(*) FROM V$DATABASE WHERE CDB = 'YES' AND SYS_CONTEXT('USERENV', 'CON_NAME') <> 'CDB$ROOT'") > 0;
            }
            catch (OracleException ex)
            {
                // ORA-00904 (invalid identifier), for a missing CDB column, means "not pluggable";
                // any other error is rethrown.
                if (ex.Code != 904)
                    throw;
                return false;
            }
        }

        /// <summary>
        /// The server's diagnostic destination (user_dump_dest before 11g): the trace folder to restore after a PDB capture.
        /// </summary>
        public string GetDefaultTraceFolder()
        {
            // MAX(DECODE(...)) turns the two rows into columns; NVL takes diagnostic_dest when it
            // is set and user_dump_dest otherwise.
            string sql = "SELECT NVL(MAX(DECODE(NAME, 'diagnostic_dest', VALUE)), MAX(DECODE(NAME, 'user_dump_dest', VALUE))) FROM V$PARAMETER " +
                "WHERE NAME IN ('diagnostic_dest', 'user_dump_dest')";
            return Convert.ToString(ExecuteScalar(ref sql));
        }

        /// <summary>
        /// ORACLE_HOME of the server instance.
        /// </summary>
        public string GetHome()
        {
            OracleCommand command = new OracleCommand("BEGIN SYS.DBMS_SYSTEM.GET_ENV('ORACLE_HOME', :home); END;");
            // An output buffer of 512 characters for the path.
            OracleParameter home = new OracleParameter("home", OracleDbType.VarChar, 512);
            home.Direction = ParameterDirection.Output;
            command.Parameters.Add(home);
            ExecuteCommand(command);
            return Convert.ToString(home.Value);
        }

        public DateTime? GetCurrentServerTime()
        {
            try
            {
                string sql = "SELECT SYSDATE FROM DUAL";
                // Failures are logged and give null.
                return Convert.ToDateTime(ExecuteScalar(ref sql));
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
                return null;
            }
        }

        public bool IsUnix()
        {
            string sql = OracleVersion < new OracleVersion(10, 0) ? "SELECT BANNER FROM V$VERSION WHERE BANNER LIKE 'TNS%'" : "SELECT PLATFORM_NAME FROM V$DATABASE";
            // Anything whose platform name or TNS banner lacks "Windows" counts as Unix.
            return Convert.ToString(ExecuteScalar(ref sql)).IndexOf("Windows", StringComparison.OrdinalIgnoreCase) < 0;
        }

        /// <summary>
        /// Whether the server can write into dir (UTL_FILE through a temporary directory object); showMessage tells the user the result.
        /// </summary>
        public bool IsDirExist_UTL_FILE(string dir, bool showMessage)
        {
            Exception failure = null;
            lock (LockedObject)
            {
                try
                {
                    // Quotes are doubled so that a path containing an apostrophe stays inside the
                    // literal; an existing directory object of this name is replaced.
                    string sql = "CREATE OR REPLACE DIRECTORY " + TestDirectory + " AS '" + (dir ?? "").Replace("'", "''") + "'";
                    ExecuteNonQuery(ref sql);
                    try
                    {
                        // Creating and then removing a test file shows that the server can write
                        // there.
                        sql = "DECLARE v_file UTL_FILE.FILE_TYPE; BEGIN v_file := UTL_FILE.FOPEN('" + TestDirectory + "', 'quest_bmf_test.tmp', 'w'); " +
                            "UTL_FILE.FCLOSE(v_file); UTL_FILE.FREMOVE('" + TestDirectory + "', 'quest_bmf_test.tmp'); END;";
                        ExecuteNonQuery(ref sql);
                    }
                    finally
                    {
                        // Dropped even when the write test failed; a failing drop is also caught
                        // and counts as "not accessible".
                        sql = "DROP DIRECTORY " + TestDirectory;
                        ExecuteNonQuery(ref sql);
                    }
                }
                catch (Exception ex)
                {
                    failure = ex;
                    PLHelper.HandleException(this, ex, ExceptionInd.Log);
                }
            }
            // The message is shown after the lock has been released.
            if (showMessage)
                XtraMessageBox.Show(failure == null ? "The directory \"" + dir + "\" is accessible on the server." : "The directory \"" + dir + "\" is not accessible on the server." + Environment.NewLine + failure.Message,
                    "Server directory", MessageBoxButtons.OK, failure == null ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            return failure == null;
        }

        /// <summary>
        /// Whether STATSPACK is installed (PERFSTAT.STATSPACK).
        /// </summary>
        public bool IsStatspackInstalled()
        {
            return Count("SELECT COUNT(*) FROM DBA_OBJECTS WHERE OWNER = 'PERFSTAT' AND OBJECT_NAME = 'STATSPACK' AND OBJECT_TYPE = 'PACKAGE BODY' AND STATUS = 'VALID'") > 0;
        }

        /// <summary>
        /// Whether PERFSTAT can log on to this server with the given password.
        /// </summary>
        public bool IsPerfstatLoginPassed(IWin32Window owner, string perfstatPwd)
        {
            MouseConnection perfstat = new MouseConnection();
            // Same server parameters, but logged on as PERFSTAT with the Normal role.
            perfstat.ConnInfo = (ConnectParams)mConnInfo.Clone();
            perfstat.ConnInfo.Login = "PERFSTAT";
            perfstat.ConnInfo.Password = perfstatPwd;
            perfstat.ConnInfo.ConnectAs = ConnectTypeInd.Normal;
            try
            {
                // Opens through Connection, not Connect, so GlobalConnection is left as it was.
                perfstat.Connection.Open();
                return true;
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(owner, ex, ExceptionInd.Log);
                return false;
            }
            finally
            {
                // Closed whether or not the logon succeeded.
                perfstat.Disconnect();
            }
        }
        #endregion
    }
}
