/*
 * Keeps the application's general options, connection parameters and recent-file list in memory,
 * and round-trips them through an XML document saved as GeneralCaptureConfig.txt under
 * COMApplication.CommonAppDataPath. LoadOptions reads the Options root, taking scalar settings and
 * connection fields from its Common child and file names from its RecentFiles child. SaveOptions
 * writes the same element names back, so the two methods must change together. Passwords go
 * through DesDecrypt on load and DesEncrypt on save, and both use one key constant. Assigning
 * LookAndFeel restyles the whole DevExpress UI at once, and LogFile lives in the static
 * PLHelper.LogFileName, so both act globally rather than per instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.Skins;

using MouseCom;

namespace Mouse
{
    public class Config : ICloneable
    {
        /// <summary>
        /// Full path of the XML options file. The empty initializer is always replaced in the
        /// constructor, and being readonly the path cannot change afterwards.
        /// </summary>
        private readonly string mConfigFileName = "";
        /// <summary>
        /// Name of the element under the Options root that holds every scalar and connection
        /// setting. LoadOptions and SaveOptions both use this constant, so renaming it keeps them
        /// in step, but files already on disk would then no longer be read.
        /// </summary>
        private const string mCommonRes = "Common";        
        private const string mSharedDirRes = "SharedDirectory";
        /// <summary>
        /// Its UTF-8 bytes serve as both the DES key and the IV in DesEncrypt and DesDecrypt. DES
        /// needs exactly 8 bytes, and this text encodes to 8, so a value of another length makes
        /// both methods return an empty string. Changing the text means passwords saved under the
        /// old value no longer decrypt to what was stored.
        /// </summary>
        private const string key = "CHANGEME";

        public Config()
        {
            // Joins the folder and file name with the platform separator. For example, a
            // CommonAppDataPath of C:\Data gives C:\Data\GeneralCaptureConfig.txt. The .txt name
            // holds XML as written by SaveOptions.
            mConfigFileName = COMApplication.CommonAppDataPath  + Path.DirectorySeparatorChar + "GeneralCaptureConfig.txt";
        }
        
        #region Property

        /// <summary>
        /// One opaque string, stored and saved exactly as given; nothing here splits it into
        /// separate names.
        /// </summary>
        public string RecentFiveCaptureNames
        {
            get { return mRecentFiveCaptureNames; }
            set
            {
                mRecentFiveCaptureNames = value;
            }
        }

        public string RecentServerInfo
        {
            get { return mRecentServerInfo; }
            set { mRecentServerInfo = value; }
        }

        /// <summary>
        /// LoadOptions fills in the fields of the object already held here rather than replacing
        /// it. An object assigned through this setter before loading therefore receives the loaded
        /// values.
        /// </summary>
        public ConnectParams ConnectPara
        {
            get { return connectPara; }
            set { connectPara = value; }
        }

        /// <summary>
        /// LoadOptions only appends to whichever list is current and never clears it, so entries
        /// absent from the file stay in the list. Loading twice adds no duplicates.
        /// </summary>
        public List<string> RecentFiles
        {
            get { return mRecentFiles; }
            set { mRecentFiles = value; }
        }

        public string SharedDirectory
        {
            get { return mSharedDirectory; }
            set { mSharedDirectory = value; }
        }

        /// <summary>
        /// Every assignment restyles the application, including the ones made while loading options
        /// and while cloning.
        /// </summary>
        public string LookAndFeel
        {
            get { return mLookAndFeel; }
            set
            {
                mLookAndFeel = value;
                // Applies the new name at once, so the running UI follows the stored setting
                // without a separate call.
                ApplyStyle(value);
            }
        }
       
        public bool EnableAutoRefresh
        {
            get { return mEnableAutoRefresh; }
            set { mEnableAutoRefresh = value; }
        }

        /// <summary>
        /// No range check is made. The default is 1, and loaded text is accepted as long as
        /// Convert.ToInt32 can parse it.
        /// </summary>
        public int RefreshActivityTime
        {
            get { return mRefreshActivityTime; }
            set { mRefreshActivityTime = value; }
        }
       
        /// <summary>
        /// Reads and writes the static PLHelper.LogFileName rather than a field, so every Config
        /// instance sees and changes the same value.
        /// </summary>
        public string LogFile
        {
            get { return PLHelper.LogFileName; }
            set { PLHelper.LogFileName = value; }
        }

        public bool ShowConnectionDlgOnStartup
        {
            get { return mShowConnectionDlgOnStartup; }
            set { mShowConnectionDlgOnStartup = value; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Used when the name is not a registered skin. The guard skips the reset when the bar
        /// controller already has this paint style, so repeated calls with the same name do not
        /// reset style defaults again.
        /// </summary>
        private static void CheckPaintStyleName(string styleName)
        {
            if (DevExpress.XtraBars.BarAndDockingController.Default.PaintStyleName != styleName)
            {
                DevExpress.XtraBars.BarAndDockingController.Default.PaintStyleName = styleName;
                DevExpress.XtraBars.BarAndDockingController.Default.ResetStyleDefaults();
                UserLookAndFeel.Default.SetDefaultStyle();
            }
        }

        /// <summary>
        /// Skin names are matched exactly and case-sensitively against SkinManager. Any other text,
        /// such as the initial "Default" when no skin has that name, is treated as a bar paint
        /// style name.
        /// </summary>
        public static void ApplyStyle(string styleName)
        {
            if (SkinManager.Default.Skins.Exists(skin => skin.SkinName == styleName))
                UserLookAndFeel.Default.SetSkinStyle(styleName);
            else
                CheckPaintStyleName(styleName);
		}

        /// <summary>
        /// Copies the skin names in SkinManager order at the moment of the call. Skins registered
        /// afterwards appear only in a later call.
        /// </summary>
        public string[] GetSkinList()
        {
            string[] lstSkin = new string[SkinManager.Default.Skins.Count];
            for (int i = 0; i < SkinManager.Default.Skins.Count; i++)
            {
                lstSkin[i] = SkinManager.Default.Skins[i].SkinName;
            }
            return lstSkin;
        }

        /// <summary>
        /// Adds the bonus and office skin sets to SkinManager. This must run before GetSkinList or
        /// ApplyStyle for their names to be listed or recognized as skins; otherwise such a name
        /// falls through to the paint-style branch.
        /// </summary>
        public static void RegisterExtraSkins()
        {
            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.UserSkins.OfficeSkins.Register();
        }

        /// <summary>
        /// Reapplies the stored name. This is useful after RegisterExtraSkins, when a saved skin
        /// name that earlier fell to the paint-style branch can now resolve to a real skin.
        /// </summary>
        public void InvalidateGUIStyle()
        {
            ApplyStyle(LookAndFeel);
        }

        /// <summary>
        /// When the file is absent, LoadDefaults runs and every property keeps its current value.
        /// Any exception while reading, such as malformed XML or unparsable boolean or number text,
        /// is passed to PLHelper.HandleException with ExceptionInd.Log. Settings read before the
        /// failing element stay applied, and all later ones, including recent files, are left as
        /// they were.
        /// </summary>
        public void LoadOptions()
        {
            if (System.IO.File.Exists(mConfigFileName))
            {
                XmlDocument xmlDoc = new XmlDocument();
                try
                {
                    xmlDoc.Load(mConfigFileName);
                    if (xmlDoc.ChildNodes.Count != 0)
                    {
                        XmlElement rootOptions = xmlDoc.DocumentElement;
                        if (rootOptions != null)
                        {
                            // Every setting below is looked up only under this Common element.
                            // Each one is optional and is assigned only when its element is
                            // present.
                            XmlNode element = rootOptions.SelectSingleNode(mCommonRes);   
                            
                            XmlNode subElement = element.SelectSingleNode(mSharedDirRes);
                            if (subElement != null)
                                SharedDirectory = subElement.InnerText;

                            subElement = element.SelectSingleNode("LookAndFeel");
                            if (subElement != null)
                                LookAndFeel = subElement.InnerText;

                            subElement = element.SelectSingleNode("EnableAutoRefresh");
                            if (subElement != null)
                                EnableAutoRefresh = Convert.ToBoolean(subElement.InnerText);

                            subElement = element.SelectSingleNode("ShowConnectionDlgOnStartup");
                            if (subElement != null)
                                ShowConnectionDlgOnStartup = Convert.ToBoolean(subElement.InnerText);

                            subElement = element.SelectSingleNode("RefreshActivityTime");
                            if (subElement != null)
                                RefreshActivityTime = Convert.ToInt32(subElement.InnerText);

                            subElement = element.SelectSingleNode("LogFile");
                            // An empty element is skipped, so saving an empty log name does not
                            // clear the value PLHelper already holds.
                            if (subElement != null && !String.IsNullOrEmpty(subElement.InnerText))
                                LogFile = subElement.InnerText;

                            subElement = element.SelectSingleNode("RecentFiveCaptureNames");
                            if (subElement != null)
                                RecentFiveCaptureNames = subElement.InnerText;
                            subElement = element.SelectSingleNode("RecentServerInfo");
                            if (subElement != null)
                                RecentServerInfo = subElement.InnerText;

                            //Connection related
                            subElement = element.SelectSingleNode("Home");
                            if (subElement != null)
                                connectPara.Home = subElement.InnerText;
                            subElement = element.SelectSingleNode("ConnectAs");
                            if (subElement != null)
                            {
                                // Only the exact, case-sensitive texts that SaveOptions writes are
                                // recognized. Any other text leaves ConnectAs at its previous
                                // value.
                                switch (subElement.InnerText)
                                {
                                    case "Normal":
                                        connectPara.ConnectAs = ConnectTypeInd.Normal;
                                        break;
                                    case "SYSDBA":
                                        connectPara.ConnectAs = ConnectTypeInd.SYSDBA;
                                        break;
                                    case "SYSOPER":
                                        connectPara.ConnectAs = ConnectTypeInd.SYSOPER;
                                        break;
                                }
                            }
                            subElement = element.SelectSingleNode("UserName");
                            if (subElement != null)
                                connectPara.Login = subElement.InnerText;
                            subElement = element.SelectSingleNode("SysUserName");
                            if (subElement != null)
                                connectPara.SysUerName = subElement.InnerText;
                            subElement = element.SelectSingleNode("Password");
                            // Empty elements are skipped. DesDecrypt returns an empty string on
                            // bad Base64 or a decryption failure, so a damaged value yields an
                            // empty password rather than an exception.
                            if (subElement != null && !String.IsNullOrEmpty(subElement.InnerText))
                                connectPara.Password = DesDecrypt(subElement.InnerText);
                            subElement = element.SelectSingleNode("PerfstatPassword");
                            if (subElement != null && !String.IsNullOrEmpty(subElement.InnerText))
                                connectPara.PerfstatPwd = DesDecrypt(subElement.InnerText);
                            subElement = element.SelectSingleNode("UseTNS");                            
                            if (subElement != null)
                            {
                                // Only text that lower-cases to "false" selects the host/port
                                // branch. For example, "False" from SaveOptions gives "false", so
                                // the host and port fields are read. Any other text, including
                                // "True" or garbage, selects the TNS branch and reads only
                                // DataBase.
                                if (subElement.InnerText.ToLower() == "false")
                                {
                                    connectPara.UseTNS = false;
                                    subElement = element.SelectSingleNode("HostName");
                                    if (subElement != null)
                                        connectPara.HostName = subElement.InnerText;
                                    subElement = element.SelectSingleNode("Port");
                                    // int.Parse throws on empty or non-numeric text, and the catch
                                    // then stops loading before the recent files are read.
                                    if (subElement != null)
                                        connectPara.Port = int.Parse(subElement.InnerText);
                                    subElement = element.SelectSingleNode("UseServiceName");
                                    if (subElement != null)
                                    {
                                        // Only "true" in any case selects ServiceName. Every other
                                        // value selects SID, which mirrors how SaveOptions writes
                                        // one or the other.
                                        if (subElement.InnerText.ToLower() == "true")
                                        {
                                            connectPara.UseServiceName = true;
                                            subElement = element.SelectSingleNode("ServiceName");
                                            if (subElement != null)
                                                connectPara.ServiceName = subElement.InnerText;
                                        }
                                        else
                                        {
                                            connectPara.UseServiceName = false;
                                            subElement = element.SelectSingleNode("SID");
                                            if (subElement != null)
                                                connectPara.SID = subElement.InnerText;
                                        }
                                    }
                                }
                                else
                                {
                                    connectPara.UseTNS = true;
                                    subElement = element.SelectSingleNode("DataBase");
                                    if (subElement != null)
                                        connectPara.Database = subElement.InnerText;
                                }
                            }

                            //Recent file
                            element = rootOptions.SelectSingleNode("RecentFiles");
                            // RecentFiles is a sibling of Common under the Options root, matching
                            // the layout SaveOptions writes.
                            if (element != null)
                            {
                                XmlNodeList subElements = element.SelectNodes("RecentFile");
                                if (subElements != null)
                                {
                                    foreach (XmlNode ele in subElements)
                                    {
                                        // Duplicates are skipped with an ordinal string
                                        // comparison, and file order is kept after any existing
                                        // entries. For example, an existing list [a] and a file
                                        // holding a, b, a gives [a, b].
                                        if (ele != null && !RecentFiles.Contains(ele.InnerText))
                                            RecentFiles.Add(ele.InnerText);
                                    }
                                }
                            }

                            // A non-empty value from COMApplication takes priority over the file.
                            // Because it is assigned last, it wins, and ApplyStyle runs a second
                            // time.
                            if (!string.IsNullOrEmpty(COMApplication.LookAndFeel))
                                LookAndFeel = COMApplication.LookAndFeel;
                        }
                    }
                }
                catch (Exception exp)
                {
                    PLHelper.HandleException(this, exp, ExceptionInd.Log);
                }
            }
            else
                LoadDefaults();
        }

        private void LoadDefaults()
        {
        }

        /// <summary>
        /// Encodes the text as UTF-8, encrypts it with DES using the key bytes as both key and IV,
        /// and returns Base64. DESCryptoServiceProvider defaults to CBC mode with PKCS7 padding, so
        /// output grows to whole 8-byte blocks. For example, a 5-byte password becomes 8 bytes,
        /// which is 12 Base64 characters, and an 8-byte password becomes 16 bytes, which is 24
        /// characters. Any exception returns an empty string.
        /// </summary>
        public static string DesEncrypt(string sourceString)
        {
            try
            {
                byte[] btKey = Encoding.UTF8.GetBytes(key);
                byte[] btIV = btKey;
                byte[] inputByteArray = Encoding.UTF8.GetBytes(sourceString);

                System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
                MemoryStream ms = new MemoryStream();
                System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, des.CreateEncryptor(btKey,
                    btIV), System.Security.Cryptography.CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // Writes the final padded block. Without this call the memory stream would lack
                // the last block, and decryption of the result would fail.
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Reverses DesEncrypt: Base64 text is decoded, decrypted with the same key and IV, and
        /// read as UTF-8. Non-Base64 input or a padding failure lands in the catch, so callers get
        /// an empty string rather than an exception.
        /// </summary>
        public static string DesDecrypt(string encryptString)
        {
            try
            {
                byte[] btKey = Encoding.UTF8.GetBytes(key);
                byte[] btIV = btKey;
                byte[] inputByteArray = Convert.FromBase64String(encryptString);

                System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
                MemoryStream ms = new MemoryStream();
                System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, des.CreateDecryptor(btKey,
                    btIV), System.Security.Cryptography.CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Rewrites the whole file in the element layout LoadOptions reads. The writer is created
        /// outside the try, so a failure to open the path reaches the caller instead of
        /// PLHelper.HandleException.
        /// </summary>
        public void SaveOptions()
        {
            XmlTextWriter writer = new XmlTextWriter(mConfigFileName, Encoding.UTF8);
            try
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement("Options");
                writer.WriteStartElement(mCommonRes);

                // A null value produces an empty element. LoadOptions then reads its InnerText as
                // an empty string, so for example a null SharedDirectory comes back as "".
                writer.WriteElementString(mSharedDirRes, SharedDirectory);
                writer.WriteElementString("LookAndFeel", LookAndFeel);
                writer.WriteElementString("EnableAutoRefresh", EnableAutoRefresh.ToString());
                writer.WriteElementString("ShowConnectionDlgOnStartup", ShowConnectionDlgOnStartup.ToString());
                writer.WriteElementString("RefreshActivityTime", RefreshActivityTime.ToString());
                writer.WriteElementString("LogFile", LogFile);
                writer.WriteElementString("RecentFiveCaptureNames", RecentFiveCaptureNames);
                writer.WriteElementString("RecentServerInfo", RecentServerInfo);

                writer.WriteElementString("Home", connectPara.Home);
                // Enum values other than the three listed write no ConnectAs element, so loading
                // keeps whatever ConnectAs already held.
                switch (connectPara.ConnectAs)
                {
                    case ConnectTypeInd.Normal:
                        writer.WriteElementString("ConnectAs", "Normal");
                        break;
                    case ConnectTypeInd.SYSDBA:
                        writer.WriteElementString("ConnectAs", "SYSDBA");
                        break;
                    case ConnectTypeInd.SYSOPER:
                        writer.WriteElementString("ConnectAs", "SYSOPER");
                        break;
                }
                writer.WriteElementString("SysUserName", connectPara.SysUerName);
                writer.WriteElementString("UserName", connectPara.Login);
                // Passwords are written only when non-empty and are stored as DesEncrypt output.
                // If encryption fails, the element is written empty, which LoadOptions skips.
                if (!String.IsNullOrEmpty(connectPara.Password))
                    writer.WriteElementString("Password", DesEncrypt(connectPara.Password));
                if (!String.IsNullOrEmpty(connectPara.PerfstatPwd))
                    writer.WriteElementString("PerfstatPassword", DesEncrypt(connectPara.PerfstatPwd));
                // bool.ToString writes "True" or "False". LoadOptions lower-cases this text before
                // comparing it.
                writer.WriteElementString("UseTNS", connectPara.UseTNS.ToString());
                // Only the fields for the chosen connection style are written, which mirrors the
                // branches in LoadOptions.
                if (connectPara.UseTNS)
                    writer.WriteElementString("DataBase", connectPara.Database);
                else
                {
                    writer.WriteElementString("HostName", connectPara.HostName);
                    writer.WriteElementString("Port", connectPara.Port.ToString());
                    writer.WriteElementString("UseServiceName", connectPara.UseServiceName.ToString());
                    if (connectPara.UseServiceName)
                        writer.WriteElementString("ServiceName", connectPara.ServiceName);
                    else
                        writer.WriteElementString("SID", connectPara.SID);
                }

                // Closes Common so that RecentFiles is written as its sibling under Options.
                writer.WriteEndElement();
                //Recent file
                writer.WriteStartElement("RecentFiles");
                foreach (string recentFile in RecentFiles)
                {
                    writer.WriteElementString("RecentFile", recentFile);
                }
                writer.WriteEndElement();

                // Closes the Options root before the document end.
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            catch (Exception exp)
            {
                PLHelper.HandleException(this, exp, ExceptionInd.Log);
            }
            finally
            {
                writer.Close();
            }
        }

        /// <summary>
        /// Field initializers are the effective defaults when the file is missing or an element is
        /// absent.
        /// </summary>
        private string mLookAndFeel = "Default";
        private string mSharedDirectory;
        private bool mEnableAutoRefresh = true;
        private int mRefreshActivityTime = 1;
        private bool mShowConnectionDlgOnStartup = false;
        private List<string> mRecentFiles = new List<string>();
        private string mRecentFiveCaptureNames;

        /// <summary>
        /// Created once per instance. LoadOptions changes this object in place and does not replace
        /// it.
        /// </summary>
        private ConnectParams connectPara = new ConnectParams();
        private string mRecentServerInfo = String.Empty;

        #endregion
        #region ICloneable Members

        /// <summary>
        /// The copy gets the same file path from the constructor and only the six listed settings;
        /// its connection parameters, recent files, capture names and server info start at their
        /// initial values. Assigning LookAndFeel here restyles the application again. Assigning
        /// LogFile writes back the same static value it just read.
        /// </summary>
        public object Clone()
        {
            return new Config()
                       {
                           SharedDirectory = SharedDirectory,
                           LookAndFeel = LookAndFeel,
                           EnableAutoRefresh = EnableAutoRefresh,
                           RefreshActivityTime = RefreshActivityTime,
                           ShowConnectionDlgOnStartup = ShowConnectionDlgOnStartup,
                           LogFile = LogFile
                       };
        }

        #endregion
    }
}
