/*
 * Reads Windows registry values from a full path string whose first segment names a root hive. The
 * path is split at its first backslash into a hive name and a subkey path. The hive name maps to a
 * Registry root field, and each public method opens the subkey, reads from it and closes it.
 */
using System;
using Microsoft.Win32;

namespace Mouse
{
    public class RegistryHelper
    {
        /// <summary>
        /// Throws ApplicationException when the subkey or the value is missing. On success it
        /// returns the value's ToString text rather than its stored type.
        /// </summary>
        public static object GetValue(string Key, string ValueName)
        {
            RegistryKey regKey;
            regKey = ConvertStringToRegistryKey(baseKey(Key)).OpenSubKey(subKey(Key));

            if (regKey == null)
            {
                throw (new ApplicationException("Wrong registry key '" + Key + "'"));
            }

            if (regKey.GetValue(ValueName) == null)
            {
                regKey.Close();
                throw (new ApplicationException("Wrong value name '" + ValueName + "'"));
            }

            object value = regKey.GetValue(ValueName).ToString();
            regKey.Close();

            return value;
        }

        /// <summary>
        /// A missing value yields defValue, but a missing subkey still throws. The value keeps its
        /// stored registry type, unlike the two-argument overload.
        /// </summary>
        public static object GetValue(string Key, string ValueName, object defValue)
        {
            RegistryKey regKey;
            regKey = ConvertStringToRegistryKey(baseKey(Key)).OpenSubKey(subKey(Key));

            if (regKey == null)
            {
                throw new ApplicationException("Wrong registry key '" + Key + "'");
            }

            object value = regKey.GetValue(ValueName, defValue);
            regKey.Close();
            return value;
        }

        /// <summary>
        /// Opens the subkey read-only and closes it at once. An unrecognized hive name still throws
        /// rather than returning false.
        /// </summary>
        public static bool KeyExists(string Key)
        {
            RegistryKey regKey;
            regKey = ConvertStringToRegistryKey(baseKey(Key)).OpenSubKey(subKey(Key), false);

            if (regKey != null)
            {
                regKey.Close();
                return true;
            }

            return false;
        }

        private static string baseKey(string Key)
        {
            // Works on the trimmed path. For example, " HKEY_CURRENT_USER\Software\A " gives
            // "HKEY_CURRENT_USER", and subKey gives "Software\A". A path with no backslash makes
            // IndexOf return -1, and Substring then throws ArgumentOutOfRangeException.
            return Key.Trim().Substring(0, Key.Trim().IndexOf(@"\"));
        }

        private static string subKey(string Key)
        {
            string bkey = Key.Trim().Substring(0, Key.Trim().IndexOf(@"\"));
            return Key.Trim().Substring(bkey.Length + 1);
        }

        private static RegistryKey ConvertStringToRegistryKey(string BaseKey)
        {
            // Upper-casing makes the hive name match regardless of case; any other name throws.
            switch (BaseKey.ToUpperInvariant())
            {
                case "HKEY_CLASSES_ROOT":
                    return Registry.ClassesRoot;
                case "HKEY_CURRENT_CONFIG":
                    return Registry.CurrentConfig;
                case "HKEY_CURRENT_USER":
                    return Registry.CurrentUser;
                case "HKEY_DYN_DATA":
                    return Registry.DynData;
                case "HKEY_LOCAL_MACHINE":
                    return Registry.LocalMachine;
                case "HKEY_PERFORMANCE_DATA":
                    return Registry.PerformanceData;
                case "HKEY_USERS":
                    return Registry.Users;

                default:
                    throw new ApplicationException("Wrong base registry key.");
            }
        }
    }
}
