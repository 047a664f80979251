/*
 * Static helpers that pull a version number out of a banner string, test enum flags, build Oracle
 * TO_DATE literals, turn a mapped drive path into its network share path through the Windows
 * WNetGetConnection call, and pick a local IP address.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Management;
using System.Text.RegularExpressions;
using Devart.Data.Oracle;

namespace Mouse
{
    public static class PLExt
	{
        [DllImport("mpr.dll", EntryPoint = "WNetGetConnection", 
            CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int WNetGetConnection(
            [MarshalAs(UnmanagedType.LPTStr)] string localName,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName,
            ref int length);
                
		/// <summary>
		/// Returns the first run of digits and dots that has whitespace on both sides, or the whole
		/// input if there is none; for example "Oracle Database 11.2.0.1.0 Production" gives
		/// "11.2.0.1.0".
		/// </summary>
		public static string GetVersion(string ver)
		{
			string version = ver;

            Match match;
            for (match = new Regex(@"\s(?<code>[\d\.]+)\s",
                  RegexOptions.IgnoreCase).Match(ver);
                    match.Success;
                    match = match.NextMatch())
            {   
                version = match.Groups["code"].Value;
                break;
            }

			return version;
		}

        /// <summary>
        /// Unboxes both values to int and tests that every bit of value is also set in flags; an
        /// enum whose underlying type is not int fails the unbox and yields false.
        /// </summary>
        public static bool Has<T>(Enum flags, T value)
        {
            try
            {
                return (((int)(object)flags & (int)(object)value) == (int)(object)value);
            }
            catch
            {
                return false;
            }
        }

        public static string GetOracleDate(DateTime date)
        {
            return date.ToString("yyyy/MM/dd HH:mm:ss");
        }

        /// <summary>
        /// The .NET pattern and the Oracle mask describe the same 24-hour layout, so the literal
        /// converts back to the same second.
        /// </summary>
        public static string GetConvertedOracleDate(DateTime date)
        {
            return string.Format("TO_DATE('{0}','{1}')",
                GetOracleDate(date), "YYYY/MM/DD HH24:MI:SS");
        }

        /// <summary>
        /// Only a path beginning with a letter and a colon is looked up: a bare drive returns the
        /// share name, and a longer path has the part after its root appended to it. Any other
        /// path, or a failed lookup, returns the input unchanged.
        /// </summary>
        public static string GetUNCPath(string originalPath)
        {
            StringBuilder sb = new StringBuilder(512);

            int size = sb.Capacity;

            if (originalPath.Length >= 2 && originalPath[1] == ':')
            {
                char c = originalPath[0];

                if( (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') )
                {
                    int error = WNetGetConnection(originalPath.Substring(0, 2),
                        sb, ref size);

                    if (error == 0)
                    {
                        if (originalPath.Length == 2)
                            return sb.ToString().TrimEnd();

                        string path = Path.GetFullPath(originalPath)
                            .Substring(Path.GetPathRoot(originalPath).Length);
                        return Path.Combine(sb.ToString().TrimEnd(), path);
                    }
                }
            }
	
	        return originalPath;
        }

        /// <summary>
        /// Returns the last address the host name resolves to, which can be IPv4 or IPv6; an empty
        /// address list throws.
        /// </summary>
        public static string GetLocalIP()
        {
            string strHostName = Dns.GetHostName();
            IPHostEntry ipHostEntry = Dns.GetHostEntry(strHostName);
            IPAddress[] addr = ipHostEntry.AddressList;
            return addr[addr.Length - 1].ToString();
        }
	}
}
