/*
 * Exposes a COM-visible entry point that passes each host call to one lazily created FormMain and
 * returns its results as strings. Init copies optional path and look-and-feel settings from an XML
 * options string into COMApplication. The capture and recapture wizards return a status only after
 * the wizard passed and the project was saved. EmergencyCall works apart from FormMain: it builds
 * its own connection from the saved options, checks it, and opens the emergency dialog on that
 * server's history.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using Mouse;

namespace MouseCom
{
    /// <summary>
    /// The class Benchmark Factory creates through COM: it holds one status window (FormMain)
    /// and hands each call to its counterpart there.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MouseCOM : IMouseCOM
    {
        private FormMain mMain;

        private FormMain Main
        {
            get
            {
                // Created on first use, so every call on this COM object goes to the same window
                // and its current project.
                if (mMain == null)
                    mMain = new FormMain();
                return mMain;
            }
        }

        #region IMouseCOM Members
        public void Init(string selXMLOptions)
        {
            XmlDocument doc = new XmlDocument();
            // LoadXml throws on malformed XML before any setting is assigned, so a bad string
            // leaves all three settings unchanged.
            doc.LoadXml(selXMLOptions);
            // A missing element keeps the current value: options without LookAndFeel leave
            // COMApplication.LookAndFeel as it was.
            COMApplication.LocalUserAppDataPath = GetOption(doc, "LocalUserAppDataPath", COMApplication.LocalUserAppDataPath);
            COMApplication.CommonAppDataPath = GetOption(doc, "CommonAppDataPath", COMApplication.CommonAppDataPath);
            COMApplication.LookAndFeel = GetOption(doc, "LookAndFeel", COMApplication.LookAndFeel);
        }

        /// <summary>Nothing in Mouse uses BMF's profiles.</summary>
        public void SetBMFProfiles(string selXMLProfiles)
        {
        }

        /// <summary>Nothing in Mouse uses BMF's profiles.</summary>
        public void UpdateProfiles(string Shared_Directory)
        {
        }

        public string GetCaptures(string Shared_Directory)
        {
            return Main.GetCaptures(Shared_Directory);
        }

        public string GetXMLPackage(string Shared_Directory, string Capture_Name)
        {
            return Main.GetXMLPackage(Shared_Directory, Capture_Name);
        }

        public string GetCaptureStatus(string Shared_Directory, string Capture_Name)
        {
            return Main.GetCurrentCaptureStatus(Shared_Directory, Capture_Name);
        }

        public string ExecuteCaptureWizard(string Shared_Directory, string Capture_Name)
        {
            Main.StartCapture(Shared_Directory, Capture_Name);
            return GetPassedCaptureStatus();
        }

        public string ExecuteRecapture(string Shared_Directory, string Capture_Name)
        {
            Main.PrepareForRecapture(Shared_Directory, Capture_Name);
            return GetPassedCaptureStatus();
        }

        public void DeleteCapture(string Shared_Directory, string Capture_Name)
        {
            Main.DeleteCapture(Shared_Directory, Capture_Name);
        }

        public string ViewStatus(string Shared_Directory, string Capture_Name)
        {
            Main.ViewStatus(Shared_Directory, Capture_Name);
            // The status is read after the status window closes and before the project is saved,
            // so the saved project matches the returned status.
            string status = Main.GetCurrentCaptureStatus(Shared_Directory, Capture_Name);
            Main.SaveCurrentProject();
            return status;
        }

        public string ExecuteReplayWizard(string Shared_Directory, string Replay_Name)
        {
            Main.StartReplay(Shared_Directory, Replay_Name);
            // Unlike the capture wizards, no passed check and no save happen here; the
            // parameterless status overload is returned as is.
            return Main.GetCurrentCaptureStatus();
        }

        public string GenerateReport(string selXMLOptions)
        {
            return Main.GenerateReport(selXMLOptions);
        }

        public void EmergencyCall()
        {
            Config config = new Config();
            config.LoadOptions();
            MouseConnection connection = new MouseConnection();
            connection.ConnInfo = (ConnectParams)config.ConnectPara.Clone();
            FormCheckConnection check = new FormCheckConnection();
            check.Connection = connection;
            // FormConnect.Exec runs only when the check dialog does not return OK, and the method
            // stops only when that fallback fails too.
            if (check.ShowDialog() != System.Windows.Forms.DialogResult.OK && !FormConnect.Exec(null, connection, false))
                return;
            // The history is built on the connection that passed the check or the fallback.
            PumpHistoryList history = new PumpHistoryList(connection);
            history.UpdateFileHistory();
            FormEmergency dlg = new FormEmergency();
            dlg.HistoryList = history;
            dlg.History = history.GetEmergencyCallHistory();
            dlg.Connection = connection;
            dlg.DefaultShownPage = EmergencyDefaultPageInd.Trace;
            dlg.Init();
            dlg.ShowDialog();
        }
        #endregion

        /// <summary>
        /// The new capture's status, saved to its project file, once the wizard passed; empty when it was cancelled.
        /// </summary>
        private string GetPassedCaptureStatus()
        {
            if (!Main.CaptureWizardPassed)
                return string.Empty;
            Main.SaveCurrentProject();
            return Main.GetCurrentCaptureStatus();
        }

        private static string GetOption(XmlDocument doc, string name, string current)
        {
            // The "//" prefix matches the first element with that name at any depth, e.g.
            // "//CommonAppDataPath".
            XmlNode node = doc.SelectSingleNode("//" + name);
            // An element that is present but empty yields an empty string and replaces the current
            // value.
            return node != null ? node.InnerText : current;
        }
    }
}
