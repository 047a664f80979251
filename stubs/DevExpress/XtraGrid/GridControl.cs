// Stand-in for DevExpress XtraGrid GridControl (data binding, views, detail levels), not served by any registry.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; } = "";
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { foreach (var n in nodes) Add(n); }
    }

    public class ViewCollection : Collection<BaseView>
    {
        readonly GridControl owner;
        internal ViewCollection(GridControl owner) { this.owner = owner; }
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
        protected override void InsertItem(int index, BaseView item)
        {
            base.InsertItem(index, item);
            item.GridControl = owner;
        }
    }

    // Shows its MainView filling the control. When the LevelTree has nodes, the focused master row's
    // detail lists (its IList properties, matched to nodes by RelationName or position) are shown below
    // it, one tab per relation, each in the node's LevelTemplate view.
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        object dataSource;
        IBindingList watched;
        BaseView mainView;
        int init;
        bool refreshPending;
        readonly Splitter splitter = new Splitter { Dock = DockStyle.Bottom, Visible = false };
        readonly TabControl details = new TabControl { Dock = DockStyle.Bottom, Height = 160, Visible = false };

        public GridControl()
        {
            ViewCollection = new ViewCollection(this);
            Size = new Size(400, 200);
            Controls.Add(splitter);
            Controls.Add(details);
        }

        public ViewCollection ViewCollection { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        internal bool Initializing => init > 0;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (watched != null) watched.ListChanged -= OnListChanged;
                dataSource = value;
                watched = FieldAccess.GetList(value) as IBindingList;
                if (watched != null) watched.ListChanged += OnListChanged;
                mainView?.OnDataSourceChanged();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value) return;
                if (mainView?.ViewControl != null) Controls.Remove(mainView.ViewControl);
                mainView = value;
                if (value == null) return;
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                var c = value.ViewControl;
                if (c != null)
                {
                    c.Dock = DockStyle.Fill;
                    Controls.Add(c);
                    c.BringToFront();
                }
                value.OnDataSourceChanged();
            }
        }

        public void RefreshDataSource()
        {
            if (IsHandleCreated && InvokeRequired) { BeginInvoke(new MethodInvoker(RefreshDataSource)); return; }
            mainView?.RefreshData();
        }

        public void BeginInit() { init++; }
        public void EndInit()
        {
            if (init > 0) init--;
            if (init == 0) mainView?.RefreshData();
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) { (mainView as GridView)?.Grid.Invalidate(); return; }
            if (!IsHandleCreated) { mainView?.RefreshData(); return; }
            if (refreshPending) return;
            refreshPending = true;
            BeginInvoke(new MethodInvoker(() => { refreshPending = false; mainView?.RefreshData(); }));
        }

        GridLevelNode NodeFor(string relation, int index)
        {
            foreach (var n in LevelTree.Nodes) if (n.RelationName == relation) return n;
            return index < LevelTree.Nodes.Count ? LevelTree.Nodes[index] : null;
        }

        internal GridView DetailView(int relationIndex)
        {
            foreach (TabPage p in details.TabPages)
                if (p.Tag is int i && i == relationIndex) return p.Controls.Count > 0 ? FindView(p.Controls[0]) : null;
            return null;
        }

        GridView FindView(Control c)
        {
            foreach (var n in LevelTree.Nodes) if (n.LevelTemplate is GridView v && v.ViewControl == c) return v;
            return null;
        }

        internal void OnMasterFocusChanged(GridView master)
        {
            if (master != mainView || LevelTree.Nodes.Count == 0) return;
            int handle = master.FocusedRowHandle;
            object rec = master.GetRow(handle);
            var rels = FieldAccess.Relations(rec);
            int selected = details.SelectedIndex;
            details.SuspendLayout();
            foreach (TabPage p in details.TabPages) p.Controls.Clear();
            details.TabPages.Clear();
            var shown = new System.Collections.Generic.List<int>();
            for (int i = 0; i < rels.Count; i++)
            {
                var view = NodeFor(rels[i].Name, i)?.LevelTemplate as GridView;
                var list = rels[i].GetValue(rec) as IList;
                if (view == null || list == null) continue;
                view.GridControl = this;
                view.ShowDetail(rec, list);
                var page = new TabPage(rels[i].DisplayName) { Tag = i };
                view.ViewControl.Dock = DockStyle.Fill;
                page.Controls.Add(view.ViewControl);
                details.TabPages.Add(page);
                shown.Add(i);
            }
            if (selected >= 0 && selected < details.TabPages.Count) details.SelectedIndex = selected;
            details.ResumeLayout();
            details.Visible = splitter.Visible = details.TabPages.Count > 0;
            // Every time focus moves, MasterRowExpanded is raised for each detail shown, though
            // nothing was expanded. In DevExpress it fires only when a master row is expanded, and
            // the details appear inside that row rather than in tabs below the grid.
            foreach (int i in shown) master.RaiseMasterRowExpanded(handle, i);
        }
    }
}
