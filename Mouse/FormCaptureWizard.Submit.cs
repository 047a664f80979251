/*
 * Builds and runs the server-side setup for a capture from the wizard's controls. DoSubmitCapture
 * first checks the pump history and, on version 9 servers, whether an export is already running.
 * It then queues commands in order: a cleanup call, one parameter row per setting, the setup call,
 * export owners, an optional export script, trace owners, filters and a COMMIT, and runs them as
 * one batch. Afterwards it may write an export parameter file, switch a pluggable database's
 * diagnostic destination over a separate SYSDBA connection, and then submit the capture or
 * schedule it. The helpers pick the shared directory with the same rule: the typed path when local
 * access is checked, CaptureSharedDirectory otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Devart.Data.Oracle;

namespace Mouse
{
    public partial class FormCaptureWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns true only when the final batch has run. It returns false if a precheck or the
        /// SYSDBA prompt stops it, or if any exception is caught. Commands are only queued until
        /// the first ExecuteCommands call, so a failure while building the list sends none of them.
        /// The exception is ChangeTabSpace in the FGA branch, which is called directly.
        /// </summary>
        private bool DoSubmitCapture()
        {
            bool bIsSuccessful = false;
            bool bIsExportV9 = false;
            string strSharedDir = string.Empty;
            // The local path is used exactly as typed here, without the trailing-separator trim
            // applied to the SERVER_SHARED_DIR row below, and it ends up in the export script's cd
            // line.
            if (ceLocalAccess.Checked)
            {
                strSharedDir = beSharedDir.Text;
            }
            else
            {
                strSharedDir = CaptureSharedDirectory;
            }

            // The history check is skipped only when the database is pluggable and trace files are
            // chosen. Otherwise an unacceptable history opens the emergency form on its directory
            // page and aborts before anything is sent.
            if (!(mCaptureServerInfo.Connection.IsPluggableDatabase() && ceTraceFile.Checked))
            {
                PumpHistoryList historyList = new PumpHistoryList(mCaptureServerInfo.Connection);
                historyList.UpdateFileHistory();
                if (!historyList.IsCaptureAcceptable())
                {
                    FormEmergency frmEmergency = new FormEmergency();
                    frmEmergency.HistoryList = historyList;
                    frmEmergency.History = historyList.GetEmergencyCallHistory();
                    // The emergency form gets a clone of the connection settings rather than the
                    // live connection object, unlike ShowEmergency further down.
                    frmEmergency.Connection.ConnInfo = (ConnectParams)mCaptureServerInfo.Connection.ConnInfo.Clone();
                    frmEmergency.DefaultShownPage = EmergencyDefaultPageInd.Dir;
                    frmEmergency.Init();
                    frmEmergency.ShowDialog(this);
                    return false;
                }
            }

            int sid;
            int serial;
            // The running-export check only applies when some export is requested and the server
            // is version 9. The SID and SERIAL# it reports are shown to the user together with the
            // upper-cased login.
            if ((this.ExportEntireDB || this.ExportSelectedSchema))
            {
                if (mCaptureServerInfo.Connection.IsVersion9Server() &&
                    (mCaptureServerInfo.Connection.IsExportInProgressAlready(out sid, out serial)))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this,
                        String.Format("You have already export activity for user: '{0}'" + Environment.NewLine +
                                      "On session: SID = {1}, SERIAL# = {2}" + Environment.NewLine +
                                      "Please wait for its completion before further processing.",
                                  mCaptureServerInfo.Connection.ConnInfo.Login.ToUpper(), sid, serial),
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            // This is read once and drives both the export script and the parameter file: '/' and
            // "\n" on Unix, '\\' and "\r\n" otherwise.
            bool bIsUnix = mCaptureServerInfo.Connection.IsUnix();
            // This runs before any mCaptureOptions value is read below, so JobStartTime,
            // StopCaptureAfter, TabSpace and ChoosenSchemas reflect the form as it is now.
            CopyFromGUIToCaptureOptions();
            try
            {
                // For trace files on a pluggable database, the user must confirm SYSDBA
                // credentials. Any result other than Yes returns false before any command is sent.
                // The new SysConnection copies the main connection settings, swapping only the
                // login, password and role. It is connected only later, when the container-level
                // commands run.
                if (mCaptureServerInfo.Connection.IsPluggableDatabase() && ceTraceFile.Checked)
                {
                    mCaptureOptions.DefaultDiagnosticDest = mCaptureServerInfo.Connection.GetDefaultTraceFolder();
                    using (FormSysConnection f = new FormSysConnection(mCaptureServerInfo.Connection))
                    {
                        if (f.ShowDialog() != DialogResult.Yes) return false;
                        mCaptureServerInfo.SysConnection = new MouseConnection();
                        mCaptureServerInfo.SysConnection.ConnInfo = (ConnectParams)mCaptureServerInfo.Connection.ConnInfo.Clone();
                        mCaptureServerInfo.SysConnection.ConnInfo.Login = f.UserName;
                        mCaptureServerInfo.SysConnection.ConnInfo.Password = f.Password;
                        mCaptureServerInfo.SysConnection.ConnInfo.ConnectAs = ConnectTypeInd.SYSDBA;
                    }
                }
                
                // The list runs in insertion order in a single ExecuteCommands call. FULL_CLEANUP
                // comes first, then the parameter rows. INIT_SETUP is queued only after every row,
                // so it runs once the whole configuration has been inserted.
                List<OracleCommand> commands = new List<OracleCommand>();
                OracleCommand command;

                command = new OracleCommand("QUEST_BMF_CAPTURE.FULL_CLEANUP");
                command.CommandType = System.Data.CommandType.StoredProcedure;
                commands.Add(command);

                // Picks the report setting. Both StatsPack and AWR give STATSPACKANDAWR. ADDM
                // counts only when neither of the other two is checked. With nothing checked, the
                // value stays empty and the row stores ''.
                string statReport = string.Empty;
                if (ceStatsPack.Checked && ceAWR.Checked)
                    statReport = "STATSPACKANDAWR";
                else if (ceStatsPack.Checked && !ceAWR.Checked)
                    statReport = "STATSPACK";
                else if (ceAWR.Checked && !ceStatsPack.Checked)
                    statReport = "AWR";
                else if (ceADDM.Checked)
                    statReport = "ADDM";

                // Each row names a setting and uses PARAM_NUM to mark which value column is
                // filled. 1 means PARAM_1, a quoted text literal. 2 means PARAM_2, an unquoted
                // number. 3 means PARAM_3, an unquoted date expression. Free-text values go
                // through EscapeSqlLiteral because they are formatted straight into the SQL.
                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "CAPTURE_NAME", 1, EscapeSqlLiteral(teTracePattern.Text))));

                // Exactly one of these two blocks adds SERVER_SHARED_DIR, since both test the same
                // checkbox.
                if (!ceLocalAccess.Checked)
                {
                    commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "SERVER_SHARED_DIR", 1, EscapeSqlLiteral(CaptureSharedDirectory))));
                }
                
                if (ceLocalAccess.Checked)
                {
                    string directory = beSharedDir.Text;
                    // Trailing backslashes are trimmed first, then trailing slashes. "C:\data\\"
                    // becomes "C:\data" and "x/\" becomes "x". But "x\/" becomes "x\", because the
                    // backslash is exposed only after the backslash pass has already run.
                    directory = directory.TrimEnd(new char[] { '\\' });
                    directory = directory.TrimEnd(new char[] { '/' });
                    commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "SERVER_SHARED_DIR", 1, EscapeSqlLiteral(directory))));
                }

                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "CLIENT_SHARED_DIR", 1, EscapeSqlLiteral(beClientDir.Text))));

                // statReport is not escaped, but it can only be one of the fixed words chosen
                // above or empty.
                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "STAT_REPORT", 1, statReport)));

                // EXPORT_PERFORM is YES when either export option is set. EXPORT_ENTIRE_DB then
                // tells the two modes apart.
                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "EXPORT_PERFORM", 1, (this.ExportEntireDB || this.ExportSelectedSchema) ? "YES" : "NO")));

				commands.Add(new OracleCommand(string.Format(
						"INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
						"EXPORT_ENTIRE_DB", 1, this.ExportEntireDB ? "YES" : "NO")));

				commands.Add(new OracleCommand(string.Format(
						"INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
						"EXPORT_WITH_RELATED", 1, this.ExportAutoSchemas ? "YES" : "NO")));

				commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "CAPTURE_SCOPE", 1, ceCaptureDatabase.Checked ? "DATABASE" : "SCHEMAS")));
                // This setting is always stored as NO, whatever the form shows.
                commands.Add(new OracleCommand(string.Format(
					    "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
					    "CAPTURE_SCOPE_WITH_RELATED", 1, "NO")));

                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "SCHEDULE_START_IMMEDIATELY", 1, ceImmediately.Checked ? "YES" : "NO")));

                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "SCHEDULE_JOB_NAME", 1, EscapeSqlLiteral(teJobName.Text))));

                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "SCHEDULE_JOB_DESCRIPTION", 1, EscapeSqlLiteral(teDescription.Text))));

                // The converted start time is placed unquoted into the VALUES list. Whatever
                // GetConvertedOracleDate returns must therefore already be a complete SQL
                // expression.
                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_3) VALUES ('{0}', {1}, {2})",
                        "SCHEDULE_JOB_START_TIME", 3, PLExt.GetConvertedOracleDate(mCaptureOptions.JobStartTime))));

                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "SCHEDULE_MANUALLY_START_CAPTURE_AFTER_EXPORT", 1, ceManuallyStartCaptureAfterExport.Checked ? "YES" : "NO")));

                // Hours and minutes are stored as two separate numeric rows. A stop-after value of
                // 1 hour 30 minutes gives 1 here and 30 in the next row.
                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_2) VALUES ('{0}', {1}, {2})",
                        "SCHEDULE_STOP_CAPTURE_AFTER_HR", 2, mCaptureOptions.StopCaptureAfter.Hours)));

                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_2) VALUES ('{0}', {1}, {2})",
                        "SCHEDULE_STOP_CAPTURE_AFTER_MIN", 2, mCaptureOptions.StopCaptureAfter.Minutes)));

                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "SCHEDULE_AUTO_DROP_PACKAGE", 1, ceAutoDropPackage.Checked ? "YES" : "NO")));

                // Both status rows start as NOT STARTED each time the capture is submitted.
                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "STATUS_CAPTURE", 1, "NOT STARTED")));

                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "STATUS_EXPORT", 1, "NOT STARTED")));

                commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "EXPORT_MODE", 1, "WAIT_FOR_COMPLETION")));

                // The trace-file method adds only the CAPTURE_METHOD row. FGA also adds
                // CANCEL_CREATE_XML and calls ChangeTabSpace on the connection directly, outside
                // the queued batch.
                if (ceTraceFile.Checked)
                {
                    commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "CAPTURE_METHOD", 1, "TRACEFILES")));
                }
                else
                {
                    commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "CAPTURE_METHOD", 1, "FGA")));

                    commands.Add(new OracleCommand(string.Format(
                        "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                        "CANCEL_CREATE_XML", 1, "NO")));

                    mCaptureServerInfo.Connection.ChangeTabSpace(mCaptureOptions.TabSpace);
                }

                command = new OracleCommand("QUEST_BMF_CAPTURE.INIT_SETUP");
                command.CommandType = System.Data.CommandType.StoredProcedure;
                commands.Add(command);

                // Export owners are queued after INIT_SETUP. In schema mode each chosen schema
                // gets an ADD_EXPORT_OWNER call. Otherwise a single EXPORT_ENTIRE_DB call is
                // queued.
                if (this.ExportEntireDB || this.ExportSelectedSchema)
                {
                    if (this.ExportSelectedSchema)
                    {
						foreach (Schema schema in mCaptureOptions.ChoosenSchemas)
						{
							command = new OracleCommand("QUEST_BMF_CAPTURE.ADD_EXPORT_OWNER");
							command.Parameters.AddWithValue("p_user_name", schema.Name);
							command.CommandType = System.Data.CommandType.StoredProcedure;
							commands.Add(command);
						}

                        if (this.ExportAutoSchemas)
                        {
                            // The cached auto-schema list is rebuilt only when it is empty or the
                            // chosen schemas have changed. Only entries that are still selected
                            // and not already chosen are queued. That test depends on how Schema
                            // compares by value.
                            if (autoSelectedSchemas.Count == 0 || IsSelectedSchemasChanged(false))
                            {
                                autoSelectedSchemas.Clear();
                                autoSelectedSchemas = GetSchemasList(mCaptureOptions.ChoosenSchemas);
                            }

                            foreach (AutoSchemas schemas in autoSelectedSchemas)
                            {
                                if (schemas.Selected && !(mCaptureOptions.ChoosenSchemas.Contains(new Schema(schemas.Schemas))))
                                {
                                    command = new OracleCommand("QUEST_BMF_CAPTURE.ADD_EXPORT_OWNER");
                                    command.Parameters.AddWithValue("p_user_name", schemas.Schemas);
                                    command.CommandType = System.Data.CommandType.StoredProcedure;
                                    commands.Add(command);
                                }
                            }

                            // Roles are cached the same way. IsSelectedSchemasChanged is called
                            // with true here, where the schema check above used false.
                            if (autoSelectedRoles.Count == 0 || IsSelectedSchemasChanged(true))
                            {
                                autoSelectedRoles.Clear();
                                autoSelectedRoles = GetRolesList(mCaptureOptions.ChoosenSchemas);
                            }

                            List<AutoSchemas> usersWithRoles = new List<AutoSchemas>();

                            foreach (AutoRoles role in autoSelectedRoles)
                            {
                                if (role.Selected)
                                {
                                    // For each selected role, this finds the grantees that are
                                    // real users: not SYS, not themselves roles, and present in
                                    // dba_users. The role name is upper-cased and escaped before
                                    // formatting. The query runs immediately, before the batch, so
                                    // a failure here leaves the whole list unsent.
                                    string selectQuery = @"SELECT grantee FROM dba_role_privs  WHERE granted_role = '{0}'
                                                     AND grantee <> 'SYS'
                                                     AND NOT EXISTS (SELECT 1 FROM dba_roles WHERE role = grantee)
                                                     AND EXISTS (SELECT 1 FROM dba_users WHERE username = grantee)
                                                    ";

                                    string query = string.Format(selectQuery, EscapeSqlLiteral(role.Roles.ToUpper()));
                                    System.Data.DataTable table = mCaptureServerInfo.Connection.ExecuteQuery(ref query);

                                    foreach (System.Data.DataRow row in table.Rows)
                                    {
                                        AutoSchemas schemas = new AutoSchemas((string)row["GRANTEE"]);
                                        Schema tempSchema = new Schema((string)row["GRANTEE"]);

                                        // A grantee is kept only if it is one of the capture's
                                        // known schemas and has not been collected from an earlier
                                        // role. Two roles sharing a user therefore yield one call.
                                        if (!usersWithRoles.Contains(schemas) && mAllCaptureSchemas.Contains(tempSchema))
                                        {
                                            usersWithRoles.Add(schemas);
                                        }
                                    }
                                }
                            }

                            foreach (AutoSchemas user in usersWithRoles)
                            {
                                command = new OracleCommand("QUEST_BMF_CAPTURE.ADD_EXPORT_OWNER");
                                command.Parameters.AddWithValue("p_user_name", user.Schemas);
                                command.CommandType = System.Data.CommandType.StoredProcedure;
                                commands.Add(command);
                            }

                            // The possibly rebuilt caches are copied into the options, so the
                            // options carry the same role and schema selections that were used to
                            // queue owners.
                            this.mCaptureOptions.AutoIncludedRoles = autoSelectedRoles;
                            this.mCaptureOptions.AutoIncludedSchemas = autoSelectedSchemas;
                        }
                    }
                    else
                    {
                        command = new OracleCommand("QUEST_BMF_CAPTURE.EXPORT_ENTIRE_DB");
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        commands.Add(command);
                    }

                    // On version 9 servers, a launcher script is written through
                    // ADD_FILE_ON_SERVER. It changes into the shared directory and runs exp from
                    // the server's Oracle home with the arguments from GetExportV9Arguments. On
                    // Windows it is startexp.bat with "\r\n" and "\bin\exp". On Unix it is
                    // startexp.sh with "\n" and "/bin/exp". bIsExportV9 makes the parameter file
                    // get written after the batch.
                    if (mCaptureServerInfo.Connection.IsVersion9Server())
                    {
                        bIsExportV9 = true;
                        command = new OracleCommand("QUEST_BMF_CAPTURE.ADD_FILE_ON_SERVER");
                        if (!bIsUnix)
                        {
                            command.Parameters.AddWithValue("p_filename", "startexp.bat");
                            command.Parameters.AddWithValue("p_content",
                                String.Format("cd \"{0}\" \r\n\"" + mCaptureServerInfo.Connection.GetHome() + "\\bin\\exp\" {1} \r\nexit;", strSharedDir, GetExportV9Arguments(bIsUnix)));
                        }
                        else
                        {
                            command.Parameters.AddWithValue("p_filename", "startexp.sh");
                            command.Parameters.AddWithValue("p_content",
                                String.Format("cd \"{0}\" \n\"" + mCaptureServerInfo.Connection.GetHome() + "/bin/exp\" {1} \nexit;", strSharedDir, GetExportV9Arguments(bIsUnix)));
                        }
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        commands.Add(command);
                    }
                }

                // Schema mode queues ADD_TRACE_OWNER for each chosen schema, followed by a single
                // ADD_DEPEN_USERS call. Database mode queues only TRACE_ENTIRE_DB.
                if (!ceCaptureDatabase.Checked)
                {
                    foreach (Schema schema in mCaptureOptions.ChoosenSchemas)
                    {
                        command = new OracleCommand("QUEST_BMF_CAPTURE.ADD_TRACE_OWNER");
                        command.Parameters.AddWithValue("p_user_name", schema.Name);
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        commands.Add(command);
                    }

                    command = new OracleCommand("QUEST_BMF_CAPTURE.ADD_DEPEN_USERS");
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    commands.Add(command);
                }
                else
                {
                    command = new OracleCommand("QUEST_BMF_CAPTURE.TRACE_ENTIRE_DB");
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    commands.Add(command);
                }

                // AddFilterCommands receives the list before the COMMIT is appended, so anything
                // it adds runs inside this same batch.
                AddFilterCommands(commands);

                command = new OracleCommand("COMMIT");
                command.CommandType = System.Data.CommandType.Text;
                commands.Add(command);
                mCaptureServerInfo.Connection.ExecuteCommands(commands);

                // params.dat is written only after the first batch has executed and committed. Its
                // owner list is read from the export users table at that point.
                if (bIsExportV9)
                {
                    AddExportV9ParamsFileOnServer(bIsUnix, this.ExportEntireDB);
                }

                // The list is reused. It now starts with a COMMIT so that the next connection to
                // run it begins from a committed state.
                commands.Clear();
                command = new OracleCommand("COMMIT");
                command.CommandType = System.Data.CommandType.Text;
                commands.Add(command);

                // For trace files on a pluggable database, the SYSDBA connection switches to the
                // root container and sets diagnostic_dest to the shared directory, using the
                // untrimmed local path if local access is on. The list is then cleared so these
                // statements are not repeated on the main connection.
                if (mCaptureServerInfo.Connection.IsPluggableDatabase() && ceTraceFile.Checked)
                {
                    commands.Add(new OracleCommand("ALTER SESSION SET CONTAINER=CDB$ROOT"));
                    commands.Add(new OracleCommand(string.Format("ALTER SYSTEM SET diagnostic_dest = '{0}'", EscapeSqlLiteral(ceLocalAccess.Checked ? beSharedDir.Text : CaptureSharedDirectory))));
                    mCaptureServerInfo.SysConnection.Connect();
                    mCaptureServerInfo.SysConnection.ExecuteCommands(commands);
                    commands.Clear();
                }

                // An immediate start queues CAPTURE_SUBMIT. Otherwise a scheduler job and its
                // START_LATE_JOB row are queued. Either way the final batch ends with a COMMIT.
                if (ceImmediately.Checked)
                {
                    command = new OracleCommand("QUEST_BMF_CAPTURE.CAPTURE_SUBMIT");
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    commands.Add(command);
                }
                else
                {
                    CreateStartCaptureSchedulerJob(commands);
                }

                command = new OracleCommand("COMMIT");
                command.CommandType = System.Data.CommandType.Text;
                commands.Add(command);

                mCaptureServerInfo.Connection.ExecuteCommands(commands);
                // Success is set before the user list is refreshed. DoUpdateUserMatrix handles its
                // own errors, so a failure there does not change the result.
                bIsSuccessful = true;

                DoUpdateUserMatrix();
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // A thread abort is only logged, with no message box. The runtime re-raises
                // ThreadAbortException at the end of this block unless the abort is reset.
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
            }
            catch (Exception ex)
            {
                // Known Oracle errors are matched by substring in the message, tested in this
                // order, so the first code found decides the handling. Any other error is shown to
                // the user and logged.
                if (ex.Message.Contains("ORA-39001"))
                {
                    PLHelper.HandleException(this, ex, ExceptionInd.Log);
                    // The hint names the dump file after the trace pattern text, so a pattern of
                    // CAP1 points at CAP1.dmp.
                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message + Environment.NewLine + String.Format("One of the reason of this exception is old {0}.dmp file that can't be overwritten. ", teTracePattern.Text),
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (ex.Message.Contains("ORA-20102"))
                {
                    PLHelper.HandleException(this, ex, ExceptionInd.Log);
                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        "Error 'ORA-20102': You already have trace activity" + Environment.NewLine + "Please stop it before further processing.",
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Both trace-conflict errors open the emergency form on its trace page, so the
                    // user can stop the existing activity.
                    this.ShowEmergency(EmergencyDefaultPageInd.Trace);
                }
                else if (ex.Message.Contains("ORA-20103"))
                {
                    PLHelper.HandleException(this, ex, ExceptionInd.Log);
                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        "Error 'ORA-20103': You have Mouse trigger to catch trace activity in some schema(s)." + Environment.NewLine + "Please delete it before further processing.",
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.ShowEmergency(EmergencyDefaultPageInd.Trace);
                }
                else if (ex.Message.Contains("ORA-29283"))
                {
                    PLHelper.HandleException(this, ex, ExceptionInd.Log);
                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        "Error 'ORA-29283: invalid file operation' occured while preparing shared directory. Please verify that your shared directory exists.",
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
                }
            }
            return bIsSuccessful;
        }

        /// <summary>
        /// Writes params.dat through ADD_FILE_ON_SERVER and commits it as its own batch on the main
        /// connection. The file name is the same on both platforms; only the content differs.
        /// GetExportV9Arguments points PARFILE at this name.
        /// </summary>
        private void AddExportV9ParamsFileOnServer(bool isUnix, bool isEntireDB)
        {
            List<OracleCommand> commands = new List<OracleCommand>();
            OracleCommand command = new OracleCommand("QUEST_BMF_CAPTURE.ADD_FILE_ON_SERVER");
            if (!isUnix)
            {
                command.Parameters.AddWithValue("p_filename", @"params.dat");
            }
            else
            {
                command.Parameters.AddWithValue("p_filename", @"params.dat");
            }
            command.Parameters.AddWithValue("p_content", GetExportParamsText(isUnix, isEntireDB));
            command.CommandType = System.Data.CommandType.StoredProcedure;
            commands.Add(command);

            command = new OracleCommand("COMMIT");
            command.CommandType = System.Data.CommandType.Text;
            commands.Add(command);
            mCaptureServerInfo.Connection.ExecuteCommands(commands);
        }

        /// <summary>
        /// Builds the text of the exp parameter file. Entire-database mode uses FULL=y. Schema mode
        /// lists OWNER= as quoted names read from the export users table rows where own_objects =
        /// 1. Dump and log files are placed in the chosen shared directory. If the owner query
        /// fails, the error is handled here and the file is still built with whatever owners were
        /// read.
        /// </summary>
        private String GetExportParamsText(bool isUnix, bool isEntireDB)
        {
            String owners = "";
            String result;
            System.Data.IDataReader reader = null;
            string directory = string.Empty;
            if (ceLocalAccess.Checked)
            {
                directory = beSharedDir.Text;
            }
            else
            {
                directory = CaptureSharedDirectory;
            }

            if (!isEntireDB)
            {
                String query = "SELECT USER_NAME FROM QUEST_BMF_CAPTURE_export_users WHERE own_objects = 1";
                try
                {
                    reader = mCaptureServerInfo.Connection.ExecuteReader(ref query, null);
                    while (reader.Read())
                    {
                        owners += "'" + reader["USER_NAME"] + "', ";
                    }
                    // For users A and B the loop yields "'A', 'B', ". TrimEnd drops the final
                    // space and TrimEnd(',') drops the comma, leaving "'A', 'B'". If no rows are
                    // read, the result is empty.
                    owners = owners.TrimEnd().TrimEnd(',');
                }
                catch (System.Exception e)
                {
                    PLHelper.HandleException(this, e);
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                }
            }

            // Unix output joins lines with "\n" and paths with '/'. Windows output uses "\r\n" and
            // '\\'. With directory D:\share in schema mode, the result is FILE='D:\share\dba.dmp',
            // then OWNER='A', 'B', then LOG='D:\share\MOUSE.LOG', then CONSISTENT=y.
            if (isUnix)
            {
                if (isEntireDB)
                {
                    result = string.Format("FILE='{0}/dba.dmp'\nFULL=y\nLOG='{0}/MOUSE.LOG'\nCONSISTENT=y", directory);

                }
                else
                {
                    result = string.Format("FILE='{0}/dba.dmp'\nOWNER=" + owners + "\nLOG='{0}/MOUSE.LOG'\nCONSISTENT=y", directory);
                }
            }
            else
            {
                if (isEntireDB)
                {
                    result = string.Format("FILE='{0}\\dba.dmp'\r\nFULL=y\r\nLOG='{0}\\MOUSE.LOG'\r\nCONSISTENT=y", directory);
                }
                else
                {
                    result = string.Format("FILE='{0}\\dba.dmp'\r\nOWNER=" + owners + "\r\nLOG='{0}\\MOUSE.LOG'\r\nCONSISTENT=y", directory);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a full connect descriptor instead of using an alias. It targets the loopback
        /// address on the current connection's port, with ServerDB_UNIQUE_NAME as the SID. The host
        /// therefore resolves on whichever machine runs the exp command.
        /// </summary>
        private String GetDirectConnectDescription()
        {
            return String.Format("(DESCRIPTION=" +
                                 "(ADDRESS=(PROTOCOL=TCP)(HOST={0})(PORT={1}))" +
                                 "(CONNECT_DATA=(SERVER={2})(SID={3})))", "127.0.0.1", mCaptureServerInfo.Connection.Connection.Port, "default", mCaptureServerInfo.Connection.ServerDB_UNIQUE_NAME);
        }

        /// <summary>
        /// Produces the exp arguments in the form 'login/password@descriptor' PARFILE =
        /// '&lt;dir&gt;/params.dat'. It uses the current connection's credentials and the
        /// shared-directory rule used elsewhere. The separator before params.dat follows the
        /// platform.
        /// </summary>
        private String GetExportV9Arguments(bool bIsUnix)
        {
            string directory = string.Empty;
            if (ceLocalAccess.Checked)
            {
                directory = beSharedDir.Text;
            }
            else
            {
                directory = CaptureSharedDirectory;
            }

            if (!bIsUnix)
                return String.Format("'{0}/{1}@{2}' PARFILE = '{3}\\params.dat'", mCaptureServerInfo.Connection.ConnInfo.Login, mCaptureServerInfo.Connection.ConnInfo.Password, GetDirectConnectDescription(), directory);
            else
                return String.Format("'{0}/{1}@{2}' PARFILE = '{3}/params.dat'", mCaptureServerInfo.Connection.ConnInfo.Login, mCaptureServerInfo.Connection.ConnInfo.Password, GetDirectConnectDescription(), directory);
        }

        /// <summary>
        /// Reloads the pump history and shows the emergency form modally on the requested page. It
        /// passes the live connection object itself rather than a clone.
        /// </summary>
        private void ShowEmergency(EmergencyDefaultPageInd page)
        {
            PumpHistoryList historyList = new PumpHistoryList(mCaptureServerInfo.Connection);
            historyList.UpdateFileHistory();
            FormEmergency frm = new FormEmergency();
            frm.HistoryList = historyList;
            frm.History = historyList.GetEmergencyCallHistory();
            frm.Connection = mCaptureServerInfo.Connection;
            frm.DefaultShownPage = page;
            frm.Init();
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Rebuilds Capture_Options.Users from the traced users that also exist in dba_users,
        /// pairing each name with its numeric id. The list is cleared only after the query opens,
        /// so a failed query keeps the old entries. A failure during reading leaves the list partly
        /// filled. The reader is closed in every case.
        /// </summary>
        private void DoUpdateUserMatrix()
        {
            System.Data.IDataReader reader = null;
            String query = "select u.USERNAME, u.USER_ID  from dba_users  u INNER JOIN " +
                           " QUEST_BMF_CAPTURE_TRACE_USERS m ON U.USERNAME = M.USER_NAME";
            try
            {
                reader = mCaptureServerInfo.Connection.ExecuteReader(ref query, null);
                Capture_Options.Users.Clear();
                while (reader.Read())
                {
                    var user = new UserMatrix();
                    user.User_Name = reader["USERNAME"].ToString();
                    user.Uid = Convert.ToInt32(reader["USER_ID"]);
                    Capture_Options.Users.Add(user);
                }
            }
            catch (System.Exception ex)
            {
                PLHelper.HandleException(this, ex);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Loads the embedded scheduler script and fills its format placeholders in order: the
        /// procedure name CAPTURE_SUBMIT, the job start time and an Oracle date mask. It is marked
        /// to run as a script. Nothing executes here; the command and the START_LATE_JOB row are
        /// appended to the caller's list.
        /// </summary>
        private void CreateStartCaptureSchedulerJob(List<OracleCommand> commands)
        {
            String script = ResourceHelper.GetFromResources("Mouse.Scripts.DBMS_SCHEDULER_JOB.SQL");
            script = String.Format(script, "CAPTURE_SUBMIT", PLExt.GetOracleDate(mCaptureOptions.JobStartTime), "yyyy/mm/dd hh24:mi:ss");
            OracleCommandMouse command = new OracleCommandMouse(script);
            command.CommandType = System.Data.CommandType.Text;
            command.ExecuteAsScript = true;
            commands.Add(command);

            commands.Add(new OracleCommand(string.Format(
                         "INSERT INTO QUEST_BMF_CAPTURE_PROJECT (PARAM_NAME, PARAM_NUM, PARAM_1) VALUES ('{0}', {1}, '{2}')",
                         "START_LATE_JOB", 1, EscapeSqlLiteral(teJobName.Text))));
        }

        /// <summary>
        /// Rejects an edit unless the new text is empty, or is one unbroken run of word characters
        /// that starts with an uppercase A to Z. "Trace1" passes. "trace1" fails on its lowercase
        /// start. "Tr ace" fails because the first word match is only "Tr".
        /// </summary>
        private void teTracePattern_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.NewValue.ToString()))
            {
                e.Cancel = System.Text.RegularExpressions.Regex.Match(e.NewValue.ToString(), @"\w+").Value != e.NewValue.ToString() || !System.Text.RegularExpressions.Regex.IsMatch(e.NewValue.ToString(), @"\A[A-Z].*");
            }
        }

        private void wcCapture_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal; "it's"
        /// becomes "it''s". Null stays null, which string.Format renders as an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
