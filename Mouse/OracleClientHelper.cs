/*
 * Lists the TNS aliases available to an Oracle home. GetDatabases asks OraFilePath for the folder
 * holding TnsNames.ora, parses that file and any files it pulls in through ifile lines, then sorts
 * the names and removes duplicates. OraFilePath tries the TNS_ADMIN setting in a fixed order:
 * process, user and machine environment, then the registry entry matching the home, and last the
 * home's own NETWORK\ADMIN folder. ConvertOracleHomes wraps each home known to the Devart driver
 * in a ToadOracleHome, the type the other methods take.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Devart.Data.Oracle;
using Microsoft.Win32;
using System.Data;

namespace Mouse
{
    public class OracleClientHelper
    {
        /// <summary>
        /// Returns names in file order, with the names from nested files ahead of this file's own
        /// names. Nested files are read only if they exist, and each is parsed recursively by this
        /// same method.
        /// </summary>
        private static List<string> ParseTNSNames(string tnsFilePath)
        {
            List<string> dbnames = new List<string>(50);

            string tnsText = File.ReadAllText(tnsFilePath);

            // search for ifile directive
            Regex regex = new Regex(@"^\s*ifile\s*=\s*(.+)$",
                         RegexOptions.IgnoreCase
                         | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection matches = regex.Matches(tnsText);
            foreach (Match match in matches)
            {
                if (match.Groups[1].Success)
                {
                    string nestFile = match.Groups[1].Value.Trim();
                    if (File.Exists(nestFile))
                    {
                        dbnames.AddRange(ParseTNSNames(nestFile));
                    }
                }
            }

            // get the list of tns identifiers
            regex = new Regex(@"^\s*([\w-.]+)(?<!ifile)\s*=",
                         RegexOptions.IgnoreCase
                         | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);

            matches = regex.Matches(tnsText);
            foreach (Match match in matches)
            {
                if (match.Groups[1].Success) dbnames.Add(match.Groups[1].Value);
            }

            return dbnames;
        }

        /// <summary>
        /// Returns the full path of TnsNames.ora, or null when no candidate folder contains it.
        /// </summary>
        public static string TnsNamesFilePath(ToadOracleHome oracleHome)
        {
            string oraPath = OraFilePath(oracleHome,"TnsNames.ora");
            
            return !String.IsNullOrEmpty(oraPath) ? Path.Combine(oraPath, "TnsNames.ora") : null;
        }

        private static string getTNS_ADMINForProcess()
        {
            return System.Environment.GetEnvironmentVariable("TNS_ADMIN");
        }

        private static string getTNS_ADMINForUser()
        {
            return System.Environment.GetEnvironmentVariable("TNS_ADMIN",EnvironmentVariableTarget.User);
        }

        private static string getTNS_ADMINForMachine()
        {
            return System.Environment.GetEnvironmentVariable("TNS_ADMIN", EnvironmentVariableTarget.Machine);
        }

        /// <summary>
        /// Scans the HOME* subkeys under HKLM\Software\ORACLE for one whose ORACLE_HOME_NAME equals
        /// oracleHome.Home.Name, ignoring case, and returns its TNS_ADMIN value. That value can be
        /// null when it is absent. If no subkey matches, it tries the KEY_ subkey built from
        /// oracleHome.Name. Any exception yields null, and the finally block closes whichever key
        /// is open at that moment.
        /// </summary>
        private static string getTNS_ADMINFromRegistry(ToadOracleHome oracleHome)
        {
            string tnsAdmin = null;
            RegistryKey oracleKey = Registry.LocalMachine.OpenSubKey("Software\\ORACLE");
            string oracleHomeName;
            try
            {
                if (oracleKey != null)
                {
                    String[] subKeys = oracleKey.GetSubKeyNames();
                    foreach (string subKeyName in subKeys)
                    {
                        if (subKeyName.StartsWith("HOME", StringComparison.InvariantCultureIgnoreCase))
                        {
                            using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey("Software\\ORACLE\\" + subKeyName))
                            if (subKey != null)
                            {
                                oracleHomeName = (string)subKey.GetValue("ORACLE_HOME_NAME");
                                if (String.Compare(oracleHome.Home.Name, oracleHomeName, true) == 0)
                                {
                                    tnsAdmin = (string)subKey.GetValue("TNS_ADMIN");
                                    return tnsAdmin;
                                }
                            }
                        }
                    }
                    // Closed here because the variable is reused for the KEY_ lookup, and finally
                    // only closes the key it holds last.
                    oracleKey.Close();
                }
                oracleKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\ORACLE\\KEY_" + oracleHome.Name);
                if(oracleKey != null)
                {
                    oracleHomeName = (string)oracleKey.GetValue("ORACLE_HOME_NAME");
                    if (String.Compare(oracleHome.Home.Name, oracleHomeName, true) == 0)
                    {
                        tnsAdmin = (string)oracleKey.GetValue("TNS_ADMIN");
                        return tnsAdmin;
                    }
                }
                return tnsAdmin;
            }
            catch { return null; }
            finally { if (oracleKey != null) oracleKey.Close(); }
        }

        /// <summary>
        /// A candidate folder is accepted only if fileName exists in it; otherwise the search moves
        /// to the next source. For example, a process TNS_ADMIN of C:\net with no TnsNames.ora
        /// there falls through to the user variable. The environment and registry results come back
        /// without a trailing separator, and the default comes back with one; Path.Combine in
        /// TnsNamesFilePath handles both.
        /// </summary>
        private static string OraFilePath(ToadOracleHome oracleHome,string fileName)
        {
            string tnsFilePath = getTNS_ADMINForProcess();
            if (!String.IsNullOrEmpty(tnsFilePath) && File.Exists(Path.Combine(tnsFilePath, fileName)))
            {
                return tnsFilePath;
            }

            tnsFilePath = getTNS_ADMINForUser();
            if (!String.IsNullOrEmpty(tnsFilePath) && File.Exists(Path.Combine(tnsFilePath, fileName)))
            {
                return tnsFilePath;
            }

            tnsFilePath = getTNS_ADMINForMachine();
            if (!String.IsNullOrEmpty(tnsFilePath) && File.Exists(Path.Combine(tnsFilePath, fileName)))
            {
                return tnsFilePath;
            }
            
            tnsFilePath = getTNS_ADMINFromRegistry(oracleHome);
            if (!String.IsNullOrEmpty(tnsFilePath) && File.Exists(Path.Combine(tnsFilePath, fileName)))
            {
                return tnsFilePath;
            }

            // For a home whose Path is C:\ora, this gives C:\ora\NETWORK\ADMIN\.
            string defaultPath = oracleHome.Path + @"\NETWORK\ADMIN\";
            if (File.Exists(defaultPath + fileName))
            {
                return defaultPath;
            }

            return null;
        }

        /// <summary>
        /// Builds one ToadOracleHome per Devart home, in the order OracleConnection.Homes lists
        /// them, as an untyped ArrayList.
        /// </summary>
        public static ArrayList ConvertOracleHomes()
        {
            ArrayList toadOracleHomes  = new ArrayList(OracleConnection.Homes.Count);
            foreach(OracleHome home in OracleConnection.Homes)
            {
                toadOracleHomes.Add(new ToadOracleHome(home));
            }
            return toadOracleHomes;
        }

        /// <summary>
        /// Callers must handle two empty results: an empty array when no TnsNames.ora is found, and
        /// null when the file holds no aliases.
        /// </summary>
        public static string[] GetDatabases(ToadOracleHome oracleHome)
        {
            string tnsFilePath = TnsNamesFilePath(oracleHome);
            if (String.IsNullOrEmpty(tnsFilePath) || !File.Exists(tnsFilePath)) 
                return new string[0];

            List<string> dbnames = ParseTNSNames(tnsFilePath);
            if (dbnames.Count == 0) return null;

            // Sorting puts repeats next to each other, so one pass can drop them; the string
            // comparison is case-sensitive, so ORCL and orcl both remain. Example: [A, B, A] sorts
            // to [A, A, B]; at ix 1 the second A is removed, then B differs and ix reaches the
            // count.
            dbnames.Sort();

            // remove duplicates (could happen with ifile directive)
            int ix = 1;
            while (ix < dbnames.Count)
            {
                if (dbnames[ix] == dbnames[ix - 1])
                {
                    dbnames.RemoveAt(ix);
                }
                else
                {
                    ix++;
                }
            }

            string[] dbn = new string[dbnames.Count];
            dbnames.CopyTo(dbn);
            return dbn;
        }

    }
}
