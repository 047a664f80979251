// Stand-in for DevExpress XtraCharts (chart control, series, points, views, diagram and axes), not served by any registry.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraCharts
{
    public enum ScaleType { Qualitative, Numerical, DateTime, Auto }
    public enum DateTimeMeasurementUnit { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }
    public enum DateTimeFormat { ShortDate, LongDate, ShortTime, LongTime, General, MonthAndDay, MonthAndYear, QuarterAndYear, Custom }
    public enum NumericFormat { General, Scientific, Percent, Currency, Number, FixedPoint }

    public abstract class ChartElement : ISupportInitialize
    {
        protected bool Initializing { get; private set; }
        void ISupportInitialize.BeginInit() { Initializing = true; }
        void ISupportInitialize.EndInit() { Initializing = false; }
    }

    public class SeriesLabelBase : ChartElement
    {
        public bool Visible { get; set; } = true;
        public bool LineVisible { get; set; }
    }
    public class PointSeriesLabel : SeriesLabelBase { }
    public class RangeBarSeriesLabel : SeriesLabelBase { }

    public class Marker { public bool Visible { get; set; } = true; }

    public abstract class SeriesViewBase : ChartElement { public Color Color { get; set; } }
    public class SideBySideBarSeriesView : SeriesViewBase { }
    public class LineSeriesView : SeriesViewBase { public Marker LineMarkerOptions { get; } = new Marker(); }
    public class SplineSeriesView : LineSeriesView { }
    public class RangeBarSeriesView : SeriesViewBase { }
    public class GanttSeriesView : RangeBarSeriesView { public int Indent { get; set; } }
    public class OverlappedGanttSeriesView : GanttSeriesView { }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values) { Argument = argument; Values = values ?? new double[0]; }
        public object Argument { get; set; }
        public double[] Values { get; set; }
    }

    public class SeriesPointCollection : Collection<SeriesPoint>
    {
        public void AddRange(SeriesPoint[] points) { foreach (SeriesPoint p in points) Add(p); }
    }

    // Like DevExpress, AddRange assigns the members from the first position on.
    public class ValueDataMemberCollection : Collection<string>
    {
        public void AddRange(string[] members)
        {
            for (int i = 0; i < members.Length; i++)
                if (i < Count) this[i] = members[i]; else Add(members[i]);
        }
    }

    public class Series : ChartElement
    {
        public string Name { get; set; } = "";
        public object DataSource { get; set; }
        public string ArgumentDataMember { get; set; }
        public ValueDataMemberCollection ValueDataMembers { get; } = new ValueDataMemberCollection();
        public ScaleType ArgumentScaleType { get; set; } = ScaleType.Auto;
        public ScaleType ValueScaleType { get; set; } = ScaleType.Numerical;
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public SeriesViewBase View { get; set; } = new SideBySideBarSeriesView();
        public SeriesLabelBase Label { get; set; } = new PointSeriesLabel();
        public bool Visible { get; set; } = true;

        // Bound series read their points from DataSource (ArgumentDataMember, ValueDataMembers); others keep Points.
        internal List<SeriesPoint> CurrentPoints(object chartDataSource)
        {
            object source = DataSource ?? (string.IsNullOrEmpty(ArgumentDataMember) ? null : chartDataSource);
            if (source == null || ValueDataMembers.Count == 0) return Points.ToList();
            var points = new List<SeriesPoint>();
            foreach (object row in XtraReport.ListOf(source))
            {
                object argument = XtraReport.FieldOf(row, ArgumentDataMember);
                double?[] values = ValueDataMembers.Select(m => ChartPainter.Number(XtraReport.FieldOf(row, m), true)).ToArray();
                if (argument != null && values.All(v => v.HasValue)) points.Add(new SeriesPoint(argument, values.Select(v => v.Value).ToArray()));
            }
            return points;
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Control owner;
        internal SeriesCollection(Control owner) { this.owner = owner; }
        public Series this[string name] => this.FirstOrDefault(s => s.Name == name);
        public void AddRange(Series[] series) { foreach (Series s in series) Add(s); }
        protected override void InsertItem(int index, Series item) { base.InsertItem(index, item); owner?.Invalidate(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner?.Invalidate(); }
    }

    public class ScrollingRange
    {
        public bool Auto { get; set; } = true;
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        /// <summary>
        /// The string is stored unparsed and Draw reads it as a number only on a non-date X axis,
        /// so a date range given this way is ignored; DevExpress converts it to the axis scale
        /// type.
        /// </summary>
        public string MinValueSerializable { get => Convert.ToString(MinValue, CultureInfo.InvariantCulture); set => MinValue = value; }
        public string MaxValueSerializable { get => Convert.ToString(MaxValue, CultureInfo.InvariantCulture); set => MaxValue = value; }
        public bool SideMarginsEnabled { get; set; }
    }

    public class AxisRange : ScrollingRange
    {
        public ScrollingRange ScrollingRange { get; } = new ScrollingRange();
    }

    public class DateTimeOptions
    {
        public DateTimeFormat Format { get; set; } = DateTimeFormat.ShortDate;
        public string FormatString { get; set; } = "";
    }

    public class NumericOptions
    {
        public NumericFormat Format { get; set; } = NumericFormat.General;
        public int Precision { get; set; } = 2;
    }

    public class CustomAxisLabel
    {
        public string Name { get; set; } = "";
        public string AxisValueSerializable { get; set; }
    }

    public class CustomAxisLabelCollection : Collection<CustomAxisLabel>
    {
        public void AddRange(CustomAxisLabel[] labels) { foreach (CustomAxisLabel l in labels) Add(l); }
    }

    public class Axis
    {
        public AxisRange Range { get; } = new AxisRange();
        public bool Visible { get; set; } = true;
        /// <summary>
        /// Draw never reads MinorCount, VisibleInPanesSerializable or the two DateTime unit
        /// settings, while DevExpress uses them for tickmarks, panes and grid steps.
        /// </summary>
        public int MinorCount { get; set; } = 2;
        public string VisibleInPanesSerializable { get; set; }
        public DateTimeMeasurementUnit DateTimeGridAlignment { get; set; } = DateTimeMeasurementUnit.Day;
        public DateTimeMeasurementUnit DateTimeMeasureUnit { get; set; } = DateTimeMeasurementUnit.Day;
        public DateTimeOptions DateTimeOptions { get; } = new DateTimeOptions();
        public NumericOptions NumericOptions { get; } = new NumericOptions();
        public CustomAxisLabelCollection CustomLabels { get; } = new CustomAxisLabelCollection();

        internal string Format(double value, bool date)
        {
            if (date)
            {
                DateTime d = DateTime.FromOADate(value);
                // Every format except Custom uses the general "g" pattern, so ShortDate still
                // shows the time, while DevExpress gives each DateTimeFormat its own pattern.
                return DateTimeOptions.Format == DateTimeFormat.Custom && !string.IsNullOrEmpty(DateTimeOptions.FormatString) ? d.ToString(DateTimeOptions.FormatString) : d.ToString("g");
            }
            // Only Number uses Precision, and every other NumericFormat shows four significant
            // digits, so 1234.56 appears as 1235; DevExpress formats each kind in its own way.
            return NumericOptions.Format == NumericFormat.Number ? value.ToString("N" + NumericOptions.Precision) : value.ToString("G4");
        }
    }

    public abstract class Diagram : ChartElement { }
    public class XYDiagram : Diagram
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }
    public class GanttDiagram : XYDiagram { }

    public class ChartTitle : ChartElement
    {
        public string Text { get; set; } = "";
        public Font Font { get; set; }
        public Color TextColor { get; set; } = Color.Black;
    }

    public class ChartTitleCollection : Collection<ChartTitle>
    {
        public void AddRange(ChartTitle[] titles) { foreach (ChartTitle t in titles) Add(t); }
    }

    public class ChartControl : Control, ISupportInitialize
    {
        public ChartControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                     | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Series = new SeriesCollection(this);
        }

        public SeriesCollection Series { get; }
        public Series[] SeriesSerializable
        {
            get => Series.ToArray();
            set { Series.Clear(); Series.AddRange(value); }
        }
        /// <summary>
        /// Never read, so no series are generated from the template, while DevExpress creates
        /// series from it for bound data.
        /// </summary>
        public Series SeriesTemplate { get; } = new Series();
        public Diagram Diagram { get; set; } = new XYDiagram();
        public ChartTitleCollection Titles { get; } = new ChartTitleCollection();
        public object DataSource { get; set; }

        void ISupportInitialize.BeginInit() { SuspendLayout(); }
        void ISupportInitialize.EndInit() { ResumeLayout(); Invalidate(); }

        // Points of bound series are read again when the chart is painted.
        public void RefreshData() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ChartPainter.Draw(e.Graphics, ClientRectangle, Series, Diagram, Titles, DataSource);
        }
    }

    internal static class ChartPainter
    {
        private static readonly Color[] Palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.SlateGray };

        internal static double? Number(object v, bool numericScale)
        {
            if (v is DateTime d) return d.ToOADate();
            if (v is string s) return numericScale && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double n) ? n : (double?)null;
            try { return v == null ? (double?)null : Convert.ToDouble(v, CultureInfo.InvariantCulture); } catch (InvalidCastException) { return null; }
        }

        internal static void Draw(Graphics g, Rectangle bounds, IEnumerable<Series> seriesList, Diagram diagram, IEnumerable<ChartTitle> titles, object dataSource)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Font font = Control.DefaultFont;
            int top = bounds.Top + 4;
            foreach (ChartTitle t in titles)
            {
                Font f = t.Font ?? font;
                SizeF size = g.MeasureString(t.Text, f);
                using (var b = new SolidBrush(t.TextColor)) g.DrawString(t.Text, f, b, bounds.Left + (bounds.Width - size.Width) / 2, top);
                top += (int)size.Height + 2;
            }
            var data = seriesList.Where(s => s.Visible).Select((s, i) => new
            {
                Series = s,
                Points = s.CurrentPoints(dataSource),
                Color = s.View != null && !s.View.Color.IsEmpty ? s.View.Color : Palette[i % Palette.Length]
            }).ToList();
            Axis axisX = (diagram as XYDiagram)?.AxisX ?? new Axis(), axisY = (diagram as XYDiagram)?.AxisY ?? new Axis();
            List<SeriesPoint> all = data.SelectMany(d => d.Points).ToList();
            // The axis kind follows the types of the argument values, not ArgumentScaleType: any
            // DateTime argument gives a date axis and any string gives a category axis.
            bool dates = all.Any(p => p.Argument is DateTime);
            bool categorical = all.Any(p => p.Argument is string);
            List<string> categories = all.Select(p => Convert.ToString(p.Argument, CultureInfo.CurrentCulture)).Distinct().ToList();
            Func<SeriesPoint, double> xOf = p => categorical ? categories.IndexOf(Convert.ToString(p.Argument, CultureInfo.CurrentCulture)) : Number(p.Argument, true) ?? 0;

            double x0, x1;
            if (categorical) { x0 = -0.5; x1 = Math.Max(1, categories.Count) - 0.5; }
            else
            {
                x0 = all.Count > 0 ? all.Min(xOf) : 0; x1 = all.Count > 0 ? all.Max(xOf) : 1;
                double? min = axisX.Range.Auto ? null : Number(axisX.Range.MinValue, !dates), max = axisX.Range.Auto ? null : Number(axisX.Range.MaxValue, !dates);
                if (min.HasValue && max.HasValue && max > min) { x0 = min.Value; x1 = max.Value; }
                if (x1 <= x0) { double pad = dates ? 1.0 / 48 : 1; x0 -= pad; x1 += pad; }
            }
            // The value axis always starts at zero and AxisY.Range is ignored, so a largest value
            // of 40 gives a top of 44 and negative values are clipped below the plot; DevExpress
            // scales the value axis to the data.
            double y1 = Math.Max(1, all.SelectMany(p => p.Values).DefaultIfEmpty(0).Max()) * 1.1;

            int legendWidth = data.Count > 0 ? (int)data.Max(d => g.MeasureString(d.Series.Name, font).Width) + 24 : 0;
            var plot = Rectangle.FromLTRB(bounds.Left + 50, top + 6, bounds.Right - legendWidth - 10, bounds.Bottom - 22);
            if (plot.Width < 10 || plot.Height < 10) return;
            Func<double, float> px = x => plot.Left + (float)((x - x0) / (x1 - x0) * plot.Width);
            Func<double, float> py = y => plot.Bottom - (float)(y / y1 * plot.Height);

            using (var grid = new Pen(Color.Gainsboro))
            using (var text = new SolidBrush(Color.DimGray))
            {
                for (int i = 0; i <= 4; i++)
                {
                    double v = y1 * i / 4;
                    g.DrawLine(grid, plot.Left, py(v), plot.Right, py(v));
                    if (axisY.Visible) g.DrawString(axisY.Format(v, false), font, text, bounds.Left + 2, py(v) - 7);
                }
                if (axisX.Visible)
                    for (int i = 0; i < (categorical ? categories.Count : 5); i++)
                    {
                        double v = categorical ? i : x0 + (x1 - x0) * i / 4;
                        // Custom labels only rename existing categories and are ignored on numeric
                        // or date axes, while DevExpress shows custom labels in place of the
                        // automatic ones on any scale.
                        CustomAxisLabel custom = categorical ? axisX.CustomLabels.FirstOrDefault(l => l.AxisValueSerializable == categories[i]) : null;
                        string label = custom != null ? custom.Name : categorical ? categories[i] : axisX.Format(v, dates);
                        g.DrawString(label, font, text, px(v) - g.MeasureString(label, font).Width / 2, plot.Bottom + 4);
                    }
                g.DrawRectangle(Pens.Gray, plot);
            }

            g.SetClip(plot);
            int bars = Math.Max(1, data.Count(d => !(d.Series.View is LineSeriesView)));
            float slot = plot.Width / (float)Math.Max(1, categorical ? categories.Count : all.Select(xOf).Distinct().Count());
            int barIndex = 0;
            foreach (var d in data)
            {
                var points = d.Points.Where(p => p.Values.Length > 0).OrderBy(xOf).Select(p => new { p, At = new PointF(px(xOf(p)), py(p.Values[0])) }).ToList();
                using (var pen = new Pen(d.Color, 2))
                using (var brush = new SolidBrush(d.Color))
                {
                    if (d.Series.View is LineSeriesView line)
                    {
                        PointF[] at = points.Select(p => p.At).ToArray();
                        if (at.Length > 1)
                        {
                            if (line is SplineSeriesView) g.DrawCurve(pen, at); else g.DrawLines(pen, at);
                        }
                        if (line.LineMarkerOptions.Visible || at.Length == 1)
                            foreach (PointF p in at) g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
                        continue;
                    }
                    float width = slot * 0.8f / bars;
                    foreach (var p in points)
                    {
                        float x = p.At.X - slot * 0.4f + width * barIndex;
                        // Range and Gantt bars are drawn upright from Values[1] to Values[0] on
                        // the same axes, and Indent is ignored, while DevExpress Gantt diagrams
                        // lay their bars horizontally.
                        float from = p.p.Values.Length > 1 && d.Series.View is RangeBarSeriesView ? py(p.p.Values[1]) : py(0);
                        g.FillRectangle(brush, x, Math.Min(from, p.At.Y), Math.Max(1, width - 1), Math.Abs(from - p.At.Y));
                    }
                    barIndex++;
                }
            }
            g.ResetClip();

            int ly = plot.Top;
            foreach (var d in data)
            {
                using (var brush = new SolidBrush(d.Color)) g.FillRectangle(brush, plot.Right + 8, ly + 3, 10, 10);
                g.DrawString(d.Series.Name, font, Brushes.Black, plot.Right + 22, ly);
                ly += 16;
            }
        }
    }
}
