/*
 * Checks a SYSDBA account against the same server as the given connection before the dialog hands
 * it back. OK first requires both fields to be filled. It then logs on with a cloned copy of the
 * connection's parameters set to SYSDBA, disconnects at once, and closes with Yes. A failed logon
 * is logged and shown, and the dialog stays open. Callers read UserName and Password afterwards;
 * both read straight from the text boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Mouse
{
    /// <summary>
    /// Asks for a SYSDBA account of the container database, which a trace capture on a
    /// pluggable database needs to set diagnostic_dest in CDB$ROOT. Closes with Yes once
    /// the account could log on.
    /// </summary>
    public class FormSysConnection : XtraForm
    {
        #region Members

        // Holds the connection whose server the SYSDBA account belongs to
        private MouseConnection mConnection;

        private LabelControl lblInfo;
        private LabelControl lblUser;
        private LabelControl lblPassword;
        private TextEdit teUser;
        private TextEdit tePassword;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        #endregion

        #region Constructor

        public FormSysConnection(MouseConnection connection)
        {
            InitializeComponent();
            mConnection = connection;
            teUser.Text = "SYS";
        }

        #endregion

        #region Properties

        /// <summary>
        /// The SYSDBA user name.
        /// </summary>
        public string UserName
        {
            get { return teUser.Text; }
        }

        /// <summary>
        /// The SYSDBA password.
        /// </summary>
        public string Password
        {
            get { return tePassword.Text; }
        }

        #endregion

        #region Event function

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty user name or password is refused before any logon is tried. A value made
            // only of spaces still passes this check.
            if (string.IsNullOrEmpty(teUser.Text) || string.IsNullOrEmpty(tePassword.Text))
            {
                XtraMessageBox.Show(this, "The username and password must be specified.", "SYSDBA Connection",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The account is tested on a separate MouseConnection built from a clone of the
            // parameters, so mConnection itself is not used for this logon.
            MouseConnection sysConnection = new MouseConnection();
            sysConnection.ConnInfo = (ConnectParams)mConnection.ConnInfo.Clone();
            sysConnection.ConnInfo.Login = teUser.Text;
            sysConnection.ConnInfo.Password = tePassword.Text;
            sysConnection.ConnInfo.ConnectAs = ConnectTypeInd.SYSDBA;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                sysConnection.Connect();
                // The logon only proves that the credentials work. The connection is closed right
                // away, and the caller gets back just the user name and password.
                sysConnection.Disconnect();
                // Success is signalled with Yes, not OK. Cancel comes only from the Cancel button.
                DialogResult = DialogResult.Yes;
            }
            catch (Exception ex)
            {
                // This call only logs the error. The user sees it in the message box that follows.
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
                XtraMessageBox.Show(this, "Connect Failed!" + Environment.NewLine + ex.Message, "SYSDBA Connection",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Restores the cursor whether the logon succeeded or threw.
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region Windows designerCode

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.lblUser = new LabelControl();
            this.lblPassword = new LabelControl();
            this.teUser = new TextEdit();
            this.tePassword = new TextEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(12, 12);
            this.lblInfo.Size = new Size(336, 26);
            this.lblInfo.Text = "Capturing trace files of a pluggable database requires a SYSDBA account" + Environment.NewLine +
                                "of the container database (CDB$ROOT).";
            this.lblUser.Location = new Point(12, 50);
            this.lblUser.Size = new Size(80, 13);
            this.lblUser.Text = "User:";
            this.teUser.Location = new Point(100, 47);
            this.teUser.Size = new Size(248, 20);
            this.lblPassword.Location = new Point(12, 78);
            this.lblPassword.Size = new Size(80, 13);
            this.lblPassword.Text = "Password:";
            this.tePassword.Location = new Point(100, 75);
            this.tePassword.Size = new Size(248, 20);
            this.tePassword.Properties.PasswordChar = '*';
            this.btnOK.Location = new Point(192, 110);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(273, 110);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(360, 145);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.lblUser, this.teUser, this.lblPassword, this.tePassword, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SYSDBA Connection";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
