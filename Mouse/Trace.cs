/*
 * Holds the trace files of a replay. Clone builds a new list holding the same TraceFileItem
 * references, so adding to or removing from the clone's list leaves the original's list as it is,
 * while the items themselves stay shared.
 */
using System;
using System.Collections.Generic;

namespace Mouse
{
    /// <summary>
    /// The trace files of a replay.
    /// </summary>
    [Serializable]
    public class Trace : ICloneable
    {
        private List<TraceFileItem> mTraces = new List<TraceFileItem>();

        public List<TraceFileItem> Traces
        {
            get { return mTraces; }
            set { mTraces = value; }
        }

        public object Clone()
        {
            Trace clone = new Trace();
            clone.mTraces.AddRange(mTraces);
            return clone;
        }
    }
}
