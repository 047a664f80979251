/*
 * Keeps a version as an array of integer components and compares two versions one component at a
 * time, but only over as many components as the shorter one has. The Value setter takes the first
 * dotted run of digits in the text, or the first lone number if there is no dotted run. Text with
 * no digits gives an empty version. Major, Minor, BuildNumber and Revision read components through
 * Part, which gives 0 past the stored ones. The string and object overloads of CompareTo, and the
 * four operators, all lead into CompareTo(IOracleVersion).
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Mouse
{
    /// <summary>
    /// A dotted version ("11.2.0.4.0"), read from a plain version or from a banner.
    /// Versions compare on the components both of them give, so 9.2.0.8 lies within "9.2" and "25" is above every 11.x.
    /// </summary>
    [Serializable]
    public class OracleVersion : IOracleVersion, IComparable
    {
        /// <summary>
        /// Starts empty, so a default-constructed version gives "" from Value and compares equal to
        /// every version, because the compare loop runs zero times.
        /// </summary>
        private int[] mParts = new int[0];

        #region Constructors
        public OracleVersion() { }
        public OracleVersion(string version) { Value = version; }
        /// <summary>
        /// The array is copied, so later changes to the caller's array don't reach this version;
        /// Clone depends on this to stay independent.
        /// </summary>
        public OracleVersion(params int[] parts) { mParts = (int[])parts.Clone(); }
        public OracleVersion(int major, int minor) : this(new int[] { major, minor }) { }
        public OracleVersion(int major, int minor, int build) : this(new int[] { major, minor, build }) { }
        #endregion

        #region IOracleVersion Members
        public string Value
        {
            // For example {11,2,0,4,0} gives "11.2.0.4.0".
            get { return string.Join(".", Array.ConvertAll(mParts, p => p.ToString())); }
            set
            {
                List<int> parts = new List<int>();
                // The dotted pattern is tried first, so in "Release 11.2.0.4.0 - Production" the
                // whole "11.2.0.4.0" is taken, not just "11"; a digit run too long for int makes
                // int.Parse throw OverflowException.
                Match m = Regex.Match(value ?? string.Empty, @"\d+(\.\d+)+");
                if (!m.Success)
                    m = Regex.Match(value ?? string.Empty, @"\d+");
                if (m.Success)
                {
                    foreach (string part in m.Value.Split('.'))
                        parts.Add(int.Parse(part));
                }
                // The whole array is replaced, so assigning null or text without digits clears
                // every component.
                mParts = parts.ToArray();
            }
        }

        public int Major { get { return Part(0); } }
        public int Minor { get { return Part(1); } }
        public int BuildNumber { get { return Part(2); } }
        public int Revision { get { return Part(3); } }

        public int CompareTo(IOracleVersion version)
        {
            // Any other IOracleVersion is parsed again from its Value text.
            OracleVersion other = version as OracleVersion ?? new OracleVersion(version.Value);
            for (int i = 0; i < Math.Min(mParts.Length, other.mParts.Length); i++)
            {
                if (mParts[i] != other.mParts[i])
                    return mParts[i].CompareTo(other.mParts[i]);
            }
            return 0;
        }

        public int CompareTo(string version)
        {
            return CompareTo(new OracleVersion(version));
        }

        public int CompareTo(object obj)
        {
            // An argument that is not an IOracleVersion throws InvalidCastException here.
            return CompareTo((IOracleVersion)obj);
        }

        public IOracleVersion Clone()
        {
            return new OracleVersion(mParts);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
        #endregion

        private int Part(int index)
        {
            return index < mParts.Length ? mParts[index] : 0;
        }

        public override string ToString()
        {
            return Value;
        }

        #region Operators
        public static bool operator <(OracleVersion a, OracleVersion b) { return a.CompareTo(b) < 0; }
        public static bool operator >(OracleVersion a, OracleVersion b) { return a.CompareTo(b) > 0; }
        public static bool operator <=(OracleVersion a, OracleVersion b) { return a.CompareTo(b) <= 0; }
        public static bool operator >=(OracleVersion a, OracleVersion b) { return a.CompareTo(b) >= 0; }
        #endregion
    }
}
