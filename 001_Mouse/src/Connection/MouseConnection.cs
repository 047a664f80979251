using System;
using System.Data;
using System.Xml.Serialization;
using Devart.Data.Oracle;

namespace Mouse
{
    /// <summary>
    /// The project's connection to an Oracle server: the parameters it keeps in project and schedule files,
    /// and the Devart connection it opens from them. One instance is used from several threads.
    /// </summary>
    [Serializable]
    public class MouseConnection
    {
        #region Variables
        private ConnectParams mConnInfo = new ConnectParams();
        [NonSerialized]
        private OracleConnection mConnection;
        [NonSerialized]
        private object mLockedObject;
        [NonSerialized]
        private bool mHiding;
        private static MouseConnection mGlobalConnection;
        #endregion

        #region Properties
        public static MouseConnection GlobalConnection
        {
            get { return mGlobalConnection; }
            set { mGlobalConnection = value; }
        }

        public ConnectParams ConnInfo
        {
            get { return mConnInfo; }
            set { mConnInfo = value; }
        }

        /// <summary>
        /// The Devart connection for the current ConnInfo; a new one when ConnInfo has changed.
        /// </summary>
        [XmlIgnore]
        public OracleConnection Connection
        {
            get
            {
                lock (LockedObject)
                {
                    string connectionString = mConnInfo.ConnectionString;
                    if (mConnection == null || mConnection.ConnectionString != connectionString)
                    {
                        if (mConnection != null)
                            mConnection.Close();
                        mConnection = new OracleConnection(connectionString);
                    }
                    return mConnection;
                }
            }
        }

        [XmlIgnore]
        public object LockedObject
        {
            get
            {
                if (mLockedObject == null)
                    System.Threading.Interlocked.CompareExchange(ref mLockedObject, new object(), null);
                return mLockedObject;
            }
        }

        [XmlIgnore]
        public bool Hiding
        {
            get { return mHiding; }
            set { mHiding = value; }
        }
        #endregion

        #region Connection state
        public void Connect()
        {
            lock (LockedObject)
            {
                OracleConnection connection = Connection;
                if (connection.State != ConnectionState.Open)
                    connection.Open();
                mGlobalConnection = this;
            }
        }

        public void Disconnect()
        {
            lock (LockedObject)
            {
                if (mConnection != null)
                    mConnection.Close();
            }
        }

        public bool IsConnectionClosed()
        {
            return mConnection == null || mConnection.State != ConnectionState.Open;
        }
        #endregion

        #region Execution
        private OracleCommand CreateCommand(string sql)
        {
            Connect();
            return new OracleCommand(sql, mConnection);
        }

        public object ExecuteScalar(ref string sql)
        {
            lock (LockedObject)
            {
                using (OracleCommand command = CreateCommand(sql))
                    return command.ExecuteScalar();
            }
        }
        #endregion

        #region Server facts
        public string GetCurrentOracleVersion()
        {
            string sql = "SELECT VERSION FROM V$INSTANCE";
            return Convert.ToString(ExecuteScalar(ref sql));
        }

        public bool IsUnix()
        {
            string sql = "SELECT PLATFORM_NAME FROM V$DATABASE";
            return Convert.ToString(ExecuteScalar(ref sql)).IndexOf("Windows", StringComparison.OrdinalIgnoreCase) < 0;
        }
        #endregion
    }
}
