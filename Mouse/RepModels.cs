/*
 * Holders for report data. RepPairItem pairs a source value with a target value, and RepPairID
 * pairs a name with a group. The classes with string properties each carry one report row as text.
 * RepWaitEvent keeps a named row whose values sit in a RepColumns, a dictionary keyed by column
 * header.
 */
using System.Collections.Generic;

namespace Mouse
{
    public class RepPairItem
    {
        #region Fields
        /// <summary>
        /// Typed as object, so either side can hold a value of any type; there are no setters, so
        /// the pair is fixed once constructed.
        /// </summary>
        private object mSource;
        private object mTarget;
        #endregion

        public RepPairItem(object source, object target)
        {
            mSource = source;
            mTarget = target;
        }

        #region Properties
        public object Source
        {
            get { return mSource; }
        }

        public object Target
        {
            get { return mTarget; }
        }
        #endregion
    }

    public class RepPairID
    {
        #region Fields
        private string mName;
        private string mGroup;
        #endregion

        public RepPairID(string name, string group)
        {
            mName = name;
            mGroup = group;
        }

        #region Properties
        public string Name
        {
            get { return mName; }
        }

        public string Group
        {
            get { return mGroup; }
        }
        #endregion
    }

    /// <summary>
    /// Every value is a string, so nothing here parses or formats numbers.
    /// </summary>
    public class RepTablespaceIO
    {
        public string Tablespace { get; set; }
        public string AvRead { get; set; }
        public string AvWrite { get; set; }
        public string BufferWaits { get; set; }
    }

    public class RepTimedEvent
    {
        public string Name { get; set; }
        public string Waits { get; set; }
        public string Time { get; set; }
        public string AvgWait { get; set; }
        public string TotalCallTime { get; set; }
    }

    public class RepSQLByCPU
    {
        public string CPUTime { get; set; }
        public string Executions { get; set; }
        public string CPUPerExec { get; set; }
        public string Total { get; set; }
        public string ElapsedTime { get; set; }
        public string BufferGets { get; set; }
        public string OldHash { get; set; }
        public string Text { get; set; }
    }

    public class RepWaitEvent
    {
        #region Fields
        private RepColumns mColumns;
        #endregion

        public RepWaitEvent()
        {
            // Created in the constructor and exposed without a setter, so Columns is never null
            // and callers fill it in place.
            mColumns = new RepColumns();
        }

        #region Properties
        public string Name { get; set; }

        public RepColumns Columns
        {
            get { return mColumns; }
        }
        #endregion
    }

    // Column header -> value of one report row. StatsReportSummary looks a column up by a header it
    // searched for and keeps "" when no header matched, so a missing column reads as an empty value.
    public class RepColumns : Dictionary<string, string>
    {
        /// <summary>
        /// The indexer is hidden with new, not overridden, so the "" fallback applies only through
        /// a RepColumns reference; used as a Dictionary&lt;string, string&gt; or IDictionary, a
        /// missing key still throws KeyNotFoundException.
        /// </summary>
        public new string this[string key]
        {
            get
            {
                string value;
                // For example, columns["Waits"] with no such key gives ""; a null key still makes
                // TryGetValue throw ArgumentNullException.
                return TryGetValue(key, out value) ? value : string.Empty;
            }
            // Writes go through the base indexer, so a header set twice keeps only its last value.
            set { base[key] = value; }
        }
    }
}
