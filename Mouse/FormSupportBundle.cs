/*
 * Gathers an exception, the connection's log string and the log file name into a read-only text
 * box, and can save that text together with the whole log file. Init must run after Exception and
 * Connection are set, because the text is built only there. The form is reused: the Close button
 * and a user close only hide it, while other close reasons still close it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Mouse
{
    /// <summary>
    /// Shows an unhandled error with what support needs (the error, the connection, the log) and saves it as a bundle.
    /// One instance is kept by PLHelper: closing hides it.
    /// </summary>
    public class FormSupportBundle : XtraForm
    {
        private LabelControl lblInfo;
        private MemoEdit meDetails;
        private SimpleButton btnSave;
        private SimpleButton btnClose;

        public FormSupportBundle()
        {
            InitializeComponent();
        }

        #region Properties
        public Exception Exception { get; set; }
        public MouseConnection Connection { get; set; }
        #endregion

        public void Init()
        {
            meDetails.Text = GetDetails();
        }

        private string GetDetails()
        {
            StringBuilder sb = new StringBuilder();
            // Each part is optional. With no exception and no connection, the text holds only the
            // log file line.
            if (Exception != null)
            {
                sb.AppendLine(string.Format("{0}: {1}", Exception.GetType().FullName, Exception.Message));
                sb.AppendLine(Exception.StackTrace);
            }
            if (Connection != null && Connection.ConnInfo != null)
                sb.AppendLine("Connection: " + Connection.ConnInfo.ConnectionStringForLog);
            sb.AppendLine("Log file: " + PLHelper.LogFileName);
            return sb.ToString();
        }

        /// <summary>
        /// Shows the bundle over its owner, or alone when the owner's handle belongs to no window of this process
        /// (the host's main window, or none), which Form.Show(owner) does not accept on Mono.
        /// </summary>
        public new void Show(IWin32Window owner)
        {
            // Control.FromHandle returns null for a handle that no control in this process owns.
            // In that case Owner becomes null and the form is shown without an owner.
            Owner = Control.FromHandle(owner.Handle) as Form;
            Show();
        }

        #region Events
        private void btnSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.FileName = PLHelper.prefix + "_SupportBundle.txt";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // Starts from the text on screen, so the file holds what the user saw, followed by
                // the log when the log file exists.
                StringBuilder sb = new StringBuilder(meDetails.Text);
                if (File.Exists(PLHelper.LogFileName))
                {
                    sb.AppendLine();
                    // The log is read as UTF-16 and appended after a blank line. The bundle is
                    // written with File.WriteAllText's default encoding, UTF-8.
                    sb.AppendLine(File.ReadAllText(PLHelper.LogFileName, Encoding.Unicode));
                }
                File.WriteAllText(dlg.FileName, sb.ToString());
            }
        }

        private void FormSupportBundle_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close turns into a hide. Closes caused by an Application.Exit call,
            // Windows shutdown or the owner closing still go ahead and end the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
        #endregion

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.meDetails = new MemoEdit();
            this.btnSave = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(12, 12);
            this.lblInfo.Text = "An unexpected error occurred. Save the support bundle and send it to support.";
            this.meDetails.Location = new Point(12, 36);
            this.meDetails.Size = new Size(460, 230);
            this.meDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.meDetails.Properties.ReadOnly = true;
            this.btnSave.Location = new Point(316, 276);
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Text = "Save...";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Location = new Point(397, 276);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Text = "Close";
            this.btnClose.Click += delegate { Hide(); };
            this.ClientSize = new Size(484, 311);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.meDetails, this.btnSave, this.btnClose });
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "BMF Capture Support Bundle";
            this.FormClosing += new FormClosingEventHandler(this.FormSupportBundle_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
