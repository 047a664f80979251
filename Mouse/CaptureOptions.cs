/*
 * Holds the settings of one capture job as a serializable bag of fields, each exposed through a
 * get/set property with no checks, so any value, including null, is stored as given. Callers fill
 * it through the properties, XmlSerializer reads and writes the same public properties, and Clone
 * produces a separate copy whose lists and list elements are not shared with the source.
 * Collection properties hand out and accept the live list references, so code that changes a
 * returned list changes this instance. Only ChoosenSchemas and CaptureFilter replace a null list
 * with an empty one when read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Mouse {
    /// <summary>
    /// [Serializable] lets the runtime serializers copy the fields directly, whereas XmlSerializer
    /// goes through the public properties, so XmlIgnore on a property only affects the XML path.
    /// </summary>
    [Serializable]
    public class CaptureOptions : ICloneable {
        /// <summary>
        /// Starts as an empty list; the setter can replace it with any list or with null, and
        /// nothing re-creates it afterwards.
        /// </summary>
        private List<ProjectState> mCaptureStatus = new List<ProjectState>();

        /// <summary>
        /// Has no initializer, so it stays null until TraceNamePatters is set.
        /// </summary>
        private string mTraceNamePatters;
        public List<ProjectState> CaptureStatus {
            get {
                return (mCaptureStatus);
            }
            set {
                mCaptureStatus = value;
            }
        }
        /// <summary>
        /// Free-text stop value kept apart from the TimeSpan in mStopCaptureAfter; nothing in this
        /// class keeps the two in step.
        /// </summary>
        private string mStopCapAfter = string.Empty;
        private string mServerPathToSharedDir;
        private string mClientPathToSharedDir;
        private string mDefaultSharedDir;
        /// <summary>
        /// On a fresh instance StatsPack is the only statistics source switched on: AWR and ADDM
        /// start false, StatsPack starts true.
        /// </summary>
        private bool mStatisticsAWR = false;
        private bool mStatisticsADDM = false;
        private bool mStatisticsStatsPack = true;
        private string mPerfstatPassword;
        private string mEncryptPwd;
        private bool mUseLoalAccessOnly;
        private bool mUseFGA;
        private string mTabSpace;
        private bool mCreateSubDirectory = true;
        /// <summary>
        /// Snapshot IDs start as empty strings rather than null, so a fresh instance can be tested
        /// for length without a null check.
        /// </summary>
        private string mBeginSnapID = string.Empty;
        private string mEndSnapID = string.Empty;
        private string mDiagnosticDest = string.Empty;
        private bool mExportPerform = false;
        private bool mExportSelectedSchemas = false;
        private bool mExportSchemasWithDependens = false;
        private bool mCaptureSchemasWithDependens = false;

        private string mJobStartName;
        private string mJobStartDescription;
        /// <summary>
        /// Left unset, this holds DateTime.MinValue, the default value of the struct.
        /// </summary>
        private DateTime mJobStartTime;
        private bool mManuallyStartCaptureAfterExport = false;
        private List<AutoRoles> mAutoIncludedRoles = new List<AutoRoles>();
        private List<AutoSchemas> mAutoIncludedSchemas = new List<AutoSchemas>();
        private List<Schema> m_ExportedSchemas = new List<Schema>();
        /// <summary>
        /// Backs ScopeSelectedSchemas and starts true, so that property reads true on a fresh
        /// instance.
        /// </summary>
        private bool mCaptureSelectedSchemas = true;
        private List<Schema> m_ChoosenSchemas = new List<Schema>();

        private List<UserMatrix> m_Users = new List<UserMatrix>();
        private List<FilterItem> m_CaptureFilter = new List<FilterItem>();

        private bool mScheduleImmediatelyStart = true;
        /// <summary>
        /// The constructor arguments are hours, minutes and seconds, so (00, 30, 00) gives a
        /// default of 00:30:00, thirty minutes.
        /// </summary>
        private TimeSpan mStopCaptureAfter = new TimeSpan(00, 30, 00);
        private bool mAutoDropPackageAtCompletion = true;
        #region Public methods
        public string StopCapAfter {
            get {
                return (mStopCapAfter);
            }
            set {
                mStopCapAfter = value;
            }

        }
        public string EncryptPwd {
            get {
                return (mEncryptPwd);
            }
            set {
                mEncryptPwd = value;
            }
        }

        public bool UseFGA {
            get {
                return(mUseFGA);
            }
            set {
                mUseFGA=value;
            }
        }
        public string TabSpace {
            get {
                return(mTabSpace);
            }
            set {
                mTabSpace=value;
            }
        }
        public string TraceNamePatters {
            get {
                return (mTraceNamePatters);
            }
            set {
                mTraceNamePatters = value;

            }
        }
        public bool StatisticsAWR {
            get {
                return (mStatisticsAWR);
            }
            set {
                mStatisticsAWR=value;
            }
        }
        public bool StatisticsStatsPack {
            get {
                return (mStatisticsStatsPack);
            }
            set {
                mStatisticsStatsPack = value;
            }
        }
        public bool StatisticsADDM {
            get {
                return(mStatisticsADDM);
            }
            set {
                mStatisticsADDM=value;
            }
        }
        public string BeginSnapID {
            get {
                return(mBeginSnapID);
            }
            set {
                mBeginSnapID=value;
            }
        }
        public string EndSnapID {
            get {
                return(mEndSnapID);
            }
            set {
                mEndSnapID=value;
            }
        }
        /// <summary>
        /// XmlSerializer skips this property, so the password is neither written to nor read from
        /// XML; after an XML round trip it is null because its field has no initializer. Clone
        /// still copies it.
        /// </summary>
        [XmlIgnore()]
        public string PerfstatPassword {
            get {
                return(mPerfstatPassword);
            }
            set {
                mPerfstatPassword=value;
            }
        }
        /// <summary>
        /// Backed by mUseLoalAccessOnly, whose spelling differs from the property name, so a search
        /// for the property name will not find the field.
        /// </summary>
        public bool UseLocalAccessOnly {
            get {
                return(mUseLoalAccessOnly);
            }
            set {
                mUseLoalAccessOnly=value;
            }
        }
        public string ClientPathToSharedDir {
            set {
                mClientPathToSharedDir = value;
            }
            get {
                return (mClientPathToSharedDir);
            }
        }
        public string ServerPathToSharedDir {
            get {
                return (mServerPathToSharedDir);
            }
            set {
                mServerPathToSharedDir = value;
            }
        }
        public string DefaultSharedDir {
            get {
                return (mDefaultSharedDir);
            }
            set {
                mDefaultSharedDir = value;
            }
        }
        /// <summary>
        /// Backed by mDiagnosticDest, whose name differs; it starts as an empty string, while the
        /// shared-directory paths start null.
        /// </summary>
        public string DefaultDiagnosticDest {
            get {
                return (mDiagnosticDest);
            }
            set {
                mDiagnosticDest = value;
            }
        }

        public bool ExportPerform {
            get {
                return (mExportPerform);
            }
            set {
                mExportPerform = value;
            }
        }
        public bool ExportSelectedSchemas {
            get {
                return (mExportSelectedSchemas);
            }
            set {
                mExportSelectedSchemas = value;
            }
        }
        public bool ExportSchemasWithDependens {
            get {
                return (mExportSchemasWithDependens);
            }
            set {
                mExportSchemasWithDependens = value;
            }
        }
        /// <summary>
        /// Stores and returns the list reference itself; after a null is assigned the getter
        /// returns null, and Clone then throws NullReferenceException when it calls ConvertAll on
        /// it.
        /// </summary>
        public List<AutoRoles> AutoIncludedRoles {
            get {
                return mAutoIncludedRoles;
            }
            set {
                mAutoIncludedRoles = value;
            }
        }
        public List<AutoSchemas> AutoIncludedSchemas {
            get {
                return mAutoIncludedSchemas;
            }
            set {
                mAutoIncludedSchemas = value;
            }
        }
        public List<Schema> ExportedSchemas {
            get {
                return (m_ExportedSchemas);
            }
            set {
                m_ExportedSchemas = value;
            }
        }
        /// <summary>
        /// Replaces a null list with a new empty one on read, so callers and Clone can always
        /// enumerate it, even after null was assigned through the setter.
        /// </summary>
        public List<Schema> ChoosenSchemas {
            get {
                if (m_ChoosenSchemas == null)
                    m_ChoosenSchemas = new List<Schema>();
                return (m_ChoosenSchemas);
            }
            set {
                m_ChoosenSchemas = value;
            }
        }
        /// <summary>
        /// Backed by mCaptureSelectedSchemas rather than a field named after the property; it
        /// defaults to true.
        /// </summary>
        public bool ScopeSelectedSchemas {
            get {
                return (mCaptureSelectedSchemas);
            }
            set {
                mCaptureSelectedSchemas = value;
            }

        }
        /// <summary>
        /// Backed by mCaptureSchemasWithDependens, a separate flag from ExportSchemasWithDependens,
        /// so the export and the capture scope each keep their own dependency setting.
        /// </summary>
        public bool ScopeWithDependens {
            get {
                return (mCaptureSchemasWithDependens);
            }
            set {
                mCaptureSchemasWithDependens = value;
            }
        }
        /// <summary>
        /// Unlike ChoosenSchemas there is no null check here: after Users is set to null the getter
        /// returns null and Clone throws in its foreach loop.
        /// </summary>
        public List<UserMatrix> Users {
            get {
                return (m_Users);
            }
            set {
                m_Users = value;
            }
        }
        /// <summary>
        /// Follows the same rule as ChoosenSchemas: a null list is swapped for a new empty one
        /// before it is returned.
        /// </summary>
        public List<FilterItem> CaptureFilter {
            get {
                if (m_CaptureFilter == null)
                    m_CaptureFilter = new List<FilterItem>();
                return (m_CaptureFilter);
            }
            set {
                m_CaptureFilter = value;
            }
        }
        public string JobStartName {
            get {
                return (mJobStartName);
            }
            set {
                mJobStartName = value;
            }
        }
        public string JobStartDescription {
            get {
                return (mJobStartDescription);
            }
            set {
                mJobStartDescription = value;
            }
        }
        public DateTime JobStartTime {
            get {
                return (mJobStartTime);
            }
            set {
                mJobStartTime = value;
            }
        }
        public bool ScheduleImmediatelyStart {
            get {
                return (mScheduleImmediatelyStart);
            }
            set {
                mScheduleImmediatelyStart = value;
            }
        }
        /// <summary>
        /// Structured stop interval with a thirty-minute default; StopCapAfter holds a separate
        /// string value.
        /// </summary>
        public TimeSpan StopCaptureAfter {
            get {
                return (mStopCaptureAfter);
            }
            set {
                mStopCaptureAfter = value;
            }
        }
        public bool AutoDropPackageAtCompletion {
            get {
                return (mAutoDropPackageAtCompletion);
            }
            set {
                mAutoDropPackageAtCompletion = value;
            }
        }
        public bool ManuallyStartCaptureAfterExport {
            get {
                return (mManuallyStartCaptureAfterExport);
            }
            set {
                mManuallyStartCaptureAfterExport = value;
            }
        }
        public bool CreateSubDirectory {
            get {
                return (mCreateSubDirectory);
            }
            set {
                mCreateSubDirectory = value;
            }
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Builds a new instance and copies each value across; strings are shared because they are
        /// immutable, and DateTime and TimeSpan are copied as structs. Each list becomes a new list
        /// in which every element is replaced by a copy-constructor or Clone result, so the two
        /// instances share no list and no element object. AutoIncludedSchemas, AutoIncludedRoles,
        /// ExportedSchemas and Users must be non-null or the copy throws.
        /// </summary>
        public object Clone() {
            CaptureOptions result = new CaptureOptions();
            result.mUseFGA = this.mUseFGA;
            result.mTraceNamePatters = this.mTraceNamePatters;
            result.mServerPathToSharedDir = this.mServerPathToSharedDir;
            result.mClientPathToSharedDir = this.mClientPathToSharedDir;
            result.mStatisticsAWR = this.mStatisticsAWR;
            result.mStatisticsADDM = this.mStatisticsADDM;
            result.mTabSpace = this.mTabSpace;
            result.mBeginSnapID = this.mBeginSnapID;
            result.mEndSnapID = this.mEndSnapID;
            result.mStatisticsStatsPack = this.mStatisticsStatsPack;
            result.mUseLoalAccessOnly = this.mUseLoalAccessOnly;
            result.mPerfstatPassword = this.mPerfstatPassword;
            result.mExportPerform = this.mExportPerform;
            result.mExportSelectedSchemas = this.mExportSelectedSchemas;
            result.mExportSchemasWithDependens = this.mExportSchemasWithDependens;
            // ConvertAll builds a new list by calling the AutoSchemas copy constructor on each
            // entry, so the clone holds none of this instance's AutoSchemas objects; the roles
            // line below works the same way.
            result.mAutoIncludedSchemas = this.mAutoIncludedSchemas.ConvertAll(s => new AutoSchemas(s));
            result.mAutoIncludedRoles = this.mAutoIncludedRoles.ConvertAll(r => new AutoRoles(r));
            result.mDefaultSharedDir = this.mDefaultSharedDir;
            result.mStopCapAfter = this.mStopCapAfter;
            result.mEncryptPwd = this.mEncryptPwd;
            result.mCreateSubDirectory = this.mCreateSubDirectory;
            result.mDiagnosticDest = this.mDiagnosticDest;
            // The result already holds empty lists from its field initializers, so cloned elements
            // are appended to them rather than assigned as a new list.
            foreach (Schema sch in this.ExportedSchemas) {
                result.m_ExportedSchemas.Add((Schema)sch.Clone());
            }
            result.mCaptureSelectedSchemas = this.mCaptureSelectedSchemas;
            result.mCaptureSchemasWithDependens = this.mCaptureSchemasWithDependens;
            // Enumerates through the ChoosenSchemas property, so a null source list is first
            // replaced with an empty one and the loop then copies nothing.
            foreach (Schema sch in this.ChoosenSchemas) {
                result.m_ChoosenSchemas.Add((Schema)sch.Clone());
            }

            foreach (UserMatrix usr in this.Users) {
                result.m_Users.Add((UserMatrix)usr.Clone());
            }

            // Goes through the CaptureFilter property for the same reason, so a null filter list
            // on the source yields an empty list on the clone.
            foreach (FilterItem fi in this.CaptureFilter) {
                result.m_CaptureFilter.Add((FilterItem)fi.Clone());
            }
            result.mScheduleImmediatelyStart = this.mScheduleImmediatelyStart;
            result.mJobStartName = this.mJobStartName;
            result.mJobStartDescription = this.mJobStartDescription;
            result.mJobStartTime = this.mJobStartTime;
            result.mStopCaptureAfter = this.mStopCaptureAfter;
            result.mAutoDropPackageAtCompletion = this.mAutoDropPackageAtCompletion;
            result.mManuallyStartCaptureAfterExport = this.mManuallyStartCaptureAfterExport;

            return (result);
        }

        #endregion
    }
}
