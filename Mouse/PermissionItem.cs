using System;

namespace Mouse
{
    /// <summary>
    /// A privilege the capture needs, the server versions it is needed on, and where it was found.
    /// </summary>
    public class PermissionItem
    {
        private readonly string mName;
        private readonly OracleVersion mVersionFrom;
        private readonly OracleVersion mVersionTo;
        private readonly PermissionGroup mRequestedGroup;
        /// <summary>
        /// Stays None until StartVerification adds the groups the item was found in. It is never
        /// reset, so repeated verification accumulates.
        /// </summary>
        private PermissionGroup mCurrentGroup = PermissionGroup.None;

        public PermissionItem(string name, OracleVersion from, OracleVersion to, PermissionGroup group)
        {
            mName = name;
            mVersionFrom = from;
            mVersionTo = to;
            mRequestedGroup = group;
        }

        public string Name { get { return mName; } }
        public OracleVersion Version_From { get { return mVersionFrom; } }
        public OracleVersion Version_To { get { return mVersionTo; } }
        public PermissionGroup RequestedGroup { get { return mRequestedGroup; } }

        public PermissionGroup CurrentGroup
        {
            get { return mCurrentGroup; }
            set { mCurrentGroup = value; }
        }

        /// <summary>
        /// Passed when the server's version does not need it, or when it was found in one of the requested places.
        /// </summary>
        public bool IsPassed(OracleVersion version)
        {
            // Both bounds are inclusive, so a version equal to either bound is still checked.
            if (version < mVersionFrom || version > mVersionTo)
                return true;
            // Being found in any one of the requested groups is enough.
            return (mCurrentGroup & mRequestedGroup) != PermissionGroup.None;
        }
    }
}
