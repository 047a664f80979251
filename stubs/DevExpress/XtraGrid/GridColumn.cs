// Stand-in for DevExpress XtraGrid columns (GridColumn, sort and summary settings), not served by any registry.
using System.Collections.ObjectModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        internal GridColumn Owner;
        bool allowEdit = true, readOnly;
        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; Owner?.Changed(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Owner?.Changed(); } }
    }

    public class GridSummaryItem
    {
        internal GridColumn Owner;
        SummaryItemType type = SummaryItemType.None;
        public string FieldName { get; set; } = "";
        public SummaryItemType SummaryType { get { return type; } set { type = value; Owner?.Changed(); } }
    }

    // A column shows the bound field FieldName; a column whose Visible was never set to false is shown,
    // ordered by VisibleIndex (then by its place in the collection).
    public class GridColumn
    {
        string caption = "", fieldName = "";
        /// <summary>
        /// Columns start visible in this stub. In DevExpress a newly created column is hidden
        /// (Visible false, VisibleIndex -1) until Visible is set to true or VisibleIndex is given a
        /// value of 0 or more.
        /// </summary>
        bool visible = true;
        int visibleIndex = -1, width = 75;
        RepositoryItem columnEdit;
        ColumnSortOrder sortOrder;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn { Owner = this };
            SummaryItem = new GridSummaryItem { Owner = this };
            AppearanceCell.Changed += (s, e) => Changed();
        }

        public GridView View { get; internal set; }
        public string Name { get; set; } = "";
        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set { visibleIndex = value; if (value >= 0) visible = true; Changed(); }
        }
        public int Width { get { return width; } set { width = value; View?.ApplyWidth(this); } }
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(); } }
        public ColumnSortOrder SortOrder { get { return sortOrder; } set { sortOrder = value; View?.OnDataChanged(); } }
        public OptionsColumn OptionsColumn { get; }
        public GridSummaryItem SummaryItem { get; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        public string GetCaption() { return caption.Length > 0 ? caption : fieldName; }
        public void BestFit() { View?.BestFit(this); }

        internal void Changed() { View?.OnColumnsChanged(); }
        internal void SetWidthQuiet(int w) { width = w; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }

        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);
        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (var c in this) if (c.FieldName == fieldName) return c;
            return null;
        }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }

        protected override void InsertItem(int index, GridColumn item) { item.View = view; base.InsertItem(index, item); view.OnColumnsChanged(); }
        protected override void RemoveItem(int index) { this[index].View = null; base.RemoveItem(index); view.OnColumnsChanged(); }
        protected override void ClearItems() { foreach (var c in this) c.View = null; base.ClearItems(); view.OnColumnsChanged(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        public void AddRange(GridColumnSortInfo[] items)
        {
            foreach (var i in items) { Add(i); if (i.Column != null) i.Column.SortOrder = i.SortOrder; }
        }
    }
}
