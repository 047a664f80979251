using System;

namespace Mouse
{
    /// <summary>
    /// The name Permission gives to <see cref="CNSVersion"/>.
    /// </summary>
    [Serializable]
    public class TELDARAVersion : CNSVersion
    {
        public TELDARAVersion(string version) : base(version) { }
        public TELDARAVersion(int major) : base(new int[] { major }) { }
        public TELDARAVersion(int major, int minor) : base(major, minor) { }
        public TELDARAVersion(int major, int minor, int build) : base(major, minor, build) { }
    }
}
