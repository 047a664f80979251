/*
 * A schema identified by its name, where equality and hashing ignore case, so "HR" and "hr" match
 * as set members or dictionary keys; Clone copies only the name.
 */
using System;

namespace Mouse
{
    [Serializable]
    public class Schema : ICloneable
    {
        private string mName;

        public Schema() { }

        public Schema(string name)
        {
            mName = name;
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public object Clone()
        {
            return new Schema(mName);
        }

        public override bool Equals(object obj)
        {
            Schema other = obj as Schema;
            return other != null && string.Equals(mName, other.mName, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Upper-casing before hashing gives names that differ only in case the same hash; a
            // null name hashes like "".
            return (mName ?? string.Empty).ToUpperInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return mName;
        }
    }
}
