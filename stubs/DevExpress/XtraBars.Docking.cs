// Stand-in for DevExpress 18.2 XtraBars.Docking and XtraBars.Docking2010 (dock panels; MDI children as tabs), written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    /// <summary>
    /// This stub reads none of these options. The caption line has no close, auto-hide or maximize
    /// button, unlike a DevExpress dock panel.
    /// </summary>
    public class DockPanelOptions
    {
        public bool AllowDockAsTabbedDocument { get; set; } = true;
        public bool AllowDockFill { get; set; } = true;
        public bool AllowDockRight { get; set; } = true;
        public bool AllowDockTop { get; set; } = true;
        public bool AllowFloating { get; set; } = true;
        public bool FloatOnDblClick { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
    }

    public class ReadOnlyPanelCollection : List<DockPanel> { }
    public class TopZIndexControlCollection : List<string> { }

    public class ControlContainer : Panel { }

    // A panel docked to one side of its parent, with a caption line and a draggable inner edge.
    public class DockPanel : Panel
    {
        const int Grip = 5;
        readonly Label caption = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText, Padding = new Padding(4, 0, 0, 0) };
        DockingStyle dock = DockingStyle.Float; DockVisibility visibility; bool dragging; Point dragStart; Size dragSize;
        public DockPanel() { Controls.Add(caption); ApplyPadding(); }
        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public DockManager DockManager { get; internal set; }
        public override string Text { get => base.Text; set { base.Text = value; caption.Text = value; } }
        /// <summary>
        /// Float maps to DockStyle.None, so a floating panel stays inside its parent at its own
        /// bounds. In DevExpress it would move into a separate floating window.
        /// </summary>
        public new DockingStyle Dock { get => dock; set { dock = value; base.Dock = ToDockStyle(value); ApplyPadding(); } }
        public event EventHandler VisibilityChanged;
        public DockVisibility Visibility
        {
            get => visibility;
            // Only Hidden clears Visible, so AutoHide leaves the panel docked and fully shown. In
            // DevExpress an auto-hidden panel collapses to a tab on the form's edge.
            set { if (visibility == value) return; visibility = value; Visible = value != DockVisibility.Hidden; VisibilityChanged?.Invoke(this, EventArgs.Empty); }
        }
        public ControlContainer ControlContainer => Controls.OfType<ControlContainer>().FirstOrDefault();
        public void Close() => Visibility = DockVisibility.Hidden;
        internal static List<DockPanel> FindAll(Control root)
        {
            var list = new List<DockPanel>();
            foreach (Control c in root.Controls) { if (c is DockPanel p) list.Add(p); else list.AddRange(FindAll(c)); }
            return list;
        }
        static DockStyle ToDockStyle(DockingStyle s) => s == DockingStyle.Top ? DockStyle.Top : s == DockingStyle.Bottom ? DockStyle.Bottom : s == DockingStyle.Left ? DockStyle.Left : s == DockingStyle.Right ? DockStyle.Right : s == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None;
        void ApplyPadding()
        {
            Padding = dock == DockingStyle.Left ? new Padding(0, 0, Grip, 0) : dock == DockingStyle.Right ? new Padding(Grip, 0, 0, 0) : dock == DockingStyle.Top ? new Padding(0, 0, 0, Grip) : dock == DockingStyle.Bottom ? new Padding(0, Grip, 0, 0) : Padding.Empty;
        }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer c) { c.Dock = DockStyle.Fill; c.BringToFront(); }
        }
        bool OnGrip(Point p) => dock == DockingStyle.Left ? p.X >= Width - Grip : dock == DockingStyle.Right ? p.X < Grip : dock == DockingStyle.Top ? p.Y >= Height - Grip : dock == DockingStyle.Bottom && p.Y < Grip;
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                var p = PointToScreen(e.Location); int dx = p.X - dragStart.X, dy = p.Y - dragStart.Y;
                if (dock == DockingStyle.Left) Width = Math.Max(40, dragSize.Width + dx);
                else if (dock == DockingStyle.Right) Width = Math.Max(40, dragSize.Width - dx);
                else if (dock == DockingStyle.Top) Height = Math.Max(40, dragSize.Height + dy);
                else if (dock == DockingStyle.Bottom) Height = Math.Max(40, dragSize.Height - dy);
                return;
            }
            Cursor = !OnGrip(e.Location) ? Cursors.Default : dock == DockingStyle.Left || dock == DockingStyle.Right ? Cursors.VSplit : Cursors.HSplit;
        }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); if (e.Button == MouseButtons.Left && OnGrip(e.Location)) { dragging = true; dragStart = PointToScreen(e.Location); dragSize = Size; Capture = true; } }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); dragging = false; Capture = false; }
    }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) : this() { container?.Add(this); }
        /// <summary>
        /// Form is never read here, so the manager docks nothing into it. Panels appear only where
        /// they are added as controls, and EndInit only sets DockManager on each RootPanels entry.
        /// DevExpress instead hosts and lays out its panels in Form.
        /// </summary>
        public ContainerControl Form { get; set; }
        public ReadOnlyPanelCollection RootPanels { get; } = new ReadOnlyPanelCollection();
        public TopZIndexControlCollection TopZIndexControls { get; } = new TopZIndexControlCollection();
        public ReadOnlyPanelCollection Panels => RootPanels;
        public void BeginInit() { }
        public void EndInit() { foreach (var p in RootPanels) p.DockManager = this; }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    public class BaseViewCollection : List<BaseView> { }

    // Hosts the MDI children of MdiParent as documents of its View, shown maximized under a strip of tabs.
    public class DocumentManager : Component, ISupportInitialize
    {
        Form mdiParent; BaseView view; MdiClient client;
        public DocumentManager() { }
        public DocumentManager(IContainer container) : this() { container?.Add(this); }
        public BaseViewCollection ViewCollection { get; } = new BaseViewCollection();
        public BaseView View { get => view; set { view = value; if (value != null) value.Manager = this; Attach(); } }
        public Form MdiParent
        {
            get => mdiParent;
            set { if (mdiParent != null) mdiParent.Load -= OnParentLoad; mdiParent = value; if (value != null) { value.IsMdiContainer = true; value.Load += OnParentLoad; } Attach(); }
        }
        public void BeginInit() { }
        public void EndInit() => Attach();
        void OnParentLoad(object sender, EventArgs e) { Attach(); view?.ArrangeZOrder(); }
        void Attach()
        {
            if (mdiParent == null || view == null) return;
            var c = mdiParent.Controls.OfType<MdiClient>().FirstOrDefault();
            if (c == null || c == client) return;
            client = c;
            client.ControlAdded += (s, e) => { if (e.Control is Form f) view.AddDocument(f); };
            client.ControlRemoved += (s, e) => { if (e.Control is Form f) view.RemoveDocument(f); };
            mdiParent.MdiChildActivate += (s, e) => view.OnActivated(mdiParent.ActiveMdiChild);
            view.AttachTo(mdiParent, client);
            foreach (var f in client.Controls.OfType<Form>()) view.AddDocument(f);
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseDocument
    {
        internal BaseDocument(Form form) { Form = form; }
        public Form Form { get; }
        public Control Control => Form;
        public string Caption { get => Form.Text; set => Form.Text = value; }
        internal ToolStripButton Tab;
    }

    public class BaseDocumentEventArgs : EventArgs { }

    public class BaseDocumentCollection : IEnumerable<BaseDocument>
    {
        internal readonly List<BaseDocument> List = new List<BaseDocument>();
        public int Count => List.Count;
        public BaseDocument this[int index] => List[index];
        public bool Contains(BaseDocument d) => List.Contains(d);
        public BaseDocument[] ToArray() => List.ToArray();
        public IEnumerator<BaseDocument> GetEnumerator() => List.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        ToolStrip tabs; Form parent; MdiClient client;
        public BaseView() { }
        public BaseView(IContainer container) : this() { container?.Add(this); }
        public Docking2010.DocumentManager Manager { get; internal set; }
        public BaseDocumentCollection Documents { get; } = new BaseDocumentCollection();
        public BaseDocument ActiveDocument { get; private set; }
        public DefaultBoolean AllowResetLayout { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        protected virtual bool ShowsTabs => false;

        internal void AttachTo(Form parent, MdiClient client)
        {
            this.parent = parent; this.client = client;
            if (!ShowsTabs || tabs != null) return;
            tabs = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Visible = false, Name = "documentTabs", CanOverflow = true };
            var close = new ToolStripButton("\u2715") { Alignment = ToolStripItemAlignment.Right, ToolTipText = "Close", Name = "closeDocument" };
            close.Click += (s, e) => ActiveDocument?.Form.Close();
            tabs.Items.Add(close);
            parent.Controls.Add(tabs);
            ArrangeZOrder();
        }
        internal void ArrangeZOrder() { if (tabs != null) tabs.BringToFront(); client?.BringToFront(); }

        internal void AddDocument(Form f)
        {
            if (Documents.List.Any(d => d.Form == f)) return;
            var doc = new BaseDocument(f);
            Documents.List.Add(doc);
            if (tabs != null)
            {
                doc.Tab = new ToolStripButton(f.Text) { CheckOnClick = false, Tag = doc };
                doc.Tab.Click += (s, e) => f.Activate();
                tabs.Items.Insert(Math.Max(0, tabs.Items.Count - 1), doc.Tab);
                tabs.Visible = true;
                f.TextChanged += (s, e) => { if (doc.Tab != null) doc.Tab.Text = f.Text; };
                if (!f.IsHandleCreated) { f.ControlBox = false; f.MinimizeBox = f.MaximizeBox = false; f.FormBorderStyle = FormBorderStyle.None; }
                f.WindowState = FormWindowState.Maximized;
                f.Shown += (s, e) => { f.WindowState = FormWindowState.Maximized; if (client != null) f.Bounds = client.ClientRectangle; };
            }
            f.Disposed += (s, e) => RemoveDocument(f);
            f.FormClosed += (s, e) => RemoveDocument(f);
            OnActivated(f);
        }

        internal void RemoveDocument(Form f)
        {
            var doc = Documents.List.FirstOrDefault(d => d.Form == f);
            if (doc == null) return;
            Documents.List.Remove(doc);
            if (doc.Tab != null) { tabs.Items.Remove(doc.Tab); doc.Tab.Dispose(); doc.Tab = null; tabs.Visible = Documents.Count > 0; }
            if (ActiveDocument == doc) { Form next = null; try { next = parent != null && !parent.IsDisposed ? parent.ActiveMdiChild : null; } catch (NullReferenceException) { } OnActivated(next != null && next != f ? next : Documents.List.LastOrDefault()?.Form); }
        }

        internal void OnActivated(Form f)
        {
            var doc = f == null ? null : Documents.List.FirstOrDefault(d => d.Form == f);
            if (doc == ActiveDocument) return;
            ActiveDocument = doc;
            foreach (var d in Documents.List) if (d.Tab != null) { d.Tab.Checked = d == doc; d.Tab.Font = new Font(tabs.Font, d == doc ? FontStyle.Bold : FontStyle.Regular); }
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class TabbedView : BaseView
    {
        public TabbedView() { }
        public TabbedView(IContainer container) : base(container) { }
        protected override bool ShowsTabs => true;
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.NoDocuments
{
    public class NoDocumentsView : BaseView
    {
        public NoDocumentsView() { }
        public NoDocumentsView(IContainer container) : base(container) { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Base { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Docking2010.Customization { internal static class NamespaceMarker { } }
