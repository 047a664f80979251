/*
 * Central logging and error display. Log appends timestamped UTF-16 lines to a file under the
 * user's local application data folder, or the common one when that is empty, and a lock
 * serializes the writes. TruncateLogfile keeps only the newest part of that file. The
 * HandleException overloads default to logging plus display in Standard style, write the exception
 * to the log, then pass display to Show, on the sender control's UI thread when needed. Show picks
 * a plain message box or a single shared support-bundle form according to the style.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Text;
using DevExpress.XtraEditors;
using Devart.Data;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace Mouse
{
    public class PLHelper
    {
        /// <summary>
        /// Forms the log file name; because LogFileName caches the name on first read, changing
        /// this later has no effect unless LogFileName is reset.
        /// </summary>
        public static String prefix = "BMFOracleCaptureErrors";
        private static readonly object mLogLock = new object();
        private static readonly object mShowLock = new object();
        private static String mLogFileName;
        /// <summary>
        /// One form instance shared by every error, so ShowSupportBundle shows at most one at a
        /// time.
        /// </summary>
        private static FormSupportBundle mSupportBundle = new FormSupportBundle();

        /// <summary>
        /// The name is built once and cached; setting null or empty makes the next read rebuild the
        /// default.
        /// </summary>
        public static String LogFileName
        {
            get
            {
                if (String.IsNullOrEmpty(mLogFileName))
                {
                    String logpath;
                    if (!String.IsNullOrEmpty(COMApplication.LocalUserAppDataPath))
                    {
                        logpath = COMApplication.LocalUserAppDataPath;
                    }
                    else
                    {
                        logpath = COMApplication.CommonAppDataPath;
                    }
                    mLogFileName = logpath
                         + Path.DirectorySeparatorChar + prefix + ".log";
                }
                return mLogFileName;
            }
            set { mLogFileName = value; }
        }

        /// <summary>
        /// Trailing CR/LF is trimmed so WriteLine ends each entry with exactly one line break. The
        /// file is opened in append mode on each call. Any failure is swallowed, including a null
        /// message such as a missing stack trace.
        /// </summary>
        public static void Log(String message)
        {
            try
            {
                message = message.TrimEnd(new[] { '\r', '\n' });
                lock (mLogLock)
                {
                    using (StreamWriter w = new StreamWriter(LogFileName, true, Encoding.Unicode))
                    {
                        w.WriteLine(String.Format("{0} {1}", DateTime.Now, message));
                    }
                }
            }
            catch (Exception)
            {
                // ignore
            }
        }

        public static void TruncateLogfile(int nSizeKb)
        {
            // The product is computed in int and then widened; 100 KB gives 102400 bytes.
            long maxBytes = nSizeKb * 1024;
            string logFile = LogFileName;
            if (!File.Exists(logFile)) return;

            FileStream fsSource = null;
            StreamReader sr = null;
            FileStream fsOut = null;
            StreamWriter sw = null;
            try
            {
                // The kept tail is written to a temporary file and then moved over the log.
                string logNew = Path.GetTempFileName();
                fsOut = File.Open(logNew, FileMode.Create, FileAccess.Write, FileShare.None);
                sw = new StreamWriter(fsOut, Encoding.Unicode);
                // A size of zero empties the log: File.Create truncates the existing file to zero
                // length.
                if (maxBytes == 0)
                {
                    sw.Close(); File.Delete(logNew);
                    if(File.Exists(logFile)) File.Create(logFile).Close();
                    return;
                }

                fsSource = File.Open(logFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                // The log is already within the limit, so the temporary file is discarded and the
                // log is left untouched.
                if (fsSource.Length <= maxBytes)
                {
                    fsSource.Close();
                    sw.Close(); File.Delete(logNew);
                    return;
                }

                // Skips to the last maxBytes bytes, so the first line kept is usually cut partway.
                // For a 300 KB log and nSizeKb 100, reading starts 200 KB in.
                fsSource.Seek(fsSource.Length - maxBytes, SeekOrigin.Begin);
                sr = new StreamReader(fsSource, Encoding.Unicode);

                sw.Write(sr.ReadToEnd());
                sr.Close(); sw.Close();
                fsSource.Close(); fsOut.Close();
                File.Delete(logFile);
                File.Move(logNew, logFile);
            }
            catch
            {
                if (sr != null) sr.Close();
                if (sw != null) sw.Close();
                if (fsSource != null) fsSource.Close();
                if (fsOut != null) fsOut.Close();
            }
        }

        /// <summary>
        /// Defaults the display style to Standard.
        /// </summary>
        public static void HandleException
            (	Object				sender
            ,	Exception			exception
            ,	ExceptionInd		exceptionInd
            )
        {
            HandleException(sender, exception, exceptionInd, ExceptionStyleInd.Standard);
        }

        /// <summary>
        /// Defaults to both logging and displaying the exception.
        /// </summary>
        public static void HandleException(Object sender, Exception exception)
        {
            HandleException(sender, exception, ExceptionInd.MessageAndLog);
        }

        public static void HandleException(
            object sender
            , Exception exception
            , ExceptionInd exceptionInd
            , ExceptionStyleInd styleInd
            )
        {
            Control invokedControl = null;
            // The sender serves as dialog owner and marshaling target only if it is a Control
            // whose handle already exists.
            if (sender != null) { if ((sender is Control) && (sender as Control).IsHandleCreated) { invokedControl = sender as Control; } }

            if (exceptionInd == ExceptionInd.Log || exceptionInd == ExceptionInd.MessageAndLog)
            {
                // The type and message go in one entry and the stack trace in a second entry.
                Log(String.Format("{0}: {1}", exception.GetType().FullName, exception.Message));
                Log(exception.StackTrace);
            }
            if (exceptionInd == ExceptionInd.MessageBox || exceptionInd == ExceptionInd.MessageAndLog)
            {
                // This storage error gets a fixed message box and skips both the style choice and
                // the thread marshaling.
                if (exception.Message.Contains("Not enough storage is available to process this command"))
                {
                    XtraMessageBox.Show
                            ("Not enough storage is available to process this command on Oracle server."
                            , "Oracle Error"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Stop
                            );

                    return;
                }


                // From a non-UI thread, display is posted to the control's thread through
                // BeginInvoke, so this method returns before the dialog appears. Without a usable
                // control, Show runs on the calling thread.
                if (invokedControl != null && invokedControl.IsHandleCreated && invokedControl.InvokeRequired)
                {
                    invokedControl.BeginInvoke(new ThreadStart(() => Show(sender, exception, exceptionInd, styleInd, invokedControl)));
                    return;
                }

                Show(sender, exception, exceptionInd, styleInd, invokedControl);
            }
        }

        /// <summary>
        /// The lock makes concurrent callers display one at a time. Errors raised while displaying
        /// are logged rather than thrown. For MesssageForORA, only messages starting with "ORA" get
        /// the plain box; others get the support bundle. A style value outside the three cases
        /// shows nothing.
        /// </summary>
        public static void Show(object sender, Exception exception, ExceptionInd exceptionInd, ExceptionStyleInd styleInd, Control invoked)
        {
            try
            {
                lock (mShowLock)
                {
                    switch (styleInd)
                    {
                        case ExceptionStyleInd.Standard:
                            ShowSupportBundle(sender, exception, exceptionInd, invoked);
                            break;
                        case ExceptionStyleInd.MessageBox:
                            ShowMessage(sender, exception, invoked);
                            break;
                        case ExceptionStyleInd.MesssageForORA:
                            if (exception != null && exception.Message.StartsWith("ORA"))
                                ShowMessage(sender, exception, invoked);
                            else
                                ShowSupportBundle(sender, exception, exceptionInd, invoked);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Log("Unhandled exception raised");
                Log(e.StackTrace);
            }
        }

        /// <summary>
        /// If the shared form is already visible, the new exception is not shown. The owner is the
        /// invoked control when it has a handle, and otherwise the process's main window.
        /// </summary>
        public static void ShowSupportBundle(object sender, Exception exception, ExceptionInd exceptionInd, Control invoked)
        {
            if (!mSupportBundle.Visible)
            {
                mSupportBundle.Exception = exception;
                mSupportBundle.Connection = MouseConnection.GlobalConnection;
                mSupportBundle.Init();
                if (invoked != null && invoked.IsHandleCreated)
                    mSupportBundle.Show(invoked);
                else
                    mSupportBundle.Show(new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle));

                mSupportBundle.BringToFront();
            }
        }

        /// <summary>
        /// Shows a box with the exception message and a pointer to a log file. The owner is chosen
        /// the same way as in ShowSupportBundle. The exception must be non-null, because Message is
        /// read.
        /// </summary>
        public static void ShowMessage(object sender, Exception exception, Control invoked)
        {
            if (invoked != null && invoked.IsHandleCreated)
                XtraMessageBox.Show(invoked, exception.Message + Environment.NewLine + "See MouseLog.txt for details.", "Exception", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else
                XtraMessageBox.Show(new WindowWrapper(Process.GetCurrentProcess().MainWindowHandle), exception.Message + Environment.NewLine + "See MouseLog.txt for details.", "Exception", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }



    }
}
