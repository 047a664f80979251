// Stand-in for DevExpress XtraWizard (wizard control, pages, navigation events), not served by any registry.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// Pages are child panels of the WizardControl, which shows one page at a time, skips pages
    /// whose Visible is false when going Back or Next, and paints the header and button bar itself.
    /// </summary>
    public enum Direction { Forward, Backward }
    public enum WizardStyle { Wizard97, WizardAero }

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; }
    }
    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
    }
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardAppearanceCollection
    {
        /// <summary>
        /// These appearance objects are stored but never read when this stub paints, unlike
        /// DevExpress, which styles pages and titles with them.
        /// </summary>
        public AppearanceObject Page { get; } = new AppearanceObject();
        public AppearanceObject ExteriorPage { get; } = new AppearanceObject();
        public AppearanceObject ExteriorPageTitle { get; } = new AppearanceObject();
        public AppearanceObject AeroWizardTitle { get; } = new AppearanceObject();
    }

    // A page; its Visible means "part of the navigation", the shown page is chosen by the WizardControl.
    public class BaseWizardPage : Panel
    {
        bool pageVisible = true, allowNext = true, allowBack = true, allowCancel = true, allowFinish = true;
        internal WizardControl Owner => Parent as WizardControl;

        public new bool Visible { get { return pageVisible; } set { pageVisible = value; Owner?.UpdateButtons(); } }
        public bool AllowNext { get { return allowNext; } set { allowNext = value; Owner?.UpdateButtons(); } }
        public bool AllowBack { get { return allowBack; } set { allowBack = value; Owner?.UpdateButtons(); } }
        public bool AllowCancel { get { return allowCancel; } set { allowCancel = value; Owner?.UpdateButtons(); } }
        public bool AllowFinish { get { return allowFinish; } set { allowFinish = value; Owner?.UpdateButtons(); } }

        [Browsable(true)]
        public override string Text { get { return base.Text; } set { base.Text = value; Owner?.Invalidate(); } }

        public event EventHandler PageCommit;
        public event EventHandler PageInit;
        internal void RaisePageCommit() { PageCommit?.Invoke(this, EventArgs.Empty); }
        internal void RaisePageInit() { PageInit?.Invoke(this, EventArgs.Empty); }
        internal virtual bool IsExterior => false;
    }

    public class WizardPage : BaseWizardPage
    {
        string description = "";
        public string DescriptionText { get { return description; } set { description = value ?? ""; Owner?.Invalidate(); } }
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        /// <summary>
        /// ProceedText here, and FinishText and ProceedText on the completion page, are never
        /// painted by this stub, unlike DevExpress, whose exterior pages show them.
        /// </summary>
        public string ProceedText { get; set; } = "";
        internal override bool IsExterior => true;
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        public string FinishText { get; set; } = "";
        public string ProceedText { get; set; } = "";
        internal override bool IsExterior => true;
    }

    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        readonly WizardControl owner;
        internal WizardPageCollection(WizardControl owner) { this.owner = owner; }
        public void AddRange(BaseWizardPage[] pages) { foreach (var p in pages) Add(p); }
        protected override void InsertItem(int index, BaseWizardPage item) { base.InsertItem(index, item); owner.PagesChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.PagesChanged(); }
        protected override void SetItem(int index, BaseWizardPage item) { base.SetItem(index, item); owner.PagesChanged(); }
        protected override void ClearItems() { base.ClearItems(); owner.PagesChanged(); }
    }

    public class WizardControl : Control, ISupportInitialize
    {
        const int HeaderHeight = 64, ButtonBarHeight = 46;
        readonly Button btnBack = new Button(), btnNext = new Button(), btnCancel = new Button();
        BaseWizardPage selected;
        string nextText = "&Next >", finishText = "&Finish", cancelText = "Cancel", previousText = "< &Back";

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            foreach (var b in new[] { btnBack, btnNext, btnCancel }) { b.Size = new Size(80, 25); Controls.Add(b); }
            btnBack.Click += (s, e) => SetPreviousPage();
            btnNext.Click += (s, e) => { if (IsLastPage(selected)) PerformFinish(); else SetNextPage(); };
            btnCancel.Click += (s, e) => PerformCancel();
            Dock = DockStyle.Fill;
            UpdateButtons();
        }

        public WizardPageCollection Pages { get; }
        public WizardAppearanceCollection Appearance { get; } = new WizardAppearanceCollection();
        public Image HeaderImage { get; set; }
        /// <summary>
        /// Image is never drawn in this stub, so exterior pages show no side image, unlike
        /// DevExpress.
        /// </summary>
        public Image Image { get; set; }
        /// <summary>
        /// UseCancelButton is never read in this stub: the Cancel button always shows and the
        /// form's CancelButton is never set, whereas UseAcceptButton does set AcceptButton.
        /// </summary>
        public bool UseCancelButton { get; set; } = true;
        public bool UseAcceptButton { get; set; } = true;
        /// <summary>
        /// WizardStyle is only stored; this stub draws the same layout for either value, whereas
        /// DevExpress draws Aero pages differently.
        /// </summary>
        public WizardStyle WizardStyle { get; set; }
        public string NextText { get { return nextText; } set { nextText = value; UpdateButtons(); } }
        public string FinishText { get { return finishText; } set { finishText = value; UpdateButtons(); } }
        public string CancelText { get { return cancelText; } set { cancelText = value; UpdateButtons(); } }
        public string PreviousText { get { return previousText; } set { previousText = value; UpdateButtons(); } }

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;

        public int SelectedPageIndex
        {
            get { return selected == null ? -1 : Pages.IndexOf(selected); }
            set { if (value >= 0 && value < Pages.Count) SelectedPage = Pages[value]; }
        }

        public BaseWizardPage SelectedPage
        {
            get { return selected; }
            set
            {
                if (value == null || value == selected || !Pages.Contains(value)) return;
                MoveTo(value, SelectedPageIndex <= Pages.IndexOf(value) ? Direction.Forward : Direction.Backward);
            }
        }

        BaseWizardPage Neighbour(BaseWizardPage from, int step)
        {
            for (int i = Pages.IndexOf(from) + step; i >= 0 && i < Pages.Count; i += step)
                if (Pages[i].Visible) return Pages[i];
            return null;
        }

        bool IsLastPage(BaseWizardPage p) { return p != null && Neighbour(p, 1) == null; }

        public bool SetNextPage()
        {
            var next = selected == null ? null : Neighbour(selected, 1);
            return next != null && MoveTo(next, Direction.Forward);
        }

        public bool SetPreviousPage()
        {
            var prev = selected == null ? null : Neighbour(selected, -1);
            return prev != null && MoveTo(prev, Direction.Backward);
        }

        bool MoveTo(BaseWizardPage page, Direction direction)
        {
            var old = selected;
            if (old != null)
            {
                var e = new WizardPageChangingEventArgs(old, page, direction);
                SelectedPageChanging?.Invoke(this, e);
                if (e.Cancel || e.Page == null || !Pages.Contains(e.Page)) return false;
                page = e.Page;
                if (direction == Direction.Forward) old.RaisePageCommit();
            }
            Show(page);
            page.RaisePageInit();
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(old, page, direction));
            return true;
        }

        void Show(BaseWizardPage page)
        {
            selected = page;
            foreach (var p in Pages) ((Control)p).Visible = p == page;
            PerformLayout();
            UpdateButtons();
            Invalidate();
        }

        public void PerformFinish()
        {
            var e = new CancelEventArgs();
            FinishClick?.Invoke(this, e);
            if (e.Cancel) return;
            CloseForm(DialogResult.OK);
        }

        public void PerformCancel()
        {
            var e = new CancelEventArgs();
            CancelClick?.Invoke(this, e);
            if (e.Cancel) return;
            CloseForm(DialogResult.Cancel);
        }

        void CloseForm(DialogResult result)
        {
            Form f = FindForm();
            if (f == null) return;
            if (f.Modal) f.DialogResult = result;
            else f.Close();
        }

        internal void PagesChanged()
        {
            foreach (var p in Pages) if (p.Parent != this) Controls.Add(p);
            if (selected == null || !Pages.Contains(selected))
            {
                selected = null;
                foreach (var p in Pages) if (p.Visible) { Show(p); break; }
            }
            else Show(selected);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is BaseWizardPage p) ((Control)p).Visible = p == selected;
        }

        internal void UpdateButtons()
        {
            var p = selected;
            bool last = IsLastPage(p);
            btnBack.Text = previousText;
            btnNext.Text = last ? finishText : nextText;
            btnCancel.Text = cancelText;
            btnBack.Enabled = p != null && p.AllowBack && Neighbour(p, -1) != null;
            btnNext.Enabled = p != null && (last ? p.AllowFinish : p.AllowNext && Neighbour(p, 1) != null);
            btnCancel.Enabled = p == null || p.AllowCancel;
            Form f = FindForm();
            if (f != null && UseAcceptButton && f.AcceptButton == null) f.AcceptButton = btnNext;
        }

        Rectangle PageBounds
        {
            get
            {
                int top = selected != null && !selected.IsExterior ? HeaderHeight : 0;
                return new Rectangle(0, top, Width, Math.Max(0, Height - top - ButtonBarHeight));
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int y = Height - ButtonBarHeight + (ButtonBarHeight - btnNext.Height) / 2;
            btnCancel.Location = new Point(Width - btnCancel.Width - 12, y);
            btnNext.Location = new Point(btnCancel.Left - btnNext.Width - 12, y);
            btnBack.Location = new Point(btnNext.Left - btnBack.Width - 4, y);
            foreach (var p in Pages) p.Bounds = PageBounds;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.Clear(BackColor);
            int barTop = Height - ButtonBarHeight;
            g.DrawLine(SystemPens.ControlDark, 0, barTop, Width, barTop);
            if (selected == null || selected.IsExterior) return;
            using (var header = new SolidBrush(SystemColors.Window)) g.FillRectangle(header, 0, 0, Width, HeaderHeight);
            g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, Width, HeaderHeight - 1);
            int textRight = Width - 12;
            if (HeaderImage != null)
            {
                int h = Math.Min(HeaderImage.Height, HeaderHeight - 8), w = HeaderImage.Width * h / Math.Max(1, HeaderImage.Height);
                g.DrawImage(HeaderImage, Width - w - 8, (HeaderHeight - h) / 2, w, h);
                textRight = Width - w - 16;
            }
            using (var bold = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(g, selected.Text, bold, new Rectangle(16, 10, textRight - 16, 18), SystemColors.WindowText, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            string desc = (selected as WizardPage)?.DescriptionText ?? "";
            TextRenderer.DrawText(g, desc, Font, new Rectangle(32, 30, textRight - 32, HeaderHeight - 32), SystemColors.WindowText, TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
        }

        public void BeginInit() { }
        public void EndInit() { PagesChanged(); }
    }
}
