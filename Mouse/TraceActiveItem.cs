using System.Collections.Generic;

namespace Mouse
{
    /// <summary>
    /// The trace parser's open cursors: the last top-level call of each cursor and the binds it currently holds.
    /// </summary>
    public class TraceActiveItem
    {
        /// <summary>
        /// Both maps are keyed by cursor number. A new call on a cursor takes the place of that
        /// cursor's entry.
        /// </summary>
        private readonly Dictionary<int, TraceItem> mActiveList = new Dictionary<int, TraceItem>();
        private readonly Dictionary<int, List<TraceBind>> mActiveBindList = new Dictionary<int, List<TraceBind>>();

        public Dictionary<int, TraceItem> ActiveList { get { return mActiveList; } }
        public Dictionary<int, List<TraceBind>> ActiveBindList { get { return mActiveBindList; } }
    }
}
