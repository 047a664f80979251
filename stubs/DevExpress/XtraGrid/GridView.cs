// Stand-in for DevExpress XtraGrid views (BaseView, GridView, their options and events), not served by any registry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        GridControl grid;
        int lockCount;

        public string Name { get; set; } = "";
        public GridControl GridControl
        {
            get { return grid; }
            set
            {
                if (grid == value) return;
                grid = value;
                if (value != null && !value.ViewCollection.Contains(this)) value.ViewCollection.Add(this);
            }
        }

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        internal void RaiseClick() { Click?.Invoke(this, EventArgs.Empty); }
        internal void RaiseDoubleClick() { DoubleClick?.Invoke(this, EventArgs.Empty); }

        internal bool IsLocked => lockCount > 0 || (grid != null && grid.Initializing);
        internal virtual Control ViewControl => null;
        internal virtual void OnDataSourceChanged() { }

        public virtual void BeginUpdate() { lockCount++; }
        public virtual void EndUpdate() { if (lockCount > 0) lockCount--; if (!IsLocked) RefreshData(); }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        public virtual void RefreshData() { }
    }

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, string displayText, AppearanceObject appearance)
        {
            RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText; Appearance = appearance;
        }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public bool InRow => RowHandle >= 0;
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; }
        public int RelationIndex { get; }
    }
    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    public abstract class ViewOptions
    {
        internal GridView View;
        protected void Changed() { View?.ApplyOptions(); }
    }

    public class GridOptionsBehavior : ViewOptions
    {
        bool editable = true;
        public bool Editable { get { return editable; } set { editable = value; Changed(); } }
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
        public bool AllowIncrementalSearch { get; set; }
    }

    public class GridOptionsView : ViewOptions
    {
        bool autoWidth = true, groupPanel = true, indicator = true, footer;
        public bool ColumnAutoWidth { get { return autoWidth; } set { autoWidth = value; Changed(); } }
        public bool ShowGroupPanel { get { return groupPanel; } set { groupPanel = value; Changed(); } }
        public bool ShowIndicator { get { return indicator; } set { indicator = value; Changed(); } }
        public bool ShowFooter { get { return footer; } set { footer = value; Changed(); } }
    }

    public class GridOptionsSelection : ViewOptions
    {
        bool multiSelect;
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; Changed(); } }
    }

    public class GridOptionsCustomization : ViewOptions
    {
        bool moving = true;
        public bool AllowColumnMoving { get { return moving; } set { moving = value; Changed(); } }
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridOptionsNavigation : ViewOptions
    {
        public bool AutoFocusNewRow { get; set; }
    }

    // A table view over the GridControl's data (or, for a detail level, over a master record's list),
    // shown in a DataGridView. Row handles are positions in the displayed (sorted) order.
    public class GridView : BaseView
    {
        readonly Panel host = new Panel();
        readonly DataGridView dgv;
        readonly Label groupPanel, footer;
        readonly InplaceEditor inplace;
        readonly RepositoryItemTextEdit defaultEdit = new RepositoryItemTextEdit();
        List<object> records = new List<object>();
        IList detailList;
        bool columnsDirty = true, building, autoColumns;
        int lastFocused = GridControl.InvalidRowHandle;
        string search = "";
        DateTime lastKey;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior = new GridOptionsBehavior { View = this };
            OptionsView = new GridOptionsView { View = this };
            OptionsSelection = new GridOptionsSelection { View = this };
            OptionsCustomization = new GridOptionsCustomization { View = this };
            OptionsNavigation = new GridOptionsNavigation { View = this };
            dgv = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window, BorderStyle = BorderStyle.None, RowHeadersWidth = 24,
                EditMode = DataGridViewEditMode.EditProgrammatically, StandardTab = true
            };
            // The group panel is only a label here: dropping a header on it does nothing and rows
            // are never grouped. In DevExpress, dragging a column header onto the group panel
            // groups the rows by that column.
            groupPanel = new Label { Dock = DockStyle.Top, Height = 24, ForeColor = SystemColors.ControlLightLight, BackColor = SystemColors.ControlDark, TextAlign = ContentAlignment.MiddleLeft, Text = "Drag a column header here to group by that column" };
            footer = new Label { Dock = DockStyle.Bottom, Height = 20, BackColor = SystemColors.Control, TextAlign = ContentAlignment.MiddleLeft };
            host.Controls.Add(dgv);
            host.Controls.Add(groupPanel);
            host.Controls.Add(footer);
            inplace = new InplaceEditor(dgv);
            dgv.CellFormatting += OnCellFormatting;
            dgv.CellClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0) StartEdit(e.RowIndex, e.ColumnIndex); };
            dgv.ColumnHeaderMouseClick += OnHeaderClick;
            dgv.ColumnWidthChanged += (s, e) => { if (!building) (e.Column.Tag as GridColumn)?.SetWidthQuiet(e.Column.Width); };
            dgv.CurrentCellChanged += (s, e) => OnFocusChanged(false);
            dgv.DataError += (s, e) => e.ThrowException = false;
            dgv.Click += (s, e) => RaiseClick();
            dgv.DoubleClick += (s, e) => RaiseDoubleClick();
            dgv.KeyDown += OnKeyDown;
            dgv.KeyPress += OnKeyPress;
            ApplyOptions();
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        public GridOptionsBehavior OptionsBehavior { get; }
        public GridOptionsView OptionsView { get; }
        public GridOptionsSelection OptionsSelection { get; }
        public GridOptionsCustomization OptionsCustomization { get; }
        public GridOptionsNavigation OptionsNavigation { get; }
        /// <summary>
        /// Nothing in this stub reads this value. In DevExpress it chooses how the focus rectangle
        /// is drawn.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;

        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event EventHandler ShownEditor;
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        internal override Control ViewControl => host;
        internal DataGridView Grid => dgv;
        IList List => detailList ?? (GridControl?.MainView == this ? FieldAccess.GetList(GridControl.DataSource) : null);

        public int RowCount { get { EnsureBuilt(); return records.Count; } }
        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }
        public object GetRow(int rowHandle) { return IsDataRow(rowHandle) ? records[rowHandle] : null; }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public bool IsRowSelected(int rowHandle) { return IsDataRow(rowHandle) && rowHandle < dgv.Rows.Count && dgv.Rows[rowHandle].Selected; }
        public Control ActiveEditor => inplace.Editor;
        public GridColumn FocusedColumn => dgv.CurrentCell == null ? null : dgv.Columns[dgv.CurrentCell.ColumnIndex].Tag as GridColumn;

        public int FocusedRowHandle
        {
            get { EnsureBuilt(); return dgv.CurrentCell != null ? dgv.CurrentCell.RowIndex : GridControl.InvalidRowHandle; }
            set
            {
                EnsureBuilt();
                if (!IsDataRow(value) || dgv.Columns.Count == 0 || value >= dgv.Rows.Count) return;
                int col = dgv.CurrentCell?.ColumnIndex ?? 0;
                dgv.CurrentCell = dgv[col, value];
                if (!OptionsSelection.MultiSelect) { dgv.ClearSelection(); dgv.Rows[value].Selected = true; }
            }
        }

        public int[] GetSelectedRows()
        {
            EnsureBuilt();
            var rows = new SortedSet<int>();
            foreach (DataGridViewRow r in dgv.SelectedRows) rows.Add(r.Index);
            foreach (DataGridViewCell c in dgv.SelectedCells) rows.Add(c.RowIndex);
            if (rows.Count == 0 && dgv.CurrentCell != null) rows.Add(dgv.CurrentCell.RowIndex);
            return rows.Where(IsDataRow).ToArray();
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            EnsureBuilt();
            var info = new GridHitInfo();
            var p = dgv.PointToClient(GridControl == null ? host.PointToScreen(pt) : GridControl.PointToScreen(pt));
            var h = dgv.HitTest(p.X, p.Y);
            if (h.RowIndex >= 0 && h.RowIndex < records.Count) info.RowHandle = h.RowIndex;
            if (h.ColumnIndex >= 0) info.Column = dgv.Columns[h.ColumnIndex].Tag as GridColumn;
            return info;
        }

        public void AddNewRow()
        {
            CloseEditor();
            IList list = List;
            if (list == null || list.IsReadOnly || list.IsFixedSize) return;
            object item;
            if (list is IBindingList bl && bl.AllowNew)
            {
                // The new record is committed at once through EndEdit and EndNew. In DevExpress,
                // AddNewRow leaves the new row open for editing until it loses focus or
                // UpdateCurrentRow is called.
                item = bl.AddNew();
                (item as IEditableObject)?.EndEdit();
                if (list is ICancelAddNew can) can.EndNew(list.IndexOf(item));
            }
            else
            {
                Type t = ListBindingHelper.GetListItemType(list);
                if (t == null || t == typeof(object)) return;
                item = Activator.CreateInstance(t);
                list.Add(item);
            }
            RefreshData();
            int h = records.IndexOf(item);
            if (h < 0) h = records.Count - 1;
            dgv.ClearSelection();
            FocusedRowHandle = h;
        }

        public void DeleteSelectedRows()
        {
            CloseEditor();
            IList list = List;
            if (list == null || list.IsReadOnly || list.IsFixedSize) return;
            foreach (var item in GetSelectedRows().Select(GetRow).Where(r => r != null).ToList()) list.Remove(item);
            RefreshData();
        }

        public BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            var gc = GridControl;
            object rec = GetRow(rowHandle);
            if (gc == null || rec == null) return null;
            var v = gc.DetailView(relationIndex);
            return v != null && v.MasterRecord == rec ? v : null;
        }

        public void CloseEditor() { inplace.Close(true); }
        public void UpdateCurrentRow() { CloseEditor(); dgv.Invalidate(); }

        public override void RefreshData()
        {
            if (IsLocked) return;
            if (dgv.IsHandleCreated && dgv.InvokeRequired) { dgv.BeginInvoke(new MethodInvoker(RefreshData)); return; }
            CloseEditor();
            Build();
        }

        public override void EndUpdate()
        {
            base.EndUpdate();
            if (!IsLocked) ApplyOptions();
        }

        internal override void OnDataSourceChanged()
        {
            columnsDirty = true;
            RefreshData();
        }

        internal object MasterRecord { get; private set; }
        internal void ShowDetail(object masterRecord, IList list)
        {
            MasterRecord = masterRecord;
            detailList = list;
            RefreshData();
        }

        internal void OnColumnsChanged() { columnsDirty = true; if (!building) RefreshData(); }
        internal void OnDataChanged() { RefreshData(); }

        void EnsureBuilt() { if (!IsLocked && columnsDirty) Build(); }

        internal void ApplyOptions()
        {
            dgv.MultiSelect = OptionsSelection.MultiSelect;
            dgv.RowHeadersVisible = OptionsView.ShowIndicator;
            dgv.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            dgv.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            groupPanel.Visible = OptionsView.ShowGroupPanel;
            footer.Visible = OptionsView.ShowFooter;
            UpdateFooter();
        }

        IEnumerable<GridColumn> VisibleColumns()
        {
            return Columns.Where(c => c.Visible)
                .Select((c, i) => new { c, i })
                .OrderBy(x => x.c.VisibleIndex < 0 ? int.MaxValue : x.c.VisibleIndex).ThenBy(x => x.i)
                .Select(x => x.c);
        }

        bool IsCheckColumn(GridColumn c, IList list)
        {
            if (c.ColumnEdit != null) return c.ColumnEdit is RepositoryItemCheckEdit;
            return FieldAccess.FieldType(list, c.FieldName) == typeof(bool);
        }

        void PopulateColumns(IList list)
        {
            var names = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(list))
                if (!typeof(IList).IsAssignableFrom(pd.PropertyType) || pd.PropertyType.IsArray) names.Add(pd);
            if (names.Count == 0 || (autoColumns && names.Select(p => p.Name).SequenceEqual(Columns.Select(c => c.FieldName)))) return;
            Columns.Clear();
            foreach (var pd in names) Columns.Add(new GridColumn { FieldName = pd.Name, Caption = pd.DisplayName, Name = "col" + pd.Name });
            autoColumns = true;
        }

        void Build()
        {
            IList list = List;
            if (list != null && (Columns.Count == 0 || autoColumns)) { building = true; PopulateColumns(list); building = false; }
            object focused = dgv.CurrentCell != null && dgv.CurrentCell.RowIndex < records.Count ? records[dgv.CurrentCell.RowIndex] : null;
            int focusedCol = dgv.CurrentCell?.ColumnIndex ?? 0;
            var selected = new HashSet<object>(GetSelectedRowsRaw());
            building = true;
            try
            {
                if (columnsDirty)
                {
                    dgv.Columns.Clear();
                    foreach (var c in VisibleColumns())
                    {
                        DataGridViewColumn dc = IsCheckColumn(c, list) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                        dc.HeaderText = c.GetCaption();
                        dc.Name = c.Name;
                        dc.Tag = c;
                        dc.Width = c.Width;
                        dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                        dc.ValueType = dc is DataGridViewCheckBoxColumn ? typeof(bool) : typeof(object);
                        ApplyAppearance(dc.DefaultCellStyle, c.AppearanceCell);
                        dgv.Columns.Add(dc);
                    }
                    columnsDirty = false;
                }
                records = new List<object>();
                if (list != null) foreach (var r in list) records.Add(r);
                // Sort priority follows each sorted column's place in Columns, and SortInfo's
                // order is not consulted. In DevExpress, the order in which columns joined the
                // sort decides priority.
                var sorts = Columns.Where(c => c.SortOrder != ColumnSortOrder.None).ToList();
                if (sorts.Count > 0) records = records.OrderBy(r => r, new RecordComparer(sorts)).ToList();
                dgv.Rows.Clear();
                if (dgv.Columns.Count > 0 && records.Count > 0)
                {
                    var rows = new DataGridViewRow[records.Count];
                    for (int i = 0; i < rows.Length; i++)
                    {
                        var row = new DataGridViewRow();
                        row.CreateCells(dgv);
                        for (int j = 0; j < dgv.Columns.Count; j++)
                        {
                            object v = FieldAccess.Get(records[i], ((GridColumn)dgv.Columns[j].Tag).FieldName);
                            row.Cells[j].Value = dgv.Columns[j] is DataGridViewCheckBoxColumn ? (object)IsTrue(v) : v;
                        }
                        rows[i] = row;
                    }
                    dgv.Rows.AddRange(rows);
                }
                foreach (DataGridViewColumn dc in dgv.Columns)
                {
                    var c = (GridColumn)dc.Tag;
                    dc.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending
                        : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                }
                dgv.ClearSelection();
                int h = focused == null ? -1 : records.IndexOf(focused);
                if (dgv.Rows.Count > 0 && dgv.Columns.Count > 0)
                {
                    dgv.CurrentCell = dgv[Math.Min(focusedCol, dgv.Columns.Count - 1), Math.Max(h, 0)];
                    for (int i = 0; i < records.Count; i++) if (selected.Contains(records[i])) dgv.Rows[i].Selected = true;
                    if (!dgv.MultiSelect || dgv.SelectedRows.Count == 0) { dgv.ClearSelection(); dgv.Rows[dgv.CurrentCell.RowIndex].Selected = true; }
                }
            }
            finally { building = false; }
            UpdateFooter();
            OnFocusChanged(true);
        }

        IEnumerable<object> GetSelectedRowsRaw()
        {
            foreach (DataGridViewRow r in dgv.SelectedRows) if (r.Index < records.Count) yield return records[r.Index];
        }

        static bool IsTrue(object v) { return v is bool b ? b : v != null && !(v is DBNull) && v.ToString() == "1"; }

        static void ApplyAppearance(DataGridViewCellStyle style, AppearanceObject a)
        {
            if (!a.BackColor.IsEmpty) style.BackColor = a.BackColor;
            if (!a.ForeColor.IsEmpty) style.ForeColor = a.ForeColor;
            if (a.Font != null) style.Font = a.Font;
            if (a.Options.UseTextOptions)
                style.Alignment = a.TextOptions.HAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight
                    : a.TextOptions.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
        }

        void UpdateFooter()
        {
            // Only Count summaries are shown, as the caption and the row count; Sum, Min, Max,
            // Average and Custom summaries show nothing here. DevExpress computes each of these in
            // the footer.
            var parts = Columns.Where(c => c.SummaryItem.SummaryType == SummaryItemType.Count).Select(c => c.GetCaption() + ": " + records.Count);
            footer.Text = string.Join("   ", parts);
        }

        internal string DisplayText(GridColumn c, object v)
        {
            if (c.ColumnEdit == null || c.DisplayFormat.FormatType != FormatType.None) return c.DisplayFormat.GetDisplayText(v);
            return c.ColumnEdit.GetDisplayText(v);
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (building || e.RowIndex < 0 || e.RowIndex >= records.Count || e.ColumnIndex < 0) return;
            var col = (GridColumn)dgv.Columns[e.ColumnIndex].Tag;
            object v = FieldAccess.Get(records[e.RowIndex], col.FieldName);
            bool check = dgv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn;
            // The handler gets a blank Appearance and no Graphics or Handled to paint with, and
            // only DisplayText and the colors, font and alignment it sets take effect. In
            // DevExpress, CustomDrawCell is a paint event: the handler can draw the cell itself,
            // and e.Appearance starts with the cell's current look.
            var a = new AppearanceObject();
            var args = new RowCellCustomDrawEventArgs(e.RowIndex, col, v, check ? "" : DisplayText(col, v), a);
            CustomDrawCell?.Invoke(this, args);
            if (check) e.Value = IsTrue(v);
            else { e.Value = args.DisplayText; e.FormattingApplied = true; }
            ApplyAppearance(e.CellStyle, a);
        }

        bool CanEdit(GridColumn c)
        {
            return OptionsBehavior.Editable && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly;
        }

        void StartEdit(int row, int col)
        {
            if (row >= records.Count) return;
            var c = (GridColumn)dgv.Columns[col].Tag;
            if (!CanEdit(c)) return;
            object rec = records[row];
            if (dgv.Columns[col] is DataGridViewCheckBoxColumn)
            {
                var ci = c.ColumnEdit as RepositoryItemCheckEdit;
                object cur = FieldAccess.Get(rec, c.FieldName);
                object next = IsTrue(cur) ? (ci?.ValueUnchecked ?? false) : (ci?.ValueChecked ?? true);
                if (FieldAccess.Set(rec, c.FieldName, next)) dgv[col, row].Value = IsTrue(next);
                dgv.InvalidateRow(row);
                return;
            }
            var item = c.ColumnEdit ?? defaultEdit;
            if (inplace.Show(col, row, item, FieldAccess.Get(rec, c.FieldName), v =>
            {
                if (FieldAccess.Set(rec, c.FieldName, v) && row < dgv.Rows.Count) dgv.InvalidateRow(row);
            }))
                ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0) return;
            var c = (GridColumn)dgv.Columns[e.ColumnIndex].Tag;
            var next = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            BeginUpdate();
            // A left click always drops every other column's sort and toggles this one, with None
            // and Descending both turning into Ascending. Modifier keys are ignored; in
            // DevExpress, Shift+click adds the column to the existing sort and Ctrl+click clears
            // its sort.
            foreach (var other in Columns) other.SortOrder = ColumnSortOrder.None;
            c.SortOrder = next;
            EndUpdate();
        }

        void OnFocusChanged(bool dataChanged)
        {
            if (building) return;
            int h = dgv.CurrentCell?.RowIndex ?? GridControl.InvalidRowHandle;
            if (h == lastFocused && !dataChanged) return;
            int prev = lastFocused;
            lastFocused = h;
            if (h != prev)
            {
                inplace.Close(true);
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, h));
            }
            GridControl?.OnMasterFocusChanged(this);
        }

        internal void RaiseMasterRowExpanded(int rowHandle, int relationIndex)
        {
            MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, relationIndex));
        }

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 && dgv.CurrentCell != null) { StartEdit(dgv.CurrentCell.RowIndex, dgv.CurrentCell.ColumnIndex); e.Handled = true; }
        }

        void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!OptionsBehavior.AllowIncrementalSearch || char.IsControl(e.KeyChar) || dgv.CurrentCell == null) return;
            if ((DateTime.Now - lastKey).TotalSeconds > 1.5) search = "";
            lastKey = DateTime.Now;
            search += e.KeyChar;
            var c = (GridColumn)dgv.Columns[dgv.CurrentCell.ColumnIndex].Tag;
            for (int i = 0; i < records.Count; i++)
                if (DisplayText(c, FieldAccess.Get(records[i], c.FieldName)).StartsWith(search, StringComparison.CurrentCultureIgnoreCase))
                {
                    dgv.ClearSelection();
                    FocusedRowHandle = i;
                    e.Handled = true;
                    return;
                }
        }

        internal void ApplyWidth(GridColumn c)
        {
            foreach (DataGridViewColumn dc in dgv.Columns)
                if (dc.Tag == c) { dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet; dc.Width = Math.Max(dc.MinimumWidth, c.Width); }
        }

        internal void BestFit(GridColumn c)
        {
            EnsureBuilt();
            Font f = dgv.Font;
            int w = TextRenderer.MeasureText(c.GetCaption(), f).Width + 24;
            foreach (var r in records) w = Math.Max(w, TextRenderer.MeasureText(DisplayText(c, FieldAccess.Get(r, c.FieldName)), f).Width + 10);
            c.Width = Math.Min(w, 600);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) host.Dispose();
            base.Dispose(disposing);
        }

        sealed class RecordComparer : IComparer<object>
        {
            readonly List<GridColumn> cols;
            public RecordComparer(List<GridColumn> cols) { this.cols = cols; }
            public int Compare(object x, object y)
            {
                foreach (var c in cols)
                {
                    int r = CompareValues(FieldAccess.Get(x, c.FieldName), FieldAccess.Get(y, c.FieldName));
                    if (r != 0) return c.SortOrder == ColumnSortOrder.Descending ? -r : r;
                }
                return 0;
            }
            static int CompareValues(object a, object b)
            {
                if (a == null || a is DBNull) return b == null || b is DBNull ? 0 : -1;
                if (b == null || b is DBNull) return 1;
                if (a.GetType() == b.GetType() && a is IComparable ca) return ca.CompareTo(b);
                return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
            }
        }
    }
}
