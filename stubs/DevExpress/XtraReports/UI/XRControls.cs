// Stand-in for DevExpress XtraReports (report controls: labels, tables, panels, pictures, subreports, charts), not served by any registry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraReports.UI
{
    public delegate void HtmlEventHandler(object sender, HtmlEventArgs e);

    public class DXHtmlContainerControl
    {
        public string InnerHtml { get; set; }
    }

    public class HtmlEventArgs : EventArgs
    {
        public HtmlEventArgs(string innerHtml) { ContentCell = new DXHtmlContainerControl { InnerHtml = innerHtml }; }
        public DXHtmlContainerControl ContentCell { get; }
    }

    /// <summary>
    /// This stub has no report styles, so these flags change nothing and each control takes its own
    /// value or its parent's; in DevExpress a false flag lets the control's style win over its own
    /// value.
    /// </summary>
    public class XRControlStylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UseBackColor { get; set; } = true;
    }

    public class XRCollection<T> : Collection<T> where T : XRControl
    {
        private readonly XRControl owner;
        internal XRCollection(XRControl owner) { this.owner = owner; }
        public void AddRange(T[] items) { foreach (T item in items) Add(item); }
        protected override void InsertItem(int index, T item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, null) { }
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString;
        }

        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
        public string FormatString { get; set; }

        internal void Apply(XRControl control)
        {
            XtraReport report = control.RootReport;
            object row = report == null ? null : DataSource == null || ReferenceEquals(DataSource, report.DataSource)
                ? report.GetCurrentRow() : XtraReport.ListOf(DataSource)?.Cast<object>().FirstOrDefault();
            object value = XtraReport.FieldOf(row, DataMember);
            if (PropertyName == "Text" || !string.IsNullOrEmpty(FormatString))
                value = string.IsNullOrEmpty(FormatString) ? Convert.ToString(value) : string.Format(FormatString, value);
            var property = control.GetType().GetProperty(PropertyName);
            if (property == null || property.SetMethod == null || (value == null && property.PropertyType.IsValueType)) return;
            property.SetValue(control, value == null || property.PropertyType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, property.PropertyType));
        }
    }

    public class XRBindingCollection : Collection<XRBinding>
    {
        public XRBinding Add(string propertyName, object dataSource, string dataMember) => Add(propertyName, dataSource, dataMember, null);
        public XRBinding Add(string propertyName, object dataSource, string dataMember, string formatString)
        {
            var binding = new XRBinding(propertyName, dataSource, dataMember, formatString);
            Add(binding);
            return binding;
        }
        public void AddRange(XRBinding[] bindings) { foreach (XRBinding b in bindings) Add(b); }
    }

    public class XRControl : Component, ISupportInitialize
    {
        internal static readonly Font DefaultFont = new Font("Times New Roman", 9.75f);
        private PointF location;
        private SizeF size = new SizeF(100f, 23f);
        private Font font;
        private Color foreColor, backColor, borderColor;
        private BorderSide? borders;
        private TextAlignment? textAlignment;
        private XRCollection<XRControl> controls;
        private XRBindingCollection bindings;
        private int initLevel;

        public string Name { get; set; }
        public virtual string Text { get; set; } = "";
        public bool Visible { get; set; } = true;
        public string NavigateUrl { get; set; } = "";
        public XRControl Parent { get; internal set; }
        public PaddingInfo Padding { get; set; }
        public XRControlStylePriority StylePriority { get; } = new XRControlStylePriority();
        public PointF LocationF { get => location; set => location = value; }
        public PointFloat LocationFloat { get => new PointFloat(location.X, location.Y); set => location = new PointF(value.X, value.Y); }
        public virtual SizeF SizeF { get => size; set => size = value; }
        public float HeightF { get => SizeF.Height; set => SizeF = new SizeF(SizeF.Width, value); }
        public Font Font { get => font ?? Parent?.Font ?? DefaultFont; set => font = value; }
        public Color ForeColor { get => !foreColor.IsEmpty ? foreColor : Parent?.ForeColor ?? Color.Black; set => foreColor = value; }
        public Color BackColor { get => !backColor.IsEmpty ? backColor : Parent?.BackColor ?? Color.Empty; set => backColor = value; }
        public Color BorderColor { get => !borderColor.IsEmpty ? borderColor : Parent?.BorderColor ?? Color.Black; set => borderColor = value; }
        public BorderSide Borders { get => borders ?? Parent?.Borders ?? BorderSide.None; set => borders = value; }
        public TextAlignment TextAlignment { get => textAlignment ?? Parent?.TextAlignment ?? TextAlignment.TopLeft; set => textAlignment = value; }
        public XRCollection<XRControl> Controls => controls ?? (controls = new XRCollection<XRControl>(this));
        public XRBindingCollection DataBindings => bindings ?? (bindings = new XRBindingCollection());
        public XtraReport RootReport
        {
            get
            {
                XRControl c = this;
                while (c.Parent != null) c = c.Parent;
                return c as XtraReport;
            }
        }
        protected bool IsLoading => initLevel > 0;

        public event PrintEventHandler BeforePrint;
        public event HtmlEventHandler HtmlItemCreated;

        void ISupportInitialize.BeginInit() { initLevel++; }
        void ISupportInitialize.EndInit() { initLevel = Math.Max(0, initLevel - 1); }

        // Binds the current data row, raises BeforePrint and tells whether the control is printed.
        internal bool Prepare()
        {
            if (bindings != null) foreach (XRBinding b in bindings) b.Apply(this);
            var e = new PrintEventArgs();
            BeforePrint?.Invoke(this, e);
            return Visible && !e.Cancel;
        }

        internal string HtmlFor(string html)
        {
            if (HtmlItemCreated == null) return html;
            var e = new HtmlEventArgs(html);
            HtmlItemCreated(this, e);
            return e.ContentCell.InnerHtml;
        }

        // Renders at an absolute position into the document and returns the height used.
        internal virtual float Render(PointF at, List<DocItem> doc) => Math.Max(SizeF.Height, RenderChildren(at, doc));

        // Lays out the child controls; a control that grows pushes down the ones below it.
        internal float RenderChildren(PointF origin, List<DocItem> doc)
        {
            if (controls == null) return 0;
            float bottom = 0;
            var grown = new List<PointF>();
            foreach (XRControl c in controls.OrderBy(c => c.LocationF.Y).ThenBy(c => c.LocationF.X).ToList())
            {
                if (!c.Prepare()) continue;
                float shift = 0;
                foreach (PointF g in grown) if (g.X <= c.LocationF.Y + 0.5f) shift = Math.Max(shift, g.Y);
                float h = c.Render(new PointF(origin.X + c.LocationF.X, origin.Y + c.LocationF.Y + shift), doc);
                grown.Add(new PointF(c.LocationF.Y + c.SizeF.Height, shift + Math.Max(0, h - c.SizeF.Height)));
                bottom = Math.Max(bottom, c.LocationF.Y + shift + h);
            }
            return bottom;
        }

        internal DocItem TextItem(PointF at, float width, float height, bool multiline)
        {
            string text = Text ?? "";
            if (!multiline) text = text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
            var item = new DocItem
            {
                Source = this, Text = text, Font = Font, ForeColor = ForeColor, BackColor = BackColor, BorderColor = BorderColor,
                Borders = Borders, Alignment = TextAlignment, Multiline = multiline, Padding = Padding, Url = NavigateUrl
            };
            float textHeight = DocItem.Measure(text, item.Font, width - Padding.Left - Padding.Right) + Padding.Top + Padding.Bottom;
            item.Bounds = new RectangleF(at.X, at.Y, width, Math.Max(height, textHeight));
            return item;
        }
    }

    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }

        internal override float Render(PointF at, List<DocItem> doc)
        {
            DocItem item = TextItem(at, SizeF.Width, SizeF.Height, Multiline);
            doc.Add(item);
            return item.Bounds.Height;
        }
    }

    /// <summary>
    /// In this stub a panel adds no item of its own, so its borders and back color are not drawn;
    /// DevExpress paints them behind the child controls.
    /// </summary>
    public class XRPanel : XRControl { }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }

        internal override float Render(PointF at, List<DocItem> doc)
        {
            if (Image != null) doc.Add(new DocItem { Source = this, Image = Image, Bounds = new RectangleF(at, SizeF), Url = NavigateUrl });
            return SizeF.Height;
        }
    }

    public class XRTableCell : XRLabel
    {
        private float height;
        public double Weight { get; set; } = 1;
        public override SizeF SizeF
        {
            get => new SizeF((float)(Weight * 100), height);
            set { Weight = value.Width / 100.0; height = value.Height; }
        }
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow() { Cells = new XRCollection<XRTableCell>(this); }
        public XRCollection<XRTableCell> Cells { get; }
        public double Weight { get; set; } = 1;
    }

    public class XRTable : XRControl
    {
        public XRTable() { Rows = new XRCollection<XRTableRow>(this); }
        public XRCollection<XRTableRow> Rows { get; }

        internal override float Render(PointF at, List<DocItem> doc)
        {
            var table = new DocItem { Source = this, Rows = new List<List<DocItem>>() };
            doc.Add(table);
            float y = at.Y;
            foreach (XRTableRow row in Rows.ToList())
            {
                if (!row.Prepare()) continue;
                List<XRTableCell> cells = row.Cells.Where(c => c.Prepare()).ToList();
                double total = cells.Sum(c => c.Weight);
                float x = at.X, rowHeight = (float)(25 * row.Weight);
                var items = new List<DocItem>();
                foreach (XRTableCell cell in cells)
                {
                    float w = total > 0 ? (float)(SizeF.Width * cell.Weight / total) : 0;
                    DocItem item = cell.TextItem(new PointF(x, y), w, cell.SizeF.Height, cell.Multiline);
                    item.InTable = true;
                    items.Add(item);
                    rowHeight = Math.Max(rowHeight, item.Bounds.Height);
                    x += w;
                }
                foreach (DocItem item in items) item.Bounds = new RectangleF(item.Bounds.X, y, item.Bounds.Width, rowHeight);
                table.Rows.Add(items);
                y += rowHeight;
            }
            table.Bounds = new RectangleF(at.X, at.Y, SizeF.Width, y - at.Y);
            return y - at.Y;
        }
    }

    public class XRSubreport : XRControl
    {
        public XtraReport ReportSource { get; set; }

        internal override float Render(PointF at, List<DocItem> doc) =>
            Math.Max(SizeF.Height, ReportSource == null ? 0 : ReportSource.RenderBody(at, doc, false));
    }

    public class XRChart : XRControl
    {
        public XRChart() { Series = new SeriesCollection(null); }
        public SeriesCollection Series { get; }
        public Diagram Diagram { get; set; } = new XYDiagram();
        public ChartTitleCollection Titles { get; } = new ChartTitleCollection();
        public object DataSource { get; set; }

        internal override float Render(PointF at, List<DocItem> doc)
        {
            var image = new Bitmap(Math.Max(1, (int)SizeF.Width), Math.Max(1, (int)SizeF.Height));
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                ChartPainter.Draw(g, new Rectangle(Point.Empty, image.Size), Series, Diagram, Titles, DataSource);
            }
            doc.Add(new DocItem { Source = this, Image = image, Bounds = new RectangleF(at, SizeF) });
            return SizeF.Height;
        }
    }
}
