using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Mouse;
using MouseCom;
using Xunit;

namespace Mouse.Tests
{
    // The report pairs are hand-written text reports under Data/ (Statspack 10g; AWR 10g source and 11g target,
    // both with the 11g layout of "SQL ordered by CPU Time"; ADDM 11g source and 10g target). The reports are built
    // and exported as FormMain.GenerateReport does.
    public class ReportTests : IDisposable
    {
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "rep-" + Guid.NewGuid().ToString("N"));

        public ReportTests()
        {
            Directory.CreateDirectory(mDir);
        }

        public void Dispose()
        {
            Directory.Delete(mDir, true);
        }

        /// <summary>
        /// CallerFilePath is filled in at compile time with this source file's path, so Data
        /// resolves beside the sources, not beside the build output.
        /// </summary>
        private static string Data(string name, [CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(here), "Data", name);
        }

        // The text of an HTML export: tags dropped, entities decoded, blanks collapsed.
        private static string HtmlText(string file)
        {
            // Tags become a space so the texts of adjacent cells stay apart. Entities are decoded
            // only after the tags are dropped, so an encoded "<NO VALUE>" survives as text.
            string text = Regex.Replace(File.ReadAllText(file), "<[^>]+>", " ");
            return Regex.Replace(WebUtility.HtmlDecode(text), @"\s+", " ");
        }

        private StatsReportSummary Summary(string source, string target, string workload)
        {
            StatsReportSummary summary = new StatsReportSummary();
            summary.SourceStatsFilePath = Data(source);
            summary.Source.LoadFromFile(Data(source));
            summary.TargetStatsFilePath = Data(target);
            summary.Target.LoadFromFile(Data(target));
            // GenerateReportLogsAMissingTargetReportAndWritesNothing uses the same file name.
            summary.OutputFile = Path.Combine(mDir, "report_UL5.HTML");
            summary.ProjectName = "Replay 42";
            summary.BmfVersion = "7.0";
            summary.PerformanceText = "The target system performed 12.5 % better than the source system.";
            summary.WorkloadText = workload;
            summary.OverallResult = "12.5";
            // The pairs are assembled only after both reports are loaded.
            summary.AssemblePairs();
            return summary;
        }

        private static void Contains(string text, params string[] values)
        {
            foreach (string value in values)
            {
                Assert.Contains(value, text);
            }
        }

        [Fact]
        public void StatspackPairRendersEverySectionOnce()
        {
            StatspackReport rep = new StatspackReport();
            rep.SummaryReport = Summary("statspack_source.lst", "statspack_target.lst", "Mix test at userload(s) of 1, 5, 10.");
            rep.ExportToHtml(rep.SummaryReport.OutputFile);
            string text = HtmlText(rep.SummaryReport.OutputFile);

            Contains(text, "Oracle Performance Report", "Project Name: Replay 42", "Benchmark Factory Version: 7.0",
                "Mix test at userload(s) of 1, 5, 10", "12.5%", "performed 12.5 % better",
                "Results Analysis Advice", "Source Wait Event: db file sequential read Single-block reads",
                "Target Wait Event: log file sync Sessions wait at COMMIT",
                "Server Information", "Hostname srchost tgthost", "# of CPUs 16 8", "Memory 4,096M 8,192M",
                "Begin Snap ID: 1 11", "Elapsed: 60.00 (mins) 60.02 (mins)",
                "Top 5 Wait Events", "db file sequential read 1,234 1,111", "log file sync 456 2,345",
                "Server Configuration", "processes 150 300",
                "Load Profile", "Redo size per second 1,234.56 2,345.67 per transaction 5,678.90 6,789.01",
                "Instance Efficiency Percentages", "Buffer Hit 99.95 98.76",
                "Tablespace IO", "Average Reads/ms USERS 3.1 2.4", "Buffer Waits USERS 7 3",
                "Top 10 Wait Event Histogram", "db file sequential read Source 10.0 20.0 30.0 15.0 10.0 5.0 6.0 4.0 Target 40.0 20.0 15.0 10.0 8.0 4.0 2.0 1.0",
                "Top 5 Timed Events", "CPU time 45.6 40.1",
                "Top 5 SQL (By CPU)", "select * from emp where empno = :1 9.8 Old Hash Value: 1234567890 8.7 Old Hash Value: 1234567890");
            // equal parameters are not listed; the target's longer name of a truncated source event is the same row
            Assert.DoesNotContain("compatible", text);
            Assert.DoesNotContain("row lock contention", text);
            // The truncated source event and the target's longer name make one row, so the
            // truncated text appears exactly once.
            Assert.Single(Regex.Matches(text, "enq: TX - row lock content"));

            // a second rendering (preview, then export) gives the same report
            rep.CreateDocument();
            string second = Path.Combine(mDir, "second.html");
            rep.ExportToHtml(second);
            Assert.Equal(text, HtmlText(second));
        }

        [Fact]
        public void AwrPairRendersEverySection()
        {
            StatspackReport rep = new StatspackReport();
            rep.SummaryReport = Summary("awr_source.lst", "awr_target.lst", "Oracle Workload Replay with 3 user scenarios.");
            rep.ExportToHtml(rep.SummaryReport.OutputFile);
            string text = HtmlText(rep.SummaryReport.OutputFile);

            Contains(text, "Oracle Workload Replay with 3 user scenarios.",
                "Source Wait Event: db file scattered read Multiblock reads",
                "Hostname awrsrc awrtgt", "# of CPUs <NO VALUE> 12", "Memory <NO VALUE> 15.58G",
                "Begin Snap ID: 100 200", "DB Time: 5.23 (mins) 4.10 (mins)",
                "buffer busy waits 321 210", "db file scattered read 9,876 8,765",
                "db_file_multiblock_read_count 16 128",
                "Logical reads per second 345.67 456.7",
                "Redo Nowait 99.92 99.82",
                "Average Reads/ms ORDERS_DATA 4.2 3.3", "Buffer Waits ORDERS_DATA 9 4",
                "db file scattered read Source 11.0 12.0 13.0 14.0 15.0 16.0 17.0 2.0 Target 21.0 22.0 23.0 24.0 5.0 3.0 1.5 0.5",
                "CPU time 79.8", "DB CPU 70.1", "db file scattered read 12.8 10.5",
                "select count(*) from orders 38.2 Old Hash Value: 5.1 36.6 Old Hash Value: 3.4");
            Assert.DoesNotContain("sga_target", text);
        }

        [Fact]
        public void AddmPairRendersWithLinksFromSummaryToFindings()
        {
            ADDMReportSummary summary = new ADDMReportSummary();
            summary.Source.LoadFromFile(Data("addm_source.txt"));
            summary.Target.LoadFromFile(Data("addm_target.txt"));
            summary.OutputFile = Path.Combine(mDir, "addm.HTML");
            summary.ProjectName = "Replay 42";
            summary.BmfVersion = "7.0";
            ADDMCompareReport rep = new ADDMCompareReport();
            rep.ADDMSummaryReport = summary;
            rep.ExportToHtml(summary.OutputFile);
            string html = File.ReadAllText(summary.OutputFile);
            string text = HtmlText(summary.OutputFile);

            Contains(text, "Oracle ADDM Comparison Report", "Project Name: Replay 42",
                "Host Name addmsrc addmtgt", "Database Version 11.2.0.1.0 10.2.0.4.0", "Snapshot Range 100 to 101 200 to 201",
                "Finding 1: Description Top SQL Statements The buffer cache was undersized",
                "Finding 2: Description Commits and Rollbacks",
                "Finding 1:Top SQL Statements Impact is .06 active sessions",
                "Run SQL Tuning Advisor on the SELECT statement", "\"db_cache_size\" to 512 M.");
            // The anchors are checked in the raw HTML because HtmlText drops them. Source and
            // target finding numbers are independent.
            Contains(html, "<a href = #SourceFindContent_1>Commits and Rollbacks</a>", "<a name = SourceFindContent_1>",
                "<a href = #TargetFindContent_0>", "<a name = TargetFindContent_0>");

            rep.CreateDocument();
            string second = Path.Combine(mDir, "second.html");
            rep.ExportToHtml(second);
            Assert.Equal(text, HtmlText(second));
        }

        // As Benchmark Factory calls it: ParseXMLReport logs the missing file and GenerateReport returns "" (its code
        // returns <EXCEPTION> XML only when building or exporting the report fails); any window shown is closed.
        [Theory]
        [InlineData("NO", "statspack_source.lst", "Target statistic file")]
        [InlineData("YES", "addm_source.txt", "Target ADDM file")]
        public void GenerateReportLogsAMissingTargetReportAndWritesNothing(string addm, string source, string message)
        {
            MouseCOM mouse = new MouseCOM();
            mouse.Init(string.Format("<Options><LocalUserAppDataPath>{0}</LocalUserAppDataPath><CommonAppDataPath>{0}</CommonAppDataPath></Options>", StandIn.Dir));
            string target = Path.Combine(mDir, "missing_UL5.LST"), output = Path.Combine(mDir, "report_UL5.HTML"), result = null;
            string xml = string.Format("<REPORT><IS_ADDM>{0}</IS_ADDM><SOURCE_REPORT>{1}</SOURCE_REPORT><TARGET_REPORT>{2}</TARGET_REPORT><OUTPUT_FILE>{3}</OUTPUT_FILE><WORKLOAD_TEXT>Replay</WORKLOAD_TEXT></REPORT>",
                addm, Data(source), target, output);
            // The handler accepts every form, so every visible window is closed and the call can
            // return.
            StandIn.WithWindows(() => result = mouse.GenerateReport(xml), form => true);
            Assert.Equal("", result);
            Assert.False(File.Exists(output));
            // The log file is UTF-16, so it is read with Encoding.Unicode.
            Assert.Contains(message + " '" + target + "' was not found", File.ReadAllText(PLHelper.LogFileName, System.Text.Encoding.Unicode));
        }
    }
}
