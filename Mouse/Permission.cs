/*
 * Checks which Oracle system privileges, roles, SYS package grants and Java policy grants the
 * connected user holds, against a list of required items chosen by server version and the useFGA
 * flag. The constructor fixes the order: it reads the server version and the Java check, then
 * InitPermissions fills Permissions, then InitQueries builds one SQL query per PermissionGroup
 * from the names of that group. StartVerification runs each query and ORs that query's group into
 * CurrentGroup for every returned name that is a key in Permissions. IsVerificationPassed and
 * GetPrivilegeList then ask each item whether it passed for the server version.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace Mouse
{
    public class Permission
    {
        /// <summary>
        /// Runs the verification queries and supplies ConnectAs; the constructor calls into it
        /// directly, so it must not be null there.
        /// </summary>
        private MouseConnection mConnection;

        /// <summary>
        /// Filled once by InitQueries with one query per group; StartVerification iterates it.
        /// </summary>
        private Dictionary<PermissionGroup, string> m_Queries;
        /// <summary>
        /// Keyed by the exact text each query returns in its PRIVILEGE column, so a key must match
        /// the database's spelling for a grant to be recorded.
        /// </summary>
        private Dictionary<string, PermissionItem> m_Permissions;
        private List<PrivilegeItem> mPrivilegeList;

        /// <summary>
        /// True only when both connection checks in the constructor succeed; it adds the three Java
        /// policy items and the DBA_JAVA_POLICY query.
        /// </summary>
        private bool mCheckJavaPolicy;

        public Permission(MouseConnection connection, bool useFGA)
        {
            mConnection = connection;

            if (connection.IsVersion9Server() && connection.IsDBMS_JAVAExists())
            {
                mCheckJavaPolicy = true;
            }
            else
            {
                mCheckJavaPolicy = false;
            }

            // Must be set before InitPermissions and InitQueries, because both, and GetBaseQuery,
            // compare against it.
            ConnectionVersion = new OracleVersion(PLExt.GetVersion(connection.GetCurrentOracleVersion()));

            // InitPermissions has to run first: GetBaseQuery reads the m_Permissions field
            // directly, and that field stays null until CreateItem goes through the Permissions
            // getter.
            InitPermissions(useFGA);
            InitQueries(useFGA);
        }

        private OracleVersion ConnectionVersion { get; set; }

        /// <summary>
        /// Spliced unquoted into every query, so Oracle evaluates it as its USER function and each
        /// query filters on the current session's user.
        /// </summary>
        public string User
        {
            get
            {
                return "USER";
            }
        }

        /// <summary>
        /// Privileges list
        /// </summary>
        public List<PrivilegeItem> PrivilegeList
        {
            // Created on first read and recreated if null was assigned, so this getter never
            // returns null; the Permissions and Queries getters work the same way.
            get
            {
                if (mPrivilegeList == null)
                {
                    mPrivilegeList = new List<PrivilegeItem>();
                }
                return mPrivilegeList;
            }
            set
            {
                mPrivilegeList = value;
            }
        }

        /// <summary>
        /// Permissions that must be verified
        /// </summary>
        public Dictionary<string, PermissionItem> Permissions
        {
            get
            {
                if (m_Permissions == null)
                {
                    m_Permissions = new Dictionary<string, PermissionItem>();
                }
                return m_Permissions;
            }
            set
            {
                m_Permissions = value;
            }

        }

        /// <summary>
        /// Queries that must be executed
        /// </summary>
        public Dictionary<PermissionGroup, string> Queries
        {
            get
            {
                if (m_Queries == null)
                {
                    m_Queries = new Dictionary<PermissionGroup, string>();
                }
                return m_Queries;
            }
            set
            {
                m_Queries = value;
            }
        }

        /// <summary>
        /// Execute queries verify connection permissions to the database
        /// </summary>
        public void StartVerification()
        {
            // Each group's query runs in turn, and a name found by several queries collects all
            // their flags. For example, CREATE SESSION returned by both the DBA_SYS_PRIVS and
            // ROLE_SYS_PRIVS queries ends with both bits set.
            foreach (PermissionGroup group in Queries.Keys)
            {
                string query = Queries[group];
                IDataReader reader = mConnection.ExecuteReader(ref query, null);
                try
                {
                    while (reader.Read())
                    {
                        // Every query aliases its name column to PRIVILEGE, so this one read
                        // serves all groups.
                        string privilege = reader["PRIVILEGE"].ToString();

                        // Returned names that are not keys are ignored, and CurrentGroup is only
                        // ORed, so running this again adds flags but never clears earlier ones.
                        if (Permissions.ContainsKey(privilege))
                        {
                            Permissions[privilege].CurrentGroup |= group;
                        }
                    }
                }
                finally
                {
                    // Closed in finally so a failing read does not leave the reader open before
                    // the next group's query.
                    reader.Close();
                }
            }
            // For a SYSDBA connection, every item whose RequestedGroup has no flag outside
            // DBA_TAB_PRIVS gets that flag in CurrentGroup, whether or not its query returned it.
            foreach (string key in Permissions.Keys)
            {
                PermissionItem item = Permissions[key];
                if (mConnection != null
                    && mConnection.ConnInfo.ConnectAs == ConnectTypeInd.SYSDBA
                    &&
                    (item.RequestedGroup == (PermissionGroup.DBA_TAB_PRIVS & item.RequestedGroup))
                    )
                {
                    Permissions[key].CurrentGroup |= PermissionGroup.DBA_TAB_PRIVS;
                }
            }
        }

        /// <summary>
        /// Return result of verification
        /// </summary>
        /// <returns>True - success</returns>
        public bool IsVerificationPassed()
        {
            // Stops at the first item that fails IsPassed for the server version; an empty
            // Permissions dictionary passes.
            foreach (string key in Permissions.Keys)
            {
                if (Permissions[key].IsPassed(ConnectionVersion) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Clears and refills the same list instance that PrivilegeList exposes, one entry per
        /// permission with its IsPassed result, so a list obtained earlier changes with each call.
        /// </summary>
        public List<PrivilegeItem> GetPrivilegeList()
        {
            PrivilegeList.Clear();

            foreach (string key in Permissions.Keys)
            {
                PermissionItem item = Permissions[key];
                PrivilegeList.Add(new PrivilegeItem(key, item.IsPassed(ConnectionVersion)));
            }
            return PrivilegeList;
        }

        /// <summary>
        /// Each group is added once, and a second call would throw because Dictionary.Add rejects a
        /// duplicate key. The delete check for FGA_LOG$ needs server version 10.0.0 or later, and
        /// the Java policy query runs only when mCheckJavaPolicy is set.
        /// </summary>
        private void InitQueries(bool fga)
        {
            Queries.Add(PermissionGroup.DBA_SYS_PRIVS, GetQuery(PermissionGroup.DBA_SYS_PRIVS));
            Queries.Add(PermissionGroup.ROLE_SYS_PRIVS, GetQuery(PermissionGroup.ROLE_SYS_PRIVS));
            Queries.Add(PermissionGroup.DBA_ROLE_PRIVS, GetQuery(PermissionGroup.DBA_ROLE_PRIVS));
            Queries.Add(PermissionGroup.DBA_ROLE_PRIVS_DEFAULT, GetQuery(PermissionGroup.DBA_ROLE_PRIVS_DEFAULT));
            Queries.Add(PermissionGroup.DBA_TAB_PRIVS, GetQuery(PermissionGroup.DBA_TAB_PRIVS));
            if (ConnectionVersion >= new OracleVersion(10, 0, 0))
            {
                Queries.Add(PermissionGroup.DBA_TAB_DELETE_PRIVS, GetQuery(PermissionGroup.DBA_TAB_DELETE_PRIVS));
            }
            if (mCheckJavaPolicy)
            {
                Queries.Add(PermissionGroup.DBA_JAVA_POLICY, GetQuery(PermissionGroup.DBA_JAVA_POLICY));
            }
        }

        /// <summary>
        /// Builds the SQL for one group, with User as {0} and the quoted name list from
        /// GetBaseQuery as {1}; a group without a case gets an empty string.
        /// </summary>
        private string GetQuery(PermissionGroup group)
        {
            string query = "";

            switch (group)
            {
                case PermissionGroup.DBA_SYS_PRIVS:
                    query = string.Format("SELECT PRIVILEGE FROM DBA_SYS_PRIVS WHERE GRANTEE = {0} AND PRIVILEGE IN ({1})",
                        User, GetBaseQuery(group));
                    break;
                case PermissionGroup.DBA_ROLE_PRIVS:
                    query = string.Format("SELECT GRANTED_ROLE as PRIVILEGE FROM DBA_ROLE_PRIVS WHERE GRANTEE = {0}  AND GRANTED_ROLE IN ({1})",
                        User, GetBaseQuery(group));
                    break;
                // Prefixing 'DEFAULT ROLE ' in SQL makes the returned PRIVILEGE equal the
                // dictionary key, while GetBaseQuery strips that prefix for the IN list. For
                // example, the key "DEFAULT ROLE EXP_FULL_DATABASE" gives IN
                // ('EXP_FULL_DATABASE'), and the row comes back as "DEFAULT ROLE
                // EXP_FULL_DATABASE".
                case PermissionGroup.DBA_ROLE_PRIVS_DEFAULT:
                    query = string.Format("SELECT 'DEFAULT ROLE ' || GRANTED_ROLE as PRIVILEGE FROM DBA_ROLE_PRIVS WHERE GRANTEE = {0}  AND DEFAULT_ROLE = 'YES' AND GRANTED_ROLE IN ({1})",
                        User, GetBaseQuery(group));
                    break;
                // Returns the object name as PRIVILEGE, so keys such as DBMS_FGA or UTL_FILE match
                // EXECUTE grants on SYS objects made directly to the user.
                case PermissionGroup.DBA_TAB_PRIVS:
                    query = string.Format("SELECT TABLE_NAME AS PRIVILEGE FROM DBA_TAB_PRIVS WHERE GRANTEE = {0} AND PRIVILEGE = 'EXECUTE' AND OWNER = 'SYS' AND TABLE_NAME IN ({1})",
                        User, GetBaseQuery(group));
                    break;
                // Finds system privileges reached through the user's granted roles that are not
                // also granted directly; User fills both {0} places.
                case PermissionGroup.ROLE_SYS_PRIVS:
                    query = string.Format("SELECT DISTINCT PRIVILEGE FROM ROLE_SYS_PRIVS  WHERE ROLE IN (SELECT GRANTED_ROLE FROM DBA_ROLE_PRIVS WHERE GRANTEE = {0}) AND PRIVILEGE NOT IN (SELECT PRIVILEGE FROM DBA_SYS_PRIVS WHERE GRANTEE = {0})  AND PRIVILEGE IN ({1})",
                        User, GetBaseQuery(group));
                    break;
                // No name list is inserted here: the query matches fixed Java permission names and
                // actions, and the 'DBMS_JAVA.GRANT_PERMISSION: ' prefix makes each row equal one
                // of the Java policy keys.
                case PermissionGroup.DBA_JAVA_POLICY:
                    query = string.Format("SELECT DISTINCT 'DBMS_JAVA.GRANT_PERMISSION: ' || NAME AS PRIVILEGE" +
                        " FROM DBA_JAVA_POLICY " +
                        " WHERE KIND = 'GRANT' " +
                        "AND  GRANTEE = {0} " +
                        "AND TYPE_SCHEMA = 'SYS' " +
                        "AND " +
                        "(" +
                        "(NAME IN ('readFileDescriptor','writeFileDescriptor') AND (ACTION  = '*')) OR " +
                        "(NAME = '<<ALL FILES>>' AND (ACTION  = 'execute'))" +
                        ") " +
                        "AND ENABLED = 'ENABLED'"
                    , User);
                    break;
                // Looks for DELETE on SYS tables granted directly or through the session's roles;
                // the UNION needs the same name list twice, as {1} and {2}.
                case PermissionGroup.DBA_TAB_DELETE_PRIVS:
                    string sql;
                    sql = "SELECT TABLE_NAME AS PRIVILEGE FROM DBA_TAB_PRIVS WHERE GRANTEE = {0} AND PRIVILEGE = 'DELETE' AND OWNER = 'SYS' AND TABLE_NAME IN ({1}) ";
                    sql += "UNION SELECT TABLE_NAME PRIVILEGE FROM ROLE_TAB_PRIVS, USER_ROLE_PRIVS WHERE GRANTED_ROLE = ROLE AND OWNER = 'SYS' AND PRIVILEGE = 'DELETE' AND TABLE_NAME IN ({2}) ";
                    query = string.Format(sql, User, GetBaseQuery(group), GetBaseQuery(group));
                    break;
                case PermissionGroup.DBA_TAB_SELECT_PRIVS:
                    sql = "SELECT TABLE_NAME AS PRIVILEGE FROM DBA_TAB_PRIVS WHERE GRANTEE = {0} AND PRIVILEGE = 'SELECT' AND OWNER = 'SYS' AND TABLE_NAME IN ({1}) ";
                    sql += "UNION SELECT TABLE_NAME PRIVILEGE FROM ROLE_TAB_PRIVS, USER_ROLE_PRIVS WHERE GRANTED_ROLE = ROLE AND OWNER = 'SYS' AND PRIVILEGE = 'SELECT' AND TABLE_NAME IN ({2}) ";
                    query = string.Format(sql, User, GetBaseQuery(group), GetBaseQuery(group));
                    break;
                default:
                    break;
            }

            return query;
        }

        /// <summary>
        /// Turns the items that request this group and fit the server version into a quoted,
        /// comma-separated list. For example, CREATE SESSION and CREATE TABLE give "'CREATE
        /// SESSION', 'CREATE TABLE'" once TrimEnd drops the trailing ", ". With no match it returns
        /// "''", so the IN clause stays valid SQL and matches none of the names.
        /// </summary>
        private string GetBaseQuery(PermissionGroup group)
        {
            string query = "";

            if (group == PermissionGroup.DBA_ROLE_PRIVS_DEFAULT)
            {
                foreach (string key in m_Permissions.Keys)
                {
                    PermissionItem item = m_Permissions[key];
                    // An item qualifies when every bit of group is set in its RequestedGroup, so
                    // one requesting DBA_SYS_PRIVS | ROLE_SYS_PRIVS appears in both lists. The
                    // version range is inclusive at both ends.
                    if (
                           ((int)group == ((int)item.RequestedGroup & (int)group)) &&
                           (ConnectionVersion >= item.Version_From && ConnectionVersion <= item.Version_To)
                       )
                    {
                        // The lookbehind keeps only the text after "DEFAULT ROLE ", so the IN list
                        // holds bare role names.
                        query += "'" + Regex.Match(key, @"(?<=DEFAULT ROLE )(?<name>.+)") + "', ";
                    }
                }
            }
            else
            {
                foreach (string key in m_Permissions.Keys)
                {
                    PermissionItem item = m_Permissions[key];
                    if (
                           ((int)group == ((int)item.RequestedGroup & (int)group)) &&
                           (ConnectionVersion >= item.Version_From && ConnectionVersion <= item.Version_To)
                       )
                    {
                        query += "'" + key + "', ";
                    }
                }
            }
            if (string.IsNullOrEmpty(query) == false)
            {
                return query.TrimEnd(' ', ',');
            }
            else
            {
                return "''";
            }
        }

        /// <summary>
        /// Registers every required item with its inclusive version range and the group whose query
        /// checks it. With useFGA, DBMS_FGA, DBMS_SHARED_POOL, MERGE ANY VIEW and DBMS_CRYPTO are
        /// required; without it, the trigger, ALTER SESSION, ALTER SYSTEM and DBMS_SYSTEM items
        /// are. Names must be unique, since CreateItem throws on a repeat.
        /// </summary>
        private void InitPermissions(bool useFGA)
        {
            //v8+
            CreateItem("SELECT ANY DICTIONARY", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
            CreateItem("SELECT ANY TABLE", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
            CreateItem("CREATE ANY DIRECTORY", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
            CreateItem("DROP ANY DIRECTORY", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
            CreateItem("CREATE PUBLIC SYNONYM", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
            CreateItem("DROP PUBLIC SYNONYM", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);

            if (useFGA == true)
            {

                CreateItem("DBMS_FGA", new OracleVersion(10), new OracleVersion(25), PermissionGroup.DBA_TAB_PRIVS);

                CreateItem("DBMS_SHARED_POOL", new OracleVersion(10), new OracleVersion(25), PermissionGroup.DBA_TAB_PRIVS);

                CreateItem("MERGE ANY VIEW", new OracleVersion(10), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);

                CreateItem("DBMS_CRYPTO", new OracleVersion(10), new OracleVersion(25), PermissionGroup.DBA_TAB_PRIVS);
            }
            else
            {
                CreateItem("ALTER SESSION", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
                CreateItem("ALTER SYSTEM", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
                CreateItem("DROP ANY TRIGGER", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
                CreateItem("CREATE TRIGGER", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
                CreateItem("ADMINISTER DATABASE TRIGGER", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
                CreateItem("DBMS_SYSTEM", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_TAB_PRIVS);
            }

            CreateItem("FGA_LOG$", new OracleVersion(10), new OracleVersion(25), PermissionGroup.DBA_TAB_DELETE_PRIVS);

            CreateItem("EXECUTE ANY PROCEDURE", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
            CreateItem("CREATE ANY JOB", new OracleVersion(10, 2), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
            CreateItem("EXPORT FULL DATABASE", new OracleVersion(10, 2), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
            CreateItem("IMPORT FULL DATABASE", new OracleVersion(10, 2), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
            CreateItem("CREATE EXTERNAL JOB", new OracleVersion(10, 2), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);
            CreateItem("CREATE ANY TABLE", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);

            // These four are checked both as direct grants and through roles, so either query can
            // record them.
            CreateItem("CREATE SESSION", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS | PermissionGroup.ROLE_SYS_PRIVS);
            CreateItem("CREATE TABLE", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS | PermissionGroup.ROLE_SYS_PRIVS);
            CreateItem("CREATE PROCEDURE", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS | PermissionGroup.ROLE_SYS_PRIVS);
            CreateItem("UNLIMITED TABLESPACE", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS | PermissionGroup.ROLE_SYS_PRIVS);

            CreateItem("DATAPUMP_EXP_FULL_DATABASE", new OracleVersion(11), new OracleVersion(25), PermissionGroup.DBA_ROLE_PRIVS);

            CreateItem("EXP_FULL_DATABASE", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_ROLE_PRIVS);
            CreateItem("IMP_FULL_DATABASE", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_ROLE_PRIVS);

            // The DBA role and its default-role item are required only when the server is 9.2 or
            // older.
            if (ConnectionVersion <= new OracleVersion(9, 2))
            {
                CreateItem("DBA", new OracleVersion(8), new OracleVersion(10), PermissionGroup.DBA_ROLE_PRIVS);
            }

            CreateItem("DEFAULT ROLE EXP_FULL_DATABASE", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_ROLE_PRIVS_DEFAULT);
            CreateItem("DEFAULT ROLE IMP_FULL_DATABASE", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_ROLE_PRIVS_DEFAULT);

            if (ConnectionVersion <= new OracleVersion(9, 2))
            {
                CreateItem("DEFAULT ROLE DBA", new OracleVersion(8), new OracleVersion(10), PermissionGroup.DBA_ROLE_PRIVS_DEFAULT);
            }


            CreateItem("DBMS_WORKLOAD_REPOSITORY", new OracleVersion(10, 2), new OracleVersion(25), PermissionGroup.DBA_TAB_PRIVS);
            CreateItem("UTL_FILE", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_TAB_PRIVS);
            CreateItem("ADVISOR", new OracleVersion(10, 2), new OracleVersion(25), PermissionGroup.DBA_SYS_PRIVS);

            // The Java policy items exist only together with the DBA_JAVA_POLICY query, since both
            // depend on mCheckJavaPolicy.
            if (mCheckJavaPolicy)
            {
                //v8+
                CreateItem("DBMS_JAVA.GRANT_PERMISSION: <<ALL FILES>>", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_JAVA_POLICY);
                CreateItem("DBMS_JAVA.GRANT_PERMISSION: writeFileDescriptor", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_JAVA_POLICY);
                CreateItem("DBMS_JAVA.GRANT_PERMISSION: readFileDescriptor", new OracleVersion(8), new OracleVersion(25), PermissionGroup.DBA_JAVA_POLICY);
            }

        }

        /// <summary>
        /// Adds through the Permissions getter, which creates the dictionary on first use;
        /// Dictionary.Add throws on a duplicate name.
        /// </summary>
        private void CreateItem(string name, OracleVersion from, OracleVersion to, PermissionGroup group)
        {
            Permissions.Add(name, new PermissionItem(name, from, to, group));
        }
    }
}
