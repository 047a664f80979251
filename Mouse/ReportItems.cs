using System.Collections.Generic;

namespace Mouse
{
    // One row of SubRepBase: a name with its source and target values
    public class SimpleReportItem
    {
        /// <summary>
        /// Values are fixed at construction; the setters are private.
        /// </summary>
        public SimpleReportItem(string name, string source, string target)
        {
            Name = name;
            Source = source;
            Target = target;
        }

        #region Properties
        public string Name { get; private set; }
        public string Source { get; private set; }
        public string Target { get; private set; }
        #endregion
    }

    // One row of SubRepPivot; Group is "" when the row belongs to the group of the row above
    public class GroupedReportItem
    {
        public GroupedReportItem(string group, string name, string source, string target)
        {
            Group = group;
            Name = name;
            Source = source;
            Target = target;
        }

        #region Properties
        public string Group { get; private set; }
        public string Name { get; private set; }
        public string Source { get; private set; }
        public string Target { get; private set; }
        #endregion
    }

    // The record of SubRepInstanceEfficiency: a titled list of names with their source and target values
    public class ListReportItem
    {
        /// <summary>
        /// The dictionaries are kept as passed, not copied, so later changes by the caller show
        /// through.
        /// </summary>
        public ListReportItem(string title, Dictionary<string, object> source, Dictionary<string, object> target)
        {
            Title = title;
            Source = source;
            Target = target;
        }

        #region Properties
        public string Title { get; private set; }
        public Dictionary<string, object> Source { get; private set; }
        public Dictionary<string, object> Target { get; private set; }
        #endregion
    }

    // One advice of SubRepAnalisys: the system it is about ("Source"/"Target"), what it is about and the tip
    public class AnalisysReportItem
    {
        /// <summary>
        /// Side must be "Source" or "Target". Critical marks the advice as critical rather than a
        /// warning.
        /// </summary>
        public AnalisysReportItem(string side, string title, bool critical, string advice)
        {
            Side = side;
            Title = title;
            Critical = critical;
            Advice = advice;
        }

        #region Properties
        public string Side { get; private set; }
        public string Title { get; private set; }
        public bool Critical { get; private set; }
        public string Advice { get; private set; }
        #endregion
    }
}
