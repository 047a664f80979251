/*
 * Deletes the directory in Dir, with everything below it, on a background thread started when the
 * dialog is shown, and moves a progress bar one step per file. All files across the subdirectories
 * are listed first to size the bar. Each file is then made writable and removed, and finally the
 * emptied tree is removed. The outcome comes back as the dialog result, with any failure kept in
 * DirFailedException.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Mouse
{
    /// <summary>
    /// Deletes a directory with all it holds while showing progress: OK when it is gone,
    /// Cancel with DirFailedException when the delete failed.
    /// </summary>
    public class FormDropDirRecursive : XtraForm
    {
        private LabelControl lblInfo;
        private ProgressBarControl pbDelete;
        private Thread mThread;

        public FormDropDirRecursive()
        {
            InitializeComponent();
        }

        public string Dir { get; set; }
        public Exception DirFailedException { get; private set; }

        private void FormDropDirRecursive_Shown(object sender, EventArgs e)
        {
            lblInfo.Text = string.Format("Deleting '{0}'...", Dir);
            mThread = new Thread(DoDelete);
            mThread.IsBackground = true;
            mThread.Start();
        }

        private void DoDelete()
        {
            DialogResult result = DialogResult.OK;
            try
            {
                // Example: 3 files in Dir and 2 in a subfolder give 5 entries, so Maximum is 5 and
                // the bar is full after the fifth delete.
                string[] files = Directory.GetFiles(Dir, "*", SearchOption.AllDirectories);
                BeginInvoke(new MethodInvoker(() => pbDelete.Properties.Maximum = files.Length));
                foreach (string file in files)
                {
                    // Clears attributes such as read-only first, because File.Delete fails on a
                    // read-only file.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                    BeginInvoke(new MethodInvoker(() => pbDelete.Position++));
                }
                // Removes the directories the loop left empty. The delete is recursive because the
                // subfolders still exist after the file loop.
                Directory.Delete(Dir, true);
            }
            catch (Exception ex)
            {
                DirFailedException = ex;
                result = DialogResult.Cancel;
            }
            // The result is set through BeginInvoke because DialogResult closes the form and has
            // to be set on the UI thread.
            BeginInvoke(new MethodInvoker(() => DialogResult = result));
        }

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.pbDelete = new ProgressBarControl();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(12, 12);
            this.lblInfo.Text = "Deleting...";
            this.pbDelete.Location = new Point(12, 36);
            this.pbDelete.Size = new Size(360, 18);
            this.ClientSize = new Size(384, 70);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.pbDelete });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Delete directory";
            this.Shown += new EventHandler(this.FormDropDirRecursive_Shown);
            this.ResumeLayout(false);
        }
    }
}
