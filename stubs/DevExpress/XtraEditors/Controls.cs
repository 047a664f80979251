// Stand-in for DevExpress XtraEditors.Controls (buttons, items, event args), not served by any registry.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Ellipsis, Down, Combo, Close, Right, Left, Up, OK, Plus, Minus, Delete, Search, Clear }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum CheckStyles { Standard, Radio, Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8, Style9, Style10, Style11, Style12, Style13, Style14, Style15, Style16, UserDefined }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft;
            ImageLocation = imageLocation; Image = image; Shortcut = shortcut; ToolTip = toolTip; Tag = tag; SuperTip = superTip;
            if (appearance != null) Appearance = appearance;
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public int Index { get; internal set; } = -1;

        /// <summary>
        /// A button kind shows as a text character here, or "..." for any kind not listed, while
        /// DevExpress paints a skin glyph for each kind. A non-empty Caption replaces the
        /// character.
        /// </summary>
        internal string GlyphText()
        {
            if (!string.IsNullOrEmpty(Caption)) return Caption;
            switch (Kind)
            {
                case ButtonPredefines.Down: case ButtonPredefines.Combo: return "\u25BE";
                case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "x";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.OK: return "OK";
                case ButtonPredefines.Glyph: return "";
                default: return "...";
            }
        }
    }

    // A list that tells its owner when it changes.
    public class NotifyingCollection<T> : Collection<T>
    {
        public event EventHandler CollectionChanged;
        protected virtual void OnChanged() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
        public void AddRange(T[] items) { foreach (T i in items) Items.Add(i); OnChanged(); }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton>
    {
        protected override void OnChanged() { for (int i = 0; i < Count; i++) this[i].Index = i; base.OnChanged(); }
        // The designer lists every button, the default one included: it replaces the default.
        internal EditorButton Default;
        public new void AddRange(EditorButton[] items) { if (Default != null) Items.Remove(Default); Default = null; base.AddRange(items); }
    }

    public class ComboBoxItemCollection : NotifyingCollection<object>
    {
        public void AddRange(System.Collections.ICollection items) { foreach (object i in items) Items.Add(i); OnChanged(); }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(object value) { Value = value; Description = Convert.ToString(value); }
        public ImageComboBoxItem(string description, object value) { Description = description; Value = value; }
        public ImageComboBoxItem(string description, object value, int imageIndex) : this(description, value) { ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() { return Description ?? Convert.ToString(Value); }
    }

    public class ImageComboBoxItemCollection : NotifyingCollection<ImageComboBoxItem>
    {
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (var i in this) if (Equals(i.Value, value) || (i.Value != null && value != null && i.Value.ToString() == value.ToString())) return i;
            return null;
        }
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
