/*
 * Holds metadata about one trace file, along with its parsed TraceItem chunks and TraceSummaryItem
 * totals. ParseHeader fills the descriptive properties by running regular expressions over the
 * file's header text. Parent and Child can link this item to other TraceFileItem instances, and
 * Connection carries a MouseConnection. The link fields, Connection and Processed are marked
 * NonSerialized, so a deserialized copy gets them back as null or false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace Mouse
{
    [Serializable]
    public class TraceFileItem
    {
        #region Fields
        /// <summary>
        /// Both lists are created with the object, so TraceChunks and TraceSummary return an empty
        /// list rather than null unless a caller assigns null.
        /// </summary>
        private List<TraceItem> mTraceChunks = new List<TraceItem>();
        private List<TraceSummaryItem> mTraceSummary = new List<TraceSummaryItem>();
        private bool mSelected = false;

        private string mDatabase;
        private string mCPU;
        private string mProcessAffinity;
        private string mMemory;
        private string mInstanceName;
        private int mThreadMounted;
        private int mProcessNumber;
        private string mThreadID;
        private string mImage;
        private string mImagePart;
        private DateTime mTraceDate;
        private string mSessionID;
        private string mClientID;
        private string mServiceName;
        private string mModuleName;
        private string mActionName;

        private string mTraceFile;
        private string mContinuedFromFile;

        private int mFullExecTimeCapture;
        private int mFullTimeCapture;
        private int mInitialDelay;

        /// <summary>
        /// NonSerialized, so this flag resets to false after a round trip through serialization.
        /// </summary>
        [NonSerialized]
        private bool mProcessed;

        /// <summary>
        /// NonSerialized; Parent and Child come back null after deserialization and must be
        /// relinked by whoever builds the chain.
        /// </summary>
        [NonSerialized]
        private TraceFileItem mParent = null;

        [NonSerialized]
        private TraceFileItem mChild = null;

        [NonSerialized]
        private MouseConnection mConnection = null;
        #endregion

        #region Properties
        public int FullExecTimeCapture
        {
            get { return mFullExecTimeCapture; }
            set { mFullExecTimeCapture = value; }
        }

        public int FullTimeCapture
        {
            get { return mFullTimeCapture; }
            set { mFullTimeCapture = value; }
        }

        public int InitialDelay
        {
            get { return mInitialDelay; }
            set { mInitialDelay = value; }
        }

        [DisplayName("Trace File")]
        public string FileName
        {
            get
            {
                // Path.GetFileName drops any directory part, so "C:\t\a.trc" shows as "a.trc"; a
                // null TraceFile gives null.
                return System.IO.Path.GetFileName(mTraceFile);
            }
        }

        public string TraceFile
        {
            get { return mTraceFile; }
            set { mTraceFile = value; }
        }

        public string Database
        {
            get { return mDatabase; }
            set { mDatabase = value; }
        }

        public string Cpu
        {
            get { return mCPU; }
            set { mCPU = value; }
        }

        public string ProcessAffinity
        {
            get { return mProcessAffinity; }
            set { mProcessAffinity = value; }
        }

        public string Memory
        {
            get { return mMemory; }
            set { mMemory = value; }
        }

        public string InstanceName
        {
            get { return mInstanceName; }
            set { mInstanceName = value; }
        }

        public int ThreadMounted
        {
            get { return mThreadMounted; }
            set { mThreadMounted = value; }
        }

        public int ProcessNumber
        {
            get { return mProcessNumber; }
            set { mProcessNumber = value; }
        }

        public string ThreadId
        {
            get { return mThreadID; }
            set { mThreadID = value; }
        }

        public string Image
        {
            get { return mImage; }
            set { mImage = value; }
        }

        public string ImagePart
        {
            get { return mImagePart; }
            set { mImagePart = value; }
        }

        public DateTime TraceDate
        {
            get { return mTraceDate; }
            set { mTraceDate = value; }
        }

        public string SessionId
        {
            get { return mSessionID; }
            set { mSessionID = value; }
        }

        public string ClientId
        {
            get { return mClientID; }
            set { mClientID = value; }
        }

        public string ServiceName
        {
            get { return mServiceName; }
            set { mServiceName = value; }
        }

        public string ModuleName
        {
            get { return mModuleName; }
            set { mModuleName = value; }
        }

        public string ActionName
        {
            get { return mActionName; }
            set { mActionName = value; }
        }
        public bool Selected
        {
            get { return mSelected; }
            set { mSelected = value; }
        }

        public bool ReplayCompleted { get; set; }

        public List<TraceItem> TraceChunks
        {
            get { return mTraceChunks; }
            set { mTraceChunks = value; }
        }

        public List<TraceSummaryItem> TraceSummary
        {
            get { return mTraceSummary; }
            set { mTraceSummary = value; }
        }

        public string ContinuedFromFile
        {
            get { return mContinuedFromFile; }
            set { mContinuedFromFile = value; }
        }

        public bool Processed
        {
            get { return mProcessed; }
            set { mProcessed = value; }
        }

        public TraceFileItem Parent
        {
            get { return mParent; }
            set { mParent = value; }
        }

        public TraceFileItem Child
        {
            get { return mChild; }
            set { mChild = value; }
        }

        public MouseConnection Connection
        {
            get { return mConnection; }
            set { mConnection = value; }
        }
        #endregion

        #region Methods
        //Public Methods
        public void ParseHeader(StringBuilder header)
        {
            // The builder is converted once so that every pattern below searches the same snapshot
            // of the header.
            string headerText = header.ToString();
            // Lookbehind and lookahead keep only the text between the "*** TRACE DUMP CONTINUED
            // FROM FILE" marker and its closing "***", excluding the markers.
            Match match = Regex.Match(headerText, @"(?<=\*\*\*\s+TRACE DUMP CONTINUED FROM FILE\s+).+(?=\s+\*\*\*)", RegexOptions.IgnoreCase);
            if (match.Success)
            {
                // RightToLeft returns the last run of characters containing no slash or backslash,
                // which is the file name; "D:\x\y\b.trc" gives "b.trc".
                ContinuedFromFile = Regex.Match(match.Value, @"[^\\\/]+$", RegexOptions.RightToLeft).Value;
            }

            // Lazily captures the text after "Oracle Database" up to the first line starting with
            // CPU, Process Affinity or Instance name, or up to the end of the header. Singleline
            // lets the capture span lines. Every field below is set only when this match succeeds;
            // otherwise all properties keep their previous values.
            match = Regex.Match(headerText, @"(?<=Oracle Database\s+).+?(?=\s*?([\r\n]+((CPU)|(Process Affinity)|(Instance name)))|(\Z))", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (match.Success)
            {
                Database = match.Value;
                // Without Singleline, ".+" stops before "\n" but keeps a trailing "\r", which is
                // why it is trimmed. A missing label yields an empty match, so the property
                // becomes "" rather than null.
                Cpu = Regex.Match(headerText, @"(?<=CPU\s*:).+", RegexOptions.IgnoreCase).Value.Trim('\r', ' ');
                ProcessAffinity = Regex.Match(headerText, @"(?<=Process Affinity\s*:).+", RegexOptions.IgnoreCase).Value.Trim('\r', ' ');
                Memory = Regex.Match(headerText, @"(?<=Memory \(Avail/Total\)\s*:).+", RegexOptions.IgnoreCase).Value.Trim('\r', ' ');
                InstanceName = Regex.Match(headerText, @"(?<=Instance name\s*:).+", RegexOptions.IgnoreCase).Value.Trim('\r', ' ');
                // TryParse writes straight into the backing field and leaves 0 when the match is
                // empty. This label needs at least one whitespace character after the colon, while
                // the process number pattern allows none.
                Int32.TryParse(Regex.Match(headerText, @"(?<=Redo thread mounted by this instance\s*:\s+)\d+", RegexOptions.IgnoreCase).Value, out mThreadMounted);
                Int32.TryParse(Regex.Match(headerText, @"(?<=Oracle process number\s*:\s*)\d+", RegexOptions.IgnoreCase).Value, out mProcessNumber);
                // Takes only the text before the first comma after the label.
                ThreadId = Regex.Match(headerText, @"(?<=Windows thread id\s*:).+?(?=\s*,)", RegexOptions.IgnoreCase).Value.Trim('\r', ' ');
                Image = Regex.Match(headerText, @"(?<=image\s*:).+", RegexOptions.IgnoreCase).Value.Trim('\r', ' ');
                // Derived from Image rather than the header: the text inside the first pair of
                // parentheses, so "app.exe (PART)" gives "PART", and "" when there are none.
                ImagePart = Regex.Match(Image, @"(?<=\(\s*).+?(?=\))", RegexOptions.IgnoreCase).Value.Trim('\r', ' ');
                // Looks for a date of the form yyyy?MM?dd hh:mm:ss with a year from 1900 to 2099.
                // The backreference \2 forces both date separators to be the same character.
                string dateValue = Regex.Match(headerText, @"(19|20)\d\d([- /.])(0[1-9]|1[012])\2(0[1-9]|[12][0-9]|3[01])\s\d\d:\d\d:\d\d", RegexOptions.IgnoreCase).Value.Trim('\r', ' ');
                // A fixed en-US culture keeps the English month abbreviations in the fallback
                // format parseable whatever the machine's culture is.
                IFormatProvider culture = new System.Globalization.CultureInfo("en-US", true);
                if (!String.IsNullOrEmpty(dateValue))
                {
                    try
                    {
                        // A string that does not fit this exact format throws. The catch logs the
                        // error without rethrowing, leaving TraceDate unchanged and letting the
                        // remaining fields still be parsed.
                        TraceDate = DateTime.ParseExact(dateValue, "yyyy-MM-dd HH:mm:ss", culture, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
                    }
                    catch (Exception ex)
                    {
                        PLHelper.HandleException(this, ex, ExceptionInd.Log);
                    }
                }
                else
                {
                    // Fallback for headers with no numeric date: skips a three-character token,
                    // such as a weekday, and captures group dt. For example, "Ddd Mmm dd hh:mm:ss
                    // yyyy" yields "Mmm dd hh:mm:ss yyyy", which matches the format parsed below.
                    dateValue = Regex.Match(headerText, @"\S\S\S\s(?<dt>\S\S\S\s(0[1-9]|[12][0-9]|3[01])\s+(\d\d:\d\d:\d\d)\s+((19|20)\d\d))", RegexOptions.IgnoreCase).Groups["dt"].Value.Trim('\r', ' ');
                    if (!String.IsNullOrEmpty(dateValue))
                    {
                        try
                        {
                            TraceDate = DateTime.ParseExact(dateValue, "MMM dd HH:mm:ss yyyy", culture, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
                        }
                        catch (Exception ex)
                        {
                            // As with the first format, a parse failure is only logged; TraceDate
                            // stays at its previous value.
                            PLHelper.HandleException(this, ex, ExceptionInd.Log);
                        }
                    }
                }
                // Each "*** NAME:(value)" line gives the text up to the first closing parenthesis;
                // if the line is absent, the property becomes "".
                SessionId = Regex.Match(headerText, @"(?<=\*\*\* SESSION ID:\().+?(?=\))", RegexOptions.IgnoreCase).Value.Trim('\r', ' ');
                ClientId = Regex.Match(headerText, @"(?<=\*\*\* CLIENT ID:\().+?(?=\))", RegexOptions.IgnoreCase).Value.Trim('\r', ' ');
                ServiceName = Regex.Match(headerText, @"(?<=\*\*\* SERVICE NAME:\().+?(?=\))", RegexOptions.IgnoreCase).Value.Trim('\r', ' ');
                ModuleName = Regex.Match(headerText, @"(?<=\*\*\* MODULE NAME:\().+?(?=\))", RegexOptions.IgnoreCase).Value.Trim('\r', ' ');
                ActionName = Regex.Match(headerText, @"(?<=\*\*\* ACTION NAME:\().+?(?=\))", RegexOptions.IgnoreCase).Value.Trim('\r', ' ');
            }
        }

        #endregion
    }
}
