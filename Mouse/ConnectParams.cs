/*
 * Holds the settings for one Oracle connection and turns them into a Devart connection string that
 * names either a TNS alias or a full TCP connect descriptor built from host, port and SID or
 * service name. ConnectionString and ConnectionStringForLog run the same steps through a throwaway
 * OracleConnection and read back its ConnectionString text. They differ only in the password they
 * put in. Clone copies every property into a new instance.
 */
using System;
using Devart.Data.Oracle;
using System.Xml.Serialization;

namespace Mouse
{
    /// <summary>
    /// Marked serializable, but Password carries XmlIgnore, so a copy read back from XML has a null
    /// Password while the other properties survive.
    /// </summary>
    [Serializable]
    public class ConnectParams : ITNSConnectParams, ICloneable
    {
        #region Properties

        public string Database { get; set; }
        public ConnectTypeInd ConnectAs { get; set; }
        public string Home { get; set; }
        
        public string Login { get; set; }

        [XmlIgnore()]
        public string Password { get; set; }

        public string HostName { get; set; }

        public int Port { get; set; }
        public string ServiceName { get; set; }
        public string SID { get; set; }

        public bool UseServiceName { get; set; }

        public bool UseTNS { get; set; }

        public string SysUerName { get; set; }
        public string PerfstatPwd { get; set; }
        public string EncryptPwd { get; set; }

        public string ConnectionString
        {
            // The OracleConnection is only a builder here: properties are set on it and its
            // ConnectionString text is returned, and it is not opened.
            get
            {
                OracleConnection connectionString = new OracleConnection();
                // SYSDBA and SYSOPER map to the matching connect mode; Normal and any other value
                // leave the builder's default mode untouched.
                switch (ConnectAs)
                {
                    case ConnectTypeInd.SYSDBA:
                        connectionString.ConnectMode = OracleConnectMode.SysDba;
                        break;
                    case ConnectTypeInd.SYSOPER:
                        connectionString.ConnectMode = OracleConnectMode.SysOper;
                        break;
                    case ConnectTypeInd.Normal:
                    default:
                        break;
                }
                // An empty or null Home leaves Home unset on the builder instead of writing an
                // empty value.
                if (string.IsNullOrEmpty(this.Home) == false)
                {
                    connectionString.Home = this.Home;
                }
                connectionString.UserId = this.Login;
                // With UseTNS false the server is the inline descriptor from GetDirectDatabase;
                // with UseTNS true, Database is passed through unchanged as the server name.
                if (UseTNS == false)
                {
                    connectionString.Server = GetDirectDatabase();
                }
                else
                {
                    connectionString.Server = this.Database;
                }
                connectionString.Password = this.Password;
                return connectionString.ConnectionString;
            }
        }
        /// <summary>
        /// Mirrors ConnectionString step for step so the logged text matches the one used to
        /// connect; a change to one getter must be made to the other as well.
        /// </summary>
        public string ConnectionStringForLog
        {
            get
            {
                OracleConnection connectionString = new OracleConnection();
                switch (ConnectAs)
                {
                    case ConnectTypeInd.SYSDBA:
                        connectionString.ConnectMode = OracleConnectMode.SysDba;
                        break;
                    case ConnectTypeInd.SYSOPER:
                        connectionString.ConnectMode = OracleConnectMode.SysOper;
                        break;
                    case ConnectTypeInd.Normal:
                    default:
                        break;
                }
                if (string.IsNullOrEmpty(this.Home) == false)
                {
                    connectionString.Home = this.Home;
                }
                connectionString.UserId = this.Login;
                if (UseTNS == false)
                {
                    connectionString.Server = GetDirectDatabase();
                }
                else
                {
                    connectionString.Server = this.Database;
                }
                // A fixed mask replaces the real password, so this string can be written to a log
                // without the password in it.
                connectionString.Password = "*****";
                return connectionString.ConnectionString;
            }
        }


        #endregion Properties
        /// <summary>
        /// Builds a TCP connect descriptor, and UseServiceName chooses a SERVICE_NAME or a SID
        /// entry in CONNECT_DATA. For example HostName "db1", Port 1521 and ServiceName "orcl" give
        /// "...(HOST =db1)(PORT = 1521))...(SERVICE_NAME = orcl)))". Values are inserted as they
        /// are, with no check for empty ones.
        /// </summary>
        public string GetDirectDatabase()
        {
            string direct = string.Empty;
            if (UseServiceName)
            {
                direct = string.Format(
                    " (DESCRIPTION =" +
                    "(ADDRESS = (PROTOCOL = TCP)(HOST ={0})(PORT = {1}))" +
                    "(CONNECT_DATA =" +
                    "(SERVER = DEDICATED)(SERVICE_NAME = {2})))", HostName, Port, ServiceName);
            }
            else
            {
                direct = string.Format(
                    " (DESCRIPTION =" +
                    "(ADDRESS = (PROTOCOL = TCP)(HOST ={0})(PORT = {1}))" +
                    "(CONNECT_DATA =" +
                    "(SID = {2})" +
                    "(SERVER = DEDICATED)))", HostName, Port, SID);
            }
            return direct;
        }

        #region ICloneable Members

        /// <summary>
        /// Returns a new instance with every property copied, Password included; strings are
        /// immutable, so the two copies can share them.
        /// </summary>
        public object Clone()
        {
            return new ConnectParams()
            {
                Database = this.Database,
                Home = this.Home,
                Login = this.Login,
                ConnectAs = this.ConnectAs,
                Password = this.Password,
                HostName = this.HostName,
                Port = this.Port,
                ServiceName = this.ServiceName,
                SID = this.SID,
                UseTNS = this.UseTNS,
                UseServiceName = this.UseServiceName,
                SysUerName = this.SysUerName,
                PerfstatPwd = this.PerfstatPwd,
                EncryptPwd = this.EncryptPwd
            };
        }

        #endregion ICloneable Members
    }

}
