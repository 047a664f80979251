/*
 * Reads resources embedded in the executing assembly, either as a raw stream or as one complete
 * string.
 */
using System;
using System.Reflection;
using System.IO;

namespace Mouse
{
    public class ResourceHelper
    {
        /// <summary>
        /// Returns null when no resource has that name; the caller owns any stream returned and
        /// must dispose it.
        /// </summary>
        public static Stream GetResourceStream(string resourceName)
        {
            Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            return assembly.GetManifestResourceStream(resourceName);
        }

        static public string GetFromResources(string resourceName)
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                // A missing resource yields null instead of an exception.
                if (stream == null)
                    return null;
                try
                {
                    using (StreamReader sr = new StreamReader(stream))
                    {
                        return sr.ReadToEnd();
                    }
                }
                catch (Exception exp)
                {
                    // Read failures are rethrown with the requested name and the inner exception
                    // text, so the failing resource can be identified.
                    throw new System.Exception(
                        "Error retrieving from Resources. Tried '" + resourceName +
                         "'\r\n" + exp.ToString());
                }
            }
        }
    }
}
