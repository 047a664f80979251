/*
 * Handles the capture wizard's page changes and the server checks behind them: cleanup on cancel,
 * setting up each page as it is shown, warning texts, Java support checks for version 9 servers,
 * checks of the server's capture state, and applying privileges. CaptureTypePagePassed assigns
 * mConnect from connectTNSPage2, and CaptureApplyPriPagePassed, ApplyPrivileges and TestSysConnect
 * then read it. TestSysConnect builds the SYSDBA connection sysConnect, which ApplyPrivileges uses
 * and ReleaseResource disconnects. wpApplyPrivilege.Visible decides which page's warning panel,
 * label and action buttons the checks update.
 */
namespace Mouse
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraWizard;

    public partial class FormCaptureWizard : XtraForm
    {
        /// <summary>
        /// Stops the refresh timer, releases the connection page, disconnects the SYSDBA connection
        /// and removes the client trace subfolder if it holds no files, so a capture that wrote
        /// files keeps its folder. Any filesystem error is only logged.
        /// </summary>
        private void ReleaseResource()
        {
            // bSYSDATEWasProcessed is cleared only when the timer was running, so the next Start
            // in wcCapture_SelectedPageChanged begins with the flag cleared.
            if (mRefreshCurrentOraTime.Enabled)
            {
                mRefreshCurrentOraTime.Stop();
                bSYSDATEWasProcessed = false;
            }
            connectTNSPage2.ReleaseResources();
            if (sysConnect != null)
            {
                sysConnect.Disconnect();
            }
            try
            {
                // For example, a client dir of C:\share and a pattern of cap1 give C:\share\cap1,
                // the same subfolder named in warnings 7 to 9.
                string clientSubDir = Path.Combine(beClientDir.Text, teTracePattern.Text);
                if (Directory.Exists(clientSubDir))
                {
                    // GetFiles counts files only; if the folder still has subfolders, the
                    // non-recursive Delete throws IOException, which the catch below logs.
                    string[] files = Directory.GetFiles(clientSubDir);
                    if (files.Length == 0)
                    {
                        Directory.Delete(clientSubDir);
                    }
                }
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
            }
        }

        private void wcCapture_CancelClick(object sender, CancelEventArgs e)
        {
            // Answering No sets e.Cancel so the wizard stays open; Yes lets the cancel proceed
            // after cleanup.
            if (XtraMessageBox.Show("Do you want to exit?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The FormClosing handler is detached before cleanup so
                // FormCaptureWizard_FormClosing does not run while the form closes after this
                // cancel.
                this.FormClosing -= new FormClosingEventHandler(this.FormCaptureWizard_FormClosing);
                this.ReleaseResource();
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void wcCapture_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            // Page index 2 is not counted as a step: indexes 0 and 1 show index+1, index 2 clears
            // the title, later pages show the raw index. With 9 pages, index 3 reads "Step 3 of
            // 8".
            if (wcCapture.SelectedPageIndex < 2)
            {
                this.Text = string.Format("Capture Scenario Wizard (Step {0} of {1})", wcCapture.SelectedPageIndex + 1, wcCapture.Pages.Count - 1);
            }
            else if (wcCapture.SelectedPageIndex == 2)
            {
                this.Text = "";
            }
            else
            {
                this.Text = string.Format("Capture Scenario Wizard (Step {0} of {1})", wcCapture.SelectedPageIndex, wcCapture.Pages.Count - 1);
            }
            // The Next caption is reset on every change; the wpSubmit case below sets it to
            // "Capture" again.
            wcCapture.NextText = "&Next >";            
            // Leaving any page restarts the refresh timer if it was stopped, clearing the SYSDATE
            // flag just as ReleaseResource does when it stops it.
            if (!mRefreshCurrentOraTime.Enabled)
            {
                mRefreshCurrentOraTime.Start();
                bSYSDATEWasProcessed = false;
            }
            // Pages are matched by Name; a page whose name is not listed only gets the title,
            // caption and timer updates above.
            switch (wcCapture.SelectedPage.Name)
            {
                case "wpConnect":
                    // Each time the connect page is shown, mConnectPassed is cleared.
                    mConnectPassed = false;
                    break;

                case "wpCaptureType":
                    this.InitCaptureTypePage();

                    // The content tablespace list is filled only for servers that are not version
                    // 9, and only when FGA is checked.
                    if (!mCaptureServerInfo.Connection.IsVersion9Server() && ceFGA.Checked)
                    {
                        this.FillContentTableSpace();
                    }

                    // The privilege page is shown only when the current connection lacks the
                    // privileges for the chosen method (FGA or not).
                    if (connectTNSPage2.MConnection.PrivilegesPassed(ceFGA.Checked))
                    {
                        wpApplyPrivilege.Visible = false;
                    }
                    else
                    {
                        wpApplyPrivilege.Visible = true;
                    }
                    break;

                case "wpApplyPrivilege":
                    this.InitApplyPrivilegePage();
                    break;

                case "wpDirectory":
                    // The privilege page is hidden here when notApplyPrivileges is false.
                    if (!notApplyPrivileges)
                    {
                        wpApplyPrivilege.Visible = false;
                    }

                    this.InitDirectoryPage();
                    break;

                case "wpTrace":
                    this.InitTracePage();
                    break;

                case "wpCapture":
                    this.InitCapturePage();
                    // The export checkbox is forced checked and enabled only on the first visit of
                    // a new (not re-) capture; exportInit then stays true so later visits keep the
                    // user's choice.
                    if (!exportInit && !mDoRecapture)
                    {
                        this.ceExportSelectedSchema.Enabled = this.ceExportSelectedSchema.Checked = true;
                    }
                    exportInit = true;
                    this.DoValidateCapturePage();
                    // Non-version-9 servers always pass. On version 9 without JVM or DBMS_JAVA,
                    // javaWarningInfo gets the reason, lackJava is set and export is disabled; the
                    // summary is not filled then.
                    if (Isv9_JVMDBMS_JAVAExists(ref  javaWarningInfo))
                    {
                        // Both prefix fields are set from the trace pattern before FillSummary, as
                        // in the wpSubmit case.
                        PLHelper.prefix = teTracePattern.Text;
                        PumpHistoryList.mPrefix = teTracePattern.Text;
                        this.FillSummary();
                        wcCapture.FinishText = "Capture";
                    }
                    else
                    {
                        lackJava = true;
                        DisableExport();
                    }
                    break;

                case "wpFilter":
                    this.wiCapture.Visible = false;
                    break;

                case "wpSchedule":
                    DoSchedulePageValidation();
                    break;

                case "wpSubmit":
                    PLHelper.prefix = teTracePattern.Text;
                    PumpHistoryList.mPrefix = teTracePattern.Text;
                    this.FillSummary();
                    wcCapture.NextText = "Capture";
                    wcCapture.FinishText = "Capture";
                    break;
            }
        }

        /// <summary>
        /// Ids 1 and 2 share one text; 7, 8 and 9 insert the current trace pattern as the subfolder
        /// name; any id not listed gives an empty string.
        /// </summary>
        private string GetWarningByID(int id)
        {
            switch (id)
            {
                case 1:
                case 2:
                    return "Not all params are filled. Please fill capture name.";

                case 3:
                    return "PERFSTAT schema does not exist or select privileges are missing." + Environment.NewLine +
                        "To install StatsPack, run /rdbms/admin/spcreate.sql. This must be run from the server (not a client), and you must be logged as SYS.";

                case 4:
                    return "Server shared directory doesn't exist. Please choose exist directory or verify that Oracle has write permission to it.";

                case 5:
                    return "Not all params are filled. Please fill Client path.";

                case 6:
                    return "Client path doesn't exist";

                case 7:
                    return string.Format("Sub Directory '{0}' can not be created in Client path", teTracePattern.Text);

                case 8:
                    return string.Format(
                        "Oracle can't find Sub Directory '{0}'. Either one or both of the directories do not exist, Oracle does not have write permissions to the directories, or the client and server shared directories do not point to the same shared drive.",
                        teTracePattern.Text);

                case 9:
                    return string.Format("Sub Directory '{0}' contains files.", teTracePattern.Text);

                case 10:
                    return "Password for user PERFSTAT is invalid or expired.";
            }
            return "";
        }

        /// <summary>
        /// Returns true for servers that are not version 9 without querying Java support, and
        /// leaves info unchanged then. On version 9 it returns true only when both the JVM and
        /// DBMS_JAVA exist; otherwise info gets one of three texts by which part is missing, e.g.
        /// JVM present and DBMS_JAVA missing gives the install-DBMS_JAVA text.
        /// </summary>
        private bool Isv9_JVMDBMS_JAVAExists(ref string info)
        {
            bool isv9 = mCaptureServerInfo.Connection.IsVersion9Server();
            if (isv9)
            {
                bool hasJVM = mCaptureServerInfo.Connection.IsJVMExists();
                bool hasDBMS_JAVA = mCaptureServerInfo.Connection.IsDBMS_JAVAExists();
                if (hasJVM && hasDBMS_JAVA)
                {
                    info = string.Empty;
                    return true;
                }
                else if (!hasJVM && hasDBMS_JAVA)
                {
                    info ="Export schemas requires the Oracle Java Virtual Machine(i.e. JVM) to be enabled.Please enable the JVM."
                        +Environment.NewLine+"But you can still go on without exporting schemas.";
                }
                else if (hasJVM && !hasDBMS_JAVA)
                {
                    info = "Export schemas requires DBMS_JAVA to be installed. Please install the DBMS_JAVA."
                        + Environment.NewLine + "But you can still go on without exporting schemas."; 
                }
                else if(!hasJVM && !hasDBMS_JAVA)
                {
                    info ="Export schemas requires the Oracle Java Virtual Machine(i.e. JVM) to be enabled" +
                        Environment.NewLine+"and DBMS_JAVA to be installed.Please enable the JVM and install the DBMS_JAVA."
                        + Environment.NewLine + "But you can still go on without exporting schemas."; 
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds and shows a "Capture Exist" box for a capture already running on the server. Each
        /// status key is optional; a missing key leaves its field empty. The box is shown even when
        /// reading the status throws, and then holds only the header line.
        /// </summary>
        private void ViewCapturingProjStatus(MouseConnection connect, ref string warnMsg)
        {
            string capUser = String.Empty;
            string capName = String.Empty;
            string capMethod = String.Empty;
            string capStatus = String.Empty;
            string plannedStopTime = String.Empty;
            bool canView = false;
            string message = "Running Capture is detected on the server.";
            message += Environment.NewLine;
            try
            {
                Hashtable capProj = connect.GetCapturingProjStatus();

                if (capProj.ContainsKey("CAPTURE_USER"))
                {
                    capUser = ((ProjectState)capProj["CAPTURE_USER"]).Param_1;
                    // The capture user is uppercased before it is compared with the login name; a
                    // match lets this user view or abort the capture.
                    canView = capUser.ToUpper() == connectTNSPage2.GetLoginUserName();
                }
                if (capProj.ContainsKey("CAPTURE_NAME"))
                {
                    capName = ((ProjectState)capProj["CAPTURE_NAME"]).Param_1;
                }
                if (capProj.ContainsKey("STATUS_CAPTURE"))
                {
                    capStatus = ((ProjectState)capProj["STATUS_CAPTURE"]).Param_1;
                }
                if (capProj.ContainsKey("CAPTURE_METHOD"))
                {
                    capMethod = ((ProjectState)capProj["CAPTURE_METHOD"]).Param_1;
                }
                if (capProj.ContainsKey("CAPTURE_PLANNED_STOP_TIME"))
                {
                    // Only the time of day of Param_3 is shown; the date part is dropped.
                    plannedStopTime = ((ProjectState)capProj["CAPTURE_PLANNED_STOP_TIME"]).Param_3.ToLongTimeString();
                }
                if (!String.IsNullOrEmpty(plannedStopTime))
                {
                    plannedStopTime = Environment.NewLine + "Planed Stop Time:" + plannedStopTime;
                }
                message += "Capture User: " + capUser + Environment.NewLine + "Capture Name: " + capName + Environment.NewLine + "Capture Method: " + capMethod + Environment.NewLine + "Status: " + capStatus + plannedStopTime;
                // ExistFGACapture is set only on an exact "FGA" match and is never cleared in this
                // method.
                if (capMethod == "FGA")
                {
                    ExistFGACapture = true;
                }
                // With the privilege page hidden, the capture type page's buttons
                // (sbDoActionOne/Two) are used; otherwise the privilege page's (sbDoAction1/2).
                // Both are shown only when canView is true.
                if (!wpApplyPrivilege.Visible)
                {
                    sbDoActionTwo.Visible = sbDoActionOne.Visible = canView;
                    sbDoActionOne.Text = "Abort Capture";
                    sbDoActionTwo.Text = "View Results";
                }
                else
                {
                    sbDoAction2.Visible = sbDoAction1.Visible = canView;
                    sbDoAction1.Text = "Abort Capture";
                    sbDoAction2.Text = "View Results";
                }
                if (canView)
                {
                    // For the capture's own user the details are replaced by instructions for the
                    // two buttons.
                    message = "You already have a capture in progress,you can click button \"View Results\" to view results" + Environment.NewLine + "or click button \"Abort Capture\" to abort the existing capture and continue with the new capture";
                }
            }
            catch(Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
            }
            XtraMessageBox.Show(this, message, "Capture Exist", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Stores the server state in the state field and turns it into a pass or fail. Each
        /// failing state shows the active page's warning panel and returns false. Running leaves
        /// warnMsg unchanged and reports through ViewCapturingProjStatus instead, hiding the
        /// panel's picture and label. NoPackage and OutOfDate pass only when scripts deploy and the
        /// package then validates. Any other state passes.
        /// </summary>
        private bool VerifyMouseState(MouseConnection connect, ref string warnMsg)
        {
            state = connect.GetMouseState(ceFGA.Checked);
            switch (state)
            {
                case MouseStateInd.Running:
                    if (!wpApplyPrivilege.Visible)
                    {
                        pcWarnCapMethod.Visible = true;
                        // For a running capture the panel stays visible but its own image and
                        // label are hidden, leaving room for the action buttons
                        // ViewCapturingProjStatus sets up.
                        pbCaptureMethodPage.Visible = lblWarnCaptureMethodPage.Visible = false;
                    }
                    else
                    {
                        pcWarnApplyPriv.Visible = true;
                        pbWarningNote.Visible = lblWarnAppPri.Visible = false;
                    }
                    ViewCapturingProjStatus(connect, ref warnMsg);
                    return false;

                case MouseStateInd.NoJobProcess:
                    if (!wpApplyPrivilege.Visible)
                    {
                        pcWarnCapMethod.Visible = true;
                        sbDoActionOne.Visible = sbDoActionTwo.Visible = false;
                    }
                    else
                    {
                        pcWarnApplyPriv.Visible = true;
                        sbDoAction1.Visible = sbDoAction2.Visible = false;
                    }
                    warnMsg = "Benchmark Factory Capture and Replay requires that Oracle has the JOB_QUEUE_PROCESSES parameter set to a value greater than zero.Please set the JOB_QUEUE_PROCESSES to a value greater than zero and retry the connection or select/enter new connection info.";
                    return false;

                case MouseStateInd.NoExpImpTable:
                    if (!wpApplyPrivilege.Visible)
                    {
                        pcWarnCapMethod.Visible = true;
                        sbDoActionOne.Visible = sbDoActionTwo.Visible = false;
                    }
                    else
                    {
                        pcWarnApplyPriv.Visible = true;
                        sbDoAction1.Visible = sbDoAction2.Visible = false;
                    }
                    warnMsg = "In order to export/import database, the catexp.sql must be run. Please run catexp.sql manually and retry the connection.It is found under $ORACLE_HOME/rdbms/admin.";
                    return false;

                case MouseStateInd.NoPackage:
                case MouseStateInd.OutOfDate:
                   
                    // A failed deploy and a deploy whose package stays invalid give the same
                    // message.
                    if (connect.DeployScripts())
                    {
                        if (connect.IsPackageValid())
                        {
                            return true;
                        }
                        if (!wpApplyPrivilege.Visible)
                        {
                            pcWarnCapMethod.Visible = true;
                            sbDoActionOne.Visible = sbDoActionTwo.Visible = false;
                        }
                        else
                        {
                            pcWarnApplyPriv.Visible = true;
                            sbDoAction1.Visible = sbDoAction2.Visible = false;
                        }
                        warnMsg = "Deploy objects failed.";
                        return false;
                    }
                    else
                    {
                        if (!wpApplyPrivilege.Visible)
                        {
                            pcWarnCapMethod.Visible = true;
                            sbDoActionOne.Visible = sbDoActionTwo.Visible = false;
                        }
                        else
                        {
                            pcWarnApplyPriv.Visible = true;
                            sbDoAction1.Visible = sbDoAction2.Visible = false;
                        }
                        warnMsg = "Deploy objects failed.";
                        return false;
                    }
            }
            return true;
        }

        /// <summary>
        /// Sets mConnect from the connection page, then fails on an unsupported Oracle version. The
        /// server state is checked only when privileges already pass and notApplyPrivileges is set.
        /// When privileges fail, or notApplyPrivileges is false, passed stays true and no state
        /// check runs here; the privilege page is then shown by the page-change handler.
        /// </summary>
        private bool CaptureTypePagePassed(bool useFGA)
        {

            Cursor.Current = Cursors.WaitCursor;
            mConnect = connectTNSPage2.MConnection;
            
            string warnMsg = string.Empty;
            bool passed=true;
            if (mConnect.OracleVersionFailed())
            {
                pcWarnCapMethod.Visible = true;
                lblWarnCaptureMethodPage.Text = "Benchmark Factory Capture and Replay supports one version shy of each" + Environment.NewLine + 
                    "terminal release - hence 9.2.0.7, 10.1.0.4, 10.2.0.4, 11.0.1.6, 11.2.0.1.";
                passed=false;
            }

            else if (mConnect.PrivilegesPassed(useFGA))
            {
                if (notApplyPrivileges)
                {
                    if (this.VerifyMouseState(mConnect, ref  warnMsg))
                    {
                        passed= true;
                    }
                    else
                    {
                        pcWarnCapMethod.Visible = true;
                        lblWarnCaptureMethodPage.Text = warnMsg;
                        passed= false;
                    }
                }
            }
            Cursor.Current = Cursors.Default;
            return passed;
        }

        /// <summary>
        /// Applies privileges through the SYSDBA connection first; when that fails, ApplyPrivileges
        /// or TestSysConnect has already filled the privilege page's warning label. Only after
        /// success is the server state checked with mConnect.
        /// </summary>
        private bool CaptureApplyPriPagePassed(bool useFGA)
        {
            Cursor.Current = Cursors.WaitCursor;            
            string warnMsg = string.Empty;
            bool passed = true;
            if (!ApplyPrivileges())
            {
                passed = false;
            }
            else if (this.VerifyMouseState(mConnect, ref warnMsg))
            {
                passed= true;
            }
            else
            {
                pcWarnApplyPriv.Visible = true;
                lblWarnAppPri.Text = warnMsg;
                passed = false;
            }
            Cursor.Current = Cursors.Default;
            return passed;
        }

        /// <summary>
        /// Connects as SYSDBA with errors going to the page label (no message box), asks
        /// FormPrivileges for the grant script mConnect needs for the chosen method, and runs it on
        /// sysConnect. On success the script button is disabled so the same grants are not offered
        /// again.
        /// </summary>
        private bool ApplyPrivileges()
        {
            FormPrivileges frmPrivileges;
            string sql;
            string error;
            if (TestSysConnect(false))
            {
                frmPrivileges = new FormPrivileges();
                frmPrivileges.Connection = mConnect;
                frmPrivileges.UseFGA = ceFGA.Checked;
                frmPrivileges.InitialCheckPrivileges();
                sql = frmPrivileges.GetRequiredScript();
                try
                {
                    sysConnect.ExecuteCommandScript(sysConnect.GetCommandList(sql));
                    sbScript.Enabled = false;
                    return true;
                }
                catch (Exception ex)
                {
                    error = string.Empty;
                    // Checks run in order, so a message holding both PLS-00201 and DBMS_JAVA gets
                    // the DBMS_JAVA text even though it would also match "package" below. Only the
                    // last branch uses MessageAndLog; the "package" branch logs and shows its own
                    // box.
                    if (ex.Message.Contains("ORA-01031") || ex.Message.Contains("ORA-29532"))
                    {
                        error = "Please, choose another grantor to apply grants.\r\n\r\n" + ex.Message;
                        PLHelper.HandleException(this, ex, ExceptionInd.Log);
                    }
                    else if (ex.Message.Contains("PLS-00201") && ex.Message.Contains("DBMS_JAVA"))
                    {
                        error = "Error granting privileges to the DBMS_JAVA package.\r\nPlease verify that the DBMS_JAVA package is correctly installed.\r\n\r\n" + ex.Message;
                        PLHelper.HandleException(this, ex, ExceptionInd.Log);
                    }                    
                    else if (ex.Message.Contains("package"))
                    {
                        error = ex.Message;
                        PLHelper.HandleException(this, ex, ExceptionInd.Log);
                        XtraMessageBox.Show(this, "Failed to grant privileges.Procedure, function, package, or package body may not exist.", "Grant privileges failed.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        error = ex.Message;
                        PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
                    }

                    // Every failure branch ends with its text in the privilege page's warning
                    // label.
                    pcWarnApplyPriv.Visible = true;
                    lblWarnAppPri.Text = error;
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Always disconnects and replaces sysConnect, even when the credentials are missing. The
        /// new connection starts from a Clone of mConnect's connection info with the login,
        /// password and SYSDBA role replaced from this page. showMsgBox picks a message box (for a
        /// manual test) or the inline warning label.
        /// </summary>
        private bool TestSysConnect(bool showMsgBox)
        {
            if (sysConnect != null)
                sysConnect.Disconnect();
            sysConnect = new MouseConnection();
            sysConnect.ConnInfo = (ConnectParams)mConnect.ConnInfo.Clone();
            sysConnect.ConnInfo.Login = teUser.Text;
            sysConnect.ConnInfo.Password = tePwd.Text;
            sysConnect.ConnInfo.ConnectAs = ConnectTypeInd.SYSDBA;
            string info;
            try
            {
                // Either field empty fails at once without attempting to connect.
                if (string.IsNullOrEmpty(tePwd.Text) || string.IsNullOrEmpty(teUser.Text))
                {
                    if (showMsgBox)
                    {
                        XtraMessageBox.Show(this, "The username and password must be specified.", "Test Connection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        pcWarnApplyPriv.Visible = true;
                        lblWarnAppPri.Text = "The username and password must be specified.";
                    }
                    return false;
                }
                else
                {
                    sysConnect.Connect();
                    if (showMsgBox)
                    {
                        XtraMessageBox.Show(this, "Connect Successfully!", "Test Connection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                return true;
            }
            catch(Exception ex)
            {
                // The message box gets a "Connect Failed!" prefix; the inline label shows only the
                // exception text.
                info = "Connect Failed!" + Environment.NewLine + ex.Message;
                if (showMsgBox)
                {
                    XtraMessageBox.Show(info, "Test Connection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    pcWarnApplyPriv.Visible = true;
                    lblWarnAppPri.Text = ex.Message;
                }
                return false;
            }
        }
    }
}
