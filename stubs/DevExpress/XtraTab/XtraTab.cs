// Stand-in for DevExpress XtraTab (tab control and pages), not served by any registry.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>
    /// This stub derives from the WinForms TabControl, which the DevExpress tab control does not.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        readonly List<XtraTabPage> allPages = new List<XtraTabPage>();
        XtraTabPage shown;

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { if (value != null && value.PageVisible && TabPages.Contains(value)) SelectedTab = value; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var page = SelectedTabPage;
            if (page == shown) return;
            var prev = shown;
            shown = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, page));
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage p)
            {
                if (!allPages.Contains(p)) allPages.Add(p);
                p.Owner = this;
                if (shown == null) shown = SelectedTabPage;
                // This stub takes a hidden page out of TabPages, while in DevExpress the page
                // stays in TabPages and only its header is hidden.
                if (!p.PageVisible) TabPages.Remove(p);
            }
        }

        internal void ShowPage(XtraTabPage page, bool visible)
        {
            if (!visible) { TabPages.Remove(page); return; }
            if (TabPages.Contains(page)) return;
            int index = 0;
            foreach (var p in allPages) { if (p == page) break; if (TabPages.Contains(p)) index++; }
            TabPages.Insert(index, page);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XtraTabPage : TabPage
    {
        bool pageVisible = true;
        internal XtraTabControl Owner;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (pageVisible == value) return;
                pageVisible = value;
                Owner?.ShowPage(this, value);
            }
        }
    }
}
