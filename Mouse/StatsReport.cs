/*
 * Reads a Statspack or AWR text report and splits selected sections into dictionaries of row
 * objects keyed by name. LoadFromFile passes the file text to ParseReport, which detects the
 * report kind and, for either known kind, hands the lines to ParseStatspack. That method scans
 * each line once against a list of pending section keywords. When it recognizes a header, it calls
 * the matching Get method, which fills its dictionary from that position, and the keyword is
 * dropped. Most tables are cut into columns by the positions of dash runs in their underline row,
 * read back through GetSubstring.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Mouse
{
    /// <summary>
    /// Statspack or awrsqrpt report
    /// </summary>
    public class StatsReport
    {
        /// <summary>
        /// Report text
        /// </summary>
        private string mReportText;
        /// <summary>
        /// Report type
        /// </summary>
        private ReportTypeInd mReportType;
        /// <summary>
        /// Database version
        /// </summary>
        private OracleVersion mDBVersion;
        /// <summary>
        /// Keywords to be defined in the text of the report
        /// </summary>
        private List<string> mSeekKeywords;
        /// <summary>
        /// Hosts name
        /// </summary>
        private string mHostName;
        /// <summary>
        /// Number of cpu
        /// </summary>
        private string mNumOfCPU;
        /// <summary>
        /// Physical memory
        /// </summary>
        private string mMemory;
        /// <summary>
        /// Initial parameters
        /// </summary>
        private IDictionary mInitParameters;
        /// <summary>
        /// Statistic data
        /// </summary>
        private IDictionary mStatistic;

        /// <summary>
        /// Represents a 'Tablespace IO' parameter
        /// </summary>
        private IDictionary mTablespaceIO;
        /// <summary>
        /// Represents a 'Wait Event Histogram' parameter
        /// </summary>
        private IDictionary mWaitEventHistogram;
        /// <summary>
        /// Represents a 'Top 5 Timed Events' parameter
        /// </summary>
        private IDictionary mTimedEvents;
        /// <summary>
        /// Represents a 'SQl by CPU' parameter
        /// </summary>
        private IDictionary mTopSQLByCPU;

        // constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public StatsReport()
        {
            // Each table is a string-keyed generic Dictionary used through the non-generic
            // IDictionary, so Add throws ArgumentException on a repeated key; that is why most
            // parsers test Contains before Add. DbVersion must exist before parsing because
            // ParseReport writes its Value rather than replacing the object.
            TablespaceIO = new Dictionary<string, RepTablespaceIO>();
            WaitEventHistogram = new Dictionary<string, RepWaitEventHistogram>();
            TimedEvents = new Dictionary<string, RepTimedEvent>();
            TopSqlbyCpu = new Dictionary<string, RepSQLByCPU>();
            InitParameters = new Dictionary<string, string>();
            LoadProfile = new Dictionary<string, RepLoadProfile>();
            WaitEvent = new Dictionary<string, RepWaitEvent>();
            Snapshot = new Dictionary<string, RepWaitEvent>();
            DbVersion = new OracleVersion();

            // init
            mSeekKeywords = new List<string>();
            // The list holds the sections still to find. ParseStatspack removes a name once its
            // section has been handled and returns as soon as the list is empty. It is filled only
            // here, so a second LoadFromFile on the same instance looks only for sections the
            // first load did not remove. NUMOFCPU and MEMORY are removed together with HOST and
            // are not searched for on their own.
            mSeekKeywords.Add("HOST");
            mSeekKeywords.Add("NUMOFCPU");
            mSeekKeywords.Add("MEMORY");
            mSeekKeywords.Add("SNAPSHOT");
            mSeekKeywords.Add("INITPARAMETERS");
            mSeekKeywords.Add("INSTANCE_EFFICIENCY");
            mSeekKeywords.Add("TABLESPACEIO");
            mSeekKeywords.Add("WAIT_EVENT_HISTOGRAM");
            mSeekKeywords.Add("TOP5TIMEDEVENTS");
            mSeekKeywords.Add("SQLBYCPU");
            mSeekKeywords.Add("LOADPROFILE");
            mSeekKeywords.Add("WAIT_EVENT");
        }

        /// <summary>
        /// Gets or sets report type as <see cref="ReportTypeInd"/>
        /// </summary>
        public ReportTypeInd ReportType
        {
            get
            {
                return mReportType;
            }
            set
            {
                mReportType = value;
            }
        }

        /// <summary>
        /// Gets or sets database version as <see cref="OracleVersion"/>
        /// </summary>
        public OracleVersion DbVersion
        {
            get
            {
                return mDBVersion;
            }
            set
            {
                mDBVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets hosts name as <see cref="string"/>
        /// </summary>
        public string HostName
        {
            get
            {
                return mHostName;
            }
            set
            {
                mHostName = value;
            }
        }

        /// <summary>
        /// Gets or sets number of cpu as <see cref="string"/>
        /// </summary>
        public string NumOfCpu
        {
            get
            {
                return mNumOfCPU;
            }
            set
            {
                mNumOfCPU = value;
            }
        }

        /// <summary>
        /// Gets or sets physacal memory as <see cref="string"/>
        /// </summary>
        public string Memory
        {
            get
            {
                return mMemory;
            }
            set
            {
                mMemory = value;
            }
        }

        /// <summary>
        /// Gets or sets seek parameter as <see cref="IDictionary"/>
        /// </summary>
        public IDictionary InitParameters
        {
            // GetStatParameters clears and refills whatever dictionary is assigned here, adding
            // string keys and string values, so a replacement must be non-null and writable.
            get
            {
                return mInitParameters;
            }
            set
            {
                mInitParameters = value;
            }
        }
        /// <summary>
        /// Gets or sets statistics as <see cref="IDictionary"/>
        /// </summary>
        public IDictionary Statistic
        {
            get
            {
                return mStatistic;
            }
            set
            {
                mStatistic = value;
            }
        }
        /// <summary>
        /// Gets or sets LoadProfile as <see cref="IDictionary"/>
        /// </summary>
        public IDictionary LoadProfile { get; set; }

        /// <summary>
        /// Gets or sets WaitEvent as <see cref="IDictionary"/>
        /// </summary>
        public IDictionary WaitEvent { get; set; }
        /// <summary>
        /// Gets or sets Snapshot as <see cref="IDictionary"/>
        /// </summary>
        public IDictionary Snapshot { get; set; }
        /// <summary>
        /// Gets or sets BufferNoWait <see cref="string"/>
        /// </summary>
        public string BufferNowait { get; set; }
        /// <summary>
        /// Gets or sets RedoNoWait <see cref="string"/>
        /// </summary>
        public string RedoNowait { get; set; }
        /// <summary>
        /// Gets or sets BufferHit <see cref="string"/>
        /// </summary>
        public string BufferHit { get; set; }

        /// <summary>
        /// Gets or sets TablespaceIO as <see cref="IDictionary"/>
        /// </summary>
        public IDictionary TablespaceIO
        {
            get
            {
                return mTablespaceIO;
            }
            set
            {
                mTablespaceIO = value;
            }
        }
        /// <summary>
        /// Gets or sets WaitEventHistogram as <see cref="IDictionary"/>
        /// </summary>
        public IDictionary WaitEventHistogram
        {
            get
            {
                return mWaitEventHistogram;
            }
            set
            {
                mWaitEventHistogram = value;
            }
        }
        /// <summary>
        /// Gets or sets TimedEvents as <see cref="IDictionary"/>
        /// </summary>
        public IDictionary TimedEvents
        {
            get
            {
                return mTimedEvents;
            }
            set
            {
                mTimedEvents = value;
            }
        }
        /// <summary>
        /// Gets or sets TopSqlByCpu as <see cref="IDictionary"/>
        /// </summary>
        public IDictionary TopSqlbyCpu
        {
            get
            {
                return mTopSQLByCPU;
            }
            set
            {
                mTopSQLByCPU = value;
            }
        }
        /// <summary>
        /// Load from file
        /// </summary>
        /// <param name="filename">File name</param>
        public void LoadFromFile(string filename)
        {
            // A missing file is ignored without error: nothing is parsed and every dictionary and
            // property keeps its current value. The StreamReader honours a byte-order mark and
            // otherwise reads UTF-8, and the whole file is loaded into memory before parsing
            // starts.
            if (System.IO.File.Exists(filename))
            {
                using (StreamReader sr = new StreamReader(filename))
                {
                    ParseReport(sr.ReadToEnd());
                }
            }
        }
        /// <summary>
        /// Parse report
        /// </summary>
        /// <param name="info">Report text</param>
        private void ParseReport(string info)
        {
            // NUL characters become spaces before any matching, so every regex and StartsWith
            // check sees an ordinary space there; the replaced text is what gets stored and split.
            info = info.Replace('\0', ' ');
            // The version is the first run of five dot-separated numbers with whitespace on both
            // sides, and the match keeps those two whitespace characters, so a line holding '
            // 1.2.3.4.5 ' yields the value with its leading and trailing space. With no match,
            // Value is the empty string.
            DbVersion.Value = Regex.Match(info, @"\s\d+\.\d+\.\d+\.\d+\.\d+\s",
                RegexOptions.IgnoreCase).Value;

            // The type comes from the first run of letters, digits or underscores in the text,
            // upper-cased: STATSPACK or WORKLOAD decide directly. Otherwise the default branch
            // looks for 'workload' followed later on the same line by 'report', then for the same
            // with 'statspack', ignoring case, so a text matching both is taken as AWR.
            switch (Regex.Match(info, @"\w+", RegexOptions.IgnoreCase).Value.ToUpper())
            {
                case "STATSPACK":
                    ReportType = ReportTypeInd.Statspack;
                    break;
                case "WORKLOAD":
                    ReportType = ReportTypeInd.AWR;
                    break;
                default:
                    {
                        if (Regex.IsMatch(info, "workload.*report", RegexOptions.IgnoreCase))
                        {
                            ReportType = ReportTypeInd.AWR;
                        }
                        else if (Regex.IsMatch(info, "statspack.*report",
                            RegexOptions.IgnoreCase))
                        {
                            ReportType = ReportTypeInd.Statspack;
                        }
                        else
                        {
                            ReportType = ReportTypeInd.Unknown;
                        }
                        break;
                    }
            }

            // The full text is kept because GetSnapshotParameters searches it as a whole for DB
            // CPU, DB Time and Elapsed values missing from the snapshot block; it must be assigned
            // before ParseStatspack runs.
            mReportText = info;

            // Splitting on '\n' alone leaves a trailing '\r' on every line of a CRLF file, which
            // is why the line patterns below accept '\r', '\n' or the string end where a line
            // ends, and why sliced values are trimmed.
            string[] lines = info.Split('\n');

            // An Unknown report is not parsed at all, so the dictionaries keep whatever they held
            // before; Statspack and AWR share the same line scanner.
            switch (ReportType)
            {
                case ReportTypeInd.Statspack:
                case ReportTypeInd.AWR:
                    ParseStatspack(lines);
                    break;
            }
        }
        /// <summary>
        /// Parse statspack report text
        /// </summary>
        /// <param name="lines">Report text</param>
        private void ParseStatspack(string[] lines)
        {
            // Every pending section is tested against each line in the fixed order below, so one
            // line can trigger more than one section. Section parsers read ahead from i on their
            // own while the loop still advances one line at a time; lines inside a table already
            // parsed are tested again but are skipped for keywords already removed.
            for (int i = 0; i < lines.Length; i++)
            {
                // if all scanned and don't find any parameter send exit
                if (mSeekKeywords.Count == 0)
                {
                    return;
                }

                // The try covers one line. Look-ahead reads such as lines[i + 1] or lines[i + 2]
                // throw IndexOutOfRangeException when a header sits at the end of the text, and
                // the parsers can throw on an unexpected layout. The exception is logged through
                // PLHelper, the failing section's keyword stays in the list, and scanning
                // continues with the next line.
                try
                {
                    #region Host parameter

                    if (mSeekKeywords.Contains("HOST"))
                    {
                        // A host header is a line containing 'Host Name' or a line whose last word
                        // is 'Host', both case-sensitive. It counts only when a tilde or dash
                        // underline, or a 'Phys Memory' line, follows directly or one line further
                        // down.
                        if (Regex.IsMatch(lines[i], "Host\\s+Name") || 
                            Regex.IsMatch(lines[i], @"Host\s*(\r|\n|\z)"))
                        {
                            // Release column host for 12 and BL6 statistics
                            if (i < lines.Length)
                            {
                                if (lines[i + 1].StartsWith("~~~~")  || 
                                    lines[i + 1].StartsWith("-----") || 
                                    lines[i + 1].StartsWith("Phys Memory"))
                                {
                                    // All three host values are read from position i, and HOST,
                                    // NUMOFCPU and MEMORY are removed together even when an
                                    // extractor returns an empty string or '<NO VALUE>'.
                                    HostName = GetHostName(lines, i);
                                    mSeekKeywords.Remove("HOST");

                                    NumOfCpu = GetNumOfCPU(lines, i);
                                    mSeekKeywords.Remove("NUMOFCPU");

                                    Memory = GetMemory(lines, i);
                                    mSeekKeywords.Remove("MEMORY");
                                }
                                else if (lines[i + 2].StartsWith("~~~~") || 
                                    lines[i + 2].StartsWith("-----") || 
                                    lines[i + 2].StartsWith("Phys Memory"))
                                {
                                    int j = 0;
                                    string[] headerLines = new string[(i + 3)];

                                    for (int n = 0; n < (headerLines.Length + 1); n++)
                                    {
                                        if ((i + 1) != n)
                                        {
                                            headerLines[j] = lines[n];
                                            j++;
                                        }
                                    }
                                    HostName = GetHostName(headerLines, i);
                                    mSeekKeywords.Remove("HOST");

                                    NumOfCpu = GetNumOfCPU(headerLines, i);
                                    mSeekKeywords.Remove("NUMOFCPU");

                                    Memory = GetMemory(headerLines, i);
                                    mSeekKeywords.Remove("MEMORY");
                                }
                            }
                        }
                    }

                    #endregion

                    #region Seek init parameter
                    
                    if (mSeekKeywords.Contains("INITPARAMETERS"))
                    {
                        // The parameter header may span one or two lines. A '---' line right after
                        // it means pos is i; one line later means the second header line i + 1 is
                        // passed as pos. Either way pos + 1 is the underline. The keyword is
                        // removed once 'Parameter Name' is seen, even when neither test matches
                        // and nothing is parsed.
                        if (lines[i].StartsWith("Parameter Name") && i < lines.Length)
                        {
                            if (lines[i + 1].StartsWith("---"))
                            {
                                GetStatParameters(lines, i);
                            }
                            if (lines[i + 2].StartsWith("---"))
                            {
                                GetStatParameters(lines, i + 1);
                            }
                            mSeekKeywords.Remove("INITPARAMETERS");
                        }
                    }

                    #endregion

                    #region Wait Event
                    if (mSeekKeywords.Contains("WAIT_EVENT"))
                    {
                        // Only a title following a form-feed character counts, so plain mentions
                        // of wait events elsewhere are skipped. The literal 'Wait Events' with its
                        // final s keeps the 'Wait Event Histogram' title from matching here.
                        if (Regex.IsMatch(lines[i], '\u000c' + "(Foreground\\s+)?Wait Events",
                            RegexOptions.IgnoreCase) && i < lines.Length)
                        {
                            GetStatWaitEventParameters(lines, i);
                            mSeekKeywords.Remove("WAIT_EVENT");
                        }
                    }
                    #endregion

                    #region Snapshot
                    if (mSeekKeywords.Contains("SNAPSHOT"))
                    {
                        // Matches the snapshot header 'Snap Id', 'Snap Time', 'Sessions' with any
                        // spacing and any case; GetSnapshotParameters expects its underline on the
                        // very next line.
                        if (Regex.IsMatch(lines[i], "Snap\\s+Id\\s+Snap\\s+Time\\s+Sessions",
                            RegexOptions.IgnoreCase) && i < lines.Length)
                        {
                            GetSnapshotParameters(lines, i);
                            mSeekKeywords.Remove("SNAPSHOT");
                        }
                    }
                    #endregion

                    #region Load profile

                    if (mSeekKeywords.Contains("LOADPROFILE"))
                    {
                        if (Regex.IsMatch(lines[i], "Load\\s+Profile",
                            RegexOptions.IgnoreCase) && i < lines.Length)
                        {
                            // The title must be underlined by at least twelve tildes, either
                            // directly below or one line further down. In the second case i + 1 is
                            // passed so the parser's header search begins at the underline. As
                            // with the init parameters, the keyword is removed even when neither
                            // underline is found.
                            if (lines[i + 1].StartsWith("~~~~~~~~~~~~"))
                            {
                                GetStatProfileParameters(lines, i);
                            }
                            if (lines[i + 2].StartsWith("~~~~~~~~~~~~"))
                            {
                                GetStatProfileParameters(lines, i + 1);
                            }
                            mSeekKeywords.Remove("LOADPROFILE");
                        }
                    }
                    
                    #endregion

                    #region Instance efficiency

                    if (mSeekKeywords.Contains("INSTANCE_EFFICIENCY"))
                    {
                        // GetStatEfficiencyParameter always returns three entries, empty where a
                        // ratio was not found, so every match of this title sets all three
                        // properties, possibly to empty strings.
                        if (lines[i].StartsWith("Instance Efficiency") && i < lines.Length)
                        {
                            string[] result = GetStatEfficiencyParameter(lines, i);
                            if (result.Length > 0)
                            {
                                BufferNowait = result[0];
                            }
                            if (result.Length > 1)
                            {
                                RedoNowait = result[1];
                            }
                            if (result.Length > 2)
                            {
                                BufferHit = result[2];
                            }
                            mSeekKeywords.Remove("INSTANCE_EFFICIENCY");
                        }
                    }
                    #endregion

                    #region Tablespace IO

                    if (mSeekKeywords.Contains("TABLESPACEIO"))
                    {
                        // A line starting with 'Tablespace' counts as the IO table header only
                        // when a long dash underline follows, either directly or after one
                        // whitespace-only line; any other such line leaves the keyword pending.
                        if (lines[i].StartsWith("Tablespace"))
                        {
                            if (i < lines.Length)
                            {
                                if (lines[i + 1].StartsWith("-------------------------") || 
                                    (Regex.IsMatch(lines[i + 1], "^\\s+$") && 
                                    lines[i + 2].StartsWith("-------------------------")))
                                {
                                    GetStatTablespaceIOParameter(lines, i);
                                    mSeekKeywords.Remove("TABLESPACEIO");
                                }
                            }
                        }
                    }

                    #endregion

                    #region Wait event histogram
                    if (mSeekKeywords.Contains("WAIT_EVENT_HISTOGRAM"))
                    {
                        // The histogram title must start the line right after a form feed, the
                        // page-break character, so only a page heading matches.
                        if (lines[i].StartsWith('\u000C' + "Wait Event Histogram"))
                        {
                            if (i < lines.Length)
                            {
                                GetStatWaitEventHistogramParameter(lines, i);
                                mSeekKeywords.Remove("WAIT_EVENT_HISTOGRAM");
                            }
                        }
                    }
                    #endregion

                    #region Top 5 Timed Events

                    if (mSeekKeywords.Contains("TOP5TIMEDEVENTS"))
                    {
                        // Accepts both 'Top 5 Timed Events' and 'Top 5 Timed Foreground Events' in
                        // any case. An eighteen-tilde underline is then required at i + 1 or i +
                        // 2, and i or i + 1 is passed so that the parser's header search starts at
                        // that underline.
                        if (Regex.IsMatch(lines[i], "Top\\s+5\\s+Timed\\s+(Foreground\\s+Events|Events)",
                            RegexOptions.IgnoreCase) && i < lines.Length)
                        {
                            if (lines[i + 1].StartsWith("~~~~~~~~~~~~~~~~~~"))
                            {
                                GetStatTimedEventsParameter(lines, i);
                            }
                            if (lines[i + 2].StartsWith("~~~~~~~~~~~~~~~~~~"))
                            {
                                GetStatTimedEventsParameter(lines, i + 1);
                            }
                            mSeekKeywords.Remove("TOP5TIMEDEVENTS");
                        }
                    }

                    #endregion

                    #region SQL by cpu
                    if (mSeekKeywords.Contains("SQLBYCPU"))
                    {
                        // end of seek KeyWords
                        if (lines[i].StartsWith('\u000C' + "SQL ordered by CPU"))
                        {
                            if (i < lines.Length)
                            {
                                // The page is recognized by its form-feed title plus one of two
                                // '->' note lines directly below. The call passes
                                // ReportTypeInd.Statspack, which selects the Statspack column
                                // order inside GetStatSQLByCPUParameter.
                                if (lines[i + 1].StartsWith("-> Total DB CPU") || lines[i + 1].StartsWith("-> Resources reported"))
                                {
                                    GetStatSQLByCPUParameter(lines, i, ReportTypeInd.Statspack);
                                    mSeekKeywords.Remove("SQLBYCPU");
                                }
                            }
                        }
                    }
                    #endregion

                }
                catch (Exception oEx)
                {
                    PLHelper.HandleException(this, oEx, ExceptionInd.Log);
                }
            }
        }
        /// <summary>
        /// Get hosts name
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="pos">Position of lines to be analyse, passed as <see cref="int"/></param>
        /// <returns>String value with extracted host name</returns>
        private string GetHostName(string[] lines, int pos)
        {
            // The single-line layout needs exactly two spaces in 'Host  Name:'. The name is the
            // shortest text that starts at the first non-space after the label and is followed by
            // whitespace and 'Num CPUs:'. For 'Host  Name:  node1   Num CPUs:  8' it is 'node1';
            // without 'Num CPUs:' on the line the result is empty.
            if (lines[pos].StartsWith("Host  Name:"))
            {
                return Regex.Match(lines[pos],
                    @"(?<=Host  Name:\s+)[^\s].+?(?=\s+Num CPUs:)", RegexOptions.IgnoreCase).Value;
            }

            if (Regex.IsMatch(lines[pos], "Release\\s+(RAC|Cluster)\\s+Host", RegexOptions.IgnoreCase))
            {
                // In the column layouts the underline at pos + 1 defines the columns. Each run of
                // '-', '~' or '|' gives a start index and width, and its caption is the header
                // text above it. The value is the same slice of the data row at pos + 2. The first
                // column whose upper-cased caption contains HOST wins.
                MatchCollection mc = Regex.Matches(lines[pos + 1], "[-|~]+", RegexOptions.IgnoreCase);

                foreach (Match item in mc)
                {
                    string caption = GetSubstring(lines[pos], item.Index, item.Length).ToUpper();

                    if (caption.Contains("HOST"))
                    {
                        return GetSubstring(lines[pos + 2], item.Index, item.Length).Trim();
                    }
                }
            }
            // For this header the first column whose caption contains NAME gives the host. A line
            // matching neither header, or a table with no such column, returns an empty string.
            if (Regex.IsMatch(lines[pos], "Host\\s+Name\\s+Platform", RegexOptions.IgnoreCase))
            {
                MatchCollection mc = Regex.Matches(lines[pos + 1], "[-|~]+", RegexOptions.IgnoreCase);

                foreach (Match item in mc)
                {
                    string caption = GetSubstring(lines[pos], item.Index, item.Length).ToUpper();

                    if (caption.Contains("NAME"))
                    {
                        return GetSubstring(lines[pos + 2], item.Index, item.Length).Trim();
                    }
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Get number of cpus
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="pos">Position of lines to be analyse, passed as <see cref="int"/></param>
        /// <returns>String with extracted number of cpu</returns>
        private string GetNumOfCPU(string[] lines, int pos)
        {
            // '<NO VALUE>' marks a count that could not be read. The single-line form returns it
            // instead of an empty string, but the seven-run fallbacks below can still return an
            // empty slice.
            const string noValue = "<NO VALUE>";

            if (lines[pos].StartsWith("Host  Name:"))
            {
                // In the single-line form the count is the digit run right after 'Num CPUs:' and
                // its spaces; for 'Num CPUs:  8  Phys Memory (MB): 16,384' this gives '8'.
                string temp = Regex.Match(lines[pos], @"(?<=Num CPUs:\s+)[\d]+(?=\s+Phys Memory)?",
                    RegexOptions.IgnoreCase).Value;

                if (!string.IsNullOrEmpty(temp))
                {
                    return temp;
                }
                return noValue;
            }
            // The column form needs 'CPUs Cores' in the header. The first caption containing CPUS
            // supplies the value. If that cell is blank and the underline has exactly seven runs,
            // the fourth run (index 3) is read instead. With no CPUS caption the same seven-run
            // rule applies, and every other case returns '<NO VALUE>'.
            if (Regex.IsMatch(lines[pos], @"CPUs\s+Cores", RegexOptions.IgnoreCase))
            {
                MatchCollection mc = Regex.Matches(lines[pos + 1], "[-|~]+", RegexOptions.IgnoreCase);

                foreach (Match item in mc)
                {
                    string caption = GetSubstring(lines[pos], item.Index, item.Length).ToUpper();

                    if (caption.Contains("CPUS"))
                    {
                        string temp = GetSubstring(lines[pos + 2], item.Index, item.Length).Trim();
                        if (!string.IsNullOrEmpty(temp))
                        {
                            return temp;
                        }
                        if (mc.Count == 7)
                        {
                            return GetSubstring(lines[pos + 2], mc[3].Index, mc[3].Length).Trim();
                        }
                        return noValue;
                    }
                }
                if (mc.Count == 7)
                {
                    return GetSubstring(lines[pos + 2], mc[3].Index, mc[3].Length).Trim();
                }
            }

            return noValue;
        }
        /// <summary>
        /// Get Physical memory
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="pos">Position of lines to be analyse, passed as <see cref="int"/></param>
        /// <returns>String value with extracted Physical memory value</returns>
        private string GetMemory(string[] lines, int pos)
        {
            const string noValue = "<NO VALUE>";

            // Memory has three layouts: on the 'Host  Name:' line itself, on a next line starting
            // 'Phys Memory', or in a column table whose header mentions Sockets. The first two
            // take the token after 'Phys Memory (MB):' and append 'M', so '16,384' becomes
            // '16,384M'; the suffix is only appended text, and no unit conversion is done.
            if (lines[pos].StartsWith("Host  Name:") && lines[pos].Contains("Phys Memory"))
            {
                string temp = Regex.Match(lines[pos],
                    @"(?<=Phys Memory \(MB\):\s+)[^\s]+", RegexOptions.IgnoreCase).Value.TrimEnd();

                if (!string.IsNullOrEmpty(temp))
                {
                    return temp + "M";
                }
                return noValue;
            }

            if (lines[pos + 1].StartsWith("Phys Memory"))
            {
                string temp = Regex.Match(lines[pos + 1],
                    @"(?<=Phys Memory \(MB\):\s+)[^\s]+", RegexOptions.IgnoreCase).Value.TrimEnd();

                if (!string.IsNullOrEmpty(temp))
                {
                    return temp + "M";
                }
                return noValue;
            }

            // In the column form the first caption containing MEMORY is read and 'G' is appended
            // to it. A blank cell there gives '<NO VALUE>'. With no such caption and exactly seven
            // runs, the last run's cell is used with 'G' appended.
            if (Regex.IsMatch(lines[pos], "Sockets", RegexOptions.IgnoreCase))
            {
                MatchCollection mc = Regex.Matches(lines[pos + 1], "[-|~]+", RegexOptions.IgnoreCase);

                foreach (Match item in mc)
                {
                    string caption = GetSubstring(lines[pos], item.Index, item.Length).ToUpper();

                    if (caption.Contains("MEMORY"))
                    {
                        string temp = GetSubstring(lines[pos + 2], item.Index, item.Length).Trim();
                        if (!string.IsNullOrEmpty(temp))
                        {
                            return temp + "G";
                        }
                        return noValue;
                    }
                }
                if (mc.Count == 7)
                {
                    return GetSubstring(lines[pos + 2], mc[mc.Count - 1].Index, mc[mc.Count - 1].Length).Trim() + "G";
                }
            }

            return noValue;
        }
        /// <summary>
        /// Get seek initial parameter
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="pos">Position of lines to be analyse, passed as <see cref="int"/></param>
        private void GetStatParameters(string[] lines, int pos)
        {
            // The dictionary is emptied first, so a call that finds no closing rule leaves
            // InitParameters empty rather than holding earlier values.
            InitParameters.Clear();
            StringBuilder sb = new StringBuilder();
            int sePos = -1;
            if (lines.Length > pos + 1)
            {
                // Rows start two lines below pos, since pos is the header and pos + 1 its
                // underline. They run up to, but not including, the first line that ends in
                // whitespace followed by dashes or NULs, the table's closing rule. An underline
                // with two or more runs would itself match, so the scan must start past it.
                // Without a closing rule nothing is parsed.
                for (int n = pos + 2; n < lines.Length; n++)
                {
                    if (Regex.IsMatch(lines[n], @"\s+[-\0]+\s*(\r|\n|\z)",
                        RegexOptions.IgnoreCase))
                    {
                        sePos = n;
                        break;
                    }
                    sb.AppendLine(lines[n]);
                }
            }

            if (sePos == -1)
            {
                return;
            }

            // Each run of '-' in the underline is a column; the lookbehind may match zero
            // characters, so only the dash runs decide. Column 0 holds the name and column 1 the
            // value, so an underline with fewer than two runs makes the loop below throw, which
            // ParseStatspack logs.
            MatchCollection mc = Regex.Matches(lines[pos + 1], @"(?<=[~\s]*)[-]+", RegexOptions.IgnoreCase);

            string[] content = sb.ToString().Split(new[] { '\n' });

            int k;
            // We need to store previous values if report contain multiline parameters
            string pname = string.Empty;
            string pvalue = string.Empty;

            // A row starting with a space continues the previous value: its value slice is
            // appended with no separator, so '/u01/a,' followed by '/u02/b' gives '/u01/a,/u02/b'.
            // Any other row stores the pending pair and starts a new one. The empty element Split
            // leaves after the final newline flushes the last real row, and the first occurrence
            // of a name wins.
            for (k = 0; k < content.Length; k++)
            {
                if (content[k].StartsWith(" "))
                {
                    pvalue = pvalue + GetSubstring(content[k], mc[1].Index, mc[1].Length).TrimEnd();
                }
                else
                {
                    if ((pname != string.Empty) && (!InitParameters.Contains(pname)))
                        InitParameters.Add(pname, pvalue);

                    pname = GetSubstring(content[k], mc[0].Index, mc[0].Length).TrimEnd();
                    pvalue = GetSubstring(content[k], mc[1].Index, mc[1].Length).TrimEnd();
                }
            }
            // last line
            if ((pname != string.Empty) && (!InitParameters.Contains(pname)))
                InitParameters.Add(pname, pvalue);
        }
        /// <summary>
        /// Get seek load profile
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="pos">Position of lines to be analyse, passed as <see cref="int"/></param>
        private void GetStatProfileParameters(string[] lines, int pos)
        {
            LoadProfile.Clear();
            StringBuilder sb = new StringBuilder();
            int sePos = -1;
            int headPos = -1;
            // headPos is the first later line made only of whitespace, '~', '|' and '-'
            // characters, which is normally the tilde line that also carries the dash runs of the
            // value columns. A whitespace-only line of at least one character, such as a lone
            // '\r', also qualifies.
            if (lines.Length > pos)
            {
                for (int n = pos + 1; n < lines.Length; n++)
                {
                    if (Regex.IsMatch(lines[n], @"^\s*[~|-]*[\s|~|-]+(\r|\n|\z)",
                        RegexOptions.IgnoreCase))
                    {
                        headPos = n;
                        break;
                    }
                }
            }
            if (headPos == -1)
            {
                return;
            }

            if (lines.Length > headPos)
            {
                // Rows are copied from headPos + 1. A blank line is skipped unless the next line
                // is also blank or starts with 'Instance', which ends the table there. If no such
                // ending is found nothing is stored, and the dictionary stays cleared.
                for (int n = headPos + 1; n < lines.Length; n++)
                {
                    if (Regex.IsMatch(lines[n], @"^\s*(\r|\n|\z)",
                        RegexOptions.IgnoreCase))
                    {
                        if (Regex.IsMatch(lines[n + 1], @"^\s*(\r|\n|\z)", RegexOptions.IgnoreCase) ||
                            lines[n + 1].StartsWith("Instance"))
                        {
                            sePos = n;
                            break;
                        }
                        continue;
                    }
                    sb.AppendLine(lines[n]);
                }
            }

            if (sePos == -1)
            {
                return;
            }

            string[] content = sb.ToString().Split(new[] { '\n' });

            RepLoadProfile rep;

            // Value columns are the dash runs on the underline, and the name column ends at the
            // first colon of the first data row. For '   Redo size:   1,234.5   56.7' the name is
            // 'Redo size', and the dash-run slices fill PerSec, PerTrans, PerExec and PerCall in
            // order. Every row is cut at that same colon index.
            MatchCollection mc = Regex.Matches(lines[headPos], @"(?<=\s*)[-]+", RegexOptions.IgnoreCase);
            MatchCollection colons = Regex.Matches(lines[headPos + 1], ":", RegexOptions.IgnoreCase);

            for (int i = 0; i < content.Length; i++)
            {
                rep = new RepLoadProfile();

                if (colons.Count > 0)
                {
                    if (content[i].Length >= colons[0].Index)
                    {
                        rep.Name = GetSubstring(content[i], 0, colons[0].Index).Trim().TrimEnd(':');
                    }
                }
                if (mc.Count > 0)
                {
                    if (content[i].Length >= mc[0].Index)
                    {
                        rep.PerSec = GetSubstring(content[i], mc[0].Index, mc[0].Length).Trim();
                    }
                }
                if (mc.Count > 1)
                {
                    if (content[i].Length >= mc[1].Index)
                    {
                        rep.PerTrans = GetSubstring(content[i], mc[1].Index, mc[1].Length).Trim();
                    }
                }
                if (mc.Count > 2)
                {
                    if (content[i].Length >= mc[2].Index)
                    {
                        rep.PerExec = GetSubstring(content[i], mc[2].Index, mc[2].Length).Trim();
                    }
                }
                if (mc.Count > 3)
                {
                    if (content[i].Length >= mc[3].Index)
                    {
                        rep.PerCall = GetSubstring(content[i], mc[3].Index, mc[3].Length).Trim();
                    }
                }

                // Rows with no name, such as the empty tail element of the split, are dropped; a
                // repeated name keeps its first row.
                if (!string.IsNullOrEmpty(rep.Name) && !LoadProfile.Contains(rep.Name))
                {
                    LoadProfile.Add(rep.Name, rep);
                }
            }
        }
        /// <summary>
        /// Get snapshot paramters
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="pos">Position of lines to be analyse, passed as <see cref="int"/></param>
        private void GetSnapshotParameters(string[] lines, int pos)
        {
            // Offsets are fixed from the header at pos: pos + 1 is the underline and the two
            // snapshot rows are read from pos + 2 and pos + 3, with a whitespace-only row replaced
            // by the line after it.
            Snapshot.Clear();
            StringBuilder sb = new StringBuilder();
            // parse all needed strings, from report
            // sb - block with snapshots  information
            int[] snapshotLines = new int[] { pos, pos + 1, pos + 3 };

            // move to shapshot lines
            for (int n = snapshotLines[1] + 1; n <= snapshotLines[2]; n++)
            {
                if (Regex.IsMatch(lines[n], @"^\s+$"))
                {
                    sb.AppendLine(lines[n + 1]);
                }
                else
                {
                    sb.AppendLine(lines[n]);
                }
            }

            // Columns on the underline are runs of dashes, or runs of '~' and spaces, each ending
            // right before a space, CR, LF or the line end.
            MatchCollection mc = Regex.Matches(lines[snapshotLines[1]], @"(([-]+)|([~ ]+))(?=$|[ \r\n])",
                RegexOptions.IgnoreCase);

            string[] content = sb.ToString().TrimEnd().Split(new[] { '\n' });

            RepWaitEvent rep;

            // Create head columns
            string[] snapshotHeadColumns = GetMatchColumns(lines, mc, snapshotLines[0],
                snapshotLines[1]);
            // Fix to old format reports
            if (snapshotHeadColumns.Length > 0 && snapshotHeadColumns[0] == "")
            {
                // Captions come from the single header line at pos; a first column whose caption
                // slice is blank is named 'Snapshot'. The row names themselves still come from the
                // data slices.
                snapshotHeadColumns[0] = "Snapshot";
            }
            // save to container all about snapshots information    
            if (mc.Count > 0)
            {
                // Each data row becomes an entry named by its first-column text, with every column
                // stored under its caption. There is no Contains test here, so a repeated row name
                // makes Snapshot.Add throw; ParseStatspack logs it, leaving SNAPSHOT pending.
                for (int i = 0; i < content.Length; i++)
                {
                    rep = new RepWaitEvent();
                    rep.Name = GetSubstring(content[i], mc[0].Index, mc[0].Length).Trim();
                    for (int j = 0; j < mc.Count; j++)
                    {
                        rep.Columns.Add(snapshotHeadColumns[j], GetSubstring(content[i], mc[j].Index, mc[j].Length).Trim());
                    }
                    Snapshot.Add(rep.Name, rep);
                }

            }

            sb = new StringBuilder();
            // parse all needed strings, from report
            // sb - block with info, like elapse time, DB time
            if (Regex.IsMatch(lines[pos + 3], @"^\s+$"))
            {
                sb.AppendLine(lines[snapshotLines[2] + 2]); // Elapse line
                sb.AppendLine(lines[snapshotLines[2] + 3]); // DB time and others
            }
            else
            {
                sb.AppendLine(lines[snapshotLines[2] + 1]); // Elapse line
                sb.AppendLine(lines[snapshotLines[2] + 2]); // DB time and others
            }
            string dbTimeInfo = sb.ToString();

            // Line 1 Elapsed: 41917.82 (mins)
            mc = Regex.Matches(dbTimeInfo, @"(?<name>[^\s][\w ]+:)\s+(?<value>[\d\.]+\s\(mins\))", 
                RegexOptions.IgnoreCase);
            // save to container all about snapshots information    
            for (int i = 0; i < mc.Count; i++)
            {
                rep = new RepWaitEvent();
                // Each 'label: number (mins)' pair on those two lines becomes an entry whose
                // single 'Snap Time' column holds the number with its unit. '  DB Time:  45.30
                // (mins)' gives name 'DB Time:' and value '45.30 (mins)'. The label must start
                // with a non-space and contain only letters, digits, underscores and spaces.
                rep.Name = mc[i].Groups["name"].Value;
                // Comparing in upper case folds 'DB time:' and 'DB Time:' into one key, which the
                // DB Time fallback below relies on when it tests Contains.
                if (rep.Name.ToUpper() == "DB TIME:")
                {
                    rep.Name = "DB Time:";
                }
                rep.Columns.Add("Snap Time", mc[i].Groups["value"].Value);
                Snapshot.Add(rep.Name, rep);
            }

            // try to add 'DB CPU' field
            string fieldName = "DB CPU:";
            // The fallbacks search the whole stored text, and Multiline lets ^ match after each
            // '\n'. A line must start with 'DB CPU', with optional space between D and B, then
            // hold a number using '.' or ',' as decimal mark. Only the number is matched, so 'DB
            // CPU   1234.56' stores '1234.56 (sec)', labelled in seconds.
            if (!Snapshot.Contains(fieldName))
            {
                Match m = Regex.Match(mReportText, 
                    @"(?<=^D\s*B\s+CPU\s+)(?<script>\d+[\.\,]\d+)(?=\s+)",
                    RegexOptions.Multiline);

                if (m.Success)
                {
                    rep = new RepWaitEvent();
                    rep.Name = fieldName;
                    rep.Columns.Add("Snap Time", m.Value + " (sec)");
                    Snapshot.Add(rep.Name, rep);
                }
            }

            fieldName = "DB Time:";
            if (!Snapshot.Contains(fieldName))
            {
                // This pattern is case-sensitive and needs lower-case 'DB time' at the line start
                // followed directly by whitespace and a number, so a 'DB Time:' line with a colon
                // does not match here.
                Match m = Regex.Match(mReportText,
                    @"(?<=^DB time\s+)(?<script>\d+[\.\,]\d+)(?=\s+)",
                    RegexOptions.Multiline);

                if (m.Success)
                {
                    rep = new RepWaitEvent();
                    rep.Name = fieldName;
                    rep.Columns.Add("Snap Time", m.Value + " (sec)");
                    Snapshot.Add(rep.Name, rep);
                }
            }

            fieldName = "Elapsed:";
            if (!Snapshot.Contains(fieldName))
            {
                // 'Elapsed' must likewise be followed by whitespace and a number, not a colon, so
                // only a line shaped like 'Elapsed   123.45' supplies it.
                Match m = Regex.Match(mReportText,
                    @"(?<=^Elapsed\s+)(?<script>\d+[\.\,]\d+)(?=\s+)",
                    RegexOptions.Multiline);

                if (m.Success)
                {
                    rep = new RepWaitEvent();
                    rep.Name = fieldName;
                    rep.Columns.Add("Snap Time", m.Value + " (sec)");
                    Snapshot.Add(rep.Name, rep);
                }
            }
        }
        /// <summary>
        /// Get seek Wait events
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="pos">Position of lines to be analyse, passed as <see cref="int"/></param>
        private void GetStatWaitEventParameters(string[] lines, int pos)
        {
            WaitEvent.Clear();
            StringBuilder sb = new StringBuilder();
            // GetInitLines returns the first blank line after the title, the underline and the
            // last data row, and fills sb with the non-blank rows between the underline and the
            // closing rule. If any index is missing, WaitEvent stays empty.
            int[] waitEventsInitLines = GetInitLines(lines, pos, sb);
            if (waitEventsInitLines[0] == -1 || waitEventsInitLines[1] == -1 || waitEventsInitLines[2] == -1)
            {
                return;
            }

            // Columns are the dash runs of the underline. Captions are built from every line
            // between the blank line and the underline, so a caption split as 'Total' over 'Waits'
            // becomes 'Total Waits'.
            MatchCollection mc = 
                Regex.Matches(lines[waitEventsInitLines[1]], @"(?<=[~\s]*)[-]+", RegexOptions.IgnoreCase);

            string[] content =
                sb.ToString().TrimEnd().Split(new[] { '\n' });

            RepWaitEvent rep;

            // Create head columns
            string[] waitEventsHeadColumns =
                GetMatchColumns(lines, mc, waitEventsInitLines[0], waitEventsInitLines[1]);
            if (mc.Count > 0)
            {
                for (int i = 0; i < content.Length; i++)
                {
                    rep = new RepWaitEvent();
                    // The first column gives the event name used as key, and every column, the
                    // first included, is also stored in Columns under its caption. Rows with an
                    // empty name are dropped and a repeated event keeps its first row.
                    rep.Name = GetSubstring(content[i], mc[0].Index, mc[0].Length).Trim();
                    for (int j = 0; j < mc.Count; j++)
                    {
                        rep.Columns.Add(waitEventsHeadColumns[j], GetSubstring(content[i], mc[j].Index, mc[j].Length).Trim());
                    }
                    if (!string.IsNullOrEmpty(rep.Name) && !WaitEvent.Contains(rep.Name))
                    {
                        WaitEvent.Add(rep.Name, rep);
                    }
                }
            }
        }
        /// <summary>
        /// Parse columns
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="mc">Columns to be parsed, passed as <see cref="MatchCollection"/></param>
        /// <param name="whitespaceline">First line address, passed as <see cref="int"/></param>
        /// <param name="initline">Last line address, passed as <see cref="int"/></param>
        /// <returns>Parsed array of <see cref="string"/> data</returns>
        private string[] GetMatchColumns(string[] lines, MatchCollection mc, int whitespaceline, 
            int initline)
        {
            // For each column, the slices of header lines whitespaceline through initline - 1 are
            // trimmed and joined by single spaces, and TrimStart on the running text drops the gap
            // a blank slice leaves. Slices '', 'Total', 'Waits' build ' ', 'Total ', 'Total Waits
            // ' and finally 'Total Waits'. If whitespaceline is not before initline, every caption
            // is empty.
            string[] retVal = new string[mc.Count];

            for (int i = 0; i < mc.Count; i++)
            {
                retVal[i] = "";

                for (int j = whitespaceline; j < initline; j++)
                {
                    retVal[i] = retVal[i].TrimStart() + 
                        GetSubstring(lines[j], mc[i].Index, mc[i].Length).Trim() + " ";
                }

                retVal[i] = retVal[i].Trim();
            }

            return retVal;
        }
        /// <summary>
        /// Get efficiency parameter
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="pos">Position of lines to be analyse, passed as <see cref="int"/></param>
        /// <returns>Parsed array of <see cref="string"/> data</returns>
        private string[] GetStatEfficiencyParameter(string[] lines, int pos)
        {
            StringBuilder sb = new StringBuilder();

            // The two ratio lines read are those right after the tilde underline, which may sit
            // one or two lines below the title; with neither underline sb stays empty and all
            // three results stay empty.
            if (lines[pos + 1].StartsWith("~~~~~~~~~~~~~~~~~~~~~~~~~"))
            {
                if (lines.Length > pos + 1)
                {
                    sb.AppendLine(lines[pos + 2]);
                }
                if (lines.Length > pos + 2)
                {
                    sb.AppendLine(lines[pos + 3]);
                }
            }
            else if (lines[pos + 2].StartsWith("~~~~~~~~~~~~~~~~~~~~~~~~~"))
            {
                if (lines.Length > pos + 2)
                {
                    sb.AppendLine(lines[pos + 3]);
                }
                if (lines.Length > pos + 3)
                {
                    sb.AppendLine(lines[pos + 4]);
                }
            }

            string[] retVal = new string[3] { string.Empty, string.Empty, string.Empty };

            string pattern = @"(?<=\s+(?<name>\S[\w\s\-]+)\s+\%:\s+)(?<value>[\d\.]+)";
            MatchCollection mc = Regex.Matches(sb.ToString(), pattern, RegexOptions.IgnoreCase);

            for (int i = 0; i < mc.Count; i++)
            {
                if (mc[i].Success)
                {
                    // Labels must equal these spellings exactly, case included, and 'Buffer  Hit'
                    // has two spaces. Any other ratio on the lines is ignored, and a missing one
                    // leaves its slot empty. Slots 0, 1 and 2 feed BufferNowait, RedoNowait and
                    // BufferHit.
                    switch (mc[i].Groups["name"].Value)
                    {
                        case "Buffer Nowait":
                            retVal[0] = mc[i].Groups["value"].Value;
                            break;
                        case "Redo NoWait":
                            retVal[1] = mc[i].Groups["value"].Value;
                            break;
                        case "Buffer  Hit":
                            retVal[2] = mc[i].Groups["value"].Value;
                            break;
                        default:
                            break;
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Get Tablespace IO parameter
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="pos">Position of lines to be analyse, passed as <see cref="int"/></param>
        private void GetStatTablespaceIOParameter(string[] lines, int pos)
        {
            TablespaceIO.Clear();
            StringBuilder sb = new StringBuilder();
            MatchCollection mc;

            int sePos = -1;
            // table header have standart format
            if (Regex.IsMatch(lines[pos + 3], @"^\s+$") || 
                Regex.IsMatch(lines[pos + 1], @"^\s+$"))
            {
                // When the header has a blank line at pos + 1 or pos + 3, the value underline is
                // at pos + 5 and rows start at pos + 6; otherwise both are one line earlier. Blank
                // rows are skipped and collection stops at the closing rule; without one the
                // method returns with TablespaceIO emptied.
                mc = Regex.Matches(lines[pos + 5], @"(?<=[~\s]*)[-]+", RegexOptions.IgnoreCase);

                if (lines.Length > pos + 5)
                {
                    for (int n = pos + 6; n < lines.Length; n++)
                    {
                        if (Regex.IsMatch(lines[n], @"\s+[-\0]+\s*(\r|\n|\z)",
                            RegexOptions.IgnoreCase))
                        {
                            sePos = n - 1;
                            break;
                        }
                        if (!Regex.IsMatch(lines[n], @"^\s+$"))
                        {
                            sb.AppendLine(lines[n]);
                        }
                    }
                }
            }
            else
            {
                mc = Regex.Matches(lines[pos + 4], @"(?<=[~\s]*)[-]+", RegexOptions.IgnoreCase);

                if (lines.Length > pos + 4)
                {
                    for (int n = pos + 5; n < lines.Length; n++)
                    {
                        if (Regex.IsMatch(lines[n], @"\s+[-\0]+\s*(\r|\n|\z)",
                            RegexOptions.IgnoreCase))
                        {
                            sePos = n - 1;
                            break;
                        }
                        if (!Regex.IsMatch(lines[n], @"^\s+$"))
                        {
                            sb.AppendLine(lines[n]);
                        }
                    }
                }
            }

            if (sePos == -1)
            {
                return;
            }

            MatchCollection tsMc;
            // The tablespace-name column comes from the first underline, at pos + 1 or, after a
            // blank line, at pos + 2; the value columns come from the later underline held in mc.
            if (Regex.IsMatch(lines[pos + 1], @"^\s+$"))
            {
                tsMc = Regex.Matches(lines[pos + 2], @"(?<=[~\s]*)[-]+",
                    RegexOptions.IgnoreCase);
            }
            else
            {
                tsMc = Regex.Matches(lines[pos + 1], @"(?<=[~\s]*)[-]+", RegexOptions.IgnoreCase);
            }

            string[] content = sb.ToString().Split(new[] { '\n' });

            // save to container all about tablespace information    
            RepTablespaceIO rep;

            // Each record spans two rows. A row whose name slice is non-blank gives the
            // tablespace, and the increment of i moves to the following row, which is read at mc
            // columns 2, 5 and 6 for AvRead, AvWrite and BufferWaits. Rows 'USERS' then a row of
            // figures give one entry keyed 'USERS', and a repeated tablespace keeps its first
            // entry.
            for (int i = 0; i < content.Length; i++)
            {
                string temp = string.Empty;
                if (tsMc.Count > 0)
                {
                    if (content[i].Length >= mc[0].Index)
                    {
                        temp = GetSubstring(content[i], tsMc[0].Index, tsMc[0].Length).Trim();
                    }
                }

                if (!string.IsNullOrEmpty(temp))
                {
                    i++;
                    rep = new RepTablespaceIO();
                    rep.Tablespace = temp;
                    if (mc.Count > 2)
                    {
                        if (content[i].Length >= mc[2].Index)
                        {
                            rep.AvRead = GetSubstring(content[i], mc[2].Index, mc[2].Length).Trim();
                        }
                    }
                    if (mc.Count > 5)
                    {
                        if (content[i].Length >= mc[5].Index)
                        {
                            rep.AvWrite = GetSubstring(content[i], mc[5].Index, mc[5].Length).Trim();
                        }
                    }
                    if (mc.Count > 6)
                    {
                        if (content[i].Length >= mc[6].Index)
                        {
                            rep.BufferWaits = GetSubstring(content[i], mc[6].Index, mc[6].Length).Trim();
                        }
                    }

                    if (!TablespaceIO.Contains(rep.Tablespace))
                    {
                        TablespaceIO.Add(rep.Tablespace, rep);
                    }
                }
            }
        }
        /// <summary>
        /// Get 'Wait Event Histogram' parameters
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="pos">Position of lines to be analyse, passed as <see cref="int"/></param>
        private void GetStatWaitEventHistogramParameter(string[] lines, int pos)
        {
            WaitEventHistogram.Clear();
            StringBuilder sb = new StringBuilder();

            int sePos = -1;
            int headPos = -1;
            if (lines.Length > pos)
            {
                // headPos is the first later line that begins with '-' and holds only dashes and
                // whitespace. Rows run from the line after it to just before the closing rule,
                // with blank ones skipped.
                for (int n = pos + 1; n < lines.Length; n++)
                {
                    if (Regex.IsMatch(lines[n], @"^-+[\s-]*(\r|\n|\z)",
                        RegexOptions.IgnoreCase))
                    {
                        headPos = n;
                        break;
                    }
                }
            }

            if (headPos == -1)
            {
                return;
            }

            if (lines.Length > headPos)
            {
                for (int n = headPos + 1; n < lines.Length; n++)
                {
                    if (Regex.IsMatch(lines[n], @"\s+[-\0]+\s*(\r|\n|\z)",
                        RegexOptions.IgnoreCase))
                    {
                        sePos = n - 1;
                        break;
                    }
                    if (lines[n].Trim() != "")
                    {
                        sb.AppendLine(lines[n]);
                    }
                }
            }

            if (sePos == -1)
            {
                return;
            }

            // The dash runs map in order to Name, Total and the eight buckets from Below1ms to
            // Over1s. Columns past the tenth are ignored, and fields for columns the underline
            // lacks are not assigned.
            MatchCollection mc = Regex.Matches(lines[headPos], @"(?<=[~\s]*)[-]+",
                RegexOptions.IgnoreCase);

            string[] content =
                sb.ToString().TrimEnd().Split(new[] { '\n' });

            // save to container all about whait events histogram information    
            RepWaitEventHistogram rep;

            for (int i = 0; i < content.Length; i++)
            {
                rep = new RepWaitEventHistogram();

                if (mc.Count > 0)
                {
                    if (content[i].Length >= mc[0].Index)
                    {
                        rep.Name = GetSubstring(content[i], mc[0].Index, mc[0].Length).Trim();
                    }
                }
                if (mc.Count > 1)
                {
                    if (content[i].Length >= mc[1].Index)
                    {
                        rep.Total = GetSubstring(content[i], mc[1].Index, mc[1].Length).Trim();
                    }
                }
                if (mc.Count > 2)
                {
                    if (content[i].Length >= mc[2].Index)
                    {
                        rep.Below1ms = GetSubstring(content[i], mc[2].Index, mc[2].Length).Trim();
                    }
                }
                if (mc.Count > 3)
                {
                    if (content[i].Length >= mc[3].Index)
                    {
                        rep.Below2ms = GetSubstring(content[i], mc[3].Index, mc[3].Length).Trim();
                    }
                }
                if (mc.Count > 4)
                {
                    if (content[i].Length >= mc[4].Index)
                    {
                        rep.Below4ms = GetSubstring(content[i], mc[4].Index, mc[4].Length).Trim();
                    }
                }
                if (mc.Count > 5)
                {
                    if (content[i].Length >= mc[5].Index)
                    {
                        rep.Below8ms = GetSubstring(content[i], mc[5].Index, mc[5].Length).Trim();
                    }
                }
                if (mc.Count > 6)
                {
                    if (content[i].Length >= mc[6].Index)
                    {
                        rep.Below16ms = GetSubstring(content[i], mc[6].Index, mc[6].Length).Trim();
                    }
                }
                if (mc.Count > 7)
                {
                    if (content[i].Length >= mc[7].Index)
                    {
                        rep.Below32ms = GetSubstring(content[i], mc[7].Index, mc[7].Length).Trim();
                    }
                }
                if (mc.Count > 8)
                {
                    if (content[i].Length >= mc[8].Index)
                    {
                        rep.UpTo1s = GetSubstring(content[i], mc[8].Index, mc[8].Length).Trim();
                    }
                }
                if (mc.Count > 9)
                {
                    if (content[i].Length >= mc[9].Index)
                    {
                        rep.Over1s = GetSubstring(content[i], mc[9].Index, mc[9].Length).Trim();
                    }
                }

                // There is no empty-name test here, so a row whose name slice is blank is stored
                // once under the empty key; later rows with a name already present are skipped.
                if (!WaitEventHistogram.Contains(rep.Name))
                {
                    WaitEventHistogram.Add(rep.Name, rep);
                }
            }
        }
        /// <summary>
        /// Get top 5 parameters
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="pos">Array address, passed as <see cref="int"/></param>
        private void GetStatTimedEventsParameter(string[] lines, int pos)
        {
            TimedEvents.Clear();
            StringBuilder sb = new StringBuilder();

            int sePos = -1;
            int headPos = -1;
            if (lines.Length > pos)
            {
                for (int n = pos + 1; n < lines.Length; n++)
                {
                    // The header search matches the histogram's, except that '|' is also allowed
                    // in the underline. Rows end at the closing rule or at a line starting with a
                    // form feed, so the table stops at a page break.
                    if (Regex.IsMatch(lines[n], @"^-+[\s|-]*(\r|\n|\z)",
                        RegexOptions.IgnoreCase))
                    {
                        headPos = n;
                        break;
                    }
                }
            }

            if (headPos == -1)
            {
                return;
            }

            if (lines.Length > headPos)
            {
                for (int n = headPos + 1; n < lines.Length; n++)
                {
                    if (Regex.IsMatch(lines[n], @"\s+[-\0]+\s*(\r|\n|\z)",
                        RegexOptions.IgnoreCase) || lines[n].StartsWith('\u000C'.ToString()))
                    {
                        sePos = n - 1;
                        break;
                    }
                    if (lines[n].Trim() != "")
                    {
                        sb.AppendLine(lines[n]);
                    }
                }
            }

            if (sePos == -1)
            {
                return;
            }

            MatchCollection mc = Regex.Matches(lines[headPos], @"(?<=[~\s]*)[-]+",
                RegexOptions.IgnoreCase);

            string[] content =
                sb.ToString().TrimEnd().Split(new[] { '\n' });

            // save to container all about timed events information    
            RepTimedEvent rep;

            for (int i = 0; i < content.Length; i++)
            {
                rep = new RepTimedEvent();

                if (mc.Count > 0)
                {
                    if (content[i].Length >= mc[0].Index)
                    {
                        rep.Name = GetSubstring(content[i], mc[0].Index, mc[0].Length).Trim();
                    }
                }
                if (mc.Count > 1)
                {
                    if (content[i].Length >= mc[1].Index)
                    {
                        rep.Waits = GetSubstring(content[i], mc[1].Index, mc[1].Length).Trim();
                    }
                }
                if (mc.Count > 2)
                {
                    if (content[i].Length >= mc[2].Index)
                    {
                        rep.Time = GetSubstring(content[i], mc[2].Index, mc[2].Length).Trim();
                    }
                }
                // With exactly four columns the fourth is the total call time; with five or more,
                // the fourth is the average wait and the fifth the total call time.
                if (mc.Count == 4) // different columns in 9.2 and 10 statspack
                {
                    if (content[i].Length >= mc[3].Index)
                    {
                        rep.TotalCallTime = GetSubstring(content[i], mc[3].Index, mc[3].Length).Trim();
                    }
                }
                else
                {
                    if (mc.Count > 3)
                    {
                        if (content[i].Length >= mc[3].Index)
                        {
                            rep.AvgWait = GetSubstring(content[i], mc[3].Index, mc[3].Length).Trim();
                        }
                    }
                    if (mc.Count > 4)
                    {
                        if (content[i].Length >= mc[4].Index)
                        {
                            rep.TotalCallTime = GetSubstring(content[i], mc[4].Index, mc[4].Length).Trim();
                        }
                    }
                }

                // Entries are keyed by event name. Empty names are dropped and the first row of a
                // repeated event wins, so TimedEvents holds at most one row per event.
                if (!string.IsNullOrEmpty(rep.Name) && !TimedEvents.Contains(rep.Name))
                {
                    TimedEvents.Add(rep.Name, rep);
                }
            }
        }
        /// <summary>
        /// Get value for top SQL by CPU statistic
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="pos">Array address, passed as <see cref="int"/></param>
        /// <param name="reportType">Report type, passed as <see cref="ReportTypeInd"/></param>
        private void GetStatSQLByCPUParameter(string[] lines, int pos, ReportTypeInd reportType)
        {
            TopSqlbyCpu.Clear();
            StringBuilder sb = new StringBuilder();

            int sePos = -1;
            int headPos = -1;
            if (lines.Length > pos)
            {
                for (int n = pos + 1; n < lines.Length; n++)
                {
                    if (Regex.IsMatch(lines[n], @"^-+[\s|-]*(\r|\n|\z)",
                        RegexOptions.IgnoreCase))
                    {
                        headPos = n;
                        break;
                    }
                }
            }

            if (headPos == -1)
            {
                return;
            }

            if (lines.Length > pos)
            {
                // Blank rows are kept here, because they separate SQL records; collection stops at
                // the first closing rule after the header underline.
                for (int n = headPos + 1; n < lines.Length; n++)
                {
                    if (Regex.IsMatch(lines[n], @"\s+[-\0]+\s*(\r|\n|\z)",
                        RegexOptions.IgnoreCase))
                    {
                        sePos = n;
                        break;
                    }
                    sb.AppendLine(lines[n]);
                }
            }

            if (sePos == -1)
            {
                return;
            }

            MatchCollection mc = Regex.Matches(lines[headPos], @"(?<=[~\s]*)[-]+",
                RegexOptions.IgnoreCase);

            string[] content =
                sb.ToString().Split(new[] { '\n' });

            RepSQLByCPU rep;

            // create subArrays
            List<string> sArray = new List<string>();
            StringBuilder sbSubArray = new StringBuilder();
            bool pageCheck = false;
            // Rows are grouped into records: a blank row closes the current record, and a
            // form-feed row starts a page break whose rows are ignored until the next underline,
            // the repeated page header, resumes collection. The blank element Split leaves after
            // the final newline closes the last record. Consecutive blank rows add empty records,
            // which get no text and are dropped below.
            for (int i = 0; i < content.Length; i++)
            {
                if (content[i].StartsWith('\u000C'.ToString()))
                {
                    pageCheck = true;
                }
                else if (Regex.IsMatch(content[i], @"^-+[\s|-]*(\r|\n|\z)",
                                        RegexOptions.IgnoreCase))
                {
                    pageCheck = false;
                }
                else if (!pageCheck)
                {
                    if (content[i].Trim() != "")
                    {
                        sbSubArray.AppendLine(content[i]);
                    }
                    else
                    {
                        sArray.Add(sbSubArray.ToString());
                        sbSubArray = new StringBuilder();
                    }
                }
            }

            foreach (string item in sArray)
            {
                string[] contentSubArray = item.TrimEnd().Split(new[] { '\n' });

                // save to container all about sql information    
                rep = new RepSQLByCPU();

                for (int i = 0; i < contentSubArray.Length; i++)
                {
                    // The first row of a record carries the figures. Statspack order is CPUTime,
                    // Executions, CPUPerExec, Total, ElapsedTime; the other order is CPUTime,
                    // ElapsedTime, Executions, CPUPerExec, Total. Columns 5 and 6 are BufferGets
                    // and OldHash in both.
                    if (i == 0)
                    {
                        if (mc.Count > 0)
                        {
                            if (contentSubArray[i].Length >= mc[0].Index)
                            {
                                rep.CPUTime = GetSubstring(contentSubArray[i], mc[0].Index, mc[0].Length).Trim();
                            }
                        }
                        if (mc.Count > 1)
                        {
                            if (contentSubArray[i].Length >= mc[1].Index)
                            {
                                if (reportType == ReportTypeInd.Statspack)
                                {
                                    rep.Executions = GetSubstring(contentSubArray[i], mc[1].Index, mc[1].Length).Trim();
                                }
                                else
                                {
                                    rep.ElapsedTime = GetSubstring(contentSubArray[i], mc[1].Index, mc[1].Length).Trim();
                                }
                            }
                        }
                        if (mc.Count > 2)
                        {
                            if (contentSubArray[i].Length >= mc[2].Index)
                            {
                                if (reportType == ReportTypeInd.Statspack)
                                {
                                    rep.CPUPerExec = GetSubstring(contentSubArray[i], mc[2].Index, mc[2].Length).Trim();
                                }
                                else
                                {
                                    rep.Executions = GetSubstring(contentSubArray[i], mc[2].Index, mc[2].Length).Trim();
                                }
                            }
                        }
                        if (mc.Count > 3)
                        {
                            if (contentSubArray[i].Length >= mc[3].Index)
                            {
                                if (reportType == ReportTypeInd.Statspack)
                                {
                                    rep.Total = GetSubstring(contentSubArray[i], mc[3].Index, mc[3].Length).Trim();
                                }
                                else
                                {
                                    rep.CPUPerExec = GetSubstring(contentSubArray[i], mc[3].Index, mc[3].Length).Trim();
                                }
                            }
                        }
                        if (mc.Count > 4)
                        {
                            if (contentSubArray[i].Length >= mc[4].Index)
                            {
                                if (reportType == ReportTypeInd.Statspack)
                                {
                                    rep.ElapsedTime = GetSubstring(contentSubArray[i], mc[4].Index, mc[4].Length).Trim();
                                }
                                else
                                {
                                    rep.Total = GetSubstring(contentSubArray[i], mc[4].Index, mc[4].Length).Trim();
                                }
                            }
                        }
                        if (mc.Count > 5)
                        {
                            if (contentSubArray[i].Length >= mc[5].Index)
                            {
                                rep.BufferGets = GetSubstring(contentSubArray[i], mc[5].Index, mc[5].Length).Trim();
                            }
                        }
                        if (mc.Count > 6)
                        {
                            if (contentSubArray[i].Length >= mc[6].Index)
                            {
                                rep.OldHash = GetSubstring(contentSubArray[i], mc[6].Index, mc[6].Length).Trim();
                            }
                        }
                    }
                    else if (contentSubArray[i].StartsWith("Module:"))
                    {
                        // Later rows form the text. A 'Module:' row is kept with a space and a
                        // line break after it, and other rows are appended with trailing spaces
                        // removed and no separator, so 'select a,' and 'b from t' become 'select
                        // a,b from t'.
                        rep.Text = rep.Text + contentSubArray[i].TrimEnd() + " " + Environment.NewLine;
                    }
                    else
                    {
                        rep.Text = rep.Text + contentSubArray[i].TrimEnd();
                    }

                }

                // The assembled text is the key: records without text are dropped, and identical
                // text keeps its first record, so two records with the same text but different
                // figures are stored once.
                if (!string.IsNullOrEmpty(rep.Text) && !TopSqlbyCpu.Contains(rep.Text))
                {
                    TopSqlbyCpu.Add(rep.Text, rep);
                }
            }
        }
        /// <summary>
        /// Get substring from input string
        /// </summary>
        /// <param name="input">Initial string, passed as <see cref="string"/></param>
        /// <param name="index">Start position, passed as <see cref="int"/></param>
        /// <param name="length">Length, passed as <see cref="int"/></param>
        /// <returns>String value with extracted parameters</returns>
        private string GetSubstring(string input, int index, int length)
        {
            // Clamps the slice to the input. A start beyond the end gives an empty string, a start
            // exactly at the end gives an empty string through Substring, and a slice running past
            // the end is cut short. For 'abcdef', (4, 5) gives 'ef' and (7, 2) gives ''. A
            // negative index makes Substring throw.
            if (index > input.Length)
            {
                return string.Empty;
            }
            else
            {
                if ((index + length) > input.Length)
                {
                    return input.Substring(index);
                }
                else
                {
                    return input.Substring(index, length);
                }
            }
        }
        /// <summary>
        /// Get lines section
        /// </summary>
        /// <param name="lines">Report text, passed as <see cref="string[]"/></param>
        /// <param name="pos">Position of lines to be analyse, passed as <see cref="int"/></param>
        /// <param name="sb">Container of data, passed as <see cref="StringBuilder"/></param>
        /// <returns>Parsed lines as <see cref="int[]"/></returns>
        private int[] GetInitLines(string[] lines, int pos, StringBuilder sb)
        {
            // Returns three line indexes, each -1 until found: the first whitespace-only line
            // after pos, the first underline after pos, and the row before the closing rule. The
            // first two searches both start at pos + 1, so the blank line can lie after the
            // underline, in which case GetMatchColumns yields empty captions.
            int[] retVal = new int[3] { -1, -1, -1 };

            // find index of first Whitespace line
            if (lines.Length > pos)
            {
                for (int n = pos + 1; n < lines.Length; n++)
                {
                    // Whitespace-only here includes an empty line, since [\s]* may match nothing
                    // before the line end.
                    if (Regex.IsMatch(lines[n], @"^[\s]*(\r|\n|\z)",
                        RegexOptions.IgnoreCase))
                    {
                        retVal[0] = n;
                        break;
                    }
                }
            }

            if (retVal[0] == -1)
            {
                return retVal;
            }

            // find index of first line of length line
            if (lines.Length > pos)
            {
                for (int n = pos + 1; n < lines.Length; n++)
                {
                    if (Regex.IsMatch(lines[n], @"^-+[\s|-]*(\r|\n|\z)",
                        RegexOptions.IgnoreCase))
                    {
                        retVal[1] = n;
                        break;
                    }
                }
            }

            if (retVal[1] == -1)
            {
                return retVal;
            }

            // find index of last line
            if (lines.Length > retVal[1])
            {
                // The scan starts after the underline, because an underline with two or more runs
                // ends in whitespace plus dashes and would match the closing-rule pattern.
                // Non-blank rows go into the caller's sb as they are passed, so sb holds rows even
                // when no closing rule is found and the last index stays -1.
                for (int n = retVal[1] + 1; n < lines.Length; n++)
                {
                    if (Regex.IsMatch(lines[n], @"\s+[-\0]+\s*(\r|\n|\z)",
                        RegexOptions.IgnoreCase))
                    {
                        retVal[2] = n - 1;
                        break;
                    }
                    if (lines[n].Trim() != "")
                    {
                        sb.AppendLine(lines[n]);
                    }
                }
            }

            return retVal;
        }
    }
}
