// Stand-in for DevExpress Utils (appearance, formats, tooltips), not served by any registry.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }

        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            string fmt = string.IsNullOrEmpty(FormatString) ? null : (FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}");
            if (Format is ICustomFormatter cf && Format.GetFormat(typeof(ICustomFormatter)) != null)
                return cf.Format(FormatString, value, Format);
            if (FormatType != FormatType.None && fmt != null)
                try { return string.Format(Format, fmt, value); } catch (FormatException) { }
            return Convert.ToString(value);
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    // Keeps the look values; controls that show them read them through Changed.
    public class AppearanceObject
    {
        Font font; Color fore = Color.Empty, back = Color.Empty;
        /// <summary>
        /// Only the Font, ForeColor and BackColor setters raise Changed, so setting BorderColor,
        /// Image or TextOptions values never reaches the control; DevExpress raises Changed for any
        /// appearance property.
        /// </summary>
        public event EventHandler Changed;
        void Raise() { Changed?.Invoke(this, EventArgs.Empty); }
        public Font Font { get { return font; } set { font = value; Options.UseFont = value != null; Raise(); } }
        public Color ForeColor { get { return fore; } set { fore = value; Options.UseForeColor = !value.IsEmpty; Raise(); } }
        public Color BackColor { get { return back; } set { back = value; Options.UseBackColor = !value.IsEmpty; Raise(); } }
        public Color BorderColor { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public ContentAlignment ImageAlign { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        internal void ApplyTo(Control c)
        {
            if (font != null) c.Font = font;
            if (!fore.IsEmpty) c.ForeColor = fore;
            if (!back.IsEmpty) try { c.BackColor = back; } catch (ArgumentException) { c.BackColor = Color.FromArgb(255, back); }
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; } = "";
        public Image Image { get; set; }
        public int LeftIndent { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
        public override string ToString()
        {
            var parts = new List<string>();
            foreach (var i in Items) if (!string.IsNullOrEmpty(i.Text)) parts.Add(i.Text);
            return string.Join(Environment.NewLine, parts);
        }
    }
}

namespace DevExpress.Utils.Controls
{
    public interface IXtraResizableControl { }
}

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator { }
}
