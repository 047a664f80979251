using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Mouse
{
    /// <summary>
    /// Reads a project (.mse) file: the XML form FormMain.SaveFile writes, or the older binary form.
    /// </summary>
    public static class DeserializationHelper
    {
        /// <summary>
        /// The project in the file, or null when the file holds neither form.
        /// </summary>
        public static ProjectInfo GetProjectInfoFromFile(string path)
        {
            // Any failure of the XML read, including one thrown inside RestoreFlattened, falls
            // through to the binary attempt.
            try
            {
                ProjectInfo info;
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    info = (ProjectInfo)new XmlSerializer(typeof(ProjectInfo)).Deserialize(stream);
                }
                // Only the XML form needs this step; the binary form is returned as stored.
                RestoreFlattened(info);
                return info;
            }
            catch (Exception)
            {
                // Not the XML form: try the binary one.
            }
            try
            {
                // The file is opened again so the binary read starts at its beginning.
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new DeserializationBinder();
                    // 'as' gives null when the file holds some other serialized type.
                    return formatter.Deserialize(stream) as ProjectInfo;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Rebuilds what FormMain.SaveFile flattened for the XML form.
        /// </summary>
        private static void RestoreFlattened(ProjectInfo info)
        {
            CaptureOptions options = info.Capture_Options;
            Hashtable passed = new Hashtable();
            foreach (ProjectState state in options.CaptureStatus)
            {
                // Rows without ParaName are left out; with a repeated ParaName the last row wins.
                if (!string.IsNullOrEmpty(state.ParaName))
                    passed[state.ParaName] = state;
            }
            info.LastPassedProjectInfo = passed;

            TimeSpan stopAfter;
            // An unparsable StopCapAfter leaves StopCaptureAfter as it was.
            if (TimeSpan.TryParse(options.StopCapAfter, out stopAfter))
                options.StopCaptureAfter = stopAfter;

            ConnectParams connInfo = info.CaptureServerInfo.Connection.ConnInfo;
            // Empty encrypted values leave the passwords as they were read.
            if (!string.IsNullOrEmpty(connInfo.EncryptPwd))
                connInfo.Password = Config.DesDecrypt(connInfo.EncryptPwd);
            if (!string.IsNullOrEmpty(options.EncryptPwd))
                options.PerfstatPassword = Config.DesDecrypt(options.EncryptPwd);
        }
    }
}
