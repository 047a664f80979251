using System;
using System.Collections.Generic;

namespace Mouse
{
    /// <summary>
    /// What the status window last read of the capture: its texts and the sessions traced over time.
    /// </summary>
    public class CurrentStatus
    {
        /// <summary>
        /// The getter hands out this one list, so callers change it in place. It is never replaced.
        /// </summary>
        private readonly List<TraceActivityItem> mTraceActivity = new List<TraceActivityItem>();

        public List<TraceActivityItem> TraceActivity { get { return mTraceActivity; } }
        /// <summary>
        /// The time fields stay as the text that was read, not parsed values.
        /// </summary>
        public DateTime LastRefreshTime { get; set; }
        public string Name { get; set; }
        public string Directory { get; set; }
        public string CaptureType { get; set; }
        public string StartTime { get; set; }
        public string CaptureState { get; set; }
        public string EndTime { get; set; }
    }
}
