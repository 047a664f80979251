/*
 * Runs Connection.Connect on a background thread once the dialog is first shown, so the marquee
 * bar keeps moving while the login is tried. The worker then posts its outcome to the UI thread as
 * the dialog result. Connection must be set before the form is shown, because the Shown handler
 * reads its login at once.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Mouse
{
    /// <summary>
    /// Connects with the given parameters while showing progress: OK when the login passed,
    /// Cancel with FailedException when it failed.
    /// </summary>
    public class FormCheckConnection : XtraForm
    {
        private LabelControl lblInfo;
        private MarqueeProgressBarControl mpbCheck;
        private SimpleButton btnCancel;
        /// <summary>
        /// Worker thread started from the Shown handler. It is marked as a background thread, so an
        /// unfinished login does not keep the process alive after the application exits.
        /// </summary>
        private Thread mThread;

        public FormCheckConnection()
        {
            InitializeComponent();
        }

        public MouseConnection Connection { get; set; }
        public Exception FailedException { get; private set; }

        private void FormCheckConnection_Shown(object sender, EventArgs e)
        {
            lblInfo.Text = string.Format("Connecting as '{0}'...", Connection.ConnInfo.Login);
            mThread = new Thread(DoCheck);
            mThread.IsBackground = true;
            mThread.Start();
        }

        private void DoCheck()
        {
            DialogResult result = DialogResult.OK;
            try
            {
                Connection.Connect();
            }
            catch (Exception ex)
            {
                // Set before the dialog result changes, so a caller that sees Cancel can read the
                // cause. It stays null when Cancel came from the Cancel button instead.
                FailedException = ex;
                result = DialogResult.Cancel;
            }
            // The user may have closed the form with Cancel already. The result is posted with
            // BeginInvoke only while the handle exists, because DialogResult has to be set on the
            // UI thread.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(() => DialogResult = result));
        }

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.mpbCheck = new MarqueeProgressBarControl();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(12, 12);
            this.lblInfo.Text = "Connecting...";
            this.mpbCheck.Location = new Point(12, 36);
            this.mpbCheck.Size = new Size(300, 18);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(237, 64);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(324, 97);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.mpbCheck, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Check Connection";
            this.Shown += new EventHandler(this.FormCheckConnection_Shown);
            this.ResumeLayout(false);
        }
    }
}
