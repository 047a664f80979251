// Stand-in for DevExpress XtraReports (report and bands: layout, preview, exports), not served by any registry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraReports
{
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter }
}

namespace DevExpress.XtraReports.UI
{
    public abstract class Band : XRControl
    {
        protected Band() { HeightF = 100f; }
        public bool Expanded { get; set; } = true;
        internal abstract int Order { get; }
        internal virtual bool PageBand => false;
    }

    public class TopMarginBand : Band { internal override int Order => 0; internal override bool PageBand => true; }
    public class ReportHeaderBand : Band { internal override int Order => 1; }
    public class PageHeaderBand : Band { internal override int Order => 2; internal override bool PageBand => true; }
    public class DetailBand : Band
    {
        internal override int Order => 3;
        public int RepeatCountOnEmptyDataSource { get; set; } = 1;
    }
    public class ReportFooterBand : Band { internal override int Order => 4; }
    public class PageFooterBand : Band { internal override int Order => 5; internal override bool PageBand => true; }
    public class BottomMarginBand : Band { internal override int Order => 6; internal override bool PageBand => true; }

    public class XtraReport : XRControl
    {
        private object dataSource;
        private IList rows;
        private object currentRow;
        private ReportDocument document;

        public XtraReport() { Bands = new XRCollection<Band>(this); }

        public XRCollection<Band> Bands { get; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        /// <summary>
        /// PaperKind, ReportUnit and VerticalContentSplitting are only stored in this stub, and the
        /// layout uses PageWidth and the coordinates as given; DevExpress takes the page size from
        /// PaperKind and reads coordinates in tenths of a millimeter when ReportUnit says so.
        /// </summary>
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public int PageWidth { get; set; } = 850;
        public ReportUnit ReportUnit { get; set; }
        public string Version { get; set; }
        public VerticalContentSplitting VerticalContentSplitting { get; set; }
        public object DataSource { get => dataSource; set { dataSource = value; rows = null; } }

        // Takes the records out of DataSource; the detail band is printed once per record.
        public virtual void FillDataSource() { rows = ListOf(dataSource); }

        public object GetCurrentRow() => currentRow;

        public void CreateDocument()
        {
            var items = new List<DocItem>();
            float height = RenderBody(PointF.Empty, items, true);
            document = new ReportDocument(items, PageWidth - Margins.Left - Margins.Right, height, Margins, Name ?? GetType().Name);
        }

        private ReportDocument Document
        {
            get
            {
                if (document == null) CreateDocument();
                return document;
            }
        }

        // Modeless in a host with a message loop (Benchmark Factory); a host without one (BmfHost) would close it at once.
        public void ShowPreview() { var form = new PrintPreviewForm(Document); if (System.Windows.Forms.Application.MessageLoop) form.Show(); else form.ShowDialog(); }
        public void ExportToHtml(string path) { Document.WriteHtml(path); }
        public void ExportToText(string path) { Document.WriteText(path, "\t"); }
        public void ExportToCsv(string path) { Document.WriteText(path, ","); }
        public void ExportToPdf(string path) { Document.WritePdf(path); }
        public void ExportToXls(string path) { Document.WriteXls(path); }
        public void ExportToRtf(string path) { Document.WriteRtf(path); }

        internal float RenderBody(PointF at, List<DocItem> doc, bool withPageBands)
        {
            IList data = rows ?? ListOf(dataSource);
            float y = 0;
            // This stub lays out the page bands once, in band order, within one continuous body,
            // while DevExpress splits the body into pages and prints the margin, page header and
            // page footer bands on each page.
            foreach (Band band in Bands.OrderBy(b => b.Order).ToList())
            {
                if (band.PageBand && !withPageBands) continue;
                int count = 1;
                if (band is DetailBand detail) count = data != null && data.Count > 0 ? data.Count : detail.RepeatCountOnEmptyDataSource;
                for (int i = 0; i < count; i++)
                {
                    currentRow = data != null && data.Count > 0 ? data[band is DetailBand ? i : band.Order < 3 ? 0 : data.Count - 1] : null;
                    if (band.Prepare()) y += band.Render(new PointF(at.X, at.Y + y), doc);
                }
            }
            return y;
        }

        internal static IList ListOf(object source)
        {
            if (source is IListSource listSource) source = listSource.GetList();
            if (source == null) return null;
            if (source is string || !(source is IEnumerable items)) return new[] { source };
            return items.Cast<object>().ToList();
        }

        internal static object FieldOf(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            string name = member.Substring(member.LastIndexOf('.') + 1);
            if (row is IDictionary dictionary) return dictionary[name];
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(name, true);
            return property?.GetValue(row);
        }
    }
}
