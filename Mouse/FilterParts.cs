/*
 * Two serializable wrappers around the capture filter enums: one for the session attribute a
 * filter tests, one for its comparison. Each holds one enum value in Filter, and ToString gives
 * the enum name, which is the text lists and combo boxes show for the object.
 */
using System;

namespace Mouse
{
    /// <summary>
    /// The session attribute a capture filter tests.
    /// </summary>
    [Serializable]
    public class Attribute
    {
        private CaptureFilerInd mFilter;

        /// <summary>
        /// Leaves Filter at the enum's default value until it is set.
        /// </summary>
        public Attribute() { }
        public Attribute(CaptureFilerInd filter) { mFilter = filter; }

        public CaptureFilerInd Filter
        {
            get { return mFilter; }
            set { mFilter = value; }
        }

        public override string ToString()
        {
            return mFilter.ToString();
        }
    }

    /// <summary>
    /// The comparison of a capture filter.
    /// </summary>
    [Serializable]
    public class Condition
    {
        private ConditionInd mFilter;

        /// <summary>
        /// Leaves Filter at the enum's default value until it is set.
        /// </summary>
        public Condition() { }
        public Condition(ConditionInd filter) { mFilter = filter; }

        public ConditionInd Filter
        {
            get { return mFilter; }
            set { mFilter = value; }
        }

        public override string ToString()
        {
            return mFilter.ToString();
        }
    }
}
