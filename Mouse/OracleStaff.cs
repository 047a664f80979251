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
    public class OracleStaff
    {
        private static List<string> ParseTNSNames(string tnsFilePath)
        {
            List<string> dbnames = new List<string>(50);

            string s = File.ReadAllText(tnsFilePath);

            // search for ifile directive
            Regex r = new Regex(@"^\s*ifile\s*=\s*(.+)$",
                         RegexOptions.IgnoreCase
                         | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection m = r.Matches(s);
            foreach (Match mo in m)
            {
                if (mo.Groups[1].Success)
                {
                    string nestFile = mo.Groups[1].Value.Trim();
                    if (File.Exists(nestFile))
                    {
                        dbnames.AddRange(ParseTNSNames(nestFile));
                    }
                }
            }

            // get the list of tns identifiers
            r = new Regex(@"^\s*([\w-.]+)(?<!ifile)\s*=",
                         RegexOptions.IgnoreCase
                         | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);

            m = r.Matches(s);
            foreach (Match mo in m)
            {
                if (mo.Groups[1].Success) dbnames.Add(mo.Groups[1].Value);
            }

            return dbnames;
        }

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

        private static string getTNS_ADMINFromRegistry(ToadOracleHome oracleHome)
        {
            string str = null;
            RegistryKey register = Registry.LocalMachine.OpenSubKey("Software\\ORACLE");
            string oracleHomeName;
            try
            {
                if (register != null)
                {
                    String[] subKeys = register.GetSubKeyNames();
                    foreach (string s in subKeys)
                    {
                        if (s.StartsWith("HOME", StringComparison.InvariantCultureIgnoreCase))
                        {
                            using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey("Software\\ORACLE\\" + s))
                            if (subKey != null)
                            {
                                oracleHomeName = (string)subKey.GetValue("ORACLE_HOME_NAME");
                                if (String.Compare(oracleHome.Home.Name, oracleHomeName, true) == 0)
                                {
                                    str = (string)subKey.GetValue("TNS_ADMIN");
                                    return str;
                                }
                            }
                        }
                    }
                    register.Close();
                }
                register = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\ORACLE\\KEY_" + oracleHome.Name);
                if(register != null)
                {
                    oracleHomeName = (string)register.GetValue("ORACLE_HOME_NAME");
                    if (String.Compare(oracleHome.Home.Name, oracleHomeName, true) == 0)
                    {
                        str = (string)register.GetValue("TNS_ADMIN");
                        return str;
                    }
                }
                return str;
            }
            catch { return null; }
            finally { if (register != null) register.Close(); }
        }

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

            string defaultPath = oracleHome.Path + @"\NETWORK\ADMIN\";
            if (File.Exists(defaultPath + fileName))
            {
                return defaultPath;
            }

            return null;
        }

        public static ArrayList ConvertOracleHomes()
        {
            ArrayList toadOracleHomes  = new ArrayList(OracleConnection.Homes.Count);
            foreach(OracleHome home in OracleConnection.Homes)
            {
                ToadOracleHome toadOracleHome = new ToadOracleHome(home);
                toadOracleHomes.Add(toadOracleHome);
            }
            return toadOracleHomes;
        }

        public static string[] GetDatabases(ToadOracleHome oracleHome)
        {
            string tnsFilePath = TnsNamesFilePath(oracleHome);
            if (String.IsNullOrEmpty(tnsFilePath) || !File.Exists(tnsFilePath)) 
                return new string[0];

            List<string> dbnames = ParseTNSNames(tnsFilePath);
            if (dbnames.Count == 0) return null;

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
