using System;

namespace Mouse
{
    /// <summary>
    /// A replay saved to run later without a window: the twin of CaptureSchedule.
    /// </summary>
    [Serializable()]
    public class ReplaySchedule
    {
        #region Variables

        /// <summary>
        /// Both fields are serialized with the schedule, so ReplayOptions and MouseConnection must
        /// be serializable too.
        /// </summary>
        ReplayOptions m_Replay;
        MouseConnection m_ConParams;

        #endregion

        #region Public Methods

        /// <summary>
        /// Analyzes the trace files of the replay options and replays them on the connection,
        /// with the wizard's own code and without showing it. Returns when the replay has completed.
        /// </summary>
        public void DoReplayStart()
        {
            // The wizard is built only to run its replay code. It is disposed once
            // DoScheduledReplay returns.
            using (FormReplayWizard wizard = new FormReplayWizard())
            {
                wizard.Replay_Options = m_Replay;
                // Capture options start new and empty; only the replay options come from the
                // schedule.
                wizard.Capture_Options = new CaptureOptions();
                wizard.Replay_ServerInfo = new ServerInfo();
                wizard.Replay_ServerInfo.ServerDescription = ServerInd.Replay;
                wizard.Replay_ServerInfo.Connection = m_ConParams;
                wizard.DoScheduledReplay();
            }
        }

        /// <summary>
        /// Failures are shown to the user and logged, not rethrown.
        /// </summary>
        public void SaveFile(string filename)
        {
            try
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter
                    bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // FileMode.Create overwrites an existing file of the same name.
                using (System.IO.FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Create))
                {
                    bf.Serialize(stream, this);
                }
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
            }
        }

        /// <summary>
        /// Unlike SaveFile, a missing file or a failed load throws to the caller.
        /// </summary>
        public static ReplaySchedule OpenFile(string filename)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // '- Specify custom binder, supporting loading saved binaries with older/different version.
                bf.Binder = new DeserializationBinder();

                return (ReplaySchedule)bf.Deserialize(fs);
            }
        }

        #endregion

        #region Properties

        public ReplayOptions Replay
        {
            get { return m_Replay; }
            set { m_Replay = value; }
        }

        public MouseConnection Connection
        {
            get { return m_ConParams; }
            set { m_ConParams = value; }
        }

        #endregion
    }
}
