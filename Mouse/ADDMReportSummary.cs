using System.Collections.Generic;

namespace Mouse
{
    /// <summary>
    /// Holds the settings and the two ADDM reports and server value sets that a
    /// source-versus-target summary is built from.
    /// </summary>
    public class ADDMReportSummary
    {
        private ADDMReport mSource;
        private ADDMReport mTarget;
        private Dictionary<string, string> mSourceServer;
        private Dictionary<string, string> mTargetServer;

        /// <summary>
        /// The name of the project to be processed.
        /// </summary>
        public string ProjectName { get; set; }
        /// <summary>
        /// The name of the file to be generated.
        /// </summary>
        public string OutputFile { get; set; }
        /// <summary>
        /// The version number to be used in the title.
        /// </summary>
        public string BmfVersion { get; set; }
        /// <summary>
        /// A flag to indicate whether to display a preview of the report.
        /// </summary>
        public bool ShowPreview { get; set; }
        /// <summary>
        /// The file path to the ADDM file from the source system.
        /// </summary>
        public string SourceADDMFilePath { get; set; }
        /// <summary>
        /// The file path to the ADDM file from the target system.
        /// </summary>
        public string TargetADDMFilePath { get; set; }
        /// <summary>
        /// The values from the ADDM results file related to the source server.
        /// </summary>
        public Dictionary<string, string> SourceServer
        {
            get
            {
                // The dictionary is created on first read and then kept, so callers can add
                // entries to the returned instance without a null check, and those entries
                // persist.
                if (mSourceServer == null)
                {
                    mSourceServer = new Dictionary<string, string>();
                }
                return mSourceServer;
            }
            // Null may be assigned; the next read then replaces it with a new empty dictionary, so
            // the getter never returns null.
            set { mSourceServer = value; }
        }
        /// <summary>
        /// The values from the ADDM results file related to the target server.
        /// </summary>
        public Dictionary<string, string> TargetServer
        {
            get
            {
                if (mTargetServer == null)
                {
                    mTargetServer = new Dictionary<string, string>();
                }
                return mTargetServer;
            }
            set { mTargetServer = value; }
        }
        /// <summary>
        /// The ADDMReport entity used as the source in building the summary.
        /// </summary>
        public ADDMReport Source
        {
            get
            {
                // The report is created empty on first read and kept, so reads never yield null.
                if (mSource == null)
                {
                    mSource = new ADDMReport();
                }
                return mSource;
            }
            // Assigning null discards the current report; the next read creates a fresh empty one.
            set { mSource = value; }
        }
        /// <summary>
        /// The ADDMReport entity used as the target in building the summary.
        /// </summary>
        public ADDMReport Target
        {
            get
            {
                if (mTarget == null)
                {
                    mTarget = new ADDMReport();
                }
                return mTarget;
            }
            set { mTarget = value; }
        }
    }
}
