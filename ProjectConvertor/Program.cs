/*
 * Rewrites a project file in place so it carries the newer serialized fields. It reads the file
 * into a ProjectInfo, rebuilds the capture status list from the LastPassedProjectInfo dictionary,
 * fills the string and encrypted copies of several settings, then serializes the whole object back
 * over the same path as XML. It returns 0 on success and 1 for a missing argument, a missing file,
 * an unreadable project or a failed write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mouse;

namespace ProjectConvertor
{
    class Program
    {
        static int Main(string[] args)
        {
            if(args.Length <= 0)
            {
                Console.WriteLine("Usage: ProjectConvertor <fileName>");
                return 1;
            }

            string fileName = args[0];
            if(!System.IO.File.Exists(fileName))
            {
                Console.WriteLine(string.Format("File: {0} does not exist.", fileName));
                return 1;
            }

            ProjectInfo projInfo = DeserializationHelper.GetProjectInfoFromFile(fileName);

            if(projInfo == null)
            {
                Console.WriteLine(string.Format("Could not retrieve project information from file '{0}'", fileName));
                return 1;
            }



            // A fresh list replaces whatever was loaded, so the statuses come only from the
            // dictionary, in its enumeration order. Each key becomes the state's ParaName, and
            // entries with an empty key are left out.
            projInfo.Capture_Options.CaptureStatus = new List<ProjectState>();
            foreach(System.Collections.DictionaryEntry entry in projInfo.LastPassedProjectInfo)
            {
                ProjectState state = (ProjectState)entry.Value;
                state.ParaName = entry.Key.ToString();
                if(string.IsNullOrEmpty(state.ParaName))
                {
                    continue;
                }
                projInfo.Capture_Options.CaptureStatus.Add(state);
            }
            projInfo.Capture_Options.StopCapAfter = projInfo.Capture_Options.StopCaptureAfter.ToString();
            // The connection password is always encrypted, but the Perfstat one only when
            // non-empty, so otherwise its EncryptPwd keeps its loaded value.
            projInfo.CaptureServerInfo.Connection.ConnInfo.EncryptPwd = Config.DesEncrypt(projInfo.CaptureServerInfo.Connection.ConnInfo.Password);
            if (!string.IsNullOrEmpty(projInfo.Capture_Options.PerfstatPassword))
            {
                projInfo.Capture_Options.EncryptPwd = Config.DesEncrypt(projInfo.Capture_Options.PerfstatPassword);
            }

            int result = 0;
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ProjectInfo));
            try
            {
                // Serializing to memory first means a serialization exception is thrown before the
                // original file is overwritten.
                using(System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    serializer.Serialize(ms, projInfo);
                    System.IO.File.WriteAllBytes(fileName, ms.ToArray());
                    Console.WriteLine(string.Format("{0} convert successfully.", fileName));
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(string.Format("Convert mse file format failed, due to {0}", ex.Message));
                result = 1;
            }

            return result;

        }
    }
}
