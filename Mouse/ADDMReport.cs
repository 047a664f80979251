/*
 * Parses a text ADDM report into a fixed set of server-information values and, per finding, a
 * title, a recommendation count and the full finding text. LoadFromFile resets everything with
 * Clear, then hands the whole file text to ParseReport. ParseReport normalizes the lines, finds
 * where the header ends (the first finding line or findings heading), and passes the lines before
 * it to ParseServerInfo and the rest to ParseFindings. ParseServerInfo first tries the sentence
 * patterns of the newer layout over the joined header, then falls back to "Name: value" fields.
 * ParseFindings cuts the text into finding blocks and hands each to AddFinding, which keeps the
 * three finding collections in step. Any exception during parsing is logged, and whatever was
 * filled before it is kept.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Mouse
{
    // ADDM text report (addmrpt.sql): 11g+ layout "ADDM Report for Task" and
    // 10g layout "DETAILED ADDM REPORT FOR TASK".
    public class ADDMReport
    {
        #region Constants
        /// <summary>
        /// Placeholder that Clear puts under every ServerInfo key; SetServerInfo replaces it only
        /// with a non-empty value, so a key the report never states keeps this text.
        /// </summary>
        private const string NoValue = "<NO VALUE>";
        /// <summary>
        /// Keys of mServerInfo; Clear adds them in the order listed there, and the Parse code
        /// refers to them only through these constants.
        /// </summary>
        private const string DatabaseName = "Database Name";
        private const string DatabaseID = "DB ID";
        private const string Instance = "Instance";
        private const string HostName = "Host Name";
        private const string DatabaseVersion = "Database Version";
        private const string SnapshotRange = "Snapshot Range";
        private const string PeriodStart = "Period Start";
        private const string PeriodEnd = "Period End";
        private const string DatabaseTime = "Database Time";
        private const string AverageActiveSessions = "Average Active Sessions";
        #endregion

        #region Fields
        /// <summary>
        /// Stays Unknown unless the text contains "ADDM Report for Task" (any case, any whitespace
        /// between the words); it is set before parsing, so a report that fails to parse still
        /// reports ADDM.
        /// </summary>
        private ReportTypeInd mReportType;
        private Dictionary<string, string> mServerInfo;
        /// <summary>
        /// mFindingSummary and mFindingRecommend are appended together in AddFinding, so index n of
        /// each belongs to the same finding; mFindingInfo holds the same findings keyed by title.
        /// </summary>
        private List<string> mFindingSummary;
        private List<string> mFindingRecommend;
        private Dictionary<string, StringBuilder> mFindingInfo;
        #endregion

        /// <summary>
        /// The collections are created here because Clear only empties and refills them and would
        /// fail on null fields.
        /// </summary>
        public ADDMReport()
        {
            mServerInfo = new Dictionary<string, string>();
            mFindingSummary = new List<string>();
            mFindingRecommend = new List<string>();
            mFindingInfo = new Dictionary<string, StringBuilder>();
            // Leaves the object in the state of an empty report: type Unknown, ten ServerInfo keys
            // holding NoValue, no findings.
            Clear();
        }

        #region Properties
        public ReportTypeInd ReportType
        {
            get { return mReportType; }
        }

        // Always the same keys, in display order; "<NO VALUE>" when the report does not state it.
        public Dictionary<string, string> ServerInfo
        {
            get { return mServerInfo; }
        }

        // Per finding, in report order: the description (11g finding name, 10g first paragraph).
        public List<string> FindingSummary
        {
            get { return mFindingSummary; }
        }

        // Per finding: the number of recommendations (the 11g summary table's "Recommendations" column,
        // else the "Recommendation n:" blocks of the finding).
        public List<string> FindingRecommend
        {
            get { return mFindingRecommend; }
        }

        // Finding title -> full finding text (impact, description, recommendations, symptoms).
        public Dictionary<string, StringBuilder> FindingInfo
        {
            get { return mFindingInfo; }
        }
        #endregion

        #region Load
        /// <summary>
        /// Resets first, so a missing file, or one that is not an ADDM report, leaves an empty
        /// Unknown report rather than the results of the previous load.
        /// </summary>
        public void LoadFromFile(string path)
        {
            Clear();
            if (File.Exists(path))
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    ParseReport(sr.ReadToEnd());
                }
            }
        }

        /// <summary>
        /// Also called by the constructor; the key array below is what makes ServerInfo always
        /// carry the same ten keys.
        /// </summary>
        private void Clear()
        {
            mReportType = ReportTypeInd.Unknown;
            mServerInfo.Clear();
            foreach (string key in new string[] { DatabaseName, DatabaseID, Instance, HostName, DatabaseVersion,
                SnapshotRange, PeriodStart, PeriodEnd, DatabaseTime, AverageActiveSessions })
            {
                mServerInfo.Add(key, NoValue);
            }
            mFindingSummary.Clear();
            mFindingRecommend.Clear();
            mFindingInfo.Clear();
        }
        #endregion

        #region Parse
        /// <summary>
        /// Works on the whole file text; nothing is parsed unless the ADDM heading test passes.
        /// </summary>
        private void ParseReport(string info)
        {
            // NUL and form-feed characters become spaces, so page breaks in the report read as
            // whitespace for the patterns below.
            info = info.Replace('\0', ' ').Replace('\f', ' ');
            // The uppercase heading "DETAILED ADDM REPORT FOR TASK" also contains "ADDM REPORT FOR
            // TASK", so this one case-insensitive test accepts both layouts.
            if (!Regex.IsMatch(info, @"ADDM\s+Report\s+for\s+Task", RegexOptions.IgnoreCase))
            {
                return;
            }
            mReportType = ReportTypeInd.ADDM;

            // The text is split on '\n' only; the TrimEnd below removes the '\r' of CRLF files and
            // trailing spaces, which the '$'-anchored patterns in the other methods rely on.
            string[] lines = info.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = lines[i].TrimEnd();
            }

            // the header (server information) ends where the findings begin
            int headerEnd = lines.Length;
            // If neither a finding line nor a findings heading occurs, headerEnd stays at
            // lines.Length: the whole text is treated as header, and ParseFindings sees no lines.
            for (int i = 0; i < lines.Length; i++)
            {
                if (IsFindingLine(lines[i]) || Regex.IsMatch(lines[i],
                    @"^\s*(Summary\s+of\s+Findings|Findings\s+and\s+Recommendations)\s*$", RegexOptions.IgnoreCase))
                {
                    headerEnd = i;
                    break;
                }
            }

            // Server info is parsed first, so an exception there also skips the findings.
            try
            {
                ParseServerInfo(lines, headerEnd);
                ParseFindings(lines, headerEnd);
            }
            catch (Exception oEx)
            {
                PLHelper.HandleException(this, oEx, ExceptionInd.Log);
            }
        }

        /// <summary>
        /// Only lines [0, count) are read, i.e. the header before the findings.
        /// </summary>
        private void ParseServerInfo(string[] lines, int count)
        {
            // 10g: "            Host Name: myhost"; 11g: sentences, possibly wrapped over several lines
            Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            StringBuilder sb = new StringBuilder();
            string start = "";
            string end = "";

            for (int i = 0; i < count; i++)
            {
                // Lazily takes the name up to the first colon followed by whitespace, so "Analysis
                // Period: 06-DEC-2006 from 12:00:18 to 13:00:03" gives the name "Analysis Period"
                // (the colons inside the times are not followed by a space); only the first
                // occurrence of a name is kept, and names compare ignoring case.
                Match m = Regex.Match(lines[i], @"^\s*(?<name>[A-Za-z][\w/ ]*?):\s+(?<value>\S.*)$");
                if (m.Success && !fields.ContainsKey(m.Groups["name"].Value))
                {
                    fields.Add(m.Groups["name"].Value, m.Groups["value"].Value.Trim());
                }
                // Picks "Time period starts at X." sentences that fit on one line, and drops the
                // final period of X; a later "Analysis Period" field overrides these values.
                m = Regex.Match(lines[i], @"^\s*Time\s+period\s+(?<edge>starts|ends)\s+at\s+(?<value>.+?)\.?$",
                    RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    if (m.Groups["edge"].Value.ToLower() == "starts")
                    {
                        start = m.Groups["value"].Value;
                    }
                    else
                    {
                        end = m.Groups["value"].Value;
                    }
                }
                // Every trimmed line is joined with single spaces, so a sentence wrapped over
                // lines becomes one run of text for the FindValue patterns.
                sb.Append(lines[i].Trim()).Append(' ');
            }
            string text = Regex.Replace(sb.ToString(), @"\s+", " ").Trim();

            // 10g "Analysis Period: 06-DEC-2006 from 12:00:18 to 13:00:03"
            string period = GetField(fields, "Analysis Period");
            // A date followed by "from ... to ...": the date is prefixed to each time unless the
            // time already holds a space. Example: "06-DEC-2006 from 12:00:18 to 13:00:03" gives
            // start "06-DEC-2006 12:00:18" and end "06-DEC-2006 13:00:03".
            Match p = Regex.Match(period, @"^(?<date>\S+)\s+from\s+(?<start>.+?)\s+to\s+(?<end>.+)$", RegexOptions.IgnoreCase);
            if (p.Success)
            {
                string date = p.Groups["date"].Value;
                start = p.Groups["start"].Value.Contains(" ") ? p.Groups["start"].Value : date + " " + p.Groups["start"].Value;
                end = p.Groups["end"].Value.Contains(" ") ? p.Groups["end"].Value : date + " " + p.Groups["end"].Value;
            }
            else
            {
                // Fallback for "A to B" or "from A to B"; when the field is absent the period is
                // "", neither pattern matches, and the values from the "Time period" sentences
                // stay.
                p = Regex.Match(period, @"^(from\s+)?(?<start>.+?)\s+to\s+(?<end>.+)$", RegexOptions.IgnoreCase);
                if (p.Success)
                {
                    start = p.Groups["start"].Value;
                    end = p.Groups["end"].Value;
                }
            }

            // Each SetServerInfo call takes the sentence match first and the field value only when
            // that is empty; GetFieldPart splits "Database/Instance Names" at '/', so "ORCL/orcl1"
            // gives ORCL here and orcl1 for Instance.
            SetServerInfo(DatabaseName, FindValue(text, @"Database '(?<v>[^']+)'"),
                GetFieldPart(fields, "Database/Instance Names", 0));
            SetServerInfo(DatabaseID, FindValue(text, @"DB ID (?<v>\d+)"),
                GetFieldPart(fields, "Database ID/Instance", 0));
            SetServerInfo(Instance, FindValue(text, @"analysis of (the )?instance (?<v>[^\s,]+)"),
                GetFieldPart(fields, "Database/Instance Names", 1));
            // The lazy host match with an optional dot before a space or the end drops only a
            // sentence-ending period: "hosted at db1.example.com." gives "db1.example.com".
            SetServerInfo(HostName, FindValue(text, @"hosted at (?<v>\S+?)\.?(?= |$)"),
                GetField(fields, "Host Name"));
            SetServerInfo(DatabaseVersion, FindValue(text, @"Database version (?<v>\d+(\.\d+)*)"),
                GetField(fields, "Database Version"));
            // The field fallback strips a leading "from", so the field value "from 10 to 11" and
            // the sentence "snapshot range from 10 to 11" both give "10 to 11".
            SetServerInfo(SnapshotRange, FindValue(text, @"snapshot range from (?<v>\d+ to \d+)"),
                FindValue(GetField(fields, "Snapshot Range"), @"^(from\s+)?(?<v>.+)$"));
            SetServerInfo(PeriodStart, start);
            SetServerInfo(PeriodEnd, end);
            SetServerInfo(DatabaseTime, FindValue(text, @"Total database time was (?<v>[\d\.,]+ seconds)"),
                GetField(fields, "Database Time"));
            // The value must end in a digit, so "was 1.23." gives "1.23" without the period; the
            // fallback takes the leading number of the "Average Database Load" field.
            SetServerInfo(AverageActiveSessions, FindValue(text, @"average number of active sessions was (?<v>[\d\.,]*\d)"),
                FindValue(GetField(fields, "Average Database Load"), @"^(?<v>[\d\.,]*\d)"));
        }

        /// <summary>
        /// A small state machine: while sb is null, lines are scanned as rows of the summary table;
        /// a finding line opens a block that collects text until the next finding line or an end
        /// marker, and each closed block goes to AddFinding.
        /// </summary>
        private void ParseFindings(string[] lines, int pos)
        {
            // 11g "Summary of Findings" table: finding number -> "Recommendations" column
            Dictionary<string, string> summaryRecommend = new Dictionary<string, string>();
            // Current finding's number, title, text and recommendation count; all are reset at
            // each finding line.
            string number = null;
            string title = null;
            StringBuilder sb = null;
            int recommendations = 0;
            int lineNo = 0;

            for (int i = pos; i < lines.Length; i++)
            {
                if (IsFindingLine(lines[i]))
                {
                    if (sb != null)
                    {
                        AddFinding(title, sb.ToString(), GetRecommend(summaryRecommend, number, recommendations));
                    }
                    // IsFindingLine has already matched, so this pattern succeeds: "Finding 2:
                    // Hard Parse" gives number "2" and title "Hard Parse".
                    Match m = Regex.Match(lines[i], @"^\w+\s+(?<no>\d+):(?<title>.*)$");
                    number = m.Groups["no"].Value;
                    title = m.Groups["title"].Value.Trim();
                    sb = new StringBuilder();
                    recommendations = 0;
                    lineNo = 0;
                    continue;
                }
                if (sb == null)
                {
                    // A summary row starts with the finding number and ends with a '|', a number,
                    // whitespace and the recommendation count; a row "2 ... | 12.5 4" maps finding
                    // "2" to "4", and only the first row for a number is kept.
                    Match row = Regex.Match(lines[i], @"^(?<no>\d+)\s+.*\|\s*[\d\.]+\s+(?<rec>\d+)$");
                    if (row.Success && !summaryRecommend.ContainsKey(row.Groups["no"].Value))
                    {
                        summaryRecommend.Add(row.Groups["no"].Value, row.Groups["rec"].Value);
                    }
                    continue;
                }

                // end of the findings section
                if (lines[i].StartsWith("~~~~") ||
                    Regex.IsMatch(lines[i], @"^\s*Additional\s+Information\s*$", RegexOptions.IgnoreCase))
                {
                    AddFinding(title, sb.ToString(), GetRecommend(summaryRecommend, number, recommendations));
                    // With sb null, the final flush after the loop cannot add the same finding
                    // twice, and later lines are scanned as table rows again until another finding
                    // line appears.
                    sb = null;
                    continue;
                }

                // lineNo counts only lines inside the current block, so only its first two lines
                // can be dropped as a heading underline; dashed lines further down are kept.
                lineNo++;
                // underline of the finding heading (10g: first line, 11g: below the "Impact is" line)
                if (lineNo <= 2 && Regex.IsMatch(lines[i], @"^\s*-+$"))
                {
                    continue;
                }
                // The count of "Recommendation n:" lines is used only when the summary table has
                // no row for this finding.
                if (Regex.IsMatch(lines[i], @"^\s*Recommendation\s+\d+:", RegexOptions.IgnoreCase))
                {
                    recommendations++;
                }
                sb.AppendLine(lines[i]);
            }

            // Flushes the last finding when the text ends without an end marker.
            if (sb != null)
            {
                AddFinding(title, sb.ToString(), GetRecommend(summaryRecommend, number, recommendations));
            }
        }

        /// <summary>
        /// Called only while a block is open, so number has been set by a finding line and is never
        /// null here. Example: a table count of "3" wins over two counted "Recommendation" lines.
        /// </summary>
        private string GetRecommend(Dictionary<string, string> summaryRecommend, string number, int recommendations)
        {
            string value;
            return summaryRecommend.TryGetValue(number, out value) ? value : recommendations.ToString();
        }

        private void AddFinding(string title, string text, string recommendations)
        {
            // Drops the blank lines left at the start of the block and any trailing whitespace.
            text = text.TrimStart('\r', '\n').TrimEnd();

            // 10g: "FINDING 1: 65% impact (204 seconds)" - the description is the first paragraph
            if (Regex.IsMatch(title, @"^[\d\.]+%\s+impact", RegexOptions.IgnoreCase) || title.Length == 0)
            {
                string description = Regex.Replace(Regex.Split(text, @"\r?\n\s*\r?\n")[0], @"\s+", " ").Trim();
                // If the first paragraph is empty, the title stays as it was, which may be "".
                if (description.Length > 0)
                {
                    text = title.Length == 0 ? text : title + Environment.NewLine + text;
                    title = description;
                }
            }

            // A repeated title gets a key suffixed with the finding's 1-based position: a third
            // finding titled like the first is stored under "Title (3)", while FindingSummary
            // keeps the plain title.
            string key = title;
            if (mFindingInfo.ContainsKey(key))
            {
                key = title + " (" + (mFindingSummary.Count + 1).ToString() + ")";
            }
            mFindingSummary.Add(title);
            mFindingRecommend.Add(recommendations);
            mFindingInfo.Add(key, new StringBuilder(text));
        }
        #endregion

        #region Helpers
        /// <summary>
        /// The match is anchored at column 0, so an indented "Finding 1:" is not treated as a
        /// heading; any case is accepted.
        /// </summary>
        private bool IsFindingLine(string line)
        {
            return Regex.IsMatch(line, @"^Finding\s+\d+:", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// The first non-null, non-empty value is trimmed and stored; when all values are empty,
        /// the key keeps its previous value, usually NoValue.
        /// </summary>
        private void SetServerInfo(string key, params string[] values)
        {
            foreach (string value in values)
            {
                if (!string.IsNullOrEmpty(value))
                {
                    mServerInfo[key] = value.Trim();
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the "v" group, or "" when the pattern does not match; matching ignores case.
        /// </summary>
        private string FindValue(string text, string pattern)
        {
            return Regex.Match(text, pattern, RegexOptions.IgnoreCase).Groups["v"].Value;
        }

        /// <summary>
        /// Returns "" for an absent field, so the callers can pass the result on to SetServerInfo
        /// or FindValue without a null check.
        /// </summary>
        private string GetField(Dictionary<string, string> fields, string name)
        {
            string value;
            return fields.TryGetValue(name, out value) ? value : "";
        }

        /// <summary>
        /// Example: "ORCL/orcl1" gives "orcl1" for part 1; a missing field splits into one empty
        /// part, so any part requested gives "".
        /// </summary>
        private string GetFieldPart(Dictionary<string, string> fields, string name, int part)
        {
            string[] parts = GetField(fields, name).Split('/');
            return parts.Length > part ? parts[part].Trim() : "";
        }
        #endregion
    }
}
