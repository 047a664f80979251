using System;

namespace Mouse
{
    /// <summary>
    /// The TraceSummaryItem class is used to store summary information about a range of calls
    /// in a trace file.
    /// </summary>
    [Serializable]
    public class TraceSummaryItem
    {
        private string mName;
        private string mValue;

        #region Properties
        /// <summary>
        /// Get/Set the name of the item to be summarized.
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// Get/Set the number of times this item was found in the trace file.
        /// </summary>
        public string Count
        {
            // The count is stored as a string, and no numeric format is enforced, so callers must
            // parse it themselves before doing arithmetic.
            get { return mValue; }
            set { mValue = value; }
        }
        #endregion
    }
}
