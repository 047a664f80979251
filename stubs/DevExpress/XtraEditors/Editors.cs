// Stand-in for DevExpress XtraEditors value editors, not served by any registry.
// Each editor is the nearest System.Windows.Forms control; its Properties is a RepositoryItem that raises the editor events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
        readonly RepositoryItemTextEdit props;
        object editValue;
        string lastText = "";
        bool settingText;
        Button[] buttons = new Button[0];

        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        internal TextEdit(RepositoryItemTextEdit properties)
        {
            props = properties;
            props.PropertiesChanged += (s, e) => ApplyProperties();
            ApplyProperties();
        }

        public RepositoryItemTextEdit Properties => props;
        public event EventHandler EditValueChanged { add { props.EditValueChanged += value; } remove { props.EditValueChanged -= value; } }
        public event ChangingEventHandler EditValueChanging { add { props.EditValueChanging += value; } remove { props.EditValueChanging -= value; } }

        public object EditValue { get { return editValue; } set { SetEditValue(value, false); } }
        public bool IsModified { get; set; }

        public bool DoValidate()
        {
            var e = new CancelEventArgs();
            OnValidating(e);
            if (e.Cancel) return false;
            OnValidated(EventArgs.Empty);
            IsModified = false;
            return true;
        }

        protected virtual void ApplyProperties()
        {
            PasswordChar = props.PasswordChar;
            CharacterCasing = props.CharacterCasing;
            // A MaxLength of 0 gives the TextBox limit of 32767 characters here, while in
            // DevExpress 0 means no limit.
            MaxLength = props.MaxLength > 0 ? props.MaxLength : 32767;
            base.ReadOnly = props.ReadOnly || TextLocked;
            BorderStyle = props.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : props.BorderStyle == BorderStyles.Simple ? BorderStyle.FixedSingle : BorderStyle.Fixed3D;
            props.Appearance.ApplyTo(this);
            var be = props as RepositoryItemButtonEdit;
            foreach (var b in buttons) { Controls.Remove(b); b.Dispose(); }
            buttons = new Button[0];
            if (be == null) return;
            var list = new System.Collections.Generic.List<Button>();
            foreach (EditorButton eb in be.Buttons)
            {
                if (!eb.Visible) continue;
                var b = new Button { Text = eb.GlyphText(), Image = eb.Image, Enabled = eb.Enabled, Dock = eb.IsLeft ? DockStyle.Left : DockStyle.Right, Cursor = Cursors.Default, TabStop = false };
                b.Width = eb.Width > 0 ? eb.Width : Math.Max(18, TextRenderer.MeasureText(b.Text, Font).Width + 8);
                EditorButton captured = eb;
                b.Click += (s, e) => be.RaiseButtonClick(this, captured);
                list.Add(b);
            }
            buttons = list.ToArray();
            foreach (var b in buttons) Controls.Add(b);
        }

        bool TextLocked => props is RepositoryItemButtonEdit be && be.TextEditStyle != TextEditStyles.Standard;

        internal bool SetEditValue(object value, bool fromText)
        {
            if (Equals(value, editValue) && (fromText || Text == props.DisplayFormat.GetDisplayText(value))) return true;
            if (!props.RaiseEditValueChanging(this, editValue, value)) return false;
            editValue = value;
            if (!fromText) ShowText(props.DisplayFormat.GetDisplayText(value));
            lastText = Text;
            props.RaiseEditValueChanged(this);
            return true;
        }

        void ShowText(string text)
        {
            settingText = true;
            try { base.Text = text; } finally { settingText = false; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!settingText && Text != lastText) IsModified = true;
            if (!settingText && Text != lastText && !SetEditValue(Text, true))
            {
                int caret = Math.Max(0, SelectionStart - (Text.Length - lastText.Length));
                ShowText(lastText);
                SelectionStart = Math.Min(caret, lastText.Length);
                return;
            }
            base.OnTextChanged(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (props.DisplayFormat.FormatType != FormatType.None && editValue != null)
            {
                ShowText(props.DisplayFormat.GetDisplayText(editValue));
                lastText = Text;
            }
            base.OnLeave(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            props.RaiseValidating(this, e);
        }
    }

    public class ButtonEdit : TextEdit
    {
        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
        internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties) { }
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonClick { add { Properties.ButtonClick += value; } remove { Properties.ButtonClick -= value; } }
        public event ButtonPressedEventHandler ButtonPressed { add { Properties.ButtonPressed += value; } remove { Properties.ButtonPressed -= value; } }
    }

    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit() : this(new RepositoryItemHyperLinkEdit()) { }
        /// <summary>
        /// This stub only shows blue underlined text. Clicking opens nothing, while DevExpress
        /// raises OpenLink and starts the link.
        /// </summary>
        internal HyperLinkEdit(RepositoryItemHyperLinkEdit properties) : base(properties)
        {
            ForeColor = Color.Blue;
            Font = new Font(Font, FontStyle.Underline);
        }
        public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)base.Properties;
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : this(new RepositoryItemMemoEdit()) { }
        internal MemoEdit(RepositoryItemMemoEdit properties) : base(properties)
        {
            Multiline = true;
            AcceptsReturn = true;
        }
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var p = Properties;
            if (p == null) return;
            WordWrap = p.WordWrap;
            ScrollBars = p.WordWrap ? p.ScrollBars & ScrollBars.Vertical : p.ScrollBars;
        }
    }

    // Shared base of the drop-down editors: a ComboBox whose items come from Properties.
    public abstract class PopupBaseEdit : ComboBox
    {
        readonly RepositoryItemButtonEdit props;
        object editValue;
        bool syncing;

        internal PopupBaseEdit(RepositoryItemButtonEdit properties)
        {
            props = properties;
            props.PropertiesChanged += (s, e) => ApplyProperties();
        }

        internal RepositoryItemButtonEdit BaseProperties => props;
        protected abstract object[] SourceItems();
        protected virtual object ValueOf(object item) { return item; }
        internal abstract void RaiseSelectedIndexChanged();

        public event EventHandler EditValueChanged { add { props.EditValueChanged += value; } remove { props.EditValueChanged -= value; } }
        public event ChangingEventHandler EditValueChanging { add { props.EditValueChanging += value; } remove { props.EditValueChanging -= value; } }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(value, editValue) || !props.RaiseEditValueChanging(this, editValue, value)) return;
                editValue = value;
                ShowValue();
                props.RaiseEditValueChanged(this);
            }
        }

        int IndexOfValue(object value)
        {
            for (int i = 0; i < Items.Count; i++)
                if (Equals(ValueOf(Items[i]), value)) return i;
            return -1;
        }

        void ShowValue()
        {
            syncing = true;
            try
            {
                int i = IndexOfValue(editValue);
                if (i >= 0) SelectedIndex = i;
                else
                {
                    SelectedIndex = -1;
                    if (DropDownStyle != ComboBoxStyle.DropDownList) Text = props.GetDisplayText(editValue);
                }
            }
            finally { syncing = false; }
        }

        protected void ApplyProperties()
        {
            // ReadOnly only switches to DropDownList here, so the user can still pick another item
            // from the list. In DevExpress, ReadOnly blocks every change.
            DropDownStyle = props.TextEditStyle == TextEditStyles.Standard && !props.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (props.MaxLength > 0) MaxLength = props.MaxLength;
            props.Appearance.ApplyTo(this);
            object[] src = SourceItems();
            bool same = src.Length == Items.Count;
            for (int i = 0; same && i < src.Length; i++) same = ReferenceEquals(src[i], Items[i]) || Equals(src[i], Items[i]);
            if (same) return;
            syncing = true;
            try { Items.Clear(); Items.AddRange(src); } finally { syncing = false; }
            ShowValue();
        }

        void FromUI(object value)
        {
            if (syncing || Equals(value, editValue)) return;
            if (!props.RaiseEditValueChanging(this, editValue, value)) { ShowValue(); return; }
            editValue = value;
            props.RaiseEditValueChanged(this);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!syncing && SelectedIndex >= 0) FromUI(ValueOf(SelectedItem));
            base.OnSelectedIndexChanged(e);
            if (!syncing) RaiseSelectedIndexChanged();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!syncing && DropDownStyle == ComboBoxStyle.DropDown)
            {
                if (props.CharacterCasing == CharacterCasing.Upper && Text != Text.ToUpper()) { int c = SelectionStart; Text = Text.ToUpper(); SelectionStart = c; return; }
                if (props.CharacterCasing == CharacterCasing.Lower && Text != Text.ToLower()) { int c = SelectionStart; Text = Text.ToLower(); SelectionStart = c; return; }
                int i = FindStringExact(Text);
                if (SelectedIndex < 0 || i != SelectedIndex) FromUI(i >= 0 ? ValueOf(Items[i]) : Text);
            }
            base.OnTextChanged(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            props.RaiseValidating(this, e);
        }
    }

    public class ComboBoxEdit : PopupBaseEdit
    {
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        internal ComboBoxEdit(RepositoryItemComboBox properties) : base(properties) { ApplyProperties(); }
        public RepositoryItemComboBox Properties => (RepositoryItemComboBox)BaseProperties;
        protected override object[] SourceItems() { var a = new object[Properties.Items.Count]; Properties.Items.CopyTo(a, 0); return a; }
        internal override void RaiseSelectedIndexChanged() { Properties.RaiseSelectedIndexChanged(this); }
    }

    public class ImageComboBoxEdit : PopupBaseEdit
    {
        public ImageComboBoxEdit() : this(new RepositoryItemImageComboBox()) { }
        internal ImageComboBoxEdit(RepositoryItemImageComboBox properties) : base(properties) { ApplyProperties(); }
        public RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)BaseProperties;
        protected override object[] SourceItems() { var a = new object[Properties.Items.Count]; for (int i = 0; i < a.Length; i++) a[i] = Properties.Items[i]; return a; }
        protected override object ValueOf(object item) { return (item as ImageComboBoxItem)?.Value; }
        internal override void RaiseSelectedIndexChanged() { Properties.RaiseSelectedIndexChanged(this); }
    }

    public class CheckEdit : CheckBox
    {
        readonly RepositoryItemCheckEdit props;

        public CheckEdit() : this(new RepositoryItemCheckEdit()) { }
        internal CheckEdit(RepositoryItemCheckEdit properties)
        {
            props = properties;
            props.PropertiesChanged += (s, e) => ApplyProperties();
            ApplyProperties();
        }

        public RepositoryItemCheckEdit Properties => props;
        public event EventHandler EditValueChanged { add { props.EditValueChanged += value; } remove { props.EditValueChanged -= value; } }
        public event ChangingEventHandler EditValueChanging { add { props.EditValueChanging += value; } remove { props.EditValueChanging -= value; } }

        bool InRadioGroup => props.RadioGroupIndex >= 0;

        public object EditValue
        {
            get { return Checked ? props.ValueChecked : props.ValueUnchecked; }
            set { Checked = Equals(value, props.ValueChecked) || (value is bool b && b); }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; if (props != null && props.Caption != value) props.Caption = value; }
        }

        void ApplyProperties()
        {
            if (base.Text != props.Caption) base.Text = props.Caption;
            AutoCheck = !InRadioGroup && !props.ReadOnly;
            props.Appearance.ApplyTo(this);
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            if (InRadioGroup && !props.ReadOnly && !Checked) Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && InRadioGroup && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckEdit other && other.props.RadioGroupIndex == props.RadioGroupIndex) other.Checked = false;
            base.OnCheckedChanged(e);
            props.RaiseEditValueChanged(this);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            props.RaiseValidating(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (props.CheckStyle != CheckStyles.Radio) { base.OnPaint(e); return; }
            Color back = BackColor;
            for (Control p = Parent; back.A < 255 && p != null; p = p.Parent) back = p.BackColor;
            using (var br = new SolidBrush(back.A < 255 ? SystemColors.Control : back)) e.Graphics.FillRectangle(br, ClientRectangle);
            var state = Checked ? (Enabled ? System.Windows.Forms.VisualStyles.RadioButtonState.CheckedNormal : System.Windows.Forms.VisualStyles.RadioButtonState.CheckedDisabled)
                                : (Enabled ? System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedNormal : System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedDisabled);
            var glyph = RadioButtonRenderer.GetGlyphSize(e.Graphics, state);
            var pt = new Point(1, (Height - glyph.Height) / 2);
            RadioButtonRenderer.DrawRadioButton(e.Graphics, pt, state);
            var textRect = new Rectangle(glyph.Width + 4, 0, Width - glyph.Width - 4, Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, textRect, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            if (Focused && ShowFocusCues) ControlPaint.DrawFocusRectangle(e.Graphics, textRect);
        }
    }

    public class SpinEdit : NumericUpDown
    {
        readonly RepositoryItemSpinEdit props;

        public SpinEdit() : this(new RepositoryItemSpinEdit()) { }
        internal SpinEdit(RepositoryItemSpinEdit properties)
        {
            props = properties;
            props.PropertiesChanged += (s, e) => ApplyProperties();
            ApplyProperties();
        }

        public RepositoryItemSpinEdit Properties => props;
        public event EventHandler EditValueChanged { add { props.EditValueChanged += value; } remove { props.EditValueChanged -= value; } }
        public event ChangingEventHandler EditValueChanging { add { props.EditValueChanging += value; } remove { props.EditValueChanging -= value; } }

        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = Math.Min(Maximum, Math.Max(Minimum, value)); }
        }

        public object EditValue
        {
            get { return Value; }
            set { Value = value == null || value is DBNull ? 0m : Convert.ToDecimal(value); }
        }

        void ApplyProperties()
        {
            bool unlimited = props.MinValue == 0 && props.MaxValue == 0;
            Minimum = unlimited ? decimal.MinValue : props.MinValue;
            Maximum = unlimited ? decimal.MaxValue : Math.Max(props.MinValue, props.MaxValue);
            Increment = props.Increment;
            var m = Regex.Match(props.Mask.EditMask ?? "", @"^[nNfF](\d+)$");
            DecimalPlaces = m.Success ? Math.Min(int.Parse(m.Groups[1].Value), 10) : 0;
            // NumericUpDown.ReadOnly blocks only typing, so the spin buttons and arrow keys still
            // change the value here. In DevExpress, ReadOnly blocks these too.
            ReadOnly = props.ReadOnly;
            props.Appearance.ApplyTo(this);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            props.RaiseEditValueChanged(this);
        }

        // As in .NET: Mono leaves ChangingText set when the text written is unchanged, and the next keystroke is then not an edit.
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            props.RaiseValidating(this, e);
        }
    }

    public class DateEdit : DateTimePicker
    {
        readonly RepositoryItemDateEdit props;
        bool isNull;

        public DateEdit() : this(new RepositoryItemDateEdit()) { }
        /// <summary>
        /// Nothing from Properties is applied to this picker, and it does not follow later property
        /// changes, while DevExpress applies settings such as ReadOnly to the editor.
        /// </summary>
        internal DateEdit(RepositoryItemDateEdit properties) { props = properties; Format = DateTimePickerFormat.Short; }

        public RepositoryItemDateEdit Properties => props;
        public event EventHandler EditValueChanged { add { props.EditValueChanged += value; } remove { props.EditValueChanged -= value; } }

        public DateTime DateTime { get { return Value; } set { EditValue = value; } }

        public object EditValue
        {
            get { return isNull ? null : (object)Value; }
            set
            {
                // A null value only sets a flag, so the picker keeps showing its last date.
                // DevExpress shows an empty editor for null.
                if (value == null || value is DBNull) { isNull = true; props.RaiseEditValueChanged(this); return; }
                isNull = false;
                DateTime d = Convert.ToDateTime(value);
                Value = d < MinDate ? MinDate : d > MaxDate ? MaxDate : d;
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            isNull = false;
            base.OnValueChanged(e);
            props.RaiseEditValueChanged(this);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            props.RaiseValidating(this, e);
        }
    }

    public class TimeEdit : DateTimePicker
    {
        readonly RepositoryItemTimeEdit props;

        public TimeEdit() : this(new RepositoryItemTimeEdit()) { }
        /// <summary>
        /// As with DateEdit, settings in Properties are never applied to this picker.
        /// </summary>
        internal TimeEdit(RepositoryItemTimeEdit properties)
        {
            props = properties;
            Format = DateTimePickerFormat.Time;
            ShowUpDown = true;
        }

        public RepositoryItemTimeEdit Properties => props;
        public event EventHandler EditValueChanged { add { props.EditValueChanged += value; } remove { props.EditValueChanged -= value; } }

        public DateTime Time { get { return Value; } set { EditValue = value; } }

        public object EditValue
        {
            get { return Value; }
            set
            {
                // Null and DBNull are ignored here, so EditValue keeps the last time and never
                // returns null, while a DevExpress TimeEdit can hold null.
                if (value is TimeSpan ts) Value = DateTime.Today.Add(ts);
                else if (value != null && !(value is DBNull)) Value = Convert.ToDateTime(value);
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            props.RaiseEditValueChanged(this);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            props.RaiseValidating(this, e);
        }
    }

    public class PictureEdit : PictureBox
    {
        readonly RepositoryItemPictureEdit props;
        object editValue;
        SuperToolTip superTip;
        ToolTip toolTip;

        public PictureEdit() : this(new RepositoryItemPictureEdit()) { }
        internal PictureEdit(RepositoryItemPictureEdit properties)
        {
            props = properties;
            props.PropertiesChanged += (s, e) => ApplyProperties();
            ApplyProperties();
        }

        public RepositoryItemPictureEdit Properties => props;
        public event EventHandler EditValueChanged { add { props.EditValueChanged += value; } remove { props.EditValueChanged -= value; } }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                if (value is Image img) Image = img;
                else if (value is byte[] bytes && bytes.Length > 0) Image = Image.FromStream(new MemoryStream(bytes));
                else Image = null;
                props.RaiseEditValueChanged(this);
            }
        }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set
            {
                superTip = value;
                if (toolTip == null) toolTip = new ToolTip();
                toolTip.SetToolTip(this, value?.ToString());
            }
        }

        void ApplyProperties()
        {
            SizeMode = props.SizeMode;
            BorderStyle = props.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            props.Appearance.ApplyTo(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        readonly RepositoryItemProgressBar props;

        public ProgressBarControl() : this(new RepositoryItemProgressBar()) { }
        internal ProgressBarControl(RepositoryItemProgressBar properties)
        {
            props = properties;
            props.PropertiesChanged += (s, e) => ApplyProperties();
            ApplyProperties();
        }

        public RepositoryItemProgressBar Properties => props;
        public event EventHandler EditValueChanged { add { props.EditValueChanged += value; } remove { props.EditValueChanged -= value; } }

        public int Position
        {
            get { return Value; }
            set
            {
                int v = Math.Min(Maximum, Math.Max(Minimum, value));
                if (v == Value) return;
                Value = v;
                props.RaiseEditValueChanged(this);
            }
        }

        public object EditValue { get { return Position; } set { Position = value == null || value is DBNull ? 0 : Convert.ToInt32(value); } }


        void ApplyProperties()
        {
            Minimum = Math.Min(props.Minimum, props.Maximum);
            Maximum = Math.Max(props.Minimum, props.Maximum);
            Step = props.Step;
        }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        readonly RepositoryItemMarqueeProgressBar props;
        object editValue;

        public MarqueeProgressBarControl() : this(new RepositoryItemMarqueeProgressBar()) { }
        internal MarqueeProgressBarControl(RepositoryItemMarqueeProgressBar properties)
        {
            props = properties;
            Style = ProgressBarStyle.Marquee;
            // The speed is read once here, so later changes to Properties do not reach the bar,
            // while DevExpress applies them to the control.
            MarqueeAnimationSpeed = props.MarqueeAnimationSpeed;
        }

        public RepositoryItemMarqueeProgressBar Properties => props;
        public object EditValue { get { return editValue; } set { editValue = value; props.RaiseEditValueChanged(this); } }
    }

    public class ZoomTrackBarControl : TrackBar
    {
        readonly RepositoryItemZoomTrackBar props;

        public ZoomTrackBarControl() : this(new RepositoryItemZoomTrackBar()) { }
        internal ZoomTrackBarControl(RepositoryItemZoomTrackBar properties)
        {
            props = properties;
            props.PropertiesChanged += (s, e) => ApplyProperties();
            ApplyProperties();
            // Mono's TrackBar raises ValueChanged without calling OnValueChanged
            ValueChanged += (s, e) => props.RaiseEditValueChanged(this);
        }

        public RepositoryItemZoomTrackBar Properties => props;
        public event EventHandler EditValueChanged { add { props.EditValueChanged += value; } remove { props.EditValueChanged -= value; } }

        public new int Value
        {
            get { return base.Value; }
            set { base.Value = Math.Min(Maximum, Math.Max(Minimum, value)); }
        }

        public object EditValue { get { return Value; } set { Value = value == null || value is DBNull ? Minimum : Convert.ToInt32(value); } }

        void ApplyProperties()
        {
            Minimum = Math.Min(props.Minimum, props.Maximum);
            Maximum = Math.Max(props.Minimum, props.Maximum);
        }

    }
}
