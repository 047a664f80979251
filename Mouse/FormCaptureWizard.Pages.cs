/*
 * Page logic of the capture wizard: each page is set up when shown, the page being left is checked
 * in wcCapture_SelectedPageChanging, and page commits copy inputs into mCaptureOptions. Checks run
 * only when moving forward; going back from the connect page drops the passed connection, so it is
 * checked again. The connect page relies on connectTNSPage2, whose events set mConnectPassed. The
 * trace page runs DoCheckDirectoryPage as part of its own checks and reports numeric warning ids
 * that GetWarningByID turns into text. Finishing runs StartCapture and closes the wizard with OK
 * only when it succeeds.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraWizard;

#endregion

namespace Mouse
{
    /// <summary>
    /// Page set-up, validation and designer handlers of the capture wizard.
    /// </summary>
    public partial class FormCaptureWizard : XtraForm
    {
        #region Members

        // Builtin accounts which are never offered as capture owners
        private static readonly string[] mBuiltinAccounts = new string[]
            {
                "SYS", "SYSTEM", "OUTLN", "DBSNMP", "SYSMAN", "MGMT_VIEW", "XDB", "ANONYMOUS", "CTXSYS", "MDSYS", "MDDATA",
                "ORDSYS", "ORDDATA", "ORDPLUGINS", "SI_INFORMTN_SCHEMA", "OLAPSYS", "WMSYS", "EXFSYS", "DIP", "TSMSYS",
                "ORACLE_OCM", "APPQOSSYS", "XS$NULL", "FLOWS_FILES", "OWBSYS", "OWBSYS_AUDIT", "SPATIAL_CSW_ADMIN_USR",
                "SPATIAL_WFS_ADMIN_USR", "APEX_PUBLIC_USER", "PERFSTAT"
            };

        // Users excluded by the default exclude filter (performance monitoring software)
        private static readonly string[] mDefaultFilterUsers = new string[] { "DBSNMP", "SYSMAN", "PERFSTAT" };

        #endregion

        #region Properties

        /// <summary>
        /// Indicates that the wizard is started for a recapture of the loaded project
        /// </summary>
        public bool DoRecapture
        {
            get { return mDoRecapture; }
            set { mDoRecapture = value; }
        }

        #endregion

        #region Connect page

        /// <summary>
        /// Binds the connect page to the capture connection.
        /// </summary>
        private void DoInitConnectPage()
        {
            // Any exception is shown and logged, and the page may then be left partly bound.
            try
            {
                mConnectPassed = false;
                // The page works on the capture connection object itself, so a connection passed
                // there is the one the later pages query; InitApplyPrivilegePage reads it back
                // through MConnection.
                connectTNSPage2.MConnection = mCaptureServerInfo.Connection;
                // Privileges and capture objects are checked by the next pages
                connectTNSPage2.CheckPrivileges = false;
                connectTNSPage2.ConnectPassed += new EventHandler(connectTNSPage2_ConnectPassed);
                connectTNSPage2.CancelPassed += new EventHandler(connectTNSPage2_CancelPassed);
                connectTNSPage2.CompletedVerification += new EventHandler(connectTNSPage2_CompletedVerification);
                connectTNSPage2.ShowProgress = false;
                connectTNSPage2.ShowWarning = false;
                connectTNSPage2.EnabledState = true;
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
            }
        }

        /// <summary>
        /// Connection is confirmed.
        /// </summary>
        private void connectTNSPage2_ConnectPassed(object sender, EventArgs e)
        {
            // Advances only if the wizard is still on the connect page; together with the check in
            // SelectedPageChanging this repeats the Next that started the connection.
            mConnectPassed = true;
            if (wcCapture.SelectedPage == wpConnect)
                wcCapture.SetNextPage();
        }

        /// <summary>
        /// Connection is canceled.
        /// </summary>
        private void connectTNSPage2_CancelPassed(object sender, EventArgs e)
        {
            mConnectPassed = false;
        }

        /// <summary>
        /// Connection verification has been completed.
        /// </summary>
        private void connectTNSPage2_CompletedVerification(object sender, EventArgs e)
        {
            // Verification has ended either way, so the Next and Cancel buttons turned off in
            // SelectedPageChanging are turned on again.
            wpConnect.AllowNext = true;
            wpConnect.AllowCancel = true;
        }

        #endregion

        #region Page validation

        private void wcCapture_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            // Moving back never runs checks; leaving the connect page backward clears the passed
            // flag, so the next forward move connects again.
            if (e.Direction != Direction.Forward)
            {
                if (e.PrevPage == wpConnect)
                    mConnectPassed = false;
                return;
            }

            string msg = string.Empty;
            int id;
            // Cases match the designer Name of each page, so renaming a page without its case here
            // skips its check.
            switch (e.PrevPage.Name)
            {
                case "wpConnect":
                    // At the first Next, the connect is started and the move is cancelled unless
                    // the flag is already set; when the connect later passes, ConnectPassed sets
                    // the flag and advances again, and this time the move goes through.
                    if (!mConnectPassed)
                    {
                        wpConnect.AllowNext = false;
                        wpConnect.AllowCancel = false;
                        connectTNSPage2.DoConnect();
                    }
                    e.Cancel = !mConnectPassed;
                    break;

                case "wpCaptureType":
                    ResetCaptureTypeWarning();
                    // Both page checks receive whether FGA capture is chosen and block the move
                    // when they fail.
                    e.Cancel = !CaptureTypePagePassed(ceFGA.Checked);
                    break;

                case "wpApplyPrivilege":
                    ResetApplyPrivilegeWarning();
                    e.Cancel = !CaptureApplyPriPagePassed(ceFGA.Checked);
                    if (!e.Cancel)
                    {
                        // The apply page passed, so the system user name typed there is saved for
                        // the next run.
                        notApplyPrivileges = false;
                        connectTNSPage2.SaveSysUserName(teUser.Text);
                    }
                    break;

                case "wpDirectory":
                    Cursor.Current = Cursors.WaitCursor;
                    // The page can be left only when the client and server paths reach the same
                    // directory; msg carries the reason shown otherwise.
                    e.Cancel = !ClientServerPathPointToSameDir(ref msg);
                    wiCaptureType.Message = msg;
                    wiCaptureType.Visible = e.Cancel;
                    Cursor.Current = Cursors.Default;
                    break;

                case "wpTrace":
                    Cursor.Current = Cursors.WaitCursor;
                    // id 0 is success; GetWarningByID turns any other id into the warning text.
                    id = DoCheckTracePage();
                    Cursor.Current = Cursors.Default;
                    wiTraceSettings.Message = GetWarningByID(id);
                    wiTraceSettings.Visible = id != 0;
                    // A sub directory with files is offered to be recreated when the capture is submitted
                    e.Cancel = id != 0 && id != 9;
                    break;

                // Only a missing schema selection blocks the move; the Java warning set by
                // DoValidateCapturePage is shown but does not block it.
                case "wpCapture":
                    DoValidateCapturePage();
                    e.Cancel = IsSchemaSelectionMissing();
                    break;

                case "wpFilter":
                    // Pushes the cell being edited into its FilterItem before the values are
                    // checked; any row with an empty Value shows the warning and blocks the move.
                    gvFilter.CloseEditor();
                    gvFilter.UpdateCurrentRow();
                    wiFilter.Visible = false;
                    foreach (FilterItem item in mCaptureOptions.CaptureFilter)
                    {
                        if (string.IsNullOrEmpty(item.Value))
                            wiFilter.Visible = true;
                    }
                    e.Cancel = wiFilter.Visible;
                    break;

                case "wpSchedule":
                    DoSchedulePageValidation();
                    // Scheduling for later needs a job name, a date and a time; any missing one
                    // keeps the wizard on this page.
                    if (ceLater.Checked && (string.IsNullOrEmpty(teJobName.Text) || deDate.EditValue == null || teTime.EditValue == null))
                    {
                        XtraMessageBox.Show(this, "Please fill the job name, date and time of the scheduled start.", "Validation",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                    break;
            }
        }

        private void wcCapture_FinishClick(object sender, CancelEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // StartCapture returning false cancels the finish and keeps the wizard open.
                e.Cancel = !StartCapture();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (!e.Cancel)
            {
                // Runs only after a successful start: the settings are saved, the server time
                // timer is stopped, and the separate system connection is closed.
                connectTNSPage2.SaveCaptureSettingInfo(beSharedDir.Text, teTracePattern.Text, teReportCommand.Text);
                if (mRefreshCurrentOraTime.Enabled)
                    mRefreshCurrentOraTime.Stop();
                if (sysConnect != null)
                    sysConnect.Disconnect();
                // The capture sub directory is in use now, so ReleaseResource must not run
                this.FormClosing -= new FormClosingEventHandler(this.FormCaptureWizard_FormClosing);
                this.DialogResult = DialogResult.OK;
            }
        }

        #endregion

        #region Capture method page

        private void InitCaptureTypePage()
        {
            ResetCaptureTypeWarning();
            // The tablespace choice is used only for FGA capture, so it is enabled only then.
            lblTablespace.Enabled = cbTablespace.Enabled = ceFGA.Checked;
        }

        /// <summary>
        /// Hides the warning panel of the capture method page and restores its parts.
        /// </summary>
        private void ResetCaptureTypeWarning()
        {
            // Both warning buttons are hidden and enabled again, so the next check starts from a
            // clean panel.
            pcWarnCapMethod.Visible = false;
            pbCaptureMethodPage.Visible = lblWarnCaptureMethodPage.Visible = true;
            sbDoActionOne.Visible = sbDoActionTwo.Visible = false;
            sbDoActionOne.Enabled = sbDoActionTwo.Enabled = true;
        }

        /// <summary>
        /// Fills the tablespaces for the FGA capture table.
        /// </summary>
        private void FillContentTableSpace()
        {
            if (!ceFGA.Checked)
                return;
            try
            {
                // When the connection cannot be opened, the list is flagged to be reloaded on the
                // next call instead of showing stale data.
                if (!mCaptureServerInfo.Connection.CanConnectionBeOpened())
                {
                    bRefreshTabSpace = true;
                    return;
                }
                // The query runs only on the first call or after a flag set by a failed
                // connection; otherwise the cached mTabspaces is reused.
                if (mTabspaces.Count == 0 || bRefreshTabSpace)
                {
                    string sql = "SELECT TABLESPACE_NAME FROM DBA_TABLESPACES WHERE CONTENTS = 'PERMANENT' ORDER BY TABLESPACE_NAME";
                    DataTable dt = mCaptureServerInfo.Connection.ExecuteQuery(ref sql);
                    mTabspaces.Clear();
                    foreach (DataRow row in dt.Rows)
                        mTabspaces.Add(row["TABLESPACE_NAME"].ToString());
                    bRefreshTabSpace = false;
                }

                // The choice keeps the current selection, else the saved TabSpace, else USERS,
                // else the first tablespace. Example: saved "DATA1" no longer exists and USERS
                // does, so USERS is selected.
                string current = cbTablespace.SelectedItem != null ? cbTablespace.SelectedItem.ToString() : mCaptureOptions.TabSpace;
                cbTablespace.Properties.Items.Clear();
                cbTablespace.Properties.Items.AddRange(mTabspaces.ToArray());
                if (!string.IsNullOrEmpty(current) && mTabspaces.Contains(current))
                    cbTablespace.SelectedItem = current;
                else if (mTabspaces.Contains("USERS"))
                    cbTablespace.SelectedItem = "USERS";
                else if (mTabspaces.Count > 0)
                    cbTablespace.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
            }
        }

        #endregion

        #region Apply privileges page

        /// <summary>
        /// The user box is filled only when empty: from the saved SysUerName, else "SYS", so a
        /// typed name survives revisiting the page.
        /// </summary>
        private void InitApplyPrivilegePage()
        {
            mConnect = connectTNSPage2.MConnection;
            ResetApplyPrivilegeWarning();
            lblInstanceName.Text = mConnect.ConnInfo.Database;
            if (string.IsNullOrEmpty(teUser.Text))
                teUser.Text = (Options != null && !string.IsNullOrEmpty(Options.ConnectPara.SysUerName))
                                  ? Options.ConnectPara.SysUerName
                                  : "SYS";
            sbScript.Enabled = true;
        }

        /// <summary>
        /// Hides the warning panel of the apply privileges page and restores its parts.
        /// </summary>
        private void ResetApplyPrivilegeWarning()
        {
            pcWarnApplyPriv.Visible = false;
            pbWarningNote.Visible = lblWarnAppPri.Visible = true;
            sbDoAction1.Visible = sbDoAction2.Visible = false;
            sbDoAction1.Enabled = sbDoAction2.Enabled = true;
        }

        #endregion

        #region Directory page

        /// <summary>
        /// Only empty boxes are filled with defaults, so paths the user typed are kept when the
        /// page is shown again.
        /// </summary>
        private void InitDirectoryPage()
        {
            wiCaptureType.Visible = false;
            if (string.IsNullOrEmpty(beSharedDir.Text) && Options != null)
                beSharedDir.Text = Options.SharedDirectory;
            if (string.IsNullOrEmpty(beClientDir.Text))
                beClientDir.Text = mCaptureOptions.DefaultSharedDir;
        }

        /// <summary>
        /// Checks the server directory on the server.
        /// </summary>
        private void beSharedDir_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Errors from the server check are shown and logged.
                mCaptureServerInfo.Connection.IsDirExist_UTL_FILE(beSharedDir.Text, true);
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Browses for the client directory, or checks that it points to the server directory.
        /// </summary>
        private void beClientDir_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Button 0 browses for the client directory; button 1 runs the same shared-directory
            // check that the page runs when it is left.
            switch (e.Button.Index)
            {
                case 0:
                    {
                        using (FolderBrowserDialog fbd = new FolderBrowserDialog())
                        {
                            fbd.Description = "Select BMF Replay directory";
                            fbd.SelectedPath = beClientDir.Text;
                            if (fbd.ShowDialog(this) == DialogResult.OK)
                            {
                                beClientDir.Text = fbd.SelectedPath;
                            }
                        }
                        break;
                    }
                case 1:
                    {
                        string msg = string.Empty;
                        Cursor.Current = Cursors.WaitCursor;
                        bool passed = ClientServerPathPointToSameDir(ref msg);
                        Cursor.Current = Cursors.Default;
                        if (passed)
                            XtraMessageBox.Show(this, "The Capture and Replay directories point to the same shared directory.",
                                                "Check", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            XtraMessageBox.Show(this, msg, "Check", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }
        }

        /// <summary>
        /// Checks the directories.
        /// </summary>
        /// <returns>0 - ok, else the warning id (4-8) of GetWarningByID</returns>
        private int DoCheckDirectoryPage()
        {
            // Checks run in a fixed order and the first failure wins: 4 for a missing server
            // directory, 5 for an empty client path, 6 for a client path that does not exist, 7
            // when the test folder cannot be made, 8 when the server cannot see it.
            if (string.IsNullOrEmpty(beSharedDir.Text) ||
                !mCaptureServerInfo.Connection.IsDirExist_UTL_FILE(beSharedDir.Text, false))
                return 4;

            // The files are copied by the user, so the client directory is not shared
            if (ceLocalAccess.Checked)
                return 0;

            if (string.IsNullOrEmpty(beClientDir.Text))
                return 5;
            if (!Directory.Exists(beClientDir.Text))
                return 6;

            // Creates a folder under the client path, then asks the server whether
            // TestSharedDirectory exists; the check passes only when the server sees that folder.
            string clientTestDir = Path.Combine(beClientDir.Text, testDirectoryName);
            try
            {
                Directory.CreateDirectory(clientTestDir);
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
                return 7;
            }
            try
            {
                if (!mCaptureServerInfo.Connection.IsDirExist_UTL_FILE(TestSharedDirectory, false))
                    return 8;
            }
            finally
            {
                try
                {
                    // The test folder is removed whether the server check passed, failed or threw;
                    // a failed removal is only logged and does not change the result.
                    Directory.Delete(clientTestDir, true);
                }
                catch (Exception ex)
                {
                    PLHelper.HandleException(this, ex, ExceptionInd.Log);
                }
            }
            return 0;
        }

        #endregion

        #region Capture settings page

        private void InitTracePage()
        {
            wiTraceSettings.Visible = false;

            if (Options != null && !string.IsNullOrEmpty(Options.RecentFiveCaptureNames))
            {
                teTracePattern.Properties.Items.Clear();
                // Recent capture names are stored comma-separated; empty entries are dropped, so
                // "CAP1,,CAP2" gives two choices.
                teTracePattern.Properties.Items.AddRange(Options.RecentFiveCaptureNames.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            }

            // teReportCommand holds the perfstat password (see wpTrace_PageCommit); it is filled
            // from the saved value only when empty.
            if (string.IsNullOrEmpty(teReportCommand.Text) && Options != null && !string.IsNullOrEmpty(Options.ConnectPara.PerfstatPwd))
                teReportCommand.Text = Options.ConnectPara.PerfstatPwd;

            // AWR and ADDM are there since Oracle 10g
            try
            {
                OracleVersion version = new OracleVersion(PLExt.GetVersion(mCaptureServerInfo.Connection.GetCurrentOracleVersion()));
                // Versions below 10.0 turn off the AWR and ADDM choices; if either was checked,
                // StatsPack is checked instead, and the other two stay as they were.
                bool hasAWR = !(version < new OracleVersion(10, 0));
                ceAWR.Enabled = peAWR.Enabled = hasAWR;
                ceADDM.Enabled = peADDM.Enabled = hasAWR;
                if (!hasAWR && (ceAWR.Checked || ceADDM.Checked))
                    ceStatsPack.Checked = true;
            }
            catch (Exception ex)
            {
                // If the version cannot be read, the statistics choices are left as they were.
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
            }
            // Called directly so the password box's enabled state matches the checkbox even when
            // no change event fires.
            ceStatsPack_CheckedChanged(ceStatsPack, EventArgs.Empty);
        }

        private void ceStatsPack_CheckedChanged(object sender, EventArgs e)
        {
            teReportCommand.Enabled = lblRepCommand.Enabled = ceStatsPack.Checked;
        }

        private void wpTrace_PageCommit(object sender, EventArgs e)
        {
            mCaptureOptions.TraceNamePatters = teTracePattern.Text;
            mCaptureOptions.StatisticsAWR = ceAWR.Checked;
            mCaptureOptions.StatisticsStatsPack = ceStatsPack.Checked;
            mCaptureOptions.StatisticsADDM = ceADDM.Checked;
            // The password is kept only when StatsPack is chosen; otherwise it is stored as "".
            mCaptureOptions.PerfstatPassword = ceStatsPack.Checked ? teReportCommand.Text : "";
            // The default job name follows the capture name
            ApplyJobParams();
        }

        /// <summary>
        /// Checks the capture settings and the directories.
        /// </summary>
        /// <returns>0 - ok, else the warning id (1-10) of GetWarningByID</returns>
        private int DoCheckTracePage()
        {
            // Checks run in a fixed order and the first failure wins: 1 for an empty name, 2 for a
            // bad name, 3 when StatsPack is missing, 10 for a failed perfstat login, then the
            // directory ids 4–8, 9 and 7 or 8 for the capture sub directory.
            if (string.IsNullOrEmpty(teTracePattern.Text))
                return 1;
            // The whole name must start with an uppercase A–Z followed by word characters:
            // "CAP_01" passes, while "cap1" and "1CAP" give 2.
            if (!Regex.IsMatch(teTracePattern.Text, @"\A[A-Z]\w*\z"))
                return 2;
            if (ceStatsPack.Checked && !mCaptureServerInfo.Connection.IsStatspackInstalled())
                return 3;
            if (ceStatsPack.Checked && !mCaptureServerInfo.Connection.IsPerfstatLoginPassed(this, teReportCommand.Text))
                return 10;

            int id = DoCheckDirectoryPage();
            if (id != 0)
                return id;

            if (ceLocalAccess.Checked)
                return 0;

            // The sub directory is named after the capture. An existing non-empty one gives 9 (the
            // page can still be left), an empty one is reused, and a missing one is created, or 7
            // is returned if that fails.
            string clientSubDir = Path.Combine(beClientDir.Text, teTracePattern.Text);
            if (Directory.Exists(clientSubDir))
            {
                if (Directory.GetFileSystemEntries(clientSubDir).Length > 0)
                    return 9;
            }
            else
            {
                try
                {
                    Directory.CreateDirectory(clientSubDir);
                }
                catch (Exception ex)
                {
                    PLHelper.HandleException(this, ex, ExceptionInd.Log);
                    return 7;
                }
            }
            // After 9 this server check is skipped; otherwise the server must see the capture sub
            // directory, else 8.
            if (!mCaptureServerInfo.Connection.IsDirExist_UTL_FILE(CaptureSharedDirectory, false))
                return 8;
            return 0;
        }

        #endregion

        #region Capture and export scope page

        private void InitCapturePage()
        {
            // The accounts are loaded only once; if the query fails the list stays empty, so the
            // next visit tries again.
            if (mAllCaptureSchemas.Count == 0)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    string sql = "SELECT USERNAME FROM DBA_USERS ORDER BY USERNAME";
                    DataTable dt = mCaptureServerInfo.Connection.ExecuteQuery(ref sql);
                    foreach (DataRow row in dt.Rows)
                    {
                        string name = row["USERNAME"].ToString();
                        Schema schema = new Schema(name);
                        // Built-in accounts are dropped with a case-insensitive name test, as are
                        // accounts already chosen and duplicates found by List.Contains.
                        if (Array.IndexOf(mBuiltinAccounts, name.ToUpper()) < 0 &&
                            !mCaptureOptions.ChoosenSchemas.Contains(schema) && !mAllCaptureSchemas.Contains(schema))
                            mAllCaptureSchemas.Add(schema);
                    }
                }
                catch (Exception ex)
                {
                    PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            // Both grids are bound to the lists themselves, so MoveSchemas edits the lists and
            // then only refreshes the grids.
            gcAllSchemas.DataSource = mAllCaptureSchemas;
            gcSelectedSchemas.DataSource = mCaptureOptions.ChoosenSchemas;
            gcAllSchemas.RefreshDataSource();
            gcSelectedSchemas.RefreshDataSource();
            UpdateCaptureScopeState();
        }

        /// <summary>
        /// True when owners are to be captured but none is selected.
        /// </summary>
        private bool IsSchemaSelectionMissing()
        {
            // Only the owner scope needs a selection; other capture scopes pass with an empty
            // list.
            return ceSchemas.Checked && mCaptureOptions.ChoosenSchemas.Count == 0;
        }

        private void DoValidateCapturePage()
        {
            // The enabled states are refreshed first; a missing selection takes precedence over
            // the Java warning.
            UpdateCaptureScopeState();
            if (IsSchemaSelectionMissing())
            {
                wiCapture.Message = "Not all params are filled. Please select any schema in list.";
                wiCapture.Visible = true;
            }
            else if (lackJava && !string.IsNullOrEmpty(javaWarningInfo))
            {
                wiCapture.Message = javaWarningInfo;
                wiCapture.Visible = true;
            }
            else
                wiCapture.Visible = false;
        }

        /// <summary>
        /// Enables the owner selection and the export choice that belong to the chosen capture scope.
        /// </summary>
        private void UpdateCaptureScopeState()
        {
            pnlSelection.Enabled = ceSchemas.Checked;
            // Every export choice is off while lackJava is set; the auto-included schemas also
            // need the owner scope and the selected-schema export.
            ceExportEntireDB.Enabled = ceCaptureDatabase.Checked && !lackJava;
            ceExportSelectedSchema.Enabled = ceSchemas.Checked && !lackJava;
            gbAutoSchemas.Enabled = ceSchemas.Checked && !lackJava;
            ceExportAutoSchemas.Enabled = ceSchemas.Checked && ceExportSelectedSchema.Checked && !lackJava;
        }

        /// <summary>
        /// The JVM or DBMS_JAVA needed by the export is missing: no export.
        /// </summary>
        private void DisableExport()
        {
            // Unchecking all three export choices makes ExportPerform false at the page commit.
            ceExportEntireDB.Checked = false;
            ceExportSelectedSchema.Checked = false;
            ceExportAutoSchemas.Checked = false;
            DoValidateCapturePage();
        }

        private void ceCaptureScope_CheckedChanged(object sender, EventArgs e)
        {
            DoValidateCapturePage();
        }

        private void pnlSelection_Resize(object sender, EventArgs e)
        {
            const int margin = 5;
            const int gap = 19;
            // The two grids split the width left after two margins, two gaps and the move panel:
            // width 600 with a 40-wide panel gives (600−10−38−40)/2 = 256 each.
            int gridWidth = Math.Max(0, (pnlSelection.ClientSize.Width - 2 * margin - 2 * gap - pnlMove.Width) / 2);
            int gridHeight = Math.Max(0, pnlSelection.ClientSize.Height - 2 * margin);

            gcAllSchemas.SetBounds(margin, margin, gridWidth, gridHeight);
            // The move panel sits between the grids and is centred vertically, but never above the
            // top margin.
            pnlMove.Location = new Point(gcAllSchemas.Right + gap, Math.Max(margin, (pnlSelection.ClientSize.Height - pnlMove.Height) / 2));
            gcSelectedSchemas.SetBounds(pnlMove.Right + gap, margin, gridWidth, gridHeight);
        }

        /// <summary>
        /// Moves schemas between the all and the selected lists.
        /// </summary>
        /// <param name="source">The list the schemas are taken from</param>
        /// <param name="target">The list the schemas are put to</param>
        /// <param name="schemas">The schemas to move</param>
        private void MoveSchemas(List<Schema> source, List<Schema> target, List<Schema> schemas)
        {
            // schemas must be a list other than source, since items are removed from source inside
            // the loop; the "all" buttons pass a copy for that reason, and a schema already in
            // target is not added twice.
            foreach (Schema schema in schemas)
            {
                source.Remove(schema);
                if (!target.Contains(schema))
                    target.Add(schema);
            }
            gcAllSchemas.RefreshDataSource();
            gcSelectedSchemas.RefreshDataSource();
            DoValidateCapturePage();
        }

        private List<Schema> GetSelectedSchemas(GridView view)
        {
            List<Schema> result = new List<Schema>();
            foreach (int rowHandle in view.GetSelectedRows())
            {
                Schema schema = view.GetRow(rowHandle) as Schema;
                if (schema != null)
                    result.Add(schema);
            }
            return result;
        }

        private List<Schema> GetClickedSchema(GridView view)
        {
            List<Schema> result = new List<Schema>();
            // The hit test uses the current mouse position, so a double click outside a row moves
            // nothing.
            GridHitInfo hitInfo = view.CalcHitInfo(view.GridControl.PointToClient(Control.MousePosition));
            if (hitInfo.InRow)
            {
                Schema schema = view.GetRow(hitInfo.RowHandle) as Schema;
                if (schema != null)
                    result.Add(schema);
            }
            return result;
        }

        private void btnAddOne_Click(object sender, EventArgs e)
        {
            MoveSchemas(mAllCaptureSchemas, mCaptureOptions.ChoosenSchemas, GetSelectedSchemas(gvAllSchemas));
        }

        private void btnAddAll_Click(object sender, EventArgs e)
        {
            MoveSchemas(mAllCaptureSchemas, mCaptureOptions.ChoosenSchemas, new List<Schema>(mAllCaptureSchemas));
        }

        private void btnRemoveOne_Click(object sender, EventArgs e)
        {
            MoveSchemas(mCaptureOptions.ChoosenSchemas, mAllCaptureSchemas, GetSelectedSchemas(gvSelectedSchemas));
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            MoveSchemas(mCaptureOptions.ChoosenSchemas, mAllCaptureSchemas, new List<Schema>(mCaptureOptions.ChoosenSchemas));
        }

        private void gvAllSchemas_DoubleClick(object sender, EventArgs e)
        {
            MoveSchemas(mAllCaptureSchemas, mCaptureOptions.ChoosenSchemas, GetClickedSchema(gvAllSchemas));
        }

        private void gvSelectedSchemas_DoubleClick(object sender, EventArgs e)
        {
            MoveSchemas(mCaptureOptions.ChoosenSchemas, mAllCaptureSchemas, GetClickedSchema(gvSelectedSchemas));
        }

        private void wpCapture_PageCommit(object sender, EventArgs e)
        {
            mCaptureOptions.ScopeSelectedSchemas = ceSchemas.Checked;
            // An export is performed when either export choice is on; the auto-included schemas
            // are taken only from ExportAutoSchemas.
            mCaptureOptions.ExportPerform = ExportEntireDB || ExportSelectedSchema;
            mCaptureOptions.ExportSelectedSchemas = ExportSelectedSchema;
            mCaptureOptions.ExportSchemasWithDependens = ExportAutoSchemas;
        }

        #endregion

        #region Filter page

        /// <summary>
        /// Sets the default exclude filter.
        /// </summary>
        private void InitDefaultFilterItems()
        {
            // The active editor is closed before the list under it is replaced; every existing
            // filter row is removed and one "User equals" row is added per default user.
            gvFilter.CloseEditor();
            mCaptureOptions.CaptureFilter.Clear();
            foreach (string user in mDefaultFilterUsers)
            {
                mCaptureOptions.CaptureFilter.Add(new FilterItem(new Attribute(CaptureFilerInd.User),
                                                                 new Condition(ConditionInd.Equal), user));
            }
            // Rebinding and resetting the bindings make the grid show the new rows.
            filterItemBindingSource.DataSource = mCaptureOptions.CaptureFilter;
            filterItemBindingSource.ResetBindings(false);
            gcFilter.RefreshDataSource();
            wiFilter.Visible = false;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            gvFilter.AddNewRow();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            gvFilter.DeleteSelectedRows();
        }

        private void gvFilter_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (gvFilter.IsDataRow(e.RowHandle) && e.Column == colValue)
            {
                // An empty Value cell is painted MistyRose, matching the check that blocks leaving
                // the filter page.
                if (e.CellValue == null || e.CellValue.ToString() == "")
                {
                    e.Appearance.BackColor = Color.MistyRose;
                }
            }
        }

        /// <summary>
        /// Fills the choices of the editor shown in the filter grid.
        /// </summary>
        private void gvFilter_ShownEditor(object sender, EventArgs e)
        {
            ComboBoxEdit editor = gvFilter.ActiveEditor as ComboBoxEdit;
            FilterItem item = gvFilter.GetFocusedRow() as FilterItem;
            // Only combo editors on a FilterItem row get choices.
            if (editor == null || item == null)
                return;

            if (gvFilter.FocusedColumn == colFilterName)
            {
                editor.Properties.Items.Clear();
                // Fresh wrappers are created for every enum value, so the current choice is
                // selected by comparing Filter and then using the new instance, which is an item
                // of the list.
                foreach (CaptureFilerInd ind in Enum.GetValues(typeof(CaptureFilerInd)))
                {
                    Attribute attribute = new Attribute(ind);
                    editor.Properties.Items.Add(attribute);
                    if (item.Attribute != null && item.Attribute.Filter == ind)
                        editor.SelectedItem = attribute;
                }
            }
            else if (gvFilter.FocusedColumn == colCondition)
            {
                editor.Properties.Items.Clear();
                foreach (ConditionInd ind in Enum.GetValues(typeof(ConditionInd)))
                {
                    Condition condition = new Condition(ind);
                    editor.Properties.Items.Add(condition);
                    if (item.Condition != null && item.Condition.Filter == ind)
                        editor.SelectedItem = condition;
                }
            }
            else if (gvFilter.FocusedColumn == colValue)
            {
                // The value is saved before the items are cleared and restored afterwards, so a
                // typed value that is not among the server values is kept.
                string value = item.Value;
                editor.Properties.Items.Clear();
                // The choices depend on the row's attribute; with no attribute, or no server
                // content, the list stays empty.
                FilterContent content = GetServerContentFilter();
                if (content != null && item.Attribute != null)
                {
                    foreach (string s in GetFilterValues(content, item.Attribute.Filter))
                        editor.Properties.Items.Add(s);
                }
                editor.Text = value;
            }
        }

        private static System.Collections.Specialized.StringCollection GetFilterValues(FilterContent content, CaptureFilerInd ind)
        {
            switch (ind)
            {
                case CaptureFilerInd.User:
                    return content.UserName;
                case CaptureFilerInd.Program:
                    return content.Program;
                case CaptureFilerInd.Module:
                    return content.Module;
                case CaptureFilerInd.Action:
                    return content.Action;
                case CaptureFilerInd.Service:
                    return content.ServiceName;
                case CaptureFilerInd.SessionID:
                    return content.SID;
                // Every attribute not named above, including any added later, gets the role list.
                default:
                    return content.Role;
            }
        }

        /// <summary>
        /// Retrieves once the values the filter can be set to from the server.
        /// </summary>
        private FilterContent GetServerContentFilter()
        {
            // The content is cached only when all queries succeed; after a failure the partly
            // filled content is returned and the next call queries again.
            if (m_ServerContentFilter != null)
                return m_ServerContentFilter;
            FilterContent content = new FilterContent();
            try
            {
                FillFilterContent(content.UserName, "SELECT USERNAME AS VAL FROM DBA_USERS ORDER BY USERNAME");
                FillFilterContent(content.Role, "SELECT ROLE AS VAL FROM DBA_ROLES ORDER BY ROLE");
                // The V$SESSION lists hold only the sessions connected when the queries run.
                FillFilterContent(content.Program, "SELECT DISTINCT PROGRAM AS VAL FROM V$SESSION WHERE PROGRAM IS NOT NULL");
                FillFilterContent(content.Module, "SELECT DISTINCT MODULE AS VAL FROM V$SESSION WHERE MODULE IS NOT NULL");
                FillFilterContent(content.Action, "SELECT DISTINCT ACTION AS VAL FROM V$SESSION WHERE ACTION IS NOT NULL");
                FillFilterContent(content.ServiceName, "SELECT DISTINCT SERVICE_NAME AS VAL FROM V$SESSION WHERE SERVICE_NAME IS NOT NULL");
                FillFilterContent(content.SID, "SELECT SID AS VAL FROM V$SESSION ORDER BY SID");
                m_ServerContentFilter = content;
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
            }
            return content;
        }

        private void FillFilterContent(System.Collections.Specialized.StringCollection values, string sql)
        {
            DataTable dt = mCaptureServerInfo.Connection.ExecuteQuery(ref sql);
            foreach (DataRow row in dt.Rows)
            {
                // A null value becomes ""; repeated values are added only once.
                string value = Convert.ToString(row["VAL"]);
                if (!values.Contains(value))
                    values.Add(value);
            }
        }

        private void wpFilter_PageCommit(object sender, EventArgs e)
        {
            // Pushes an open cell edit into the bound FilterItem before the binding source ends
            // its edit.
            gvFilter.CloseEditor();
            gvFilter.UpdateCurrentRow();
            filterItemBindingSource.EndEdit();
        }

        #endregion

        #region Schedule page

        private void DoSchedulePageValidation()
        {
            // The job name, description, date and time can be edited only when the capture is
            // scheduled for later.
            bool later = ceLater.Checked;
            lblJobName.Enabled = teJobName.Enabled = later;
            lblDescription.Enabled = teDescription.Enabled = later;
            lblDate.Enabled = deDate.Enabled = later;
            lblTime.Enabled = teTime.Enabled = later;

            // The capture may wait for the export only when there is one
            bool export = ExportEntireDB || ExportSelectedSchema;
            lblCaptureStartWithExport.Visible = export;
            ceImmediateCaptureAfterExport.Visible = export;
            ceManuallyStartCaptureAfterExport.Visible = export;
            lblSeparateMid.Visible = export;
            // Without an export there is nothing to wait for, so the capture is set to start right
            // after it.
            if (!export)
                ceImmediateCaptureAfterExport.Checked = true;

            GetCurrentOracleDate();
            // The job settings are applied only when the capture is scheduled for later.
            if (later)
                ApplyJobParams();
        }

        private void ceImmediately_CheckedChanged(object sender, EventArgs e)
        {
            DoSchedulePageValidation();
        }

        private void scheduleField_Validating(object sender, CancelEventArgs e)
        {
            // An empty field cancels validation, which keeps the focus in that field.
            e.Cancel = string.IsNullOrEmpty(((Control)sender).Text);
        }

        #endregion

        #region View results

        /// <summary>
        /// Loads the project of the capture running on the server.
        /// </summary>
        private ProjectInfo LoadProjectFromDB()
        {
            ProjectInfo project = null;
            IDataReader reader = null;
            // The project is read as a binary-serialized object from the row named PROJECT_INFO.
            string sql = "SELECT PARAM_4 FROM QUEST_BMF_CAPTURE_PROJECT WHERE PARAM_NAME = 'PROJECT_INFO'";
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                reader = mCaptureServerInfo.Connection.ExecuteReader(ref sql, null);
                // Returns null when the row is missing, its value is null, or reading or
                // deserializing fails; the first case is shown as a warning.
                if (reader.Read() && !reader.IsDBNull(0))
                {
                    using (MemoryStream stream = new MemoryStream((byte[])reader.GetValue(0)))
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new DeserializationBinder();
                        project = (ProjectInfo)formatter.Deserialize(stream);
                    }
                    // ViewResultsConnectParams gets a Clone of the current connection parameters.
                    ViewResultsConnectParams = (ConnectParams)mCaptureServerInfo.Connection.ConnInfo.Clone();
                    // A typed client directory wins over the ClientPathToSharedDir saved in the
                    // project.
                    ViewResultsClientPath = string.IsNullOrEmpty(beClientDir.Text)
                                                ? project.Capture_Options.ClientPathToSharedDir
                                                : beClientDir.Text;
                }
                else
                    XtraMessageBox.Show(this, "The project of the running capture is not found on the server.", "View Results",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
            }
            finally
            {
                // The reader is closed and the cursor restored on every path, including a failed
                // read.
                if (reader != null)
                    reader.Close();
                Cursor.Current = Cursors.Default;
            }
            return project;
        }

        #endregion
    }
}
