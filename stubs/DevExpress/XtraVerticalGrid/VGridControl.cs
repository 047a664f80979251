// Stand-in for DevExpress XtraVerticalGrid (VGridControl, editor and category rows), not served by any registry.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Rows
{
    /// <summary>
    /// Rows form a tree held in VGridRows collections, and the control shows the visible ones as
    /// caption and value lines in a two-column DataGridView, which it rebuilds whenever a row, an
    /// option or the data source changes.
    /// </summary>
    public class RowProperties
    {
        internal BaseRow Row;
        string caption = "", fieldName = "";
        object value;
        RepositoryItem rowEdit;

        public string Caption { get { return caption; } set { caption = value ?? ""; Row.Changed(); } }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Row.ValueChanged(); } }
        public RepositoryItem RowEdit { get { return rowEdit; } set { rowEdit = value; Row.ValueChanged(); } }
        public int ImageIndex { get; set; } = -1;

        // Bound rows (the grid has a DataSource and the row a FieldName the record has) read and
        // write the field of the grid's first record; other rows keep their own value.
        public object Value
        {
            get
            {
                object rec = Row.Grid?.BoundRecord;
                return rec != null && FieldAccess.Has(rec, fieldName) ? FieldAccess.Get(rec, fieldName) : value;
            }
            set
            {
                object rec = Row.Grid?.BoundRecord;
                if (rec != null && FieldAccess.Has(rec, fieldName)) FieldAccess.Set(rec, fieldName, value);
                else this.value = value;
                Row.ValueChanged();
            }
        }
    }

    public class BaseRow
    {
        bool visible = true, expanded = true;

        public BaseRow()
        {
            Properties = new RowProperties { Row = this };
            ChildRows = new VGridRows(null, this);
        }

        public string Name { get; set; } = "";
        public RowProperties Properties { get; }
        public VGridRows ChildRows { get; }
        internal VGridRows Collection { get; set; }
        public BaseRow ParentRow => Collection?.OwnerRow;
        public VGridControl Grid => Collection?.Grid ?? ParentRow?.Grid;
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public bool Expanded { get { return expanded; } set { expanded = value; Changed(); } }

        public int Index
        {
            get { return Collection?.IndexOf(this) ?? -1; }
            set
            {
                var c = Collection;
                if (c == null || value == Index) return;
                c.Remove(this);
                c.Insert(Math.Max(0, Math.Min(value, c.Count)), this);
            }
        }

        internal void Changed() { Grid?.LayoutChanged(); }
        internal void ValueChanged() { Grid?.UpdateValue(this); }
    }

    public class EditorRow : BaseRow { }

    public class CategoryRow : BaseRow { }

    public class VGridRows : Collection<BaseRow>
    {
        internal VGridRows(VGridControl grid, BaseRow ownerRow) { OwnGrid = grid; OwnerRow = ownerRow; }
        internal VGridControl OwnGrid { get; }
        internal BaseRow OwnerRow { get; }
        internal VGridControl Grid => OwnGrid ?? OwnerRow?.Grid;

        public void AddRange(BaseRow[] rows) { foreach (var r in rows) Add(r); }

        protected override void InsertItem(int index, BaseRow item)
        {
            item.Collection?.Remove(item);
            item.Collection = this;
            base.InsertItem(index, item);
            Grid?.LayoutChanged();
        }
        protected override void RemoveItem(int index)
        {
            this[index].Collection = null;
            base.RemoveItem(index);
            Grid?.LayoutChanged();
        }
        protected override void ClearItems()
        {
            foreach (var r in this) r.Collection = null;
            base.ClearItems();
            Grid?.LayoutChanged();
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(BaseRow row, BaseRow oldRow) { Row = row; OldRow = oldRow; }
        public BaseRow Row { get; }
        public BaseRow OldRow { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraVerticalGrid
{
    public enum LayoutViewStyle { BandsView, SingleRecordView, MultiRecordView }
    public enum TreeButtonStyle { Default, ExplorerHalfPlus, TreeView, BlackGlyph }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public class VGridOptionsBehavior
    {
        internal VGridControl Grid;
        bool editable = true, resize = true;
        public bool Editable { get { return editable; } set { editable = value; Grid?.ApplyOptions(); } }
        public bool ResizeRowHeaders { get { return resize; } set { resize = value; Grid?.ApplyOptions(); } }
        /// <summary>
        /// UseEnterAsTab and UseTabKey are stored but never read in this stub, so Enter and Tab
        /// keep the DataGridView's own handling.
        /// </summary>
        public bool UseEnterAsTab { get; set; }
        public bool UseTabKey { get; set; } = true;
    }

    // One line per visible row: caption on the left, value on the right; categories are bold and
    // fold or unfold on click. Values are edited in place with the row's RowEdit (a text editor if none).
    public class VGridControl : UserControl, ISupportInitialize
    {
        readonly DataGridView dgv;
        readonly InplaceEditor inplace;
        readonly RepositoryItemTextEdit defaultEdit = new RepositoryItemTextEdit();
        object dataSource;
        int init, rowHeaderWidth = 100;
        bool filling, dirty;
        BaseRow lastFocused;
        Font bold;

        public VGridControl()
        {
            Rows = new VGridRows(this, null);
            OptionsBehavior = new VGridOptionsBehavior { Grid = this };
            dgv = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, RowHeadersVisible = false, ColumnHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect, BackgroundColor = SystemColors.Window,
                BorderStyle = BorderStyle.None, EditMode = DataGridViewEditMode.EditProgrammatically, StandardTab = true
            };
            dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "Caption", Width = rowHeaderWidth, SortMode = DataGridViewColumnSortMode.NotSortable });
            dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, SortMode = DataGridViewColumnSortMode.NotSortable });
            dgv.Columns[0].DefaultCellStyle.BackColor = SystemColors.Control;
            dgv.CellClick += OnCellClick;
            dgv.CurrentCellChanged += (s, e) => OnFocusChanged();
            dgv.DataError += (s, e) => e.ThrowException = false;
            dgv.KeyDown += (s, e) => { if (e.KeyCode == Keys.F2 && dgv.CurrentCell != null) { StartEdit(dgv.CurrentCell.RowIndex); e.Handled = true; } };
            Controls.Add(dgv);
            inplace = new InplaceEditor(dgv);
            Size = new Size(300, 200);
        }

        public VGridRows Rows { get; }
        public VGridOptionsBehavior OptionsBehavior { get; }
        /// <summary>
        /// RepositoryItems is never consulted in this stub; only each row's own RowEdit decides how
        /// its value is shown and edited.
        /// </summary>
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        /// <summary>
        /// LayoutStyle, TreeButtonStyle, ShowButtonMode, ImageList and RecordWidth are only stored
        /// in this stub and change nothing on screen, unlike DevExpress, where each one changes the
        /// layout or drawing; row ImageIndex is never drawn either.
        /// </summary>
        public LayoutViewStyle LayoutStyle { get; set; } = LayoutViewStyle.BandsView;
        public TreeButtonStyle TreeButtonStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public object ImageList { get; set; }
        public int RecordWidth { get; set; } = 100;
        public int RowHeaderWidth { get { return rowHeaderWidth; } set { rowHeaderWidth = value; dgv.Columns[0].Width = value; } }
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; LayoutChanged(); }
        }

        /// <summary>
        /// This stub only ever shows or edits the first record of the data source, whatever
        /// LayoutStyle says, unlike DevExpress, where the vertical grid moves between records and
        /// MultiRecordView shows several side by side.
        /// </summary>
        internal object BoundRecord
        {
            get
            {
                var list = FieldAccess.GetList(dataSource);
                return list != null && list.Count > 0 ? list[0] : null;
            }
        }

        public BaseRow FocusedRow
        {
            get { return dgv.CurrentCell == null ? null : dgv.Rows[dgv.CurrentCell.RowIndex].Tag as BaseRow; }
            set
            {
                foreach (DataGridViewRow r in dgv.Rows)
                    if (r.Tag == value) { dgv.CurrentCell = r.Cells[1]; return; }
            }
        }

        // The value in the open in-place editor, or else the focused row's value.
        public object EditingValue
        {
            get { return inplace.Editor != null ? InplaceEditor.ValueOf(inplace.Editor) : FocusedRow?.Properties.Value; }
            set
            {
                if (inplace.Editor != null) InplaceEditor.SetValue(inplace.Editor, value);
                if (FocusedRow != null) FocusedRow.Properties.Value = value;
            }
        }

        public void CloseEditor() { inplace.Close(true); }

        public void BeginInit() { init++; }
        public void EndInit()
        {
            if (init > 0) init--;
            if (init == 0) { ApplyOptions(); Fill(); }
        }

        internal void ApplyOptions()
        {
            dgv.Columns[0].Resizable = OptionsBehavior.ResizeRowHeaders ? DataGridViewTriState.True : DataGridViewTriState.False;
            if (!OptionsBehavior.Editable) inplace.Close(true);
        }

        internal void LayoutChanged()
        {
            if (init > 0 || filling) { dirty = true; return; }
            Fill();
        }

        void Fill()
        {
            BaseRow focused = FocusedRow;
            if (!inplace.Close(true)) inplace.Close(false);
            filling = true;
            try
            {
                dgv.Rows.Clear();
                foreach (var r in Rows) AddRow(r, 0);
                FocusedRow = focused;
                if (FocusedRow == null) dgv.CurrentCell = null;
            }
            finally { filling = false; dirty = false; }
            OnFocusChanged();
        }

        void AddRow(BaseRow r, int level)
        {
            if (!r.Visible) return;
            var row = dgv.Rows[dgv.Rows.Add()];
            row.Tag = r;
            string glyph = r.ChildRows.Count > 0 ? (r.Expanded ? "\u25BE " : "\u25B8 ") : "  ";
            row.Cells[0].Value = new string(' ', level * 3) + glyph + r.Properties.Caption;
            if (r is CategoryRow)
            {
                row.DefaultCellStyle.BackColor = SystemColors.ControlLight;
                row.DefaultCellStyle.Font = bold ?? (bold = new Font(dgv.Font, FontStyle.Bold));
            }
            else ShowValue(row, r);
            if (r.Expanded) foreach (var c in r.ChildRows) AddRow(c, level + 1);
        }

        static void ShowValue(DataGridViewRow row, BaseRow r)
        {
            object v = r.Properties.Value;
            var edit = r.Properties.RowEdit;
            if (edit is RepositoryItemCheckEdit ce)
            {
                if (!(row.Cells[1] is DataGridViewCheckBoxCell)) row.Cells[1] = new DataGridViewCheckBoxCell();
                row.Cells[1].Value = Equals(v, ce.ValueChecked) || (v is bool b && b);
            }
            else row.Cells[1].Value = edit != null ? edit.GetDisplayText(v) : v == null ? "" : Convert.ToString(v);
        }

        internal void UpdateValue(BaseRow r)
        {
            if (init > 0 || filling) { dirty = true; return; }
            foreach (DataGridViewRow row in dgv.Rows)
                if (row.Tag == r) { ShowValue(row, r); return; }
            if (r.Visible && r.Grid == this) LayoutChanged();
        }

        void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var r = dgv.Rows[e.RowIndex].Tag as BaseRow;
            if (r == null) return;
            if (r is CategoryRow || e.ColumnIndex == 0)
            {
                if (r.ChildRows.Count > 0) BeginInvoke(new MethodInvoker(() => r.Expanded = !r.Expanded));
                return;
            }
            StartEdit(e.RowIndex);
        }

        void StartEdit(int rowIndex)
        {
            var r = dgv.Rows[rowIndex].Tag as BaseRow;
            var edit = r?.Properties.RowEdit;
            if (r == null || r is CategoryRow || !OptionsBehavior.Editable || (edit != null && edit.ReadOnly)) return;
            if (edit is RepositoryItemCheckEdit ce)
            {
                object v = r.Properties.Value;
                bool on = Equals(v, ce.ValueChecked) || (v is bool b && b);
                r.Properties.Value = on ? ce.ValueUnchecked : ce.ValueChecked;
                return;
            }
            inplace.Show(1, rowIndex, edit ?? defaultEdit, r.Properties.Value, v => r.Properties.Value = v);
        }

        void OnFocusChanged()
        {
            if (filling) return;
            var row = FocusedRow;
            if (row == null || row == lastFocused) return;
            var old = lastFocused;
            lastFocused = row;
            if (!inplace.Close(true)) { lastFocused = old; BeginInvoke(new MethodInvoker(() => FocusedRow = old)); return; }
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(row, old));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (dirty) Fill();
        }
    }
}
