/*
 * Holds the in-memory data for capture and replay projects. ReplayDetails turns a raw start, end
 * and current position into progress-bar positions and into elapsed and remaining times, and
 * formats them as text. ProjectInfo owns one CaptureOptions, one ReplayOptions and two ServerInfo
 * objects, and builds the server path of the capture files from the capture options. ReplayOptions
 * can deep-copy itself and has a static loader that reads a binary-serialized ReplaySchedule from
 * disk. EventArgsAdv is an event argument with a tag whose copy is deep only for
 * MarshalByRefObject tags.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Mouse
{
#region ReplayMessage Class

    /// <summary>
    /// Plain holder for one replay message: who sent it, when, its text and an Oracle code; it has
    /// no logic.
    /// </summary>
    public class ReplayMessage
    {
        private DateTime mDate;
        private string mUser;
        private string mMessage;
        private string mOracleCode;

        public string User{get{return mUser;} set{mUser=value;}}
        public string Message{get{return mMessage;} set{mMessage=value;}}
        public string OracleCode{get{return mOracleCode;} set{mOracleCode=value;}}
        public DateTime Date{get{return mDate;} set{mDate=value;}}
    }
#endregion

#region ReplayDetails Class

    public class ReplayDetails
    {
        /// <summary>
        /// Raw replay range. Every derived position and time below subtracts mTimStart and divides
        /// by 1000, so both ends must use the same scale as mTimCurrentPosition.
        /// </summary>
        private long mTimStart;
        private long mTimEnd;
        /// <summary>
        /// Guards mTimCurrentPosition. The TimCurrentPosition setter and CurrentPosition both take
        /// this lock, so a position written by one thread is read whole by another.
        /// </summary>
        [NonSerialized]
        private object m_LockedObject=new object();
        private long mTimCurrentPosition;

        public long TimStart{get{return mTimStart;} set{mTimStart=value;}}        
        public long TimEnd{get{return mTimEnd;} set{mTimEnd=value;}}
        public long TimCurrentPosition{get{return mTimCurrentPosition;} set{lock(m_LockedObject){mTimCurrentPosition=value;}}}

        [NonSerialized]
        private List<ReplayMessage> mReplayMessageList = new List<ReplayMessage>();
        /// <summary>
        /// Set when the object is created, so ElapsedTime counts from construction unless
        /// StartedReplay is assigned again.
        /// </summary>
        private DateTime mStartedReplay = DateTime.Now;

        public int MaxPosition //Maksimala pozicija, progress bar
        {
            get
            {
                // Upper bound of the progress bar, using the same scale as CurrentPosition. For
                // example, TimStart 1,000,000 and TimEnd 61,000,000 give 60000. Convert.ToInt32
                // throws OverflowException if the quotient does not fit in an int.
                return Convert.ToInt32((mTimEnd-mTimStart)/1000);
            }

        }

        public int MinPosition //Minimalāmā pozicija, progress bar
        {
            get
            {
                return 0;
            }

        }
        public int CurrentPosition //Esošā pozicija
        {
            get
            {
                int pos;
                // Gives 0 at TimStart and MaxPosition at TimEnd. With the numbers above and a
                // current value of 31,000,000 it returns 30000, half of the bar.
                lock (m_LockedObject) { pos = Convert.ToInt32((mTimCurrentPosition - mTimStart) / 1000); }
                return pos;
            }

        }

        public List<ReplayMessage> ReplayMessageList{get{return mReplayMessageList;} set{mReplayMessageList=value;}}
        public DateTime StartedReplay{get{return mStartedReplay;}set{mStartedReplay=value;}}
        /// <summary>
        /// Duration() takes the absolute value, so a StartedReplay set in the future still gives a
        /// positive span.
        /// </summary>
        public TimeSpan ElapsedTime{get{return (DateTime.Now-mStartedReplay).Duration();}}
        public long TimeLeftMs
        {
            get
            {
                TimeSpan elapsedTime = this.ElapsedTime;
                // ElapsedCaptureMs is the same quotient used as the divisor below. Returning the
                // full length when it is 0 keeps the estimate from dividing by zero, including
                // when less than 1000 raw units have passed.
                if (this.ElapsedCaptureMs == 0)
                    return this.FullCaptureMs;
                else
                    return Convert.ToInt64(elapsedTime.TotalMilliseconds / ((this.TimCurrentPosition - mTimStart) / 1000) * ((mTimEnd - this.TimCurrentPosition) / 1000));
            }
        }

        private long ElapsedCaptureMs
        {
            get
            {
                return (this.TimCurrentPosition - mTimStart) / 1000;
            }
        }
        private long FullCaptureMs
        {
            get
            {
                return (this.mTimEnd - mTimStart) / 1000;
            }
        }
        public string CapturePeriod
        {
            get
            {
                // Divides FullCaptureMs by 1000 again to get whole seconds. For example, 3,725,000
                // becomes 3725 s and formats as "1:2:5"; the parts are not zero-padded.
                System.TimeSpan sp = new System.TimeSpan(0, 0, 0, Convert.ToInt32(this.FullCaptureMs / 1000));
                return String.Format("{0}:{1}:{2}", sp.Hours, sp.Minutes, sp.Seconds);
            }
        }

        public string ElapsedPeriod
        {
            get
            {
                return String.Format("{0}:{1}:{2}", this.ElapsedTime.Hours, this.ElapsedTime.Minutes, this.ElapsedTime.Seconds);
            }
        }

        public string TimeLeftPeriod
        {
            get
            {
                // Uses the same seconds conversion and unpadded format as CapturePeriod, applied
                // to the TimeLeftMs estimate.
                System.TimeSpan sp = new System.TimeSpan(0, 0, 0, Convert.ToInt32(this.TimeLeftMs / 1000));
                return String.Format("{0}:{1}:{2}", sp.Hours, sp.Minutes, sp.Seconds);
            }
        }

        /// <summary>
        /// These error-limit and stop fields are plain flags and counters that callers read and
        /// write; nothing in this class acts on them.
        /// </summary>
        private bool mStopIfNumErrors = false;
        public bool StopIfNumErrors { get { return mStopIfNumErrors; } set { mStopIfNumErrors = value; } }
        private int mNumErrors = 0;
        public int NumErrors { get { return mNumErrors; } set { mNumErrors = value; } }

        private bool mStopRequested = false; 
        public bool StopRequested { get { return mStopRequested; } set { mStopRequested = value; } }

    }
# endregion

#region Replay_Options Class

    /// <summary>
    /// Replay-side project settings, including target users and tracing. Clone gives an independent
    /// copy of the user list and the Trace object.
    /// </summary>
    [Serializable]
    public class ReplayOptions : ICloneable
    {
        private string mProjectName;
        private string mJobStartName;
        private string mJobStartDescription;
        private DateTime mJobStartTime;
        private bool mStatisticsStatsPack = true;

        private string mScopeExportDir;
        private string mTraceFilter;

        private string mServerPathToCaptureDir;
        private string mServerPathToSharedDir;
        private bool mStatisticsAWR = false;
        private string mStatsPackPassword;
       
        private List<UserMatrix> m_Users = new List<UserMatrix>();
        private Trace mTracing=new Trace();

        public List<UserMatrix> Users{get{return m_Users;} set{m_Users=value;}}
        public string ProjectName{get{return mProjectName;} set{mProjectName=value;}}
        public string JobStartName{get{return mJobStartName;} set{mJobStartName=value;}}
        public string JobStartDescription{get{return mJobStartDescription;} set{mJobStartDescription=value;}}
        public DateTime JobStartTime{get{return mJobStartTime;} set{mJobStartTime=value;}}

        /// <summary>
        /// Backed by mScopeExportDir, not by a field of the same name. Clone copies it through this
        /// property.
        /// </summary>
        public string ClientPathToSharedDir { get { return mScopeExportDir; } set { mScopeExportDir = value; } }
        public string ServerPathToSharedDir { get { return mServerPathToSharedDir; } set { mServerPathToSharedDir = value; } }
        public string ServerPathToCaptureDir { get { return mServerPathToCaptureDir; } set { mServerPathToCaptureDir = value; } }
        public string TraceFilter { get { return mTraceFilter; } set { mTraceFilter = value; } }
        public bool StatisticsAWR{get{return mStatisticsAWR;} set{mStatisticsAWR=value;}}
        public bool StatisticsStatsPack{get{return mStatisticsStatsPack;} set{mStatisticsStatsPack=value;}}
        public string StatsPackPassword{get{return mStatsPackPassword;} set{mStatsPackPassword=value;}}
        public Trace Tracing{get{return mTracing;} set { mTracing = value; }}

        /// <summary>
        /// Opens an existing file, throwing if it is absent, and returns a ReplaySchedule rather
        /// than a ReplayOptions. The stream is closed by the using block even when deserialization
        /// throws, and the cast throws if the stored root object is of another type.
        /// </summary>
        public static ReplaySchedule OpenFile(System.String filename)
        {
            using (System.IO.FileStream stream=new FileStream(filename, System.IO.FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter =new BinaryFormatter();
                // The binder is assigned before Deserialize, so type names in the stream are
                // resolved through DeserializationBinder.
                binaryFormatter.Binder=new DeserializationBinder();
                return (ReplaySchedule)binaryFormatter.Deserialize(stream);
            }

        }

        #region ICloneable Members

        public object Clone()
        {
            ReplayOptions clone = new ReplayOptions();
            
            clone.ProjectName = this.ProjectName;
            clone.JobStartName = this.JobStartName;
            clone.JobStartDescription = this.JobStartDescription;
            clone.JobStartTime = this.JobStartTime;

            clone.ClientPathToSharedDir = this.mScopeExportDir;
            clone.TraceFilter = this.mTraceFilter;
            clone.ServerPathToCaptureDir = this.mServerPathToCaptureDir;
            clone.ServerPathToSharedDir = this.mServerPathToSharedDir;
            clone.StatisticsAWR = this.mStatisticsAWR;
            clone.StatisticsStatsPack = this.mStatisticsStatsPack;
            clone.StatsPackPassword = this.mStatsPackPassword;
            
            // Deep-copies tracing through Trace.Clone, so mTracing must not be null when Clone is
            // called.
            clone.Tracing = (Trace)this.mTracing.Clone();
            foreach (UserMatrix userMatrix in this.m_Users)
            {
                // The new instance starts with an empty list, so each UserMatrix clone is added to
                // a fresh list that is not shared with the original.
                clone.m_Users.Add((UserMatrix)userMatrix.Clone());
            }

            return clone;
            
        }
        #endregion
    }

    /// <summary>
    /// Root project object. Report summaries are NonSerialized and created lazily on first read, so
    /// after binary deserialization they come back as fresh empty objects.
    /// </summary>
    [Serializable]
    public class ProjectInfo
    {
        [NonSerialized]
        private StatsReportSummary mSummaryReport;
        [NonSerialized]
        private ADDMReportSummary mADDMSummaryReport;

        private ServerInfo m_CaptureServerInfo= new ServerInfo();
        private ServerInfo m_ReplayServerInfo = new ServerInfo();
        private CaptureOptions m_CaptureOptions = new CaptureOptions();     //Capture Options.
        private ReplayOptions m_ReplayOptions = new ReplayOptions();        //Replay Options.
        /// <summary>
        /// Kept in binary serialization but XmlIgnore'd through its property below.
        /// </summary>
        private Hashtable m_LastPassedProjectInfo = new Hashtable();

        /// <summary>
        /// Tags each server info with its role, so code holding only a ServerInfo can tell capture
        /// from replay.
        /// </summary>
        public ProjectInfo()
        {
            CaptureServerInfo.ServerDescription = ServerInd.Capture;
            ReplayServerInfo.ServerDescription = ServerInd.Replay;
        }

        public void Reset()
        {
            // Clears the old capture lists before replacing the options, so any other holder of
            // those same list objects also sees them empty. Server infos, LastPassedProjectInfo
            // and the report summaries are left untouched.
            m_CaptureOptions.ChoosenSchemas.Clear();
            m_CaptureOptions.CaptureFilter.Clear();
            m_CaptureOptions = new CaptureOptions();
            m_ReplayOptions = new ReplayOptions();
        }

        /// <summary>
        /// Never null on read: an empty StatsReportSummary is created on first access or after null
        /// is assigned.
        /// </summary>
        [XmlIgnore]
        public StatsReportSummary SummaryReport
        {
            get
            {
                if (mSummaryReport == null)
                {
                     mSummaryReport = new StatsReportSummary();
                }
                
                return mSummaryReport;
            }
            set
            {
                mSummaryReport = value;
            }
        }

        [XmlIgnore]
        public ADDMReportSummary ADDMSummaryReport
        {
            get
            {
                if (mADDMSummaryReport == null)
                    mADDMSummaryReport = new ADDMReportSummary();
                return mADDMSummaryReport;
            }
            set
            {
                mADDMSummaryReport = value;
            }
        }

        /// <summary>
        /// Retrieves the server full path of the capture files
        /// </summary>
        /// <param name="connection">Server connection</param>
        /// <returns>Full Server path</returns>
        public System.String GetServerSharedDir(MouseConnection connection)
        {
            string serverSharedDir; 
            // On Unix a "/" is added only when it is missing. For example, "/u01/share" and
            // "/u01/share/" with pattern "cap1" both give "/u01/share/cap1". ServerPathToSharedDir
            // must not be null in either branch. The Windows branch uses Path.Combine, which uses
            // the local machine's separator.
            if (connection.IsUnix())
            {
                // Export directory path in case of linux/unix server ..
                if( this.Capture_Options.ServerPathToSharedDir.EndsWith("/"))
                    serverSharedDir = this.Capture_Options.ServerPathToSharedDir + this.Capture_Options.TraceNamePatters;
                else
                    serverSharedDir = this.Capture_Options.ServerPathToSharedDir + "/" + this.Capture_Options.TraceNamePatters;
            }
            else
            {
                // Export directory path in case of windows server ..
                serverSharedDir = System.IO.Path.Combine(Capture_Options.ServerPathToSharedDir, Capture_Options.TraceNamePatters);
            }
            
            return  serverSharedDir;
        }
        /// <summary>
        /// Together with the other XmlIgnore marks, this keeps XML output to CaptureServerInfo and
        /// Capture_Options, while binary serialization of the fields still carries the replay data
        /// and this hashtable.
        /// </summary>
        [XmlIgnore]
        public System.Collections.Hashtable LastPassedProjectInfo
        {
            get { return this.m_LastPassedProjectInfo; }
            set
            {
                this.m_LastPassedProjectInfo = value;
            }
        }
        public ServerInfo CaptureServerInfo
        {
            get
            {
                return m_CaptureServerInfo;
            }
            set
            {
                m_CaptureServerInfo = value;
            }
        }
        [XmlIgnore]
        public ServerInfo ReplayServerInfo
        {
            get
            {
                return m_ReplayServerInfo;
            }
            set
            {
                m_ReplayServerInfo = value;
            }
        }
        public CaptureOptions Capture_Options
        {
            get
            {
                return m_CaptureOptions;
            }
            set
            {
                m_CaptureOptions = value;
            }
        }
        [XmlIgnore]
        public ReplayOptions Replay_Options
        {
            get
            {
                return m_ReplayOptions;
            }
            set
            {
                m_ReplayOptions = value;
            }
        }

     }
#endregion Replay_Options Class

#region EventArgsAdv Class
    /// <summary>
    /// Handler signature for events that pass an EventArgsAdv, whose Handled flag a handler can
    /// set.
    /// </summary>
    [Serializable()]
    public delegate void EventHandlerAdv(object sender,EventArgsAdv e);

    public class EventArgsAdv : EventArgs, ICloneable
    {
        /// <summary>
        /// Allow handlers to stop further handling of this event
        /// </summary>
        public bool Handled = false;

        /// <summary>
        /// Free payload for the event. Clone shares it by reference unless it is a
        /// MarshalByRefObject.
        /// </summary>
        public object Tag;
        /// <summary>
        /// Chains to the parameterless constructor first, so Handled is false before Tag is set.
        /// </summary>
        public EventArgsAdv(object oTag)
            : this()
        {
            Tag=oTag;
        }
        public EventArgsAdv()
        {
        }
        /// <summary>
        /// Shallow copy
        /// </summary>
        public virtual EventArgsAdv GetMemberwiseClone()
        {
            return (EventArgsAdv)this.MemberwiseClone();
        }

        #region ICloneable Members
        /// <summary>
        /// A MarshalByRefObject Tag must be clonable, else throws InvalidOperationException.
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // Copies Handled and Tag as they are. A string or plain-object Tag stays shared
            // between the original and the clone.
            EventArgsAdv clone = (EventArgsAdv)this.MemberwiseClone();
            if (Tag != null)
            {
                // Matches MarshalByRefObject itself and any type derived from it. Only such tags
                // are replaced by their own Clone result.
                if (Tag.GetType() == typeof(MarshalByRefObject) || Tag.GetType().IsSubclassOf(typeof(MarshalByRefObject)))
                {
                    ICloneable cloneable = Tag as ICloneable;
                    if (cloneable != null)
                    {
                        clone.Tag = cloneable.Clone();
                    }
                    else
                        throw new InvalidOperationException("Can not clone object.");
                }
            }
            return clone;
        }
        #endregion
    }

#endregion

}
