using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Mouse
{
    /// <summary>
    /// Represents different states in which Mouse detects database
    /// </summary>
    public enum MouseStateInd
    {
        /// <summary>
        /// MouseStateInd not initialized
        /// </summary>
        None = 0X0,
        /// <summary>
        /// MouseStateInd Connected
        /// </summary>
        Connected = 0X1,
        /// <summary>
        /// MouseStateInd No Privileges
        /// </summary>
        NoPreveleges = 0X2,
        /// <summary>
        /// MouseStateInd NoPackage
        /// </summary>
        NoPackage = 0X3,
        /// <summary>
        /// MouseStateInd Running
        /// </summary>
        Running = 0X4,
        /// <summary>
        /// MouseStateInd OutOfDate
        /// </summary>
        OutOfDate = 0X5,
        /// <summary>
        /// MouseStateInd No Job Process
        /// </summary>
        NoJobProcess = 0X6,
        /// <summary>
        /// MouseStateInd No Exp Imp Table
        /// </summary>
        NoExpImpTable = 0X7,
        /// <summary>
        /// MouseStateInd Incompatible Oracle Version
        /// </summary>
        IncompatibleOracleVersion = 0X8,
        ///<summary>
        ///MouseStateInd Not a Common User
        ///</summary>
        NotCommonUser = 0X9,

    }
    /// <summary>
    /// ProjectInfo's constructor tags its capture and replay ServerInfo with these values.
    /// </summary>
    public enum ServerInd
    {
        Capture = 0X0,
        Replay = 0X1,
    }
    /// <summary>
    /// Values follow declaration order, so Warning is 0 and Ok is 1. Inserting a member renumbers
    /// every member after it.
    /// </summary>
    public enum WarningInd
    {
        Warning,
        Ok,
    }
    /// <summary>
    /// Numbered by position: Normal 0, SYSDBA 1, SYSOPER 2.
    /// </summary>
    public enum ConnectTypeInd
    {
        /// <summary>
        /// Standard connection.
        /// </summary>
        
        Normal,
        /// <summary>
        /// Connection as SYSDBA.
        /// </summary>
        SYSDBA, 
        /// <summary>
        /// Connection as SYSOPER.
        /// </summary>
        SYSOPER,
    }
    public enum ExceptionStyleInd
    {
        /// <summary>
        /// Standard TRY - CATCH (excetion) style.
        /// </summary>
        Standard,
        /// <summary>
        /// MessageBox style..
        /// </summary>
        MessageBox,
        /// <summary>
        /// Analyze a standard ORA-nnnnn message (if any) and show a message box to a user.
        /// </summary>
        MesssageForORA,
    }
    public enum ExceptionInd
    {
        /// <summary>
        /// Ignore a message
        /// </summary>
        None,
        /// <summary>
        /// Send message to an Exception log and no more
        /// </summary>
        Log,
        /// <summary>
        /// Send message to a message box an forget about it.
        /// </summary>
        MessageBox,
        /// <summary>
        /// Send message to an exception log and show a message box.
        /// </summary>
        MessageAndLog,
    }
    public enum EmergencyDefaultPageInd
    {
        Trace,
        Export,
        Dir,
    }
    /// <summary>
    /// Numbers are fixed explicitly, so reordering members keeps each member's value.
    /// </summary>
    public enum ConditionInd
    {
        Equal=0,
        NotEqual=1,
        NotLike=2,
        Like=3,
    }
    /// <summary>
    /// Explicit values, so reordering the members does not change what each one is stored or
    /// compared as.
    /// </summary>
    public enum StatusInd
    {
        None   =0X0,
        Idle   =0X1,
        Capturing=0X2,
        Exporting=0X3,
        Connecting=0X4,
        Inactive=0X5,
        WaitingForExport=0X6,
        CreatingXML=0X7,
        Stopping=0X8,
    }
    public enum ReportTypeInd
    {
        Statspack,
        AWR,
        ADDM,
        Unknown,
    }
    /// <summary>
    /// Each member is its own bit so members combine. DBA_SYS_PRIVS | DBA_TAB_PRIVS is 1 | 8 = 9,
    /// and None (0) means no group.
    /// </summary>
    [Flags]
    public enum PermissionGroup
    {
        None = 0X0,
        DBA_SYS_PRIVS = 0X1,
        ROLE_SYS_PRIVS = 0X1 << 1,
        DBA_ROLE_PRIVS = 0X1 << 2,
        DBA_TAB_PRIVS = 0X1 << 3,
        DBA_ROLE_PRIVS_DEFAULT = 0X1 << 4,
        DBA_JAVA_POLICY = 0X1 << 5,
        DBA_TAB_SELECT_PRIVS = 0X1 << 6,
        DBA_TAB_DELETE_PRIVS = 0X1 << 7,
    }
    /// <summary>
    /// COM clients bind to this GUID and to the DispIds below. As a dual interface, early-bound
    /// clients also depend on member order. Changing any of these breaks clients already built
    /// against it.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1902CA89-9D16-4297-AC27-B24D95744EF8")]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IMouseCOM
    {
        #region IMouseCOM Members
        [System.Runtime.InteropServices.DispId(1)]
        void SetBMFProfiles(string selXMLProfiles);
        [System.Runtime.InteropServices.DispId(2)]
        string GetCaptures(string Shared_Directory);
        [System.Runtime.InteropServices.DispId(3)]
        string GetXMLPackage(string Shared_Directory, string Capture_Name);
        [System.Runtime.InteropServices.DispId(4)]
        string ExecuteCaptureWizard(string Shared_Directory, string Capture_Name);
        [System.Runtime.InteropServices.DispId(5)]
        string ExecuteRecapture(string Shared_Directory, string Capture_Name);
        [System.Runtime.InteropServices.DispId(6)]
        void DeleteCapture(string Shared_Directory, string Capture_Name);
        [System.Runtime.InteropServices.DispId(7)]
        string ViewStatus( string Shared_Directory, string Capture_Name);
        [System.Runtime.InteropServices.DispId(8)]
        string GetCaptureStatus(string Shared_Directory, string Capture_Name);
        [System.Runtime.InteropServices.DispId(9)]
        void Init(string selXMLOptions);
        [System.Runtime.InteropServices.DispId(10)]
        string ExecuteReplayWizard(string Shared_Directory, string Replay_Name);
        [System.Runtime.InteropServices.DispId(11)]
        string GenerateReport(string selXMLOptions);
        [System.Runtime.InteropServices.DispId(12)]
        void UpdateProfiles(string Shared_Directory);
        [System.Runtime.InteropServices.DispId(13)]
        void EmergencyCall();
        #endregion
    }
    /// <summary>
    /// Used to define COM events. Here we tell COM what the events must look like for the class.
    /// So basically it defines the signature of the callback function.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("3C499F2A-B615-4d1f-A867-0BB30981942A")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IMouseCOM_Events
    {
        /// <summary>
        /// This interface is dispatch-only, so sinks are called by DispId. This 10 is independent
        /// of DispId 10 on IMouseCOM. The signature matches MouseEventHandler.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        void CaptureCompleted(string callbackItem);

   }

    /// <summary>
    /// Numbered by position: Passed 0, Failed 1, ConnectionCantBeOpenned 2.
    /// </summary>
    public enum LiveCacheState
    { 
        /// <summary>
        /// Evrything ok.
        /// </summary>
        Passed,
        /// <summary>
        /// Some errors have been occured
        /// </summary>
        Failed,
        /// <summary>
        /// Error during connection.
        /// </summary>
        ConnectionCantBeOpenned,
    }
    public delegate void MouseEventHandler(string callbackItem);
    public delegate void EventHandlerOutput(string message);

    #region ITNSConnectParams Interface
    /// <summary>
    /// Defines an object that contains a basic information about a connection.
    /// </summary>
    public interface ITNSConnectParams
    {
        string Database{get;set;}
        ConnectTypeInd ConnectAs{get;set;}
        string Home{get;set;}
        string Login{get;set;}
        string Password{get;set;}
    }
    #endregion

    #region IOracleVersion Interface
    /// <summary>
    /// Defines a general version object interface.
    /// </summary>
    public interface IOracleVersion : System.ICloneable
    {
        string Value { get; set; }
        int Major { get; }
        int Minor { get; }
        int BuildNumber { get; }
        int Revision { get; }

        /// <summary>
        /// Returns negative, zero or positive, as IComparable does.
        /// </summary>
        int CompareTo(IOracleVersion version);
        int CompareTo(string version);
        /// <summary>
        /// This Clone hides ICloneable.Clone, so an implementer also supplies object
        /// ICloneable.Clone explicitly, as OracleVersion does.
        /// </summary>
        IOracleVersion Clone();
    }
    #endregion

        #region Class CaptureFilerInd

    /// <summary>
    /// Numbered by position, User 0 through Role 6. Inserting a member renumbers every member after
    /// it.
    /// </summary>
    public enum CaptureFilerInd
    {
        User,
        Program, 
        Module, 
        Action, 
        Service,
        SessionID,
        Role,
        
    }

#endregion

        public delegate void DoOpenProjectInvoker(string file);

}//Namespace
