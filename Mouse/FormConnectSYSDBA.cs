/*
 * Lets the user log on to the same database with another account, SYS as SYSDBA by default, and
 * keeps that account on the connection passed in. Exec fills the dialog from the connection and
 * returns true only when OK led to a successful Connect. When the login fails, the click handler
 * puts the old parameters back and leaves the dialog open for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Mouse
{
    /// <summary>
    /// Asks for the account that grants the privileges (a DBA, or SYS as SYSDBA) on the same database,
    /// and connects the given connection with it.
    /// </summary>
    public class FormConnectSYSDBA : XtraForm
    {
        private LabelControl lblDatabase;
        private LabelControl lblUser;
        private LabelControl lblPassword;
        private LabelControl lblConnectAs;
        private TextEdit teUser;
        private TextEdit tePassword;
        private ComboBoxEdit cbConnectAs;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
        private MouseConnection mConnection;

        public FormConnectSYSDBA()
        {
            InitializeComponent();
        }

        public static bool Exec(IWin32Window owner, MouseConnection conn)
        {
            using (FormConnectSYSDBA form = new FormConnectSYSDBA())
            {
                form.mConnection = conn;
                // Shows the TNS alias when UseTNS is set, otherwise the trimmed direct database
                // string, so the user sees which database the new account will log on to.
                form.lblDatabase.Text = "Database: " + (conn.ConnInfo.UseTNS ? conn.ConnInfo.Database : conn.ConnInfo.GetDirectDatabase().Trim());
                form.teUser.Text = "SYS";
                // Index 1 is "SYSDBA" in the item list built by InitializeComponent. btnOk_Click
                // maps the same index back to ConnectTypeInd.SYSDBA.
                form.cbConnectAs.SelectedIndex = 1;
                return form.ShowDialog(owner) == DialogResult.OK;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The new login is built on a clone, while the earlier parameter object is kept in
            // previous so it can be put back.
            ConnectParams connInfo = (ConnectParams)mConnection.ConnInfo.Clone();
            connInfo.Login = teUser.Text;
            connInfo.Password = tePassword.Text;
            connInfo.ConnectAs = cbConnectAs.SelectedIndex == 1 ? ConnectTypeInd.SYSDBA : ConnectTypeInd.Normal;
            ConnectParams previous = mConnection.ConnInfo;
            // The connection must carry the new parameters before Connect, because Connect uses
            // whatever ConnInfo holds.
            mConnection.ConnInfo = connInfo;
            try
            {
                mConnection.Connect();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Puts the earlier parameters back on mConnection. DialogResult stays unset, so
                // the form remains open after the warning.
                mConnection.ConnInfo = previous;
                XtraMessageBox.Show(this, ex.Message, "Connect", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void InitializeComponent()
        {
            this.lblDatabase = new LabelControl();
            this.lblUser = new LabelControl();
            this.lblPassword = new LabelControl();
            this.lblConnectAs = new LabelControl();
            this.teUser = new TextEdit();
            this.tePassword = new TextEdit();
            this.cbConnectAs = new ComboBoxEdit();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblDatabase.Location = new Point(12, 12);
            this.lblUser.Location = new Point(12, 42);
            this.lblUser.Text = "User:";
            this.teUser.Location = new Point(100, 39);
            this.teUser.Size = new Size(180, 20);
            this.lblPassword.Location = new Point(12, 70);
            this.lblPassword.Text = "Password:";
            this.tePassword.Location = new Point(100, 67);
            this.tePassword.Size = new Size(180, 20);
            this.tePassword.Properties.PasswordChar = '*';
            this.lblConnectAs.Location = new Point(12, 98);
            this.lblConnectAs.Text = "Connect As:";
            this.cbConnectAs.Location = new Point(100, 95);
            this.cbConnectAs.Size = new Size(180, 20);
            this.cbConnectAs.Properties.Items.AddRange(new object[] { "Normal", "SYSDBA" });
            this.cbConnectAs.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.btnOk.Location = new Point(124, 130);
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(205, 130);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(292, 165);
            this.Controls.AddRange(new Control[] { this.lblDatabase, this.lblUser, this.teUser, this.lblPassword, this.tePassword, this.lblConnectAs, this.cbConnectAs, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Grantor Login";
            this.ResumeLayout(false);
        }
    }
}
