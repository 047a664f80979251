// Stand-in for DevExpress XtraEditors.Repository (editor settings shared by editors and grid cells), not served by any registry.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public enum ScrollThumbStyle { Rectangle, ArrowDownRight }

    // Settings of an editor. A standalone editor owns one; grids keep them in RepositoryItems and
    // make in-place editors from them with CreateEditor(), whose events are raised by this item.
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        BorderStyles borderStyle;
        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
        }
        public string Name { get; set; } = "";
        public bool AutoHeight { get; set; } = true;
        public object Tag { get; set; }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
        public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; OnPropertiesChanged(); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public virtual string EditorTypeName => "TextEdit";

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CancelEventHandler Validating;
        internal event EventHandler PropertiesChanged;

        protected void OnPropertiesChanged() { PropertiesChanged?.Invoke(this, EventArgs.Empty); }
        internal void RaiseEditValueChanged(object editor) { EditValueChanged?.Invoke(editor, EventArgs.Empty); }
        internal bool RaiseEditValueChanging(object editor, object oldValue, object newValue)
        {
            if (EditValueChanging == null) return true;
            var e = new ChangingEventArgs(oldValue, newValue);
            EditValueChanging(editor, e);
            return !e.Cancel;
        }
        internal void RaiseValidating(object editor, CancelEventArgs e) { Validating?.Invoke(editor, e); }

        public virtual string GetDisplayText(object editValue) { return DisplayFormat.GetDisplayText(editValue); }

        // Makes an editor control that uses this item as its Properties.
        public virtual Control CreateEditor() { return new TextEdit(); }

        /// <summary>
        /// BeginInit does nothing in this stub, so every property set between BeginInit and EndInit
        /// still raises PropertiesChanged at once, and EndInit raises it one more time. In
        /// DevExpress, changes made during initialization are held back until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { OnPropertiesChanged(); }
    }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        char passwordChar; CharacterCasing casing; int maxLength;
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }
        public CharacterCasing CharacterCasing { get { return casing; } set { casing = value; OnPropertiesChanged(); } }
        public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
        public MaskProperties Mask { get; } = new MaskProperties();
        public override Control CreateEditor() { return new TextEdit(this); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles style;
        public RepositoryItemButtonEdit()
        {
            Buttons.Add(Buttons.Default = new EditorButton());
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
        }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get { return style; } set { style = value; OnPropertiesChanged(); } }
        public override string EditorTypeName => "ButtonEdit";
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        /// <summary>
        /// This stub raises ButtonPressed and then ButtonClick together, with the same arguments.
        /// In DevExpress, ButtonPressed fires when the mouse goes down on an editor button, and
        /// ButtonClick fires only after a full click.
        /// </summary>
        internal void RaiseButtonClick(object editor, EditorButton b)
        {
            var e = new ButtonPressedEventArgs(b);
            ButtonPressed?.Invoke(editor, e);
            ButtonClick?.Invoke(editor, e);
        }
        public override Control CreateEditor() { return new ButtonEdit(this); }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemHyperLinkEdit() { Buttons.Clear(); }
        public override string EditorTypeName => "HyperLinkEdit";
        public override Control CreateEditor() { return new HyperLinkEdit(this); }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        bool wordWrap = true;
        public bool WordWrap { get { return wordWrap; } set { wordWrap = value; OnPropertiesChanged(); } }
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public override string EditorTypeName => "MemoEdit";
        public override Control CreateEditor() { return new MemoEdit(this); }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            // This stub leaves Buttons empty. In DevExpress a combo box item starts with one
            // drop-down button in Buttons, and so do the date and image combo box items that also
            // clear it here.
            Buttons.Clear();
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public override string EditorTypeName => "ComboBoxEdit";
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object editor) { SelectedIndexChanged?.Invoke(editor, EventArgs.Empty); }
        public override Control CreateEditor() { return new ComboBoxEdit(this); }
    }

    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemImageComboBox()
        {
            Buttons.Clear();
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
        public override string EditorTypeName => "ImageComboBoxEdit";
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object editor) { SelectedIndexChanged?.Invoke(editor, EventArgs.Empty); }
        public override string GetDisplayText(object editValue)
        {
            var item = Items.GetItem(editValue);
            return item != null ? item.Description : base.GetDisplayText(editValue);
        }
        public override Control CreateEditor() { return new ImageComboBoxEdit(this); }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        decimal increment = 1, minValue, maxValue; bool isFloat = true;
        public RepositoryItemSpinEdit() { Buttons.Clear(); }
        public decimal Increment { get { return increment; } set { increment = value; OnPropertiesChanged(); } }
        public decimal MinValue { get { return minValue; } set { minValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get { return isFloat; } set { isFloat = value; OnPropertiesChanged(); } }
        public override string EditorTypeName => "SpinEdit";
        public override Control CreateEditor() { return new SpinEdit(this); }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit() { Buttons.Clear(); }
        public override string EditorTypeName => "TimeEdit";
        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime d) return d.ToLongTimeString();
            return base.GetDisplayText(editValue);
        }
        public override Control CreateEditor() { return new TimeEdit(this); }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit() { Buttons.Clear(); }
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        public override string EditorTypeName => "DateEdit";
        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime d && string.IsNullOrEmpty(DisplayFormat.FormatString)) return d.ToShortDateString();
            return base.GetDisplayText(editValue);
        }
        public override Control CreateEditor() { return new DateEdit(this); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "Check"; CheckStyles checkStyle; int radioGroupIndex = -1;
        public string Caption { get { return caption; } set { caption = value; OnPropertiesChanged(); } }
        public CheckStyles CheckStyle { get { return checkStyle; } set { checkStyle = value; OnPropertiesChanged(); } }
        public int RadioGroupIndex { get { return radioGroupIndex; } set { radioGroupIndex = value; OnPropertiesChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public override string EditorTypeName => "CheckEdit";
        public override string GetDisplayText(object editValue) { return Equals(editValue, ValueChecked) ? "Checked" : "Unchecked"; }
        public override Control CreateEditor() { return new CheckEdit(this) { Text = "" }; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public bool ShowMenu { get; set; } = true;
        public PictureBoxSizeMode SizeMode { get; set; } = PictureBoxSizeMode.CenterImage;
        public override string EditorTypeName => "PictureEdit";
        public override string GetDisplayText(object editValue) { return ""; }
        public override Control CreateEditor() { return new PictureEdit(this); }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        int minimum, maximum = 100;
        public int Minimum { get { return minimum; } set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get { return maximum; } set { maximum = value; OnPropertiesChanged(); } }
        public bool ShowTitle { get; set; }
        public int Step { get; set; } = 10;
        public override string EditorTypeName => "ProgressBarControl";
        public override Control CreateEditor() { return new ProgressBarControl(this); }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public int MarqueeAnimationSpeed { get; set; } = 100;
        public bool ShowTitle { get; set; }
        public override string EditorTypeName => "MarqueeProgressBarControl";
        public override Control CreateEditor() { return new MarqueeProgressBarControl(this); }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        int minimum, maximum = 10;
        public int Minimum { get { return minimum; } set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get { return maximum; } set { maximum = value; OnPropertiesChanged(); } }
        public ScrollThumbStyle ScrollThumbStyle { get; set; }
        public bool ShowValueToolTip { get; set; }
        public override string EditorTypeName => "ZoomTrackBarControl";
        public override Control CreateEditor() { return new ZoomTrackBarControl(this); }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
        public RepositoryItem this[string name]
        {
            get { foreach (var i in this) if (i.Name == name) return i; return null; }
        }
    }

    public class PersistentRepository : Component
    {
        public PersistentRepository() { }
        public PersistentRepository(IContainer container) { container?.Add(this); }
        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }
}
