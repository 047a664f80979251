/*
 * Pairs a privilege name with two flags that can be changed after construction: Current comes from
 * the constructor, while Required starts as true.
 */
namespace Mouse
{
    public class PrivilegeItem
    {
        string mPrivilege;
        bool mCurrent;
        bool mRequired = true;

        public PrivilegeItem(string priv, bool state)
        {
            mPrivilege = priv;
            mCurrent = state;
        }

        public string Privilege
        {
            get { return mPrivilege; }
            set { mPrivilege = value; }
        }

        public bool Required
        {
            get { return mRequired; }
            set { mRequired = value; }
        }

        public bool Current
        {
            get { return mCurrent; }
            set { mCurrent = value; }
        }
    }
}
