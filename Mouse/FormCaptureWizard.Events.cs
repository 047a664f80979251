/*
 * Event handlers for the capture wizard form, covering login checks, schema refresh, a running
 * server clock, input filtering, help and tooltips, privilege scripts, capture abort, result
 * viewing and automatic role and schema selection. The server clock is read once through
 * GetCurrentOracleDate and is then advanced locally by the timer tick. The two share
 * mCurrentOracleTime under mCurrentOracleTimeLock. The auto role and schema buttons keep their
 * query results in autoSelectedRoles and autoSelectedSchemas. IsSelectedSchemasChanged clears
 * those results and forces a new query when mCaptureOptions.ChoosenSchemas no longer matches the
 * owner list cached at the last query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

using DevExpress.XtraReports;

using DevExpress.XtraWizard;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using System.Threading;

using System.Text.RegularExpressions;


using System.Diagnostics;

using System.ComponentModel;
using DevExpress.XtraPrinting.Native;
using DevExpress.Utils;
using DevExpress.XtraCharts;

namespace Mouse
{
    public partial class FormCaptureWizard : DevExpress.XtraEditors.XtraForm
    {
        #region Event function
        /// <summary>
        /// The check runs on a cloned copy of the capture server's connection parameters, with
        /// login forced to perfstat, a Normal connect type and the password typed into
        /// teReportCommand. The test passes only when FormCheckConnection returns OK; any other
        /// dialog result is reported as a failure.
        /// </summary>
        private void teReportCommand_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            FormCheckConnection fcc = new FormCheckConnection();
            fcc.Connection = new MouseConnection();
            fcc.Connection.ConnInfo = (ConnectParams)this.mCaptureServerInfo.Connection.ConnInfo.Clone();
            fcc.Connection.ConnInfo.Login = "perfstat";
            fcc.Connection.ConnInfo.ConnectAs = ConnectTypeInd.Normal;
            fcc.Connection.ConnInfo.Password = teReportCommand.Text;
            if (fcc.ShowDialog(this) == DialogResult.OK)
            {
                XtraMessageBox.Show("Verification passed", "Login", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                XtraMessageBox.Show("Verification failed", "Login", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        }

        private void teTracePattern_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void btnRefreshSchemas_Click(object sender, System.EventArgs e)
        {
            // Empties mAllCaptureSchemas first so that InitCapturePage starts from an empty schema
            // list.
            mAllCaptureSchemas.Clear();
            InitCapturePage();
        }

        private void GetCurrentOracleDate()
        {
            // SYSDATE is read only until the first success; after bSYSDATEWasProcessed is set,
            // later calls do nothing. A closed connection or an exception leaves the flag false,
            // so a later call tries again.
            if (bSYSDATEWasProcessed == false)
            {
                // Bug #21261 SYSDATE без преобразования в char. Для того, чтобы Mouse понимал Server_Time_Zone
                string sql = "SELECT SYSDATE FROM DUAL";
                
                try
                {
                    // Returns without setting the flag, so the read is retried once the connection
                    // is open.
                    if (mCaptureServerInfo.Connection.Connection.State != ConnectionState.Open)
                        return;
                    object tmpCurrentOracleTime = mCaptureServerInfo.Connection
                        .ExecuteScalar(ref sql);

                    // The same lock is taken by the tick handler, so a tick never sees the time
                    // and the flag half-updated.
                    lock (mCurrentOracleTimeLock)
                    {
                        // The cast throws if the scalar is not a DateTime; the catch below logs it
                        // and the flag stays false.
                        mCurrentOracleTime = (DateTime)tmpCurrentOracleTime;
                        
                        
                        bSYSDATEWasProcessed = true;
                    }
                    // The timer is started only after a server value is stored, so ticks started
                    // here display a server-derived time.
                    mRefreshCurrentOraTime.Start();
                }
                catch (System.Exception ex)
                {
                    PLHelper.HandleException(this, ex, ExceptionInd.Log);
                }
            }
        }

        private void mRefreshCurrentOraTime_Tick(object sender, EventArgs e)
        {
            // Shows the stored time before advancing it by one second. For example, a SYSDATE of
            // 10:00:00 is shown as 10:00:00 on the first tick and is stored as 10:00:01 for the
            // next one.
            lock (mCurrentOracleTimeLock)
            {
                lblCurrOraDate.Text = mCurrentOracleTime.ToString();
                mCurrentOracleTime = mCurrentOracleTime.AddSeconds(1);
            }
        }
        private void btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            InitDefaultFilterItems();
        }

        private void teTracePattern_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every key is rejected first and re-allowed only for letters, digits, underscore and
            // Backspace.
            e.Handled = true;
            if (char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == '_' || e.KeyChar == (char)Keys.Back)
            {
                e.Handled = false;

                // Lowercase letters are replaced before the editor receives them, so typing "ab_1"
                // produces "AB_1".
                if (Char.IsLower(e.KeyChar))
                    e.KeyChar = Char.ToUpper(e.KeyChar);

            }
        }

        private void llblMoreInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help file is looked for one folder above the startup folder: everything before
            // the last backslash is kept and the Help subfolder is appended. For example,
            // C:\App\bin becomes C:\App\Help\ plus the file name.
            string tmpHelpFilePath = Application.StartupPath;
            int tmpPosBackSlash = tmpHelpFilePath.LastIndexOf(@"\");
            string tmpHelpFile = tmpHelpFilePath.Substring(0, tmpPosBackSlash) + @"\Help\BFactory.chm";

            if (System.IO.File.Exists(tmpHelpFile))
            {
                Help.ShowHelp(this, tmpHelpFile, @"FGA Or Trace.htm");
            }
            else
            {
                XtraMessageBox.Show("Can't find BMF help file!", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ceLocalAccess_CheckedChanged(object sender, EventArgs e)
        {
            // When local access is on, the client path is disabled and overwritten with the shared
            // directory path from the options. Turning it off only re-enables the field and keeps
            // whatever text is already there.
            if (ceLocalAccess.Checked == true)
            {
                beClientDir.Enabled = false;
                beClientDir.Text = mCaptureOptions.ClientPathToSharedDir;
            }
            else
            {
                beClientDir.Enabled = true;
            }
        }

        #region OnClick

        /// <summary>
        /// Each pe*_Click handler in this region shows fixed explanatory text in toolTips, anchored
        /// to the picture control that was clicked.
        /// </summary>
        private void peTraceFiles_Click(object sender, EventArgs e)
        {
            toolTips.Show("Oracle Trace Files\r\n" +
                "  Capture workload using trace files written to \r\n" +
                "  a specified server directory.Oracle trace files\r\n" +
                "  captures activity at the session level", peTraceFiles);
        }

        private void peFGA_Click(object sender, EventArgs e)
        {
            toolTips.Show("FGAC\r\n" +
                "   Capture workload using the Oracle Fine Grained\r\n" +
                "   Access Control (FGAC) objects to capture activity at \r\n" +
                "   the database table/view level",
                peFGA);
        }

        private void peServerDir_Click(object sender, EventArgs e)
        {
            toolTips.Show("Shared Directory\r\n" +
                "   Shared Directory is a directory or a network\r\n" +
                "   share where Oracle server will be putting trace \r\n" +
                "   and export files.", peServerDir);
        }

        private void peClientDir_Click(object sender, EventArgs e)
        {
            toolTips.Show("Client path to shared directory\r\n   This path is used for replay from client PC.", peClientDir);

        }

        private void peAWR_Click(object sender, EventArgs e)
        {
            string tmpMsg = @"Automatic Workload Repository(AWR)
 The AWR is used to collect performance statistics including:

     *Wait events used to identify performance problems.
     *Time model statistics indication the amount of DB time
      associated with a process from the V$SESS_TIME_MODEL 
      and V$SESSTAT views.
     *Active Session History (ASH) statistics from the 
      V$ACTIVE_SESSION_HISTROY view.
     *Some system and session statistics from the V$SYSSTAT
      and V$SESSTAT views.
     *Object usage statistics.
     *Resource intensive SQL statements.

 The repository is a source of information for several other
 Oracle 10g features including:
     *Automatic Database Diagnostic Monitor
     *SQL Tuning Advisor
     *Undo Advisor
     *Segment Advisor";

            toolTips.Show(tmpMsg, peAWR);
        }

        private void peStatspack_Click(object sender, EventArgs e)
        {
            string tmpMsg = @"Statspack
 STATSPACK was created in response to a need for more
 relevant and more extensive statistical reporting beyond
 what was available via UTLBASTAT/UTLESTAT reports.These 
 statistics can be stored permanently in the database so
 that historical data is available for comparison and diagnosis.

 Since version 8.1.6,STATSPACK has been available.Timed_statistics
 must be set to true prior to the creation of a snapshot.If it is 
 not,the data within STATSPACK will not be relevant.You can tell if 
 timed_statistics was not set by looking at the total times columns
 in the report.If there are zero then timed_statistics was not set.
 Make sure that the timed_statistics be set to true.If not,then all
 the total times columns in the report will be zero.
 ------------------------------------------------------------------
 Install Statspack
 cd $ORACLE_HOME/rdbms/admin
 sqlplus ""/ as sysdba"" @spdrop.sql    --Drop and install statspack
 sqlplus ""/ as sysdba"" @spcreate.sql  --Enter tablespace names when 
 prompted";

            toolTips.Show(tmpMsg, peStatspack);
        }

        private void peNone_Click(object sender, EventArgs e)
        {
            toolTips.Show("Don't generate report.", peNone);
        }

        private void peCaptureName_Click(object sender, EventArgs e)
        {
            toolTips.Show("Template name\r\n" +
                "   This name will be used as template for trace and export files.", peCaptureName);
        }

        private void peFilter_Click(object sender, EventArgs e)
        {
            toolTips.Show("Exclude Filter\r\n" +
                "   Exclude filter is set of conditions to excluded from \r\n" +
                "   capture unwanted activities", peFilter);
        }

        #endregion OnClick

        private void ceNone_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void ceFGA_CheckedChanged(object sender, System.EventArgs e)
        {
            // The tablespace choice applies only to FGA capture, so its label and combo follow the
            // checkbox. The condition below reduces to "not recapturing, or a connect was
            // performed". Otherwise wpApplyPrivilege keeps whatever visibility it already had.
            lblTablespace.Enabled = cbTablespace.Enabled = ceFGA.Checked;
            // Request DBA Privilege form should be Invisible
            // if DBA already registered after Connecting and not Recapturing. --> Bug #18462
            // Request DBA Privilege form should be Enabled
            // if user attempts to Re-Capture after User registered as DBA 
            // or if user have not registered as DBA --> Bug #18462
            if (mDoRecapture == false || (bPerformConnect == true && mDoRecapture == true))
            {
                // The privilege check is made with the current FGA choice, so toggling FGA can
                // show or hide the privilege page.
                if (connectTNSPage2.MConnection.PrivilegesPassed(ceFGA.Checked) == true)
                  wpApplyPrivilege.Visible = false;
                else
                    wpApplyPrivilege.Visible = true;
            }
            // Runs on every toggle, whatever the privilege outcome.
            FillContentTableSpace();
        }
        private void zTBCHours_EditValueChanged(object sender, EventArgs e)
        {
            // Both time handlers rebuild the label from both editors, so changing either one keeps
            // the text consistent. For example, 2 hours and 30 minutes gives "2 (Hours) 30
            // (Minutes)".
            lblCaptureStopTime.Text = String.Format("{0} (Hours) {1} (Minutes)",
                this.zTBCHours.Value.ToString(),
                this.zTBCMinutes.Value.ToString());
        }

        private void zTBCMinutes_EditValueChanged(object sender, EventArgs e)
        {
            lblCaptureStopTime.Text = String.Format("{0} (Hours) {1} (Minutes)",
                this.zTBCHours.Value.ToString(),
                this.zTBCMinutes.Value.ToString());
        }
        private void sbScript_Click(object sender, System.EventArgs e)
        {
            try
            {
                // FormPrivileges is never shown; it is used only to build the required script for
                // the current connection and FGA choice. InitialCheckPrivileges is called before
                // GetRequiredScript.
                FormPrivileges fp = new FormPrivileges();
                fp.Connection = connectTNSPage2.MConnection;
                fp.UseFGA = ceFGA.Checked;
                fp.InitialCheckPrivileges();
                string scriptFile = System.IO.Path.GetTempFileName();

                // A new temp file is written as UTF-8 with append off. The using block closes the
                // writer before Notepad opens the file.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(scriptFile,
                    false, Encoding.UTF8))
                    sw.Write(fp.GetRequiredScript());
                System.Diagnostics.Process.Start("notepad", scriptFile);
            }
            catch (System.Exception ex)
            {
                // Any failure is logged only; the user gets no message.
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
            }
        }

        private void sbTestConnect_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Disconnecting afterwards means a successful test leaves no open sys connection.
            this.TestSysConnect(true);
            if (sysConnect != null)
            {
                sysConnect.Disconnect();
            }
            Cursor.Current = Cursors.Default;
        }

        private void AbortExistCapture()
        {
            string dropSynonymSql = "DROP PUBLIC SYNONYM QUEST_BMF_CAPTURE_PROJ_PUBLIC";
            try
            {
                // The XML file creation is cancelled only when an FGA capture exists; the public
                // synonym is dropped in both cases. If the cancel throws, the drop is skipped, and
                // errors from either step are logged and swallowed.
                if (ExistFGACapture == true)
                {
                    mCaptureServerInfo.Connection.CancelCreateXmlFile();
                }
                mCaptureServerInfo.Connection.ExecuteNonQuery(ref dropSynonymSql);
            }
            catch (System.Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
            }
        }

        private void sbAbortCapture_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Answering No leaves everything untouched.
                if (XtraMessageBox.Show(this, "Existing capture will be unuseable" +
                    " if you abort.  Are you sure you want to abort?",
                    "Abort Existing Capture", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {

                    // Both pairs of action buttons are disabled before the abort starts, so they
                    // cannot be pressed while it runs.
                    sbDoActionOne.Enabled = sbDoAction1.Enabled = false;
                    sbDoActionTwo.Enabled = sbDoAction2.Enabled = false;
                    // Order matters: the existing capture objects are removed, then the job is
                    // dropped and the capture stopped, and only then does DoConnect reconnect.
                    // Only AbortExistCapture catches its own errors; an exception from DropJob,
                    // StopCapture or DoConnect propagates, and the finally block still restores
                    // the cursor.
                    AbortExistCapture();
                    mCaptureServerInfo.Connection.DropJob();

                    mCaptureServerInfo.Connection.StopCapture();
                    connectTNSPage2.DoConnect();
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void sbViewResults_Click(object sender, EventArgs e)
        {
            mViewResultsInvoked = true;
            this.mLoadedProject = this.LoadProjectFromDB();
            // The closing handler is detached before DialogResult is set, because setting
            // DialogResult closes a modal form. Without this, FormCaptureWizard_FormClosing would
            // run during this close.
            this.FormClosing -= new FormClosingEventHandler(this.FormCaptureWizard_FormClosing);
            this.DialogResult = DialogResult.OK;  //View Results 
            this.ReleaseResource();
        }

        private List<AutoRoles> GetRolesList(List<Schema> owners)
        {
            List<AutoRoles> lst = new List<AutoRoles>();
            // For each owner, the query returns roles holding table privileges on that owner's
            // objects. The CONNECT BY branch walks upward from those roles to every role they are
            // granted to, directly or indirectly, excluding SYS.
            string SQL = @"SELECT DISTINCT grantee FROM dba_tab_privs
                             WHERE EXISTS (SELECT 1 FROM dba_roles WHERE role = grantee)
                             AND owner = '{0}'
                           UNION
                           SELECT  grantee FROM dba_role_privs WHERE grantee <> 'SYS' AND EXISTS (SELECT 1 FROM dba_roles WHERE role = grantee)
                           START WITH granted_role IN (SELECT DISTINCT grantee FROM dba_tab_privs
                           WHERE EXISTS (SELECT 1 FROM dba_roles WHERE role = grantee)
                           AND owner = '{0}')
                           CONNECT BY PRIOR grantee = granted_role";

            string tmpSQL;
            DataTable dt;
            AutoRoles role;
            foreach (var item in owners)
            {
                // The owner name is uppercased and any single quote is doubled before it is
                // inserted as a string literal.
                tmpSQL = string.Format(SQL, item.Name.ToUpper().Replace("'", "''"));
                dt = mCaptureServerInfo.Connection.ExecuteQuery(ref tmpSQL);
                foreach (DataRow row in dt.Rows)
                {
                    role = new AutoRoles((string)row["GRANTEE"]);
                    // Duplicates across owners are skipped, so the list keeps each role at its
                    // first appearance. An empty owner list gives an empty result.
                    if (!lst.Contains(role))
                    {
                        lst.Add(role);
                    }
                }

            }

            return lst;
        }

        private List<AutoSchemas> GetSchemasList(List<Schema> owners)
        {
            List<AutoSchemas> lst = new List<AutoSchemas>();
            // Returns grantees that exist in dba_users and hold table privileges on the owner's
            // objects.
            string SQL = @"SELECT DISTINCT grantee  FROM dba_tab_privs
                             WHERE     NOT EXISTS (SELECT 1 FROM dba_roles WHERE schema = grantee)
                             AND EXISTS (SELECT 1 FROM dba_users WHERE username = grantee)
                             AND owner = '{0}'";

            string tmpSQL;
            DataTable dt;
            AutoSchemas schema;
            Schema grantee;
            foreach (var item in owners)
            {
                tmpSQL = string.Format(SQL, item.Name.ToUpper().Replace("'", "''"));
                dt = mCaptureServerInfo.Connection.ExecuteQuery(ref tmpSQL);
                foreach (DataRow row in dt.Rows)
                {
                    schema = new AutoSchemas((string)row["GRANTEE"]);
                    grantee = new Schema((string)row["GRANTEE"]);
                    if (!lst.Contains(schema))
                    {
                        // A grantee is kept only if it is one of the owners or already in
                        // mAllCaptureSchemas. Other users with privileges are ignored.
                        if (owners.Contains(grantee) || mAllCaptureSchemas.Contains(grantee))
                        {
                            lst.Add(schema);
                        }
                    }
                }

            }

            return lst;
        }

        private bool IsSelectedSchemasChanged(bool isRole)
        {
            bool changed = false;
            // Separate owner caches are kept for roles and schemas, and the selected list is
            // modified in place so the update persists.
            List<Schema> lastOwners = isRole ? ownersOfAutoRoles : ownersOfAutoSchemas;
            // On the first call the cache is filled and false is returned. The caller's own empty
            // result list is what triggers the first query.
            if (lastOwners.Count == 0)
            {
                foreach (var item in this.mCaptureOptions.ChoosenSchemas)
                {
                    lastOwners.Add(new Schema(item.Name));
                }
            }
            else
            {
                // For example, with cached {A,B} and chosen {A,C}, the counts match but C is
                // missing, so the method returns true and the cache becomes {A,C}.
                if (lastOwners.Count != mCaptureOptions.ChoosenSchemas.Count)
                {
                    changed = true;
                }
                else
                {
                    foreach (var item in mCaptureOptions.ChoosenSchemas)
                    {
                        if (!lastOwners.Contains(item))
                        {
                            changed = true;
                        }
                    }
                }

                if (changed)
                {
                    lastOwners.Clear();
                    foreach (var item in this.mCaptureOptions.ChoosenSchemas)
                    {
                        lastOwners.Add(new Schema(item.Name));
                    }
                }
            }
            return changed;
        }
        private void btnAutoRoles_Click(object sender, EventArgs e)
        {
            try
            {
                // Earlier results are discarded when the chosen schemas changed, and the database
                // is queried only when the list is empty. If the user confirmed an empty selection
                // earlier, the next click queries again.
                if (IsSelectedSchemasChanged(true))
                {
                    autoSelectedRoles.Clear();
                }
                if (autoSelectedRoles.Count == 0)
                {
                    autoSelectedRoles = GetRolesList(mCaptureOptions.ChoosenSchemas);
                }

                // The dialog gets copies, so Cancel leaves autoSelectedRoles unchanged; only OK
                // replaces it with the dialog's selection.
                List<AutoRoles> tmp = new List<AutoRoles>();
                foreach (var item in this.autoSelectedRoles)
                {
                    tmp.Add(new AutoRoles(item));
                }
                FormAutoSchemas f = new FormAutoSchemas(tmp);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    this.autoSelectedRoles = f.GetSelectedRoles();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with no owner form and also shown to the user.
                PLHelper.HandleException(null, ex, ExceptionInd.Log);
                XtraMessageBox.Show(ex.Message);
            }
        }

        private void btnAutoSchemas_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same change check and requery-on-empty rule as the role button, with
                // its own cache.
                if (IsSelectedSchemasChanged(false))
                {
                    autoSelectedSchemas.Clear();
                }

                if (autoSelectedSchemas.Count == 0)
                {
                    autoSelectedSchemas = GetSchemasList(mCaptureOptions.ChoosenSchemas);
                }

                List<AutoSchemas> tmp = new List<AutoSchemas>();
                foreach (var item in this.autoSelectedSchemas)
                {
                    tmp.Add(new AutoSchemas(item));
                }
                {
                    // The chosen schemas are passed along with the copies, and OK replaces
                    // autoSelectedSchemas with the dialog's selection.
                    FormAutoSchemas f = new FormAutoSchemas(tmp, mCaptureOptions.ChoosenSchemas);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        this.autoSelectedSchemas = f.GetSelectedSchemas();
                    }
                }
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(null, ex, ExceptionInd.Log);
                XtraMessageBox.Show(ex.Message);
            }
        }

        private void ceExportSelectedSchema_CheckedChanged(object sender, EventArgs e)
        {
            // The group and both auto buttons are enabled whatever the check state; only
            // ceExportAutoSchemas follows the checkbox.
            gbAutoSchemas.Enabled = true;
            btnAutoSchemas.Enabled = true;
            btnAutoRoles.Enabled = true;
            ceExportAutoSchemas.Enabled = ceExportSelectedSchema.Checked;
        }

        private void peADDM_Click(object sender, EventArgs e)
        {
            string tmpMsg = @"Automatic Database Diagnostic Monitor (ADDM)
This lets Oracle Database diagnose its own performance and
determine how identified problems could be resolved.It runs
automatically after each AWR statistics capture, making the
performance diagnostic data readily available.";
            // Shows the fixed ADDM description in toolTips, anchored to peADDM.
            toolTips.Show(tmpMsg, peADDM);
        }
        #endregion Event function

    }
}
