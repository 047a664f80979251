/*
 * Holds the connections of one capture or replay server and which side it is. Connection starts as
 * a new MouseConnection, while SysConnection stays null until it is set. The XmlIgnore properties
 * are left out of XML serialization and are read from the current Connection each time.
 */
using System;
using System.Xml.Serialization;

namespace Mouse
{
    /// <summary>
    /// A capture or replay server: its connection, and the SYSDBA connection to CDB$ROOT for a pluggable database.
    /// </summary>
    [Serializable]
    public class ServerInfo
    {
        private MouseConnection mConnection = new MouseConnection();
        private MouseConnection mSysConnection;
        private ServerInd mServerDescription;

        public MouseConnection Connection
        {
            get { return mConnection; }
            set { mConnection = value; }
        }

        public MouseConnection SysConnection
        {
            get { return mSysConnection; }
            set { mSysConnection = value; }
        }

        public ServerInd ServerDescription
        {
            get { return mServerDescription; }
            set { mServerDescription = value; }
        }

        [XmlIgnore]
        public string DatabaseName
        {
            // If Connection has been set to null, these getters throw NullReferenceException.
            get { return mConnection.ConnInfo.Database; }
        }

        [XmlIgnore]
        public string Home
        {
            get { return mConnection.ConnInfo.Home; }
        }

        [XmlIgnore]
        public string Version
        {
            // Each read calls GetCurrentOracleVersion on the connection; no value is kept here.
            get { return mConnection.GetCurrentOracleVersion(); }
        }
    }
}
