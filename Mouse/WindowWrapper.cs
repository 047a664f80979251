using System;
using System.Windows.Forms;

namespace Mouse
{
    /// <summary>
    /// A window handle given as a dialog owner.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        private readonly IntPtr mHandle;

        public WindowWrapper(IntPtr handle)
        {
            mHandle = handle;
        }

        public IntPtr Handle
        {
            get { return mHandle; }
        }
    }
}
