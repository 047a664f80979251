/*
 * Builds a printable comparison report from the source and target values held in SummaryReport, a
 * StatsReportSummary that must be set before the report is rendered. The report header's
 * BeforePrint fills the title labels, the overall result and its arrow icon, and the workload
 * text. For workloads whose text names a Mix or Scalability userload list, it adds a row of linked
 * userload labels and pushes the overall-result controls down. Each of the ten subreports in the
 * detail band has its own BeforePrint handler. Each handler turns one SummaryReport collection
 * into report items, assigns a new subreport instance with those items, hides it when empty, and
 * sets its heading. The analysis subreport also matches wait-event names against an advice XML
 * resource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;


namespace Mouse {
    [System.Runtime.InteropServices.ComVisible(false)]
    public class StatspackReport : DevExpress.XtraReports.UI.XtraReport {

        private IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrProjectName;
        private DevExpress.XtraReports.UI.XRLabel xrBMFVersion;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
        private XRSubreport xrSubWaitEventHist;
        private XRSubreport xrSubTablespaceIO;
        private XRSubreport xrSubInstanceEfficiency;
        private XRSubreport xrSubServerInfo;
        private XRSubreport xrSubLoadProfile;
        private XRSubreport xrSubServerConfig;
        private XRSubreport xrSubSQLByCPU;
        private XRSubreport xrSubTimedEvents;
        /// <summary>
        /// Holds designer placeholder text; the header handler clears it and only refills it when
        /// the workload text is not a Mix/Scalability userload description.
        /// </summary>
        private XRLabel xrWorkloadText;
        private XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private XRSubreport xrSubWaitEvents;
        private XRSubreport xrSubAnalisys;
        private XRLabel xrOverallText;
        private XRPictureBox xrPBResult;
        private XRLabel xrOverallPercent;
        /// <summary>
        /// Image index 0 is keyed as the down arrow and index 1 as the up arrow;
        /// ReportHeader_BeforePrint picks between them by the sign of the overall result.
        /// </summary>
        private ImageList ilReport;
        private XRLabel xrOverallPercentValue;
        /// <summary>
        /// Set after the first header pass so InitializeWorkloadText, which adds controls and
        /// shifts others, runs only once per report instance.
        /// </summary>
        private bool mWorkloadInitialized;

        public StatspackReport() {
            InitializeComponent();
        }

        /// <summary>
        /// Read by every BeforePrint handler without a null check, so it has to be assigned before
        /// preview or export starts.
        /// </summary>
        public StatsReportSummary SummaryReport { get; set; }

        /// <summary>
        /// Decides between plain workload text and a description label followed by one label per
        /// userload. The pattern is case-sensitive, and because '.' does not match '\n' here, "Mix"
        /// or "Scalability" must appear on the same line as "userload" to take the label path.
        /// </summary>
        private void InitializeWorkloadText() {
            string workloadText = SummaryReport.WorkloadText;
            string outputFile = SummaryReport.OutputFile;
            string outputPrefix = string.Empty;
            if (Regex.IsMatch(workloadText, @".*(Mix|Scalability).*userload.*")) {
                // Remove the \n\r symbols so the texts can show in two lines
                workloadText = workloadText.Replace('\r', ' ');
                // After this, the later ".*" patterns are no longer stopped by line breaks, so the
                // description and the userload list can be pulled from text that spans several
                // lines.
                workloadText = workloadText.Replace('\n', ' ');

                // Get the prefix of the output file
                outputPrefix = Regex.Match(outputFile, @".*(?=_UL)").Value;
 
                // Create a label and cutomized the parameters
                XRLabel myLabelDescription = new XRLabel();
                // The label is added to the header before its position and text are set; both
                // branches below place it on the row at y = 144.
                ReportHeader.Controls.Add(myLabelDescription);
                string workloadDescription = string.Empty;
                string userloads = string.Empty;

                // Cutomize the label properties by the differents produce type(Mix, Scalability)
                if (workloadText.Contains("Mix")) {

                    // Greedy match from the first "Mix" to the last "of". For "Mix of trans at
                    // userload(s) of 10, 20, 50." it yields "Mix of trans at userload(s) of".
                    workloadDescription = Regex.Match(workloadText, @"Mix.*of").Value;

                    // Takes everything after the first "of" that follows the literal
                    // "userload(s)". In the example above that is " 10, 20, 50."; without
                    // "userload(s)" the result is empty, and the split below then yields one empty
                    // entry.
                    userloads = Regex.Match(workloadText, @"(?<=userload\(s\).*of).*").Value;

                    // Both branches end the description at x = 502 (230 + 272 here, 10 + 492
                    // below), which is exactly where the first userload label starts.
                    myLabelDescription.LocationF = new PointF(230f, 144f);
                    myLabelDescription.SizeF = new SizeF(272f, 23f);
                } else {
                    // The leading and trailing spaces are part of the pattern, so "Scalability"
                    // must be surrounded by spaces or the description stays empty.
                    workloadDescription = Regex.Match(workloadText, @" Scalability .*of").Value;

                    userloads = Regex.Match(workloadText, @"(?<=userload\(s\).*of).*").Value;

                    myLabelDescription.LocationF = new PointF(10f, 144f);
                    myLabelDescription.SizeF = new SizeF(492f, 23f);
                }

                myLabelDescription.Name = "MyLabelDescription";
                myLabelDescription.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
                myLabelDescription.StylePriority.UseTextAlignment = false;
                myLabelDescription.Text = workloadDescription;
                myLabelDescription.TextAlignment = TextAlignment.TopCenter;

                // Split the userloads to an string array
                userloads = userloads.Trim();
                // The trimming order matters. " 10, 20, 50." first loses its outer whitespace,
                // then its trailing period, then its inner spaces, giving "10,20,50" and the array
                // ["10","20","50"].
                userloads = userloads.Trim(new char[] { ',', '.' });
                userloads = userloads.Replace(" ", "");
                string[] userloadArray = userloads.Split(new char[] { ',' });

                // Set a start location for XRLabel
                if (userloadArray.Length <= 7) {
                    // The first row holds at most 7 labels, each 31 wide, at x = 502 + 31·i on y =
                    // 144. The seventh (i = 6) sits at 688 and ends at 719.
                    for (int i = 0; i < userloadArray.Length; i++) {
                        float x = 502f;
                        float y = 144f;
                        x = x + 31 * i;
                        CreateLabelControl(x, y, i, userloadArray, outputPrefix);
                    }
                    // The 30-unit shift moves the overall-result controls, which start near y =
                    // 141, below the userload row that occupies y = 144 to 167.
                    MoveOtherControl(30f);
                } else {
                    // Only the first 7 entries go on the description row. CreateMoreLabelControl
                    // places entries from index 7 onward on extra rows.
                    for (int i = 0; i < 7; i++) {
                        float x = 502f;
                        float y = 144f;
                        x = x + 31 * i;
                        CreateLabelControl(x, y, i, userloadArray, outputPrefix);
                    }
                    MoveOtherControl(30f);
                    // This must run after the first 7 labels and the first 30-unit shift, because
                    // its own shift is added on top of that one.
                    CreateMoreLabelControl(userloadArray, outputPrefix);
                }
            } else {
                // Non-matching text is shown unchanged, including any line breaks.
                xrWorkloadText.Text = SummaryReport.WorkloadText;
            }
        }

        /// <summary>
        /// Lays out userload entries from index 7 onward in rows of 23 labels starting at y = 167.
        /// Before placing them, it shifts the overall-result controls down by 30 for each extra
        /// row.
        /// </summary>
        private void CreateMoreLabelControl(string[] userloads, string prefix) {
            // Calculate the rows 
            int rows = (userloads.Length - 7 - 1) / 23;
            // (n - 8) / 23 + 1 equals the number of extra rows. With 30 entries, 23 remain and
            // give (22 / 23) + 1 = 1 row; with 31 entries, 24 remain and give (23 / 23) + 1 = 2
            // rows.
            MoveOtherControl((rows + 1) * 30f);

            // Calculate the columns of a single row
            int columns = 0;
            // j counts the labels placed so far and sets the row; columns cycles 0..22 and sets
            // the x position.
            int j = 0;
            for (int i = 7; i < userloads.Length; i++) {
                float x = 10f;
                float y = 167f;
                // Wraps to a new row after 23 labels. For example, j = 22 gives x = 10 + 31·22 =
                // 692, and j = 23 returns to x = 10 on y = 167 + 23 = 190.
                if (columns == 23) { columns = 0; }
                x = x + 31 * columns;
                if (columns != 23) { columns++; }
                y = y + 23 * (j / 23);
                CreateLabelControl(x, y, i, userloads, prefix);
                j++;
            }
        }

        /// <summary>
        /// Creates one 31×23 header label for userload[index], with a trailing comma on every label
        /// except the last one in the whole array. The label becomes a hyperlink only when both
        /// stats file paths are set and files for this userload exist on both sides.
        /// </summary>
        private void CreateLabelControl(float x, float y, int index, string[] userload, string prefix) {
            XRLabel myLabel = new XRLabel();
            ReportHeader.Controls.Add(myLabel);
            myLabel.LocationF = new PointF(x, y);
            myLabel.Name = "MyLabel" + index;
            myLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            myLabel.SizeF = new SizeF(31f, 23f);
            myLabel.StylePriority.UseTextAlignment = true;
            myLabel.TextAlignment = TextAlignment.BottomCenter;
            if (index == userload.Length - 1) {
                myLabel.Text = userload[index];
            } else {
                myLabel.Text = userload[index] + ",";
            }
            if (!string.IsNullOrEmpty(SummaryReport.SourceStatsFilePath) && !string.IsNullOrEmpty(SummaryReport.TargetStatsFilePath)) {
                // Extracts the userload of the source file itself, the text between "_UL" and
                // ".LST" (case-insensitive). For example, "run_UL20.LST" gives "20".
                string sourceUserload = Regex.Match(SummaryReport.SourceStatsFilePath, @"(?<=.*_UL).*(?=\.LST)", RegexOptions.IgnoreCase).Value;
                // The greedy match keeps everything up to and including the last "_UL". The file
                // for another userload is then built by swapping the number: "run_UL20.LST" with
                // userload "50" becomes "run_UL50.LST".
                string sourcePrefix = Regex.Match(SummaryReport.SourceStatsFilePath, @".*_UL").Value;
                string targetPrefix = Regex.Match(SummaryReport.TargetStatsFilePath, @".*_UL").Value;
                string sourceStatsFile = string.Format("{0}{1}.LST", sourcePrefix, userload[index]);
                string targetStatsFile = string.Format("{0}{1}.LST", targetPrefix, userload[index]);
                if (File.Exists(sourceStatsFile) && File.Exists(targetStatsFile)) {
                    // The link reuses the output-file prefix (text before "_UL" in OutputFile), so
                    // the userload "50" links to prefix + "_UL50.HTML".
                    myLabel.NavigateUrl = prefix + "_UL" + userload[index] + ".HTML";
                    // The userload that matches the source file is drawn larger and without an
                    // underline. The other linked userloads are underlined.
                    if (sourceUserload == userload[index]) {
                        myLabel.Font = new Font("Times New Roman", 13f, FontStyle.Bold);
                    } else {
                        myLabel.Font = new Font("Times New Roman", 9.75f, FontStyle.Bold | FontStyle.Underline);
                    }
                }
            }
        }

        /// <summary>
        /// Shifts only the four overall-result controls, by the same amount each. Every call adds
        /// to the previous offset, which is why its callers run only once through
        /// mWorkloadInitialized.
        /// </summary>
        private void MoveOtherControl(float y) {
            xrOverallPercent.LocationF = new PointF(xrOverallPercent.LocationF.X, xrOverallPercent.LocationF.Y + y);
            xrPBResult.LocationF = new PointF(xrPBResult.LocationF.X, xrPBResult.LocationF.Y + y);
            xrOverallPercentValue.LocationF = new PointF(xrOverallPercentValue.LocationF.X, xrOverallPercentValue.LocationF.Y + y);
            xrOverallText.LocationF = new PointF(xrOverallText.LocationF.X, xrOverallText.LocationF.Y + y);
        }

        /// <summary>
        /// Runs on every rendering of the header. Project name, version, performance text and the
        /// overall result are reassigned each time, so changes to SummaryReport between renderings
        /// show up.
        /// </summary>
        private void ReportHeader_BeforePrint(object sender, PrintEventArgs e) {
            xrProjectName.Text = string.Format("Project Name: {0}", SummaryReport.ProjectName);
            xrBMFVersion.Text = string.Format("Benchmark Factory Version: {0}", SummaryReport.BmfVersion);
            // The userload labels are added to the header once; a second rendering (preview, then export) keeps them
            if (!mWorkloadInitialized) {
                // Clears the designer placeholder first. On the userload-label path nothing
                // refills it, so the generated labels take its place.
                xrWorkloadText.Text = "";
                InitializeWorkloadText();
                mWorkloadInitialized = true;
            }

            xrOverallText.Text = string.Format("{0}", SummaryReport.PerformanceText);
            // The result controls are shown only when OverallResult is non-empty and parses as a
            // decimal in the current culture.
            bool visible = !string.IsNullOrEmpty(SummaryReport.OverallResult);
            decimal overallPercent;
            bool parsed = Decimal.TryParse(SummaryReport.OverallResult, out overallPercent);
            visible = visible && parsed;
            xrPBResult.Visible = visible;
            xrOverallPercentValue.Visible = visible;
            xrOverallPercent.Visible = visible;
            // A zero result leaves the picture box image unchanged. A negative value selects image
            // 0 and a positive value selects image 1.
            if (visible && overallPercent != decimal.Zero) {
                if (overallPercent < decimal.Zero) {
                    xrPBResult.Image = ilReport.Images[0];
                } else {
                    xrPBResult.Image = ilReport.Images[1];
                }
            }
            // Only the magnitude is printed, since the arrow carries the direction. "-12.5" shows
            // the down arrow with "12.5%". When parsing fails, the value is 0 and the text "0%"
            // stays hidden.
            xrOverallPercentValue.Text = Math.Abs(overallPercent).ToString() + "%";
        }

        #region sub report fillers

        /// <summary>
        /// Combines ServerInformation and Snapshot entries into one table, in that order. Values
        /// that are not strings become null through the "as" cast.
        /// </summary>
        private void xrSubServerInfo_BeforePrint(object sender, PrintEventArgs e) {
            ArrayList reportItems = new ArrayList();
            foreach (string key in SummaryReport.ServerInformation.Keys) {
                string valSource = SummaryReport.ServerInformation[key].Source as string;
                string valTarget = SummaryReport.ServerInformation[key].Target as string;
                SimpleReportItem itm = new SimpleReportItem(key, valSource, valTarget);
                reportItems.Add(itm);
            }
            foreach (string key in SummaryReport.Snapshot.Keys) {
                string valSource = SummaryReport.Snapshot[key].Source as string;
                string valTarget = SummaryReport.Snapshot[key].Target as string;
                SimpleReportItem itm = new SimpleReportItem(key, valSource, valTarget);
                reportItems.Add(itm);
            }
            // Every pass assigns a new SubRepBase, so rows from a previous rendering are not
            // carried over. The heading is set on that new instance after its data is filled.
            xrSubServerInfo.ReportSource = new SubRepBase();
            xrSubServerInfo.ReportSource.DataSource = reportItems;
            xrSubServerInfo.ReportSource.FillDataSource();
            xrSubServerInfo.Visible = reportItems.Count > 0;

            SubRepBase subRep = xrSubServerInfo.ReportSource as SubRepBase;
            subRep.Header = "Server Information";
        }

        /// <summary>
        /// Lists only the settings whose source and target strings differ. Two nulls count as equal
        /// and are left out, while null against a value is kept.
        /// </summary>
        private void xrSubServerConfig_BeforePrint(object sender, PrintEventArgs e) {
            ArrayList reportItems = new ArrayList();
            foreach (string key in SummaryReport.ServerConfiguration.Keys) {
                string valSource = SummaryReport.ServerConfiguration[key].Source as string;
                string valTarget = SummaryReport.ServerConfiguration[key].Target as string;
                if (valSource != valTarget) {
                    SimpleReportItem itm = new SimpleReportItem(key, valSource, valTarget);
                    reportItems.Add(itm);
                }
            }
            xrSubServerConfig.ReportSource = new SubRepBase();
            xrSubServerConfig.ReportSource.DataSource = reportItems;
            xrSubServerConfig.ReportSource.FillDataSource();
            xrSubServerConfig.Visible = reportItems.Count > 0;
            SubRepBase subRep = xrSubServerConfig.ReportSource as SubRepBase;
            subRep.Header = "Server Configuration";
        }

        /// <summary>
        /// Splits keys of the form "Group(name)" into a group column and a row name. For example,
        /// "Per Second(Redo size)" gives group "Per Second" and name "Redo size".
        /// </summary>
        private void xrSubLoadProfile_BeforePrint(object sender, PrintEventArgs e) {
            ArrayList reportItems = new ArrayList();
            string prevGroup = "";
            foreach (string key in SummaryReport.LoadProfile.Keys) {
                string valSource = SummaryReport.LoadProfile[key].Source as string;
                string valTarget = SummaryReport.LoadProfile[key].Target as string;
                string group = "";
                string name = key;
                // The "\z" anchor allows at most one match, so this loop runs once or not at all.
                // Keys without a trailing parenthesis keep an empty group and the full key as
                // their name.
                foreach (Match m in Regex.Matches(key, @"(?<group>.+)\((?<name>.+)\)\z", RegexOptions.IgnoreCase)) {
                    group = m.Groups["group"].Value;
                    // The group is printed only on the first of consecutive keys that share it.
                    // Because prevGroup changes only for keys that match, a non-matching key
                    // between two rows of the same group does not restart the group.
                    if (group == prevGroup) { group = ""; }
                    prevGroup = m.Groups["group"].Value;
                    name = m.Groups["name"].Value;
                }
                GroupedReportItem itm = new GroupedReportItem(group, name, valSource, valTarget);
                reportItems.Add(itm);
            }
            xrSubLoadProfile.ReportSource = new SubRepPivot();
            xrSubLoadProfile.ReportSource.DataSource = reportItems;
            xrSubLoadProfile.ReportSource.FillDataSource();
            xrSubLoadProfile.Visible = reportItems.Count > 0;
            SubRepPivot subRep = xrSubLoadProfile.ReportSource as SubRepPivot;
            subRep.Header = "Load Profile";
        }

        /// <summary>
        /// Packs every InstanceEfficiency entry into a single ListReportItem. The subreport
        /// therefore has one row or none and is hidden when the collection is empty.
        /// </summary>
        private void xrSubInstanceEfficiency_BeforePrint(object sender, PrintEventArgs e) {
            ArrayList reportItems = new ArrayList();
            Dictionary<string, object> source = new Dictionary<string, object>();
            Dictionary<string, object> target = new Dictionary<string, object>();
            foreach (string name in SummaryReport.InstanceEfficiency.Keys) {
                source.Add(name, SummaryReport.InstanceEfficiency[name].Source);
                target.Add(name, SummaryReport.InstanceEfficiency[name].Target);
            }
            if (source.Count > 0) {
                ListReportItem itm = new ListReportItem("Instance Efficiency", source, target);
                reportItems.Add(itm);
            }
            xrSubInstanceEfficiency.ReportSource = new SubRepInstanceEfficiency();
            xrSubInstanceEfficiency.ReportSource.DataSource = reportItems;
            xrSubInstanceEfficiency.ReportSource.FillDataSource();
            xrSubInstanceEfficiency.Visible = reportItems.Count > 0;

            SubRepInstanceEfficiency subRep = xrSubInstanceEfficiency.ReportSource as SubRepInstanceEfficiency;
            subRep.Header = "Instance Efficiency Percentages";
        }

        /// <summary>
        /// Builds grouped rows from RepPairID keys, with the group column taken from key.Name and
        /// the row name from key.Group. The rows are ordered by the string key.Group + key.Name.
        /// </summary>
        private void xrSubTablespaceIO_BeforePrint(object sender, PrintEventArgs e) {
            SortedList reportItems = new SortedList();
            string prevName = "";
            foreach (RepPairID key in SummaryReport.TablespaceIO.Keys) {
                string valSource = SummaryReport.TablespaceIO[key].Source as string;
                string valTarget = SummaryReport.TablespaceIO[key].Target as string;
                string group = key.Name;
                string name = key.Group;
                // The sort id is built before the group is blanked, so blanking does not change
                // the ordering. SortedList.Add throws on a repeated id.
                string id = name + group;

                // Whether a group label is blanked depends on the enumeration order of
                // TablespaceIO.Keys, which can differ from the id order used for output.
                if (group == prevName) { group = ""; }
                prevName = key.Name;

                GroupedReportItem itm = new GroupedReportItem(group, name, valSource, valTarget);
                reportItems.Add(id, itm);
            }
            // Copies the sorted values into an ArrayList so the subreport receives them in
            // ascending id order.
            ArrayList reportData = new ArrayList();
            foreach (object key in reportItems.Keys) {
                reportData.Add(reportItems[key]);
            }
            xrSubTablespaceIO.ReportSource = new SubRepPivot();
            xrSubTablespaceIO.ReportSource.DataSource = reportData;
            xrSubTablespaceIO.ReportSource.FillDataSource();
            xrSubTablespaceIO.Visible = reportItems.Count > 0;
            SubRepPivot subRep = xrSubTablespaceIO.ReportSource as SubRepPivot;
            subRep.Header = "Tablespace IO";
        }

        /// <summary>
        /// Produces one chart item per wait event, each with eight fixed latency buckets. A missing
        /// side (null or non-List value) is marked as not displayed and charted as zeros.
        /// </summary>
        private void xrSubWaitEventHist_BeforePrint(object sender, PrintEventArgs e) {
            ArrayList reportItems = new ArrayList();
            foreach (string key in SummaryReport.WaitEventHistogram.Keys) {
                List<string> valSource = SummaryReport.WaitEventHistogram[key].Source as List<string>;
                List<string> valTarget = SummaryReport.WaitEventHistogram[key].Target as List<string>;
                string[] buckets = { "<1ms", "<2ms", "<4ms", "<8ms", "<16ms", "<32ms", "<=1s", ">1s" };
                double[] dblSource = { 0, 0, 0, 0, 0, 0, 0, 0 };
                double[] dblTarget = { 0, 0, 0, 0, 0, 0, 0, 0 };
                ChartItemExtended itm = new ChartItemExtended();
                itm.DisplaySource = valSource != null;
                itm.DisplayTarget = valTarget != null;
                itm.Name = key;
                itm.ChartData = new ArrayList();
                // A side that is present must have at least eight entries, because index i goes
                // from 0 to 7.
                for (int i = 0; i < 8; i++) {
                    if (valSource != null) {
                        dblSource[i] = GetDoubleFromString(valSource[i]);
                    }
                    if (valTarget != null) {
                        dblTarget[i] = GetDoubleFromString(valTarget[i]);
                    }
                    itm.ChartData.Add(new ChartReportItem(buckets[i], dblSource[i], dblTarget[i]));
                }
                reportItems.Add(itm);
            }
            xrSubWaitEventHist.ReportSource = new SubRepWaitEventHist();
            xrSubWaitEventHist.ReportSource.DataSource = reportItems;
            xrSubWaitEventHist.ReportSource.FillDataSource();
            xrSubWaitEventHist.Visible = reportItems.Count > 0;

            SubRepWaitEventHist subRep = xrSubWaitEventHist.ReportSource as SubRepWaitEventHist;
            subRep.Header = "Top 10 Wait Event Histogram";
        }

        /// <summary>
        /// Returns 0 for null, empty or unparsable text, using the current culture's number format.
        /// For example, "abc" gives 0 and "3.5" gives 3.5 where '.' is the decimal separator.
        /// </summary>
        private double GetDoubleFromString(string str) {
            double result = 0d;
            if (!string.IsNullOrEmpty(str)) {
                if (Double.TryParse(str, out result)) {
                    return result;
                }
            }
            return 0d;
        }

        /// <summary>
        /// Shows each event's TotalCallTime, or an empty cell for a missing side. A side that is
        /// present must be a RepTimedEvent, because the cast result is dereferenced without a
        /// check.
        /// </summary>
        private void xrSubTimedEvents_BeforePrint(object sender, PrintEventArgs e) {
            ArrayList reportItems = new ArrayList();
            foreach (string key in SummaryReport.TimedEvents.Keys) {
                string valSource = (SummaryReport.TimedEvents[key].Source == null) ? "" : (SummaryReport.TimedEvents[key].Source as RepTimedEvent).TotalCallTime;
                string valTarget = (SummaryReport.TimedEvents[key].Target == null) ? "" : (SummaryReport.TimedEvents[key].Target as RepTimedEvent).TotalCallTime;
                SimpleReportItem itm = new SimpleReportItem(key, valSource, valTarget);
                reportItems.Add(itm);
            }
            xrSubTimedEvents.ReportSource = new SubRepBase();
            xrSubTimedEvents.ReportSource.DataSource = reportItems;
            xrSubTimedEvents.ReportSource.FillDataSource();
            xrSubTimedEvents.Visible = reportItems.Count > 0;

            SubRepBase subRep = xrSubTimedEvents.ReportSource as SubRepBase;
            subRep.Header = "Top 5 Timed Events";
        }

        /// <summary>
        /// Each cell holds two lines: the Total value, then "Old Hash Value: " followed by OldHash.
        /// A missing side gives an empty cell, and a side that is present must be a RepSQLByCPU.
        /// </summary>
        private void xrSubSQLByCPU_BeforePrint(object sender, PrintEventArgs e) {
            ArrayList reportItems = new ArrayList();
            foreach (string key in SummaryReport.SQLByCPU.Keys) {
                string valSource = (SummaryReport.SQLByCPU[key].Source == null) ? "" : (SummaryReport.SQLByCPU[key].Source as RepSQLByCPU).Total + Environment.NewLine + "Old Hash Value: " + (SummaryReport.SQLByCPU[key].Source as RepSQLByCPU).OldHash;
                string valTarget = (SummaryReport.SQLByCPU[key].Target == null) ? "" : (SummaryReport.SQLByCPU[key].Target as RepSQLByCPU).Total + Environment.NewLine + "Old Hash Value: " + (SummaryReport.SQLByCPU[key].Target as RepSQLByCPU).OldHash;
                SimpleReportItem itm = new SimpleReportItem(key, valSource, valTarget);
                reportItems.Add(itm);
            }
            xrSubSQLByCPU.ReportSource = new SubRepBase();
            xrSubSQLByCPU.ReportSource.DataSource = reportItems;
            xrSubSQLByCPU.ReportSource.FillDataSource();
            xrSubSQLByCPU.Visible = reportItems.Count > 0;
            SubRepBase subRep = xrSubSQLByCPU.ReportSource as SubRepBase;
            subRep.Header = "Top 5 SQL (By CPU)";
        }

        /// <summary>
        /// Copies the WaitEvent entries as plain string pairs in the dictionary's enumeration
        /// order.
        /// </summary>
        private void xrSubWaitEvents_BeforePrint(object sender, PrintEventArgs e) {
            ArrayList reportItems = new ArrayList();
            foreach (string key in SummaryReport.WaitEvent.Keys) {
                string valSource = SummaryReport.WaitEvent[key].Source as string;
                string valTarget = SummaryReport.WaitEvent[key].Target as string;
                SimpleReportItem itm = new SimpleReportItem(key, valSource, valTarget);
                reportItems.Add(itm);
            }
            xrSubWaitEvents.ReportSource = new SubRepBase();
            xrSubWaitEvents.ReportSource.DataSource = reportItems;
            xrSubWaitEvents.ReportSource.FillDataSource();
            xrSubWaitEvents.Visible = reportItems.Count > 0;
            SubRepBase subRep = xrSubWaitEvents.ReportSource as SubRepBase;
            subRep.Header = "Top 5 Wait Events";
        }

        /// <summary>
        /// Adds at most one advice row per side. For the source and then the target, it takes the
        /// first wait event, in enumeration order, whose name has a non-empty advice, and then
        /// stops looking for that side.
        /// </summary>
        private void xrSubAnalisys_BeforePrint(object sender, PrintEventArgs e) {
            ArrayList reportItems = new ArrayList();
            string advSearchKey = "Elapsed:";
            string advSearchSubKey = "Snap Time";

            // The advice XML is read once per rendering and then passed as text to GetAdvice,
            // which parses it again for each wait event.
            string advisorsRule = ResourceHelper.GetFromResources("Mouse.Scripts.Advices.xml");

            if (SummaryReport.Source.Snapshot.Contains(advSearchKey)) {
                RepWaitEvent snap = SummaryReport.Source.Snapshot[advSearchKey] as RepWaitEvent;
                if (snap != null && snap.Columns.ContainsKey(advSearchSubKey)) {
                    string val = snap.Columns[advSearchSubKey];
                }
            }

            foreach (object key in SummaryReport.Source.WaitEvent.Keys) {
                RepWaitEvent waitEvent = SummaryReport.Source.WaitEvent[key] as RepWaitEvent;
                if (waitEvent != null) {
                    string advice = GetAdvice(advisorsRule, waitEvent.Name);
                    if (!string.IsNullOrEmpty(advice)) {

                        AnalisysReportItem itm = new AnalisysReportItem("Source", "Wait Event: " + waitEvent.Name, false, advice);

                        reportItems.Add(itm);
                        break;
                    }
                }
            }

            if (SummaryReport.Target.Snapshot.Contains(advSearchKey)) {
                RepWaitEvent snap = SummaryReport.Target.Snapshot[advSearchKey] as RepWaitEvent;
                if (snap != null && snap.Columns.ContainsKey(advSearchSubKey)) {
                    string val = snap.Columns[advSearchSubKey];
                }
            }

            foreach (object key in SummaryReport.Target.WaitEvent.Keys) {
                RepWaitEvent waitEvent = SummaryReport.Target.WaitEvent[key] as RepWaitEvent;
                if (waitEvent != null) {
                    string advice = GetAdvice(advisorsRule, waitEvent.Name);
                    if (!string.IsNullOrEmpty(advice)) {
                        AnalisysReportItem itm = new AnalisysReportItem("Target", "Wait Event: " + waitEvent.Name, false, advice);
                        reportItems.Add(itm);
                        break;
                    }
                }
            }

            xrSubAnalisys.ReportSource = new SubRepAnalisys();
            xrSubAnalisys.ReportSource.DataSource = reportItems;
            xrSubAnalisys.ReportSource.FillDataSource();
            xrSubAnalisys.Visible = reportItems.Count > 0;
            SubRepAnalisys subRep = xrSubAnalisys.ReportSource as SubRepAnalisys;
            subRep.Header = "Results Analysis Advice";
        }

        /// <summary>
        /// Returns the Tip text of the first /Advices/Advice node whose trimmed Name equals
        /// eventName exactly, with case-sensitive comparison. Nodes whose Name matches but have no
        /// Tip are skipped.
        /// </summary>
        private string GetAdvice(string advices, string eventName) {
            XmlDocument xmlDoc = new XmlDocument();
            try {
                xmlDoc.LoadXml(advices);
                XmlNodeList nodes = xmlDoc.SelectNodes(@"/Advices/Advice");
                if (nodes != null) {
                    foreach (XmlNode node in nodes) {
                        XmlNode tip = node.SelectSingleNode(@"Tip");
                        XmlNode name = node.SelectSingleNode(@"Name");
                        if (name != null && name.InnerText.Trim() == eventName) {
                            if (tip != null) {
                                return tip.InnerText;
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // Parse or query failures are logged and reported as "no advice" by returning
                // null, so the analysis subreport simply omits that side.
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Disposes the designer container, which also owns the image list, before the base report
        /// cleans up its bands and controls.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. It stacks the ten subreports in the detail band in rows about 55.6
        /// high, from Analysis at y = 0 down to SQL by CPU at y = 500.6, and wires each one's
        /// BeforePrint filler. It also loads the two arrow icons into ilReport from the resources.
        /// The header texts set here are placeholders that ReportHeader_BeforePrint overwrites.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatspackReport));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrSubAnalisys = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubWaitEvents = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubSQLByCPU = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubTimedEvents = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubWaitEventHist = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubTablespaceIO = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubInstanceEfficiency = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubServerInfo = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubLoadProfile = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubServerConfig = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrWorkloadText = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrProjectName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrBMFVersion = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrOverallPercentValue = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPBResult = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrOverallPercent = new DevExpress.XtraReports.UI.XRLabel();
            this.xrOverallText = new DevExpress.XtraReports.UI.XRLabel();
            this.ilReport = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrSubAnalisys,
            this.xrSubWaitEvents,
            this.xrSubSQLByCPU,
            this.xrSubTimedEvents,
            this.xrSubWaitEventHist,
            this.xrSubTablespaceIO,
            this.xrSubInstanceEfficiency,
            this.xrSubServerInfo,
            this.xrSubLoadProfile,
            this.xrSubServerConfig});
            this.Detail.HeightF = 556.25F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrSubAnalisys
            // 
            this.xrSubAnalisys.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrSubAnalisys.Name = "xrSubAnalisys";
            this.xrSubAnalisys.SizeF = new System.Drawing.SizeF(747.9998F, 55.62499F);
            this.xrSubAnalisys.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubAnalisys_BeforePrint);
            // 
            // xrSubWaitEvents
            // 
            this.xrSubWaitEvents.LocationFloat = new DevExpress.Utils.PointFloat(0F, 111.2501F);
            this.xrSubWaitEvents.Name = "xrSubWaitEvents";
            this.xrSubWaitEvents.SizeF = new System.Drawing.SizeF(747.9998F, 55.62499F);
            this.xrSubWaitEvents.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubWaitEvents_BeforePrint);
            // 
            // xrSubSQLByCPU
            // 
            this.xrSubSQLByCPU.LocationFloat = new DevExpress.Utils.PointFloat(0F, 500.625F);
            this.xrSubSQLByCPU.Name = "xrSubSQLByCPU";
            this.xrSubSQLByCPU.SizeF = new System.Drawing.SizeF(747.9999F, 55.625F);
            this.xrSubSQLByCPU.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubSQLByCPU_BeforePrint);
            // 
            // xrSubTimedEvents
            // 
            this.xrSubTimedEvents.LocationFloat = new DevExpress.Utils.PointFloat(0F, 445.0001F);
            this.xrSubTimedEvents.Name = "xrSubTimedEvents";
            this.xrSubTimedEvents.SizeF = new System.Drawing.SizeF(747.9999F, 55.62503F);
            this.xrSubTimedEvents.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubTimedEvents_BeforePrint);
            // 
            // xrSubWaitEventHist
            // 
            this.xrSubWaitEventHist.LocationFloat = new DevExpress.Utils.PointFloat(0F, 389.3751F);
            this.xrSubWaitEventHist.Name = "xrSubWaitEventHist";
            this.xrSubWaitEventHist.SizeF = new System.Drawing.SizeF(747.9998F, 55.62491F);
            this.xrSubWaitEventHist.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubWaitEventHist_BeforePrint);
            // 
            // xrSubTablespaceIO
            // 
            this.xrSubTablespaceIO.LocationFloat = new DevExpress.Utils.PointFloat(0F, 333.75F);
            this.xrSubTablespaceIO.Name = "xrSubTablespaceIO";
            this.xrSubTablespaceIO.SizeF = new System.Drawing.SizeF(747.9998F, 55.62489F);
            this.xrSubTablespaceIO.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubTablespaceIO_BeforePrint);
            // 
            // xrSubInstanceEfficiency
            // 
            this.xrSubInstanceEfficiency.LocationFloat = new DevExpress.Utils.PointFloat(0F, 278.125F);
            this.xrSubInstanceEfficiency.Name = "xrSubInstanceEfficiency";
            this.xrSubInstanceEfficiency.SizeF = new System.Drawing.SizeF(747.9998F, 55.62495F);
            this.xrSubInstanceEfficiency.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubInstanceEfficiency_BeforePrint);
            // 
            // xrSubServerInfo
            // 
            this.xrSubServerInfo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 55.62499F);
            this.xrSubServerInfo.Name = "xrSubServerInfo";
            this.xrSubServerInfo.SizeF = new System.Drawing.SizeF(747.9998F, 55.62499F);
            this.xrSubServerInfo.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubServerInfo_BeforePrint);
            // 
            // xrSubLoadProfile
            // 
            this.xrSubLoadProfile.LocationFloat = new DevExpress.Utils.PointFloat(0F, 222.5F);
            this.xrSubLoadProfile.Name = "xrSubLoadProfile";
            this.xrSubLoadProfile.SizeF = new System.Drawing.SizeF(747.9998F, 55.62497F);
            this.xrSubLoadProfile.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubLoadProfile_BeforePrint);
            // 
            // xrSubServerConfig
            // 
            this.xrSubServerConfig.LocationFloat = new DevExpress.Utils.PointFloat(0F, 166.8751F);
            this.xrSubServerConfig.Name = "xrSubServerConfig";
            this.xrSubServerConfig.SizeF = new System.Drawing.SizeF(747.9998F, 55.62499F);
            this.xrSubServerConfig.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubServerConfig_BeforePrint);
            // 
            // xrWorkloadText
            // 
            this.xrWorkloadText.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 105.4167F);
            this.xrWorkloadText.Name = "xrWorkloadText";
            this.xrWorkloadText.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrWorkloadText.SizeF = new System.Drawing.SizeF(728F, 35.54166F);
            this.xrWorkloadText.StylePriority.UseTextAlignment = false;
            this.xrWorkloadText.Text = "Oracle Workload Replay with XX user scenarios consisting of a total of YYYY transa" +
                "ctions.  This was created using 34 traces files with a total size of ZZZZ M byte" +
                "s.";
            this.xrWorkloadText.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel7
            // 
            this.xrLabel7.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 77.75002F);
            this.xrLabel7.Name = "xrLabel7";
            this.xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel7.SizeF = new System.Drawing.SizeF(728F, 17.00003F);
            this.xrLabel7.StylePriority.UseFont = false;
            this.xrLabel7.StylePriority.UseTextAlignment = false;
            this.xrLabel7.Text = "Workload";
            this.xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel1
            // 
            this.xrLabel1.Font = new System.Drawing.Font("Times New Roman", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 0F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(728F, 33.00001F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.Text = "Oracle Performance Report";
            this.xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrProjectName
            // 
            this.xrProjectName.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 32.99999F);
            this.xrProjectName.Name = "xrProjectName";
            this.xrProjectName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrProjectName.SizeF = new System.Drawing.SizeF(728F, 17.00001F);
            this.xrProjectName.StylePriority.UseTextAlignment = false;
            this.xrProjectName.Text = "Project Name:";
            this.xrProjectName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrBMFVersion
            // 
            this.xrBMFVersion.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 50F);
            this.xrBMFVersion.Name = "xrBMFVersion";
            this.xrBMFVersion.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrBMFVersion.SizeF = new System.Drawing.SizeF(728F, 17.00001F);
            this.xrBMFVersion.StylePriority.UseTextAlignment = false;
            this.xrBMFVersion.Text = "Benchmark Factory Version: 6.5";
            this.xrBMFVersion.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // PageFooter
            // 
            this.PageFooter.Expanded = false;
            this.PageFooter.HeightF = 30F;
            this.PageFooter.Name = "PageFooter";
            this.PageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.PageFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // topMarginBand1
            // 
            this.topMarginBand1.HeightF = 46F;
            this.topMarginBand1.Name = "topMarginBand1";
            // 
            // bottomMarginBand1
            // 
            this.bottomMarginBand1.HeightF = 100F;
            this.bottomMarginBand1.Name = "bottomMarginBand1";
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrOverallPercentValue,
            this.xrPBResult,
            this.xrOverallPercent,
            this.xrOverallText,
            this.xrLabel1,
            this.xrProjectName,
            this.xrBMFVersion,
            this.xrLabel7,
            this.xrWorkloadText});
            this.ReportHeader.HeightF = 211F;
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ReportHeader_BeforePrint);
            // 
            // xrOverallPercentValue
            // 
            this.xrOverallPercentValue.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrOverallPercentValue.LocationFloat = new DevExpress.Utils.PointFloat(385.625F, 140.9584F);
            this.xrOverallPercentValue.Name = "xrOverallPercentValue";
            this.xrOverallPercentValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrOverallPercentValue.SizeF = new System.Drawing.SizeF(352.375F, 31.99997F);
            this.xrOverallPercentValue.StylePriority.UseFont = false;
            this.xrOverallPercentValue.StylePriority.UseTextAlignment = false;
            this.xrOverallPercentValue.Text = "12%";
            this.xrOverallPercentValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrPBResult
            // 
            this.xrPBResult.LocationFloat = new DevExpress.Utils.PointFloat(353.625F, 140.9584F);
            this.xrPBResult.Name = "xrPBResult";
            this.xrPBResult.SizeF = new System.Drawing.SizeF(32F, 32F);
            // 
            // xrOverallPercent
            // 
            this.xrOverallPercent.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrOverallPercent.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 140.9584F);
            this.xrOverallPercent.Name = "xrOverallPercent";
            this.xrOverallPercent.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrOverallPercent.SizeF = new System.Drawing.SizeF(343.6249F, 32F);
            this.xrOverallPercent.StylePriority.UseFont = false;
            this.xrOverallPercent.StylePriority.UseTextAlignment = false;
            this.xrOverallPercent.Text = "Overall Results: ";
            this.xrOverallPercent.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrOverallText
            // 
            this.xrOverallText.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrOverallText.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 172.9584F);
            this.xrOverallText.Name = "xrOverallText";
            this.xrOverallText.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrOverallText.SizeF = new System.Drawing.SizeF(728F, 34.58325F);
            this.xrOverallText.StylePriority.UseFont = false;
            this.xrOverallText.StylePriority.UseTextAlignment = false;
            this.xrOverallText.Text = "The target system performed XX % better/worse than the source system.";
            this.xrOverallText.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // ilReport
            // 
            this.ilReport.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilReport.ImageStream")));
            this.ilReport.TransparentColor = System.Drawing.Color.Transparent;
            this.ilReport.Images.SetKeyName(0, "red_down_arrow.ico");
            this.ilReport.Images.SetKeyName(1, "green_up_arrow.ico");
            // 
            // StatspackReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.PageFooter,
            this.topMarginBand1,
            this.bottomMarginBand1,
            this.ReportHeader});
            this.Margins = new System.Drawing.Printing.Margins(50, 52, 46, 100);
            this.Version = "9.3";
            this.VerticalContentSplitting = DevExpress.XtraPrinting.VerticalContentSplitting.Smart;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
