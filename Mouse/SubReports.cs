/*
 * Builds DevExpress report layouts in code. SubRepBase's protected constructor lays out a header
 * band, with a title label over a caption table, and a detail band that holds mTable. Each
 * subclass then takes one of two paths. It either adds one data-bound row to mTable, which the
 * report repeats for every record of DataSource, or it rebuilds mTable's rows in a detail
 * BeforePrint handler from the current record. SubRepInstanceEfficiency and SubRepWaitEventHist
 * take the second path, because how many rows they print depends on the record's contents.
 * CreateRow reads column widths from mWeights, so no caption or row array may be longer than the
 * weights.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Mouse
{
    // The sub reports of StatspackReport: a title (Header), a row of column captions and one table row per record
    // of DataSource. SubRepBase shows SimpleReportItem records (name / source / target).
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SubRepBase : XtraReport
    {
        #region Fields
        /// <summary>
        /// Width shared by the title, both tables and the chart, so that their edges line up.
        /// </summary>
        protected const float mWidth = 748f;
        private XRLabel mHeader;
        protected XRTable mCaptions;
        protected DetailBand mDetail;
        protected XRTable mTable;
        /// <summary>
        /// Relative cell widths by column; with {3, 2, 2} the first column gets 3/7 of 748, about
        /// 320 units.
        /// </summary>
        protected double[] mWeights;
        #endregion

        public SubRepBase()
            : this(new string[] { "", "Source", "Target" }, new double[] { 3, 2, 2 })
        {
            // The bound cells read the Name, Source and Target properties of each SimpleReportItem
            // record.
            mTable.Rows.Add(CreateBoundRow(new string[] { "Name", "Source", "Target" }));
        }

        /// <summary>
        /// Leaves mTable without rows; each subclass adds either a bound row or rows built at print
        /// time.
        /// </summary>
        protected SubRepBase(string[] captions, double[] weights)
        {
            mWeights = weights;
            mHeader = new XRLabel();
            mHeader.Font = new Font("Times New Roman", 12F, FontStyle.Bold | FontStyle.Underline);
            mHeader.SizeF = new SizeF(mWidth, 25F);
            mHeader.TextAlignment = TextAlignment.MiddleCenter;
            // Placed at y = 25, under the 25-high title, so the title and captions fill the
            // 50-high header band.
            mCaptions = CreateTable(25F);
            mCaptions.Rows.Add(CreateRow(captions));
            mCaptions.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold);
            mCaptions.BackColor = Color.LightBlue;
            ReportHeaderBand header = new ReportHeaderBand();
            header.HeightF = 50F;
            header.Controls.AddRange(new XRControl[] { mHeader, mCaptions });
            mTable = CreateTable(0F);
            mDetail = new DetailBand();
            mDetail.HeightF = 25F;
            mDetail.Controls.Add(mTable);
            Bands.AddRange(new Band[] { header, mDetail });
            Margins = new Margins(0, 0, 0, 0);
        }

        #region Properties
        public string Header
        {
            get { return mHeader.Text; }
            set { mHeader.Text = value; }
        }
        #endregion

        #region Rows
        protected static XRTable CreateTable(float top)
        {
            XRTable table = new XRTable();
            table.LocationF = new PointF(0F, top);
            table.SizeF = new SizeF(mWidth, 25F);
            table.Borders = BorderSide.All;
            table.BorderColor = Color.Silver;
            table.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            table.TextAlignment = TextAlignment.MiddleCenter;
            return table;
        }

        // A row of fixed texts; the first column is left aligned
        protected XRTableRow CreateRow(string[] texts)
        {
            XRTableRow row = new XRTableRow();
            for (int i = 0; i < texts.Length; i++)
            {
                XRTableCell cell = new XRTableCell();
                cell.Text = texts[i];
                // A texts array longer than mWeights throws IndexOutOfRangeException here.
                cell.Weight = mWeights[i];
                cell.Multiline = true;
                if (i == 0)
                {
                    cell.TextAlignment = TextAlignment.MiddleLeft;
                }
                row.Cells.Add(cell);
            }
            return row;
        }

        // A row whose cells show the fields of the current record
        protected XRTableRow CreateBoundRow(string[] fields)
        {
            // Cells start with null text; the bindings added below supply their text.
            XRTableRow row = CreateRow(new string[fields.Length]);
            for (int i = 0; i < fields.Length; i++)
            {
                // With no data source given, the member name is resolved against the report's own
                // DataSource, one record per detail pass.
                row.Cells[i].DataBindings.Add("Text", null, fields[i]);
            }
            return row;
        }
        #endregion
    }

    // GroupedReportItem records: group / name / source / target
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SubRepPivot : SubRepBase
    {
        public SubRepPivot()
            : base(new string[] { "", "", "Source", "Target" }, new double[] { 2, 2, 1.5, 1.5 })
        {
            // The Group column shows GroupedReportItem.Group, which is "" on continuing rows, so
            // each group name prints only on its first row.
            mTable.Rows.Add(CreateBoundRow(new string[] { "Group", "Name", "Source", "Target" }));
        }
    }

    // One ListReportItem: its title over the names column, one row per name with the source and target values
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SubRepInstanceEfficiency : SubRepBase
    {
        public SubRepInstanceEfficiency()
            : base(new string[] { "", "Source", "Target" }, new double[] { 3, 2, 2 })
        {
            // The otherwise blank first caption cell shows the record's Title, so each
            // ListReportItem gets its own heading.
            mCaptions.Rows[0].Cells[0].DataBindings.Add("Text", null, "Title");
            mDetail.BeforePrint += new PrintEventHandler(mDetail_BeforePrint);
        }

        private void mDetail_BeforePrint(object sender, PrintEventArgs e)
        {
            // The handler runs once per record, so rows from the previous record must be cleared
            // first; a record of another type leaves the table empty.
            mTable.Rows.Clear();
            ListReportItem item = GetCurrentRow() as ListReportItem;
            if (item == null)
            {
                return;
            }
            // Rows follow the Source dictionary, so names found only in Target are not shown. A
            // name missing from Target leaves target null, and Convert.ToString(null) gives "".
            foreach (KeyValuePair<string, object> pair in item.Source)
            {
                object target;
                item.Target.TryGetValue(pair.Key, out target);
                mTable.Rows.Add(CreateRow(new string[] { pair.Key, Convert.ToString(pair.Value), Convert.ToString(target) }));
            }
        }
    }

    // One ChartItemExtended per wait event: the % of waits in each of the eight buckets as a table and a chart,
    // with the source and the target shown as ChartItemExtended.DisplaySource / DisplayTarget say
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SubRepWaitEventHist : SubRepBase
    {
        #region Fields
        private XRChart mChart;
        #endregion

        public SubRepWaitEventHist()
            : base(new string[] { "Wait Event", "<1ms", "<2ms", "<4ms", "<8ms", "<16ms", "<32ms", "<=1s", ">1s" },
                new double[] { 3, 1, 1, 1, 1, 1, 1, 1, 1 })
        {
            mChart = new XRChart();
            // below the table, which grows by its rows
            mChart.LocationF = new PointF(0F, 25F);
            // 25 for the table plus 130 for the chart matches the detail height of 155 set below.
            mChart.SizeF = new SizeF(mWidth, 130F);
            foreach (string side in new string[] { "Source", "Target" })
            {
                Series series = new Series();
                series.Name = side;
                series.ArgumentDataMember = "Argument";
                // Each series reads "Argument" for its X value and the property named after its
                // side for its Y value, so ChartData entries need Argument, Source and Target
                // members.
                series.ValueDataMembers.AddRange(new string[] { side });
                mChart.Series.Add(series);
            }
            mDetail.Controls.Add(mChart);
            mDetail.HeightF = 155F;
            mDetail.BeforePrint += new PrintEventHandler(mDetail_BeforePrint);
        }

        private void mDetail_BeforePrint(object sender, PrintEventArgs e)
        {
            mTable.Rows.Clear();
            ChartItemExtended item = GetCurrentRow() as ChartItemExtended;
            if (item == null || item.ChartData == null)
            {
                return;
            }
            // Nine cells, a label plus eight buckets, matching the nine weights; buckets past the
            // eighth are dropped, and missing ones leave null text.
            string[] source = new string[9];
            string[] target = new string[9];
            source[0] = "Source";
            target[0] = "Target";
            for (int i = 0; i < item.ChartData.Count && i < 8; i++)
            {
                ChartReportItem bucket = item.ChartData[i] as ChartReportItem;
                // One decimal place, so 12.345 shows as "12.3".
                source[i + 1] = bucket.Source.ToString("0.0");
                target[i + 1] = bucket.Target.ToString("0.0");
            }
            // A title row carrying the event name in its first cell.
            XRTableRow title = CreateRow(new string[] { item.Name, "", "", "", "", "", "", "", "" });
            title.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold);
            mTable.Rows.Add(title);
            mTable.Rows.Add(CreateRow(source));
            mTable.Rows.Add(CreateRow(target));
            // Rows 1 and 2 are the source and target rows just added; they are hidden, not
            // removed, so the table always has three rows.
            mTable.Rows[1].Visible = item.DisplaySource;
            mTable.Rows[2].Visible = item.DisplayTarget;
            mChart.DataSource = item.ChartData;
            mChart.Series["Source"].Visible = item.DisplaySource;
            mChart.Series["Target"].Visible = item.DisplayTarget;
        }
    }

    // AnalisysReportItem records: the system, what the advice is about, and the advice
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SubRepAnalisys : SubRepBase
    {
        public SubRepAnalisys()
            : base(new string[] { "", "", "Advice" }, new double[] { 1, 2.5, 4 })
        {
            mTable.Rows.Add(CreateBoundRow(new string[] { "Side", "Title", "Advice" }));
            // The long advice text reads better left-aligned; the advice caption stays centered.
            mTable.Rows[0].Cells[2].TextAlignment = TextAlignment.MiddleLeft;
        }
    }
}
