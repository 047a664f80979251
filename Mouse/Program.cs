/*
 * Entry point that first trims the log file, then either opens the main window or runs one capture
 * or replay action from the command line without showing any window.
 */
using System;
using System.Windows.Forms;

namespace Mouse
{
    public static class Program
    {
        /// <summary>
        /// Точка входа главного окна приложения.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            PLHelper.TruncateLogfile(100);

            // Fewer than three arguments, including none, open the main window; arguments after
            // the third are ignored in command-line mode.
            if (args.Length < 3)
            {
                Application.Run(new FormMain());
            }
            else
            {
                if (args[0] == "capture" || args[0] == "replay")
                {
                    switch (args[0])
                    {
                        case "capture":
                            // args[2] names the schedule file; any action other than start or stop
                            // does nothing and the process exits normally.
                            CaptureSchedule cs = CaptureSchedule.OpenFile(args[2]);
                            if (args[1] == "start")
                            {
                                cs.DoCaptureStart();
                            }
                            else if (args[1] == "stop")
                            {
                                cs.DoCaptureStop();
                            }
                            break;
                        case "replay":
                            ReplaySchedule rs = ReplaySchedule.OpenFile(args[2]);
                            // Replay accepts only start; any other action is ignored.
                            if (args[1] == "start")
                            {
                                rs.DoReplayStart();
                            }
                            break;
                    }
                }
                else
                {
                    // An unknown first argument given together with at least two others ends the
                    // process with this exception instead of a message.
                    throw new ApplicationException("Wrong parameters passed.");
                }
            }
        }
    }
}
