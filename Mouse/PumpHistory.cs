/*
 * Records a dump directory found for a host and instance, with the time it was first determined
 * and whether it is the default. Equality and the hash code use only host, instance and directory.
 * Two records that differ only in timestamp or default flag therefore count as the same entry in
 * lists and hashed collections.
 */
using System;

namespace Mouse
{
    [Serializable]
    public class PumpHistory
    {
        private DateTime mInitiallyDetermined;
        private String mHost;
        private String mInstance;
        private String mDumpDirectory;
        private Boolean mIsDefault;

        public DateTime InitiallyDetermined
        {
            get { return mInitiallyDetermined; }
            set { mInitiallyDetermined = value; }
        }

        public String Host
        {
            get { return mHost; }
            set { mHost = value; }
        }

        public String Instance
        {
            get { return mInstance; }
            set { mInstance = value; }
        }

        public String DumpDirectory
        {
            get { return mDumpDirectory; }
            set { mDumpDirectory = value; }
        }

        public Boolean IsDefault
        {
            get { return mIsDefault; }
            set { mIsDefault = value; }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check means a subclass instance never equals a PumpHistory.
            if (obj.GetType() != typeof(PumpHistory)) return false;
            return Equals((PumpHistory)obj);
        }

        public bool Equals(PumpHistory other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Equals(other.mHost, mHost) && Equals(other.mInstance, mInstance) && Equals(other.mDumpDirectory, mDumpDirectory);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each field is folded in by multiplying the running value by 397 and XORing the
                // next hash, with null counting as 0. unchecked lets the multiplication wrap on
                // overflow instead of throwing.
                int result = (mHost != null ? mHost.GetHashCode() : 0);
                result = (result * 397) ^ (mInstance != null ? mInstance.GetHashCode() : 0);
                result = (result * 397) ^ (mDumpDirectory != null ? mDumpDirectory.GetHashCode() : 0);
                return result;
            }
        }
    }
}
