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

        ReplayOptions m_Replay;
        MouseConnection m_ConParams;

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
