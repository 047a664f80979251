/*
 * Keeps three settings in static fields behind static read/write properties, so every caller in
 * the process shares one copy and the last assignment wins.
 */
namespace Mouse
{
    public class COMApplication
    {
        private static string mLocalUserAppDataPath = string.Empty;
        private static string mCommonAppDataPath = string.Empty;
        /// <summary>
        /// Unlike the two path fields, which start as empty strings, this one stays null until
        /// something assigns it.
        /// </summary>
        private static string mLookAndFeel;

        public static string LocalUserAppDataPath
        {
            get { return COMApplication.mLocalUserAppDataPath; }
            set { COMApplication.mLocalUserAppDataPath = value; }
        }

        public static string CommonAppDataPath
        {
            get { return COMApplication.mCommonAppDataPath; }
            set { COMApplication.mCommonAppDataPath = value; }
        }

        public static string LookAndFeel
        {
            get { return COMApplication.mLookAndFeel; }
            set { COMApplication.mLookAndFeel = value; }
        }
    }
}
