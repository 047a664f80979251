using System;
using System.Reflection;
using System.IO;

namespace Mouse
{
    public class ResourceHelper
    {
        public static Stream GetResourceStream(string resFileName)
        {
            Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            Stream st = a.GetManifestResourceStream(resFileName);
            return st;
        }

        static public string GetFromResources(string resourceName)
        {
            System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            using (Stream stream = a.GetManifestResourceStream(resourceName))
            {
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
                    throw new System.Exception(
                        "Error retrieving from Resources. Tried '" + resourceName +
                         "'\r\n" + exp.ToString());
                }
            }
        }
    }
}
