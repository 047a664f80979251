/*
 * Checks which Oracle privileges a connection holds, lists them in a grid with the missing ones
 * highlighted, and builds a script of GRANT statements and PL/SQL blocks for whatever is missing.
 * Setting Connection stores the checked connection and prepares a separate grantor connection from
 * a clone of its connection parameters. CheckPrivileges or InitialCheckPrivileges then runs a
 * Permission verification, binds the resulting list to the grid and fills the read-only memo
 * through GetRequiredScript. The Apply button runs that memo text on the grantor connection; on
 * most failures it asks for a different grantor through FormConnectSYSDBA and retries. Each
 * attempt ends with a new check, so the grid and script show only what is still missing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using Mouse.Properties;
using System.Text.RegularExpressions;

namespace Mouse
{
    public partial class FormPrivileges : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rows from the most recent verification. It starts empty so the grid and
        /// GetRequiredScript have a list to use before any check runs, and each successful check
        /// replaces it rather than merging into it.
        /// </summary>
        private List<PrivilegeItem> mPrivileges = new List<PrivilegeItem>(); 
        /// <summary>
        /// The connection being checked. Its login, through GetGrantee, is the grantee in every
        /// generated statement.
        /// </summary>
        private MouseConnection mOriginalConnection;
        /// <summary>
        /// Connection used to run the grant script. DoPrepareConnection creates it once, and
        /// FormConnectSYSDBA can change its login without touching the original session.
        /// </summary>
        private MouseConnection mGrantorConnection;
        /// <summary>
        /// Result of the last verification. IsDefaultRoleRequired and AddMouseDefaults look up each
        /// privilege's requested group here, so a check must have produced an instance before the
        /// script is built. If the constructor throws, the previous instance stays. If
        /// StartVerification throws, the new instance is kept and its list is still read.
        /// </summary>
        private Permission mPermission;
        /// <summary>
        /// Passed to every new Permission, so a change takes effect only at the next check.
        /// </summary>
        private bool useFGA = false;

        public FormPrivileges()
        {
            InitializeComponent();
        }

        public bool UseFGA
        {
            get { return useFGA; }
            set { useFGA = value; }
        }

        public MouseConnection Connection
        {
            get { return mOriginalConnection; }
            // Setting the connection also prepares the grantor connection. A non-null value is
            // expected on the first set, because DoPrepareConnection reads its ConnInfo. A later
            // set keeps the grantor created the first time.
            set 
            {
                mOriginalConnection = value;
                DoPrepareConnection();
            }
        }

        /// <summary>
        /// Re-runs the verification, rebinds the grid and regenerates the script. Errors are only
        /// logged, so the form still shows the list from the last instance that was obtained.
        /// Called again after every apply attempt.
        /// </summary>
        public void CheckPrivileges()
        {
            if (Connection != null)
            {
                try
                {
                    mPermission = new Permission(Connection, useFGA);
                    mPermission.StartVerification();
                }
                catch (Exception ex)
                {
                    PLHelper.HandleException(this, ex, ExceptionInd.Log);
                }
                
                if (mPermission != null)
                {
                    mPrivileges = mPermission.GetPrivilegeList();
                }

                // The list may be the same instance as before, so RefreshDataSource below makes
                // the grid redraw the changed rows.
                gcPrivileges.DataSource = mPrivileges;
                mePrivScript.Text = GetRequiredScript();
                gcPrivileges.RefreshDataSource();
            }

            // The grantor's login is shown unless there is no grantor or it has no login yet.
            // Example: before any grantor is chosen the grantor holds a clone of the original
            // parameters, so the original's login is shown.
            MouseConnection mc = (mGrantorConnection == null || mGrantorConnection.ConnInfo.Login == null) ? mOriginalConnection : mGrantorConnection;
            if (mc != null)
                beUser.Text = mc.ConnInfo.Login.ToUpper();
            CheckValidation();
        }

        /// <summary>
        /// Same check as CheckPrivileges, but it shows "SYS" as the grantor. Only the text box
        /// changes. Apply still runs on mGrantorConnection whatever the box says.
        /// </summary>
        public void InitialCheckPrivileges()
        {
            if (Connection != null)
            {
                try
                {
                    mPermission = new Permission(Connection, useFGA);
                    mPermission.StartVerification();
                }
                catch (Exception ex)
                {
                    PLHelper.HandleException(this, ex, ExceptionInd.Log);
                }

                if (mPermission != null)
                {
                    mPrivileges = mPermission.GetPrivilegeList();
                }

                gcPrivileges.DataSource = mPrivileges;
                mePrivScript.Text = GetRequiredScript();
                gcPrivileges.RefreshDataSource();
            }

            beUser.Text = "SYS";
            CheckValidation();
        }

        private void CheckValidation()
        {
            // Apply is enabled only when there is something to run and a grantor name is shown.
            // The script is empty when every privilege is current and no default-role block was
            // produced.
            btnStart.Enabled = (!String.IsNullOrEmpty(mePrivScript.Text) && !String.IsNullOrEmpty(beUser.Text));
        }

        /// <summary>
        /// creates one syntax per grant
        /// </summary>
        public string GetRequiredScript()
        {
            // Emits statements in list order, one case per missing privilege name. A name that
            // matches no case adds nothing, so new privileges need a case here to appear in the
            // script.
            StringBuilder buffer = new StringBuilder();

            foreach (PrivilegeItem item in mPrivileges)
            {
                // Privileges the user already has produce no output.
                if (!item.Current)
                {
                    switch (item.Privilege)
                    {
                        case "CREATE PROCEDURE":
                            buffer.AppendLine(String.Format(@"GRANT CREATE PROCEDURE TO {0};", GetGrantee()));
                            break;
                        case "CREATE TABLE":
                            buffer.AppendLine(String.Format(@"GRANT CREATE TABLE TO {0};", GetGrantee()));
                            break;
                        case "CREATE ANY TABLE":
                            buffer.AppendLine(String.Format(@"GRANT CREATE ANY TABLE TO {0};", GetGrantee()));
                            break;
                        case "CREATE SESSION":
                            buffer.AppendLine(String.Format(@"GRANT CREATE SESSION TO {0};", GetGrantee()));
                            break;
                        case "DROP ANY DIRECTORY":
                            buffer.AppendLine(String.Format(@"GRANT DROP ANY DIRECTORY TO {0};", GetGrantee()));
                            break;
                        case "DROP ANY TRIGGER":
                            buffer.AppendLine(String.Format(@"GRANT DROP ANY TRIGGER TO {0};", GetGrantee()));
                            break;
                        case "CREATE ANY DIRECTORY":
                            buffer.AppendLine(String.Format(@"GRANT CREATE ANY DIRECTORY TO {0};", GetGrantee()));
                            break;
                        case "CREATE ANY JOB":
                            buffer.AppendLine(String.Format(@"GRANT CREATE ANY JOB TO {0};", GetGrantee()));
                            break;
                        case "CREATE EXTERNAL JOB":
                            buffer.AppendLine(String.Format(@"GRANT CREATE EXTERNAL JOB TO {0};", GetGrantee()));
                            break;
                        case "UNLIMITED TABLESPACE":
                            buffer.AppendLine(String.Format(@"GRANT UNLIMITED TABLESPACE TO {0};", GetGrantee()));
                            break;
                        case ("SELECT ANY DICTIONARY"):
                            buffer.AppendLine(String.Format("GRANT SELECT ANY DICTIONARY TO {0};", GetGrantee()));
                            break;
                        case ("SELECT ANY TABLE"):
                            buffer.AppendLine(String.Format("GRANT SELECT ANY TABLE TO {0};", GetGrantee()));
                            break;
                        case ("ALTER SESSION"):
                            buffer.AppendLine(String.Format("GRANT ALTER SESSION TO {0};", GetGrantee()));
                            break;
                        case ("ADMINISTER DATABASE TRIGGER"):
                            buffer.AppendLine(String.Format("GRANT ADMINISTER DATABASE TRIGGER TO {0};", GetGrantee()));
                            break;
                        case ("EXECUTE ANY PROCEDURE"):
                            buffer.AppendLine(String.Format("GRANT EXECUTE ANY PROCEDURE TO {0};", GetGrantee()));
                            break;
                        case ("ALTER SYSTEM"):
                            buffer.AppendLine(String.Format("GRANT ALTER SYSTEM TO {0};", GetGrantee()));
                            break;
                        case ("EXPORT FULL DATABASE"):
                            buffer.AppendLine(String.Format("GRANT EXPORT FULL DATABASE TO {0};", GetGrantee()));
                            break;
                        case ("IMPORT FULL DATABASE"):
                            buffer.AppendLine(String.Format("GRANT IMPORT FULL DATABASE TO {0};", GetGrantee()));
                            break;
                        case ("CREATE TRIGGER"):
                            buffer.AppendLine(String.Format("GRANT CREATE TRIGGER TO {0};", GetGrantee()));
                            break;
                        case ("DATAPUMP_EXP_FULL_DATABASE"):
                            buffer.AppendLine(String.Format("GRANT DATAPUMP_EXP_FULL_DATABASE TO {0};", GetGrantee()));
                            break;
                        case ("EXP_FULL_DATABASE"):
                            buffer.AppendLine(String.Format("GRANT EXP_FULL_DATABASE TO {0};", GetGrantee()));
                            break;
                        case ("IMP_FULL_DATABASE"):
                            buffer.AppendLine(String.Format("GRANT IMP_FULL_DATABASE TO {0};", GetGrantee()));
                            break;
                        // DBA and the three SYS package grants below are preceded by script
                        // comment lines that tell the user DBA rights are needed to apply them.
                        case ("DBA"):
                            buffer.AppendLine(String.Format("--Use DBA privilege to apply this grant"));
                            buffer.AppendLine(String.Format("--This grant required to process Full Export on Oracle V9"));
                            buffer.AppendLine(String.Format("GRANT DBA TO {0};", GetGrantee()));
                            break;
                        // These three emit PL/SQL blocks rather than plain GRANTs. Each starts on
                        // a new line with "/" directly before DECLARE, and the readFileDescriptor
                        // block also ends with a "/" line. Splitting these into commands is left
                        // to GetCommandList on the executing connection.
                        case "DBMS_JAVA.GRANT_PERMISSION: <<ALL FILES>>":
                            buffer.AppendLine(String.Format("\r\n/DECLARE BEGIN SYS.DBMS_JAVA.GRANT_PERMISSION( '{0}','SYS:java.io.FilePermission', '<<ALL FILES>>', 'execute'); END;", GetGrantee()));
                            break;
                        case "DBMS_JAVA.GRANT_PERMISSION: writeFileDescriptor":
                            buffer.AppendLine(String.Format("\r\n/DECLARE BEGIN SYS.DBMS_JAVA.GRANT_PERMISSION( '{0}','SYS:java.lang.RuntimePermission','writeFileDescriptor','*' ); END;", GetGrantee()));
                            break;
                        case "DBMS_JAVA.GRANT_PERMISSION: readFileDescriptor":
                            buffer.AppendLine(String.Format("\r\n/DECLARE BEGIN SYS.DBMS_JAVA.GRANT_PERMISSION( '{0}','SYS:java.lang.RuntimePermission','readFileDescriptor','*' ); END;\r\n/", GetGrantee()));
                            break;
                        case "DBMS_SYSTEM":
                            buffer.AppendLine(String.Format("--Use DBA privilege to apply this grant"));
                            buffer.AppendLine(String.Format("GRANT EXECUTE ON SYS.DBMS_SYSTEM TO {0};", GetGrantee()));
                            break;
                        case "DBMS_WORKLOAD_REPOSITORY":
                            buffer.AppendLine(String.Format("--Use DBA privilege to apply this grant"));
                            buffer.AppendLine(String.Format("GRANT EXECUTE ON SYS.DBMS_WORKLOAD_REPOSITORY TO {0};", GetGrantee()));
                            break;
                        case ("UTL_FILE"):
                            buffer.AppendLine(String.Format("--Use DBA privilege to apply this grant"));
                            buffer.AppendLine(String.Format("GRANT EXECUTE ON SYS.UTL_FILE TO {0};", GetGrantee()));
                            break;
                        case "DBMS_FGA":
                            buffer.AppendLine(String.Format("GRANT EXECUTE ON SYS.DBMS_FGA TO {0};", GetGrantee()));
                            break;
                        case "DBMS_CRYPTO":
                            buffer.AppendLine(String.Format("GRANT EXECUTE ON SYS.DBMS_CRYPTO TO {0};", GetGrantee()));
                            break;
                        case "DBMS_SHARED_POOL":
                            buffer.AppendLine(String.Format("GRANT EXECUTE ON SYS.DBMS_SHARED_POOL TO {0};", GetGrantee()));
                            break;
                        case "MERGE ANY VIEW":
                            buffer.AppendLine(String.Format("GRANT MERGE ANY VIEW TO {0};", GetGrantee()));
                            break;
                        case "CREATE PUBLIC SYNONYM":
                            buffer.AppendLine(String.Format("GRANT CREATE PUBLIC SYNONYM TO {0};", GetGrantee()));
                            break;
                        case "DROP PUBLIC SYNONYM":
                            buffer.AppendLine(String.Format("GRANT DROP PUBLIC SYNONYM TO {0};", GetGrantee()));
                            break;
                        case "ADVISOR":
                            buffer.AppendLine(String.Format("GRANT ADVISOR TO {0};", GetGrantee()));
                            break;
                        // Grants all object privileges on the SYS.FGA_LOG$ table, unlike the
                        // system-privilege cases above.
                        case ("FGA_LOG$"):
                            buffer.AppendLine(String.Format("GRANT ALL ON SYS.FGA_LOG$ TO {0};", GetGrantee()));
                            break;
                    }
                }
            }

            // The default-role block is added after all the GRANTs, so the roles are granted
            // before the block makes them default.
            if (IsDefaultRoleRequired())
            {
                buffer.AppendLine(GetDefaultRoleScript());
            }

            return buffer.ToString();
        }

        /// <summary>
        /// True when at least one missing privilege belongs to the DBA_ROLE_PRIVS_DEFAULT group.
        /// mPermission.Permissions must hold an entry for every name in the list.
        /// </summary>
        private bool IsDefaultRoleRequired()
        {
            foreach (var item in mPrivileges)
            {
                if (!item.Current && mPermission.Permissions[item.Privilege].RequestedGroup == PermissionGroup.DBA_ROLE_PRIVS_DEFAULT)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds one PL/SQL block that sets the grantee's default roles. The list is the current
        /// default roles plus the roles named by default-role privileges, so roles that are already
        /// default stay default. On any error it shows a message and returns an empty string, and
        /// the script then ends without the block.
        /// </summary>
        private string GetDefaultRoleScript()
        {
            // Runs on the original connection, so it lists the default roles of that session's
            // user.
            var query = @"SELECT GRANTED_ROLE FROM USER_ROLE_PRIVS WHERE DEFAULT_ROLE = 'YES'";
            string result = "";
            var roles = new List<string>();

            IDataReader reader = null;
            try
            {
                reader = Connection.ExecuteReader(ref query, null);
                while (reader.Read())
                {
                    roles.Add(reader["GRANTED_ROLE"].ToString());
                }

                AddMouseDefaults(roles);
                OracleVersion ver = new OracleVersion(PLExt.GetVersion(Connection.GetCurrentOracleVersion()));
                StringBuilder queryBuilder = new StringBuilder();
                queryBuilder.Append("DECLARE v_ver NUMBER;\r\n");
                queryBuilder.Append("        v_container NUMBER;\r\n");
                queryBuilder.Append("        v_sql VARCHAR2(4000); \r\n");
                queryBuilder.Append("BEGIN \r\n");
                // {0} is filled with the ALTER USER statement inside a single-quoted PL/SQL
                // literal, and {1} with the major server version.
                queryBuilder.Append(" v_sql := '{0}';\r\n");
                queryBuilder.Append(" v_ver := {1}; \r\n");
                queryBuilder.Append(" IF v_ver >= 12 THEN \r\n");
                // Doubled quotes escape the literal inside EXECUTE IMMEDIATE. On version 12 and
                // later the block asks V$DATABASE whether it is a container database and adds
                // CONTAINER = CURRENT only in that case.
                queryBuilder.Append("   EXECUTE IMMEDIATE 'SELECT DECODE(CDB, ''YES'', 1, 0) FROM V$DATABASE' INTO v_container; \r\n");
                queryBuilder.Append("   IF v_container = 1 THEN \r\n");
                queryBuilder.Append("     v_sql := v_sql || ' CONTAINER = CURRENT'; \r\n");
                queryBuilder.Append("   END IF;\r\n");
                queryBuilder.Append(" END IF;\r\n");
                queryBuilder.Append(" EXECUTE IMMEDIATE v_sql;\r\n");
                queryBuilder.Append("END;");
                string queryExec = string.Format("ALTER USER {0} DEFAULT ROLE {1}", GetGrantee(), GetRoles(roles));
                // Worked example: with major version 19, grantee APPUSER and roles CONNECT and
                // RESOURCE, v_sql starts as 'ALTER USER APPUSER DEFAULT ROLE CONNECT, RESOURCE'.
                // On a container database it becomes that text plus ' CONTAINER = CURRENT'.
                result = string.Format(queryBuilder.ToString(), queryExec, ver.Major);
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return result;
        }

        /// <summary>
        /// Adds the role named in each default-role privilege, whether or not that privilege is
        /// current, so the role stays in the default list. The lookbehind keeps the text after
        /// "DEFAULT ROLE ". For example, "DEFAULT ROLE SELECT_CATALOG_ROLE" yields
        /// SELECT_CATALOG_ROLE. Contains is case-sensitive and prevents exact duplicates.
        /// </summary>
        private void AddMouseDefaults(List<string> roles)
        {
            foreach (var item in mPrivileges)
            {
                if (mPermission.Permissions[item.Privilege].RequestedGroup == PermissionGroup.DBA_ROLE_PRIVS_DEFAULT)
                {
                    string role = Regex.Match(item.Privilege, @"(?<=DEFAULT ROLE )(?<name>.+)").Value;
                    if (!roles.Contains(role))
                    {
                        roles.Add(role);
                    }
                }
            }
        }

        /// <summary>
        /// Joins the names with ", " and trims the trailing separator. For example, CONNECT and
        /// RESOURCE become "CONNECT, RESOURCE", and an empty list gives an empty string.
        /// </summary>
        private string GetRoles(IEnumerable<string> roles)
        {
            string rolesList = "";
            foreach (var role in roles)
            {
                rolesList += role + ", ";
            }
            return rolesList.TrimEnd(' ', ',');
        }

        /// <summary>
        /// The grantee always comes from the original connection, never the grantor. A SYSDBA
        /// session grants to SYS, and every other connect type uses the upper-cased login.
        /// </summary>
        private string GetGrantee()
        {
            switch ((Connection.ConnInfo).ConnectAs)
            {
                case ConnectTypeInd.Normal: 
                    return Connection.ConnInfo.Login.ToUpper();
                case ConnectTypeInd.SYSDBA: 
                    return "SYS";
                case ConnectTypeInd.SYSOPER: 
                    return Connection.ConnInfo.Login.ToUpper();
                default: 
                    return Connection.ConnInfo.Login.ToUpper();
            }
        }

        /// <summary>
        /// Runs for every painted cell. Rows for missing privileges get a MistyRose background, and
        /// the text is forced to black on all rows.
        /// </summary>
        private void gvPrivileges_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            PrivilegeItem item = (PrivilegeItem)gvPrivileges.GetRow(e.RowHandle);
            if (!item.Current)
            {
                e.Appearance.BackColor = Color.MistyRose;
            }
            e.Appearance.ForeColor = Color.Black;
        }

        /// <summary>
        /// Lets the user choose the grantor in advance. On confirmation only the grantor name and
        /// Apply state are refreshed. The script is not regenerated, because the grantee does not
        /// depend on the grantor.
        /// </summary>
        private void beUser_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (FormConnectSYSDBA.Exec(this, mGrantorConnection))
            {
                if (mGrantorConnection != null)
                {
                    beUser.Text = mGrantorConnection.ConnInfo.Login.ToUpper();
                    CheckValidation();
                }
            }
        }

        /// <summary>
        /// this method creates special MouseConnection that will be used for deploying only
        /// preparing such a connection allows check and change sysdba connectiont without affecting
        /// user session
        /// </summary>
        private void DoPrepareConnection()
        {
            // Runs only once per form. The parameters are cloned only when the original has a
            // login, so later edits in FormConnectSYSDBA change the copy, not the user's
            // connection. Without a login the grantor keeps the parameters of a new
            // MouseConnection.
            if (mGrantorConnection == null)
            {
                mGrantorConnection = new MouseConnection();
                if (!String.IsNullOrEmpty(mOriginalConnection.ConnInfo.Login))
                {
                    mGrantorConnection.ConnInfo = (ConnectParams)mOriginalConnection.ConnInfo.Clone();
                }
            }
        }

        /// <summary>
        /// Executes the memo text as a command list. A PLS-00201 error that mentions DBMS_JAVA is
        /// reported as a package installation problem. Any other error hands over to
        /// ApplyScriptAsGrantor, which asks for a grantor and retries. The check afterwards
        /// rebuilds the grid and script whatever the outcome.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(mePrivScript.Text))
            {
                // After Connection is set, the grantor normally exists, so the original is used
                // only if it was never prepared.
                MouseConnection connection = (mGrantorConnection == null) ? mOriginalConnection : mGrantorConnection;
                string source = mePrivScript.Text;
                try
                {
                    connection.ExecuteCommandScript(connection.GetCommandList(source));
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("PLS-00201") && ex.Message.Contains("DBMS_JAVA"))
                    {
                        XtraMessageBox.Show("Error granting privileges to the DBMS_JAVA package.\r\nPlease verify that the DBMS_JAVA package is correctly installed.\r\n\r\n" + ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        PLHelper.HandleException(this, ex, ExceptionInd.Log);
                    }
                    else
                    {
                        ApplyScriptAsGrantor();
                    }
                }
                CheckPrivileges();
            }
        }

        /// <summary>
        /// Asks for grantor credentials and runs the script once with them. It does not loop: for
        /// the two ORA codes treated as grantor problems it only asks the user to choose another
        /// grantor and press Apply again. Nothing runs and no re-check happens if the dialog is
        /// cancelled.
        /// </summary>
        public void ApplyScriptAsGrantor()
        {
            if (FormConnectSYSDBA.Exec(this, mGrantorConnection))
            {
                if (mGrantorConnection != null)
                {
                    beUser.Text = mGrantorConnection.ConnInfo.Login.ToUpper();
                    CheckValidation();

                    if (!String.IsNullOrEmpty(mePrivScript.Text))
                    {
                        MouseConnection connection = (mGrantorConnection == null) ? mOriginalConnection : mGrantorConnection;
                        string source = mePrivScript.Text;
                        try
                        {
                            connection.ExecuteCommandScript(connection.GetCommandList(source));
                        }
                        catch (Exception ex)
                        {
                            // ORA-01031 and ORA-29532 are treated as a grantor lacking rights. The
                            // DBMS_JAVA case matches the one in btnStart_Click, and any other
                            // error is shown and logged.
                            if (ex.Message.Contains("ORA-01031") || ex.Message.Contains("ORA-29532"))
                            {
                                XtraMessageBox.Show("Please, choose another grantor to apply grants.\r\n\r\n" + ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                PLHelper.HandleException(this, ex, ExceptionInd.Log);
                            }
                            else if (ex.Message.Contains("PLS-00201") && ex.Message.Contains("DBMS_JAVA"))
                            {
                                XtraMessageBox.Show("Error granting privileges to the DBMS_JAVA package.\r\nPlease verify that the DBMS_JAVA package is correctly installed.\r\n\r\n" + ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                PLHelper.HandleException(this, ex, ExceptionInd.Log);
                            }
                            else
                            {
                                PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
                            }
                        }

                        CheckPrivileges();
                    }
                }
            }
        }
    }
}
