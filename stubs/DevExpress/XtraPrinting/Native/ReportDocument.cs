// Stand-in for DevExpress XtraPrinting (the printed document, its exports and the preview window), not served by any registry.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraPrinting.Native
{
    // One printed brick: a text, an image or a table (Rows of cell bricks). Bounds are absolute, in report units.
    public class DocItem
    {
        private static readonly Graphics measurer = Graphics.FromImage(new Bitmap(1, 1));

        public XRControl Source;
        public RectangleF Bounds;
        public string Text = "";
        public Font Font = XRControl.DefaultFont;
        public Color ForeColor = Color.Black, BackColor, BorderColor = Color.Black;
        public BorderSide Borders;
        public TextAlignment Alignment;
        public PaddingInfo Padding;
        public bool Multiline, InTable;
        public string Url;
        public Image Image;
        public List<List<DocItem>> Rows;

        internal bool IsEmpty => Image == null && Rows == null && string.IsNullOrWhiteSpace(Text);
        internal bool HasBack => !BackColor.IsEmpty && BackColor.A > 0;

        internal static float Measure(string text, Font font, float width)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            lock (measurer) return measurer.MeasureString(text, font, (int)Math.Max(1, width * measurer.DpiX / 100)).Height * 100 / measurer.DpiY;
        }
    }

    public class ReportDocument
    {
        private readonly List<DocItem> items;
        private readonly string title;

        public ReportDocument(List<DocItem> items, float width, float height, Margins margins, string title)
        {
            this.items = items; Width = width; Height = height; Margins = margins; this.title = title;
        }

        public float Width { get; }
        public float Height { get; }
        public Margins Margins { get; }
        public IList<DocItem> Items => items;

        // Bricks grouped into lines (same top, by left).
        private List<List<DocItem>> Lines()
        {
            var lines = new List<List<DocItem>>();
            List<DocItem> line = null;
            float top = 0, height = 0;
            foreach (DocItem item in items.Where(i => !i.IsEmpty).OrderBy(i => i.Bounds.Top).ThenBy(i => i.Bounds.Left))
            {
                if (line == null || item.Bounds.Top >= top + Math.Max(1, Math.Min(height, item.Bounds.Height) / 2))
                {
                    lines.Add(line = new List<DocItem>());
                    top = item.Bounds.Top; height = item.Bounds.Height;
                }
                line.Add(item);
            }
            foreach (List<DocItem> l in lines) l.Sort((a, b) => a.Bounds.Left.CompareTo(b.Bounds.Left));
            return lines;
        }

        // Text rows: a line of labels, or one table row of cells (InTable).
        private List<List<DocItem>> TextRows()
        {
            var result = new List<List<DocItem>>();
            foreach (List<DocItem> line in Lines())
            {
                List<DocItem> plain = line.Where(i => i.Rows == null && i.Image == null).ToList();
                if (plain.Count > 0) result.Add(plain);
                foreach (DocItem table in line.Where(i => i.Rows != null)) result.AddRange(table.Rows.Where(r => r.Count > 0));
            }
            return result;
        }

        private static string Flat(string s) => (s ?? "").Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
        private static string Px(float f) => ((int)Math.Round(f)).ToString(CultureInfo.InvariantCulture);
        private static string Enc(string s) => WebUtility.HtmlEncode(s ?? "");

        private static string Href(string url)
        {
            return url.IndexOf("://", StringComparison.Ordinal) < 0 && Path.IsPathRooted(url) && Uri.TryCreate(url, UriKind.Absolute, out Uri uri) ? uri.AbsoluteUri : url;
        }

        private static string Css(Color c) => ColorTranslator.ToHtml(Color.FromArgb(c.ToArgb()));

        private static string Style(DocItem it)
        {
            var s = new StringBuilder();
            Font f = it.Font;
            s.Append("font-family:'").Append(f.OriginalFontName ?? f.Name).Append("';font-size:").Append(f.SizeInPoints.ToString("0.##", CultureInfo.InvariantCulture)).Append("pt;");
            if (f.Bold) s.Append("font-weight:bold;");
            if (f.Italic) s.Append("font-style:italic;");
            if (f.Underline) s.Append("text-decoration:underline;");
            s.Append("color:").Append(Css(it.ForeColor)).Append(';');
            if (it.HasBack) s.Append("background-color:").Append(Css(it.BackColor)).Append(';');
            string name = it.Alignment.ToString();
            s.Append("text-align:").Append(name.EndsWith("Left") ? "left" : name.EndsWith("Right") ? "right" : "center").Append(';');
            s.Append("vertical-align:").Append(name.StartsWith("Top") ? "top" : name.StartsWith("Bottom") ? "bottom" : "middle").Append(';');
            s.Append("padding:").Append(it.Padding.Top).Append("px ").Append(it.Padding.Right).Append("px ")
             .Append(it.Padding.Bottom).Append("px ").Append(it.Padding.Left).Append("px;");
            foreach (BorderSide side in new[] { BorderSide.Left, BorderSide.Top, BorderSide.Right, BorderSide.Bottom })
                if ((it.Borders & side) != 0)
                    s.Append("border-").Append(side.ToString().ToLowerInvariant()).Append(":1px solid ").Append(Css(it.BorderColor)).Append(';');
            return s.ToString();
        }

        private static string Inner(DocItem it)
        {
            string html;
            if (it.Image != null)
                using (var ms = new MemoryStream())
                {
                    it.Image.Save(ms, ImageFormat.Png);
                    html = "<img alt=\"\" width=\"" + Px(it.Bounds.Width) + "\" height=\"" + Px(it.Bounds.Height) + "\" src=\"data:image/png;base64," + Convert.ToBase64String(ms.ToArray()) + "\"/>";
                }
            else
                html = Enc(it.Text).Replace("\r\n", "<br/>").Replace("\n", "<br/>");
            if (!string.IsNullOrEmpty(it.Url)) html = "<a href=\"" + Enc(Href(it.Url)) + "\">" + html + "</a>";
            return it.Source == null ? html : it.Source.HtmlFor(html);
        }

        public void WriteHtml(string path)
        {
            var s = new StringBuilder();
            s.Append("<!DOCTYPE html>\r\n<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"/><title>")
             .Append(Enc(title)).Append("</title>\r\n<style>body{margin:0;background:#fff}div.l{white-space:nowrap}div.l>*{white-space:normal;vertical-align:top;box-sizing:border-box}")
             .Append("div.l>div{display:inline-block}table{display:inline-table;border-collapse:collapse;table-layout:fixed}td{box-sizing:border-box;overflow:hidden}</style></head>\r\n<body>\r\n")
             .Append("<div style=\"width:").Append(Px(Width)).Append("px;margin:0 auto\">\r\n");
            float bottom = 0;
            foreach (List<DocItem> line in Lines())
            {
                float top = line.Min(i => i.Bounds.Top);
                s.Append("<div class=\"l\" style=\"margin-top:").Append(Px(Math.Max(0, top - bottom))).Append("px\">");
                float x = 0;
                foreach (DocItem it in line)
                {
                    string left = "margin-left:" + Px(Math.Max(0, it.Bounds.Left - x)) + "px;width:" + Px(it.Bounds.Width) + "px;";
                    if (it.Rows == null)
                        s.Append("<div style=\"").Append(left).Append("min-height:").Append(Px(it.Bounds.Height)).Append("px;").Append(Style(it)).Append("\">").Append(Inner(it)).Append("</div>");
                    else
                    {
                        s.Append("<table style=\"").Append(left).Append("\">");
                        foreach (List<DocItem> row in it.Rows)
                        {
                            s.Append("<tr style=\"height:").Append(Px(row.Count > 0 ? row[0].Bounds.Height : 0)).Append("px\">");
                            foreach (DocItem cell in row)
                                s.Append("<td style=\"width:").Append(Px(cell.Bounds.Width)).Append("px;").Append(Style(cell)).Append("\">").Append(Inner(cell)).Append("</td>");
                            s.Append("</tr>");
                        }
                        s.Append("</table>");
                    }
                    x = Math.Max(x, it.Bounds.Right);
                }
                s.Append("</div>\r\n");
                bottom = Math.Max(bottom, line.Max(i => i.Bounds.Bottom));
            }
            s.Append("</div>\r\n</body></html>");
            File.WriteAllText(path, s.ToString(), new UTF8Encoding(false));
        }

        public void WriteText(string path, string separator)
        {
            bool csv = separator == ",";
            var s = new StringBuilder();
            foreach (List<DocItem> row in TextRows())
                s.AppendLine(string.Join(separator, row.Select(c => !csv ? Flat(c.Text)
                    : c.Text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + c.Text.Replace("\"", "\"\"") + "\"" : c.Text)));
            File.WriteAllText(path, s.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Writes only the text rows as 9-point Helvetica lines, wrapped near 100 characters, 60
        /// lines to each 612 by 792 page, without images, colours, borders or positions;
        /// DevExpress's PDF export instead reproduces the report's layout, fonts and images.
        /// </summary>
        public void WritePdf(string path)
        {
            Encoding latin = Encoding.GetEncoding(1252);
            var lines = new List<string>();
            foreach (List<DocItem> row in TextRows())
            {
                string line = string.Join("    ", row.Select(c => Flat(c.Text).Trim()));
                for (int cut; line.Length > 100; line = line.Substring(cut).TrimStart())
                    lines.Add(line.Substring(0, cut = line.LastIndexOf(' ', 100) > 0 ? line.LastIndexOf(' ', 100) : 100));
                lines.Add(line);
            }
            const int perPage = 60;
            int pages = Math.Max(1, (lines.Count + perPage - 1) / perPage);
            var bodies = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", "", "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
            var kids = new StringBuilder();
            for (int p = 0; p < pages; p++)
            {
                var c = new StringBuilder("BT /F1 9 Tf 12 TL 50 752 Td\n");
                foreach (string l in lines.Skip(p * perPage).Take(perPage))
                    c.Append('(').Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
                c.Append("ET");
                bodies.Add("<< /Length " + latin.GetByteCount(c.ToString()) + " >>\nstream\n" + c + "\nendstream");
                bodies.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + bodies.Count + " 0 R >>");
                kids.Append(bodies.Count).Append(" 0 R ");
            }
            bodies[1] = "<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>";
            using (var stream = new MemoryStream())
            {
                var offsets = new List<long>();
                Action<string> write = t => { byte[] b = latin.GetBytes(t); stream.Write(b, 0, b.Length); };
                write("%PDF-1.4\n");
                for (int i = 0; i < bodies.Count; i++)
                {
                    offsets.Add(stream.Position);
                    write((i + 1) + " 0 obj\n" + bodies[i] + "\nendobj\n");
                }
                long xref = stream.Position;
                write("xref\n0 " + (bodies.Count + 1) + "\n0000000000 65535 f \n" + string.Concat(offsets.Select(o => o.ToString("0000000000") + " 00000 n \n")));
                write("trailer\n<< /Size " + (bodies.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                File.WriteAllBytes(path, stream.ToArray());
            }
        }

        // Excel BIFF worksheet stream: BOF, one LABEL record per text, EOF.
        public void WriteXls(string path)
        {
            // Only plain text labels reach the sheet, cut to 255 characters, with no fonts,
            // colours, borders or images; DevExpress's XLS export carries the cell formatting
            // over.
            Encoding latin = Encoding.GetEncoding(1252);
            using (var w = new BinaryWriter(File.Create(path)))
            {
                Action<ushort[]> words = a => { foreach (ushort v in a) w.Write(v); };
                words(new ushort[] { 0x809, 8, 0, 0x10, 0, 0 });
                List<List<DocItem>> rows = TextRows();
                for (int r = 0; r < rows.Count && r < 65535; r++)
                    for (int c = 0; c < rows[r].Count && c < 256; c++)
                    {
                        byte[] text = latin.GetBytes(rows[r][c].Text.Length > 255 ? rows[r][c].Text.Substring(0, 255) : rows[r][c].Text);
                        words(new ushort[] { 0x204, (ushort)(8 + text.Length), (ushort)r, (ushort)c, 0, (ushort)text.Length });
                        w.Write(text);
                    }
                words(new ushort[] { 0x0A, 0 });
            }
        }

        /// <summary>
        /// Emits every text in one fixed Times New Roman size, with labels joined by tabs and table
        /// rows as bare cell edges, and leaves out images, colours and positions; DevExpress's RTF
        /// export keeps the report's fonts, colours and layout.
        /// </summary>
        public void WriteRtf(string path)
        {
            Func<string, string> esc = t => string.Concat((t ?? "").Replace("\r\n", "\n").Select(ch =>
                ch == '\\' || ch == '{' || ch == '}' ? "\\" + ch : ch == '\n' ? "\\line " : ch > 127 ? "\\u" + (short)ch + "?" : ch.ToString()));
            var s = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0 Times New Roman;}}\\f0\\fs20\r\n");
            foreach (List<DocItem> row in TextRows())
            {
                if (!row[0].InTable)
                {
                    s.Append("\\pard ").Append(string.Join("\\tab ", row.Select(c => esc(c.Text)))).Append("\\par\r\n");
                    continue;
                }
                s.Append("\\trowd\\trgaph60");
                foreach (DocItem c in row) s.Append("\\cellx").Append((int)(c.Bounds.Right * 14.4f));
                s.Append("\r\n");
                foreach (DocItem c in row) s.Append("\\pard\\intbl ").Append(esc(c.Text)).Append("\\cell\r\n");
                s.Append("\\row\r\n");
            }
            s.Append("\\pard\\par}");
            File.WriteAllText(path, s.ToString(), Encoding.ASCII);
        }

        internal void Paint(Graphics g, PointF offset)
        {
            foreach (DocItem item in items)
                foreach (DocItem it in item.Rows == null ? new List<DocItem> { item } : item.Rows.SelectMany(r => r))
                {
                    RectangleF r = it.Bounds;
                    r.Offset(offset);
                    if (it.HasBack) using (var b = new SolidBrush(it.BackColor)) g.FillRectangle(b, r);
                    if (it.Image != null) g.DrawImage(it.Image, r);
                    else if (!string.IsNullOrEmpty(it.Text))
                    {
                        string name = it.Alignment.ToString();
                        var format = new StringFormat
                        {
                            Alignment = name.EndsWith("Left") ? StringAlignment.Near : name.EndsWith("Right") ? StringAlignment.Far : StringAlignment.Center,
                            LineAlignment = name.StartsWith("Top") ? StringAlignment.Near : name.StartsWith("Bottom") ? StringAlignment.Far : StringAlignment.Center
                        };
                        RectangleF tr = RectangleF.FromLTRB(r.Left + it.Padding.Left, r.Top + it.Padding.Top, r.Right - it.Padding.Right, r.Bottom - it.Padding.Bottom);
                        using (var b = new SolidBrush(string.IsNullOrEmpty(it.Url) ? it.ForeColor : Color.Blue)) g.DrawString(it.Text, it.Font, b, tr, format);
                    }
                    using (var pen = new Pen(it.BorderColor))
                    {
                        if ((it.Borders & BorderSide.Left) != 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
                        if ((it.Borders & BorderSide.Top) != 0) g.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
                        if ((it.Borders & BorderSide.Right) != 0) g.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom);
                        if ((it.Borders & BorderSide.Bottom) != 0) g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
                    }
                }
        }

        internal string UrlAt(PointF p) =>
            items.SelectMany(i => i.Rows == null ? new List<DocItem> { i } : i.Rows.SelectMany(r => r))
                 .FirstOrDefault(i => !string.IsNullOrEmpty(i.Url) && i.Bounds.Contains(p))?.Url;
    }

    /// <summary>
    /// Shows the whole document as one scrolling page with no toolbar, so there is no printing,
    /// zooming, exporting or page navigation here; DevExpress's preview windows provide these
    /// through their toolbars.
    /// </summary>
    internal class PrintPreviewForm : Form
    {
        public PrintPreviewForm(ReportDocument document)
        {
            Text = "Preview";
            Size = new Size(920, 720);
            StartPosition = FormStartPosition.CenterScreen;
            var host = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.DarkGray };
            host.Controls.Add(new PageView(document));
            Controls.Add(host);
        }

        private class PageView : Control
        {
            private readonly ReportDocument document;

            public PageView(ReportDocument document)
            {
                this.document = document;
                DoubleBuffered = true;
                BackColor = Color.White;
                Location = new Point(10, 10);
                Size = new Size((int)document.Width + document.Margins.Left + document.Margins.Right, (int)document.Height);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                document.Paint(e.Graphics, new PointF(document.Margins.Left, 0));
            }

            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                string url = document.UrlAt(new PointF(e.X - document.Margins.Left, e.Y));
                if (url != null) Process.Start(url);
            }
        }
    }
}
