/*
 * Builds a read-only text summary of Project when the form loads and asks whether to open
 * FileName. Open closes the dialog with OK and Cancel closes it with Cancel. FileName and Project
 * must be set before the form is shown, because the Load handler reads them.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Mouse
{
    /// <summary>
    /// Shows what an existing project file holds and asks whether to open it.
    /// </summary>
    public class FormOpenProject : XtraForm
    {
        private LabelControl lblQuestion;
        private MemoEdit meSummary;
        private SimpleButton btnOpen;
        private SimpleButton btnCancel;

        public FormOpenProject()
        {
            InitializeComponent();
        }

        public string FileName { get; set; }
        public ProjectInfo Project { get; set; }

        private void FormOpenProject_Load(object sender, EventArgs e)
        {
            lblQuestion.Text = string.Format("Open the project '{0}'?", FileName);
            meSummary.Text = GetSummary();
        }

        private string GetSummary()
        {
            // A null Project yields a one-line message instead of a summary, so the dialog can
            // still show a file that holds no project.
            if (Project == null)
                return "The file holds no project.";
            CaptureOptions options = Project.Capture_Options;
            ConnectParams connInfo = Project.CaptureServerInfo.Connection.ConnInfo;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Capture name: " + options.TraceNamePatters);
            // Same database display as the grantor login dialog: the TNS alias, or the trimmed
            // direct database string.
            sb.AppendLine("Database: " + (connInfo.UseTNS ? connInfo.Database : connInfo.GetDirectDatabase().Trim()));
            sb.AppendLine("Login: " + connInfo.Login);
            sb.AppendLine("Capture method: " + (options.UseFGA ? "FGA" : "Trace files"));
            sb.AppendLine("Server shared directory: " + options.ServerPathToSharedDir);
            sb.AppendLine("Client shared directory: " + options.ClientPathToSharedDir);
            sb.AppendLine("Stop capture after: " + options.StopCaptureAfter);
            // Adds one line per chosen schema. When the list is empty, no schema lines are added.
            foreach (Schema schema in options.ChoosenSchemas)
                sb.AppendLine("Schema: " + schema.Name);
            return sb.ToString();
        }

        private void InitializeComponent()
        {
            this.lblQuestion = new LabelControl();
            this.meSummary = new MemoEdit();
            this.btnOpen = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblQuestion.Location = new Point(12, 12);
            this.meSummary.Location = new Point(12, 36);
            this.meSummary.Size = new Size(400, 180);
            this.meSummary.Properties.ReadOnly = true;
            this.btnOpen.DialogResult = DialogResult.OK;
            this.btnOpen.Location = new Point(256, 226);
            this.btnOpen.Size = new Size(75, 23);
            this.btnOpen.Text = "Open";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(337, 226);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOpen;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(424, 261);
            this.Controls.AddRange(new Control[] { this.lblQuestion, this.meSummary, this.btnOpen, this.btnCancel });
            this.ActiveControl = this.btnOpen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Open Project";
            this.Load += new EventHandler(this.FormOpenProject_Load);
            this.ResumeLayout(false);
        }
    }
}
