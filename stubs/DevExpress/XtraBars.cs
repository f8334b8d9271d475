// Stand-in for DevExpress 18.2 XtraBars (BarManager, bars and bar items as MenuStrip/ToolStrip/StatusStrip), written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarAutoPopupMode { Default, All, OnlyMenu, OnlyMenus, None }
    public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8, KeyTip = 16 }

    public class BarShortcut
    {
        public BarShortcut() { }
        public BarShortcut(Keys key) { Key = key; }
        public static BarShortcut Empty => new BarShortcut();
        public Keys Key { get; }
        public bool IsExist => Key != Keys.None;
        public override string ToString() => IsExist ? new KeysConverter().ConvertToString(Key) : "";
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemImageOptions : ImageOptions { public Image LargeImage { get; set; } }

    public class BarItemAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item) { UserDefine = userDefine; PaintStyle = paintStyle; }
        /// <summary>
        /// This stub drops keyTip, mostRecentlyUsed and userCaption, so a link always shows its
        /// item's Caption even when UserDefine includes Caption. DevExpress shows the user caption
        /// in that case.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, object userCaption, BarItemPaintStyle paintStyle)
            : this(item, beginGroup) { UserDefine = userDefine; Visible = visible; Width = width; PaintStyle = paintStyle; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; }
        public BarLinkUserDefines UserDefine { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
    }

    public class LinksInfo : List<LinkPersistInfo> { }
    public class Bars : List<Bar> { }
    public class BarItems : List<BarItem> { }
    public class BarDockControls : List<BarDockControl> { }

    public class BarItem : Component
    {
        string caption = ""; bool enabled = true; BarItemVisibility visibility; BarItemLinkAlignment alignment; BarShortcut shortcut = BarShortcut.Empty;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
        public BarManager Manager { get; internal set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; UpdateViews(); } }
        public bool Enabled { get => enabled; set { enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; UpdateViews(); } }
        public BarItemLinkAlignment Alignment { get => alignment; set { alignment = value; UpdateViews(); } }
        public BarShortcut ItemShortcut { get => shortcut; set { shortcut = value ?? BarShortcut.Empty; UpdateViews(); } }
        public string ShortcutKeyDisplayString { get; set; }
        /// <summary>
        /// ShowItemShortcut is not read, so UpdateView shows any existing shortcut even when this
        /// is False. DevExpress hides it in that case.
        /// </summary>
        public DefaultBoolean ShowItemShortcut { get; set; }
        /// <summary>
        /// Neither the item's nor the link's PaintStyle is read, so an item with an image always
        /// shows both image and text. In DevExpress a Standard toolbar link shows only its glyph.
        /// </summary>
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public BarItemAppearance ItemAppearance { get; } = new BarItemAppearance();
        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        public void PerformClick() { if (enabled) OnClick(); }
        internal bool IsShown => visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;
        /// <summary>
        /// ItemPress is raised on click, immediately before ItemClick, rather than when the link is
        /// pressed down as in DevExpress.
        /// </summary>
        internal virtual void OnClick() { var e = new ItemClickEventArgs(this); ItemPress?.Invoke(this, e); ItemClick?.Invoke(this, e); }

        internal ToolStripItem CreateView(bool inMenu, bool menuBar, bool statusBar)
        {
            var v = CreateItemView(inMenu, menuBar, statusBar);
            Views.Add(v); v.Tag = this; UpdateView(v);
            return v;
        }
        internal virtual ToolStripItem CreateItemView(bool inMenu, bool menuBar, bool statusBar)
        {
            ToolStripItem v = inMenu || menuBar ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            v.Click += (s, e) => PerformClick();
            return v;
        }
        protected void UpdateViews() { foreach (var v in Views) UpdateView(v); }
        internal virtual void UpdateView(ToolStripItem v)
        {
            v.Text = caption; v.Enabled = enabled; v.Visible = IsShown; v.Name = Name;
            v.Alignment = alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            // Only Image and LargeImage are shown. SvgImage and ImageUri are ignored, unlike
            // DevExpress, which draws them.
            var img = ImageOptions.Image ?? ImageOptions.LargeImage;
            if (img != null) { v.Image = img; v.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText; }
            var a = ItemAppearance.Normal;
            if (a.HasFont) v.Font = a.Font;
            if (!a.ForeColor.IsEmpty) v.ForeColor = a.ForeColor;
            if (!a.BackColor.IsEmpty) v.BackColor = a.BackColor;
            if (v is ToolStripMenuItem mi && shortcut.IsExist) mi.ShortcutKeyDisplayString = ShortcutKeyDisplayString ?? shortcut.ToString();
            else if (shortcut.IsExist) v.ToolTipText = caption + " (" + (ShortcutKeyDisplayString ?? shortcut.ToString()) + ")";
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarStaticItem : BarItem
    {
        internal override ToolStripItem CreateItemView(bool inMenu, bool menuBar, bool statusBar)
        {
            var v = statusBar ? new ToolStripStatusLabel() : new ToolStripLabel();
            v.Click += (s, e) => PerformClick();
            return v;
        }
    }

    public class BarHeaderItem : BarItem
    {
        internal override ToolStripItem CreateItemView(bool inMenu, bool menuBar, bool statusBar)
            => new ToolStripLabel { Font = new Font(Control.DefaultFont, FontStyle.Bold), BackColor = SystemColors.ControlLight };
    }

    public class BarEditItem : BarItem
    {
        object editValue; RepositoryItem edit;
        public RepositoryItem Edit { get => edit; set { edit = value; } }
        public Size Size { get; set; }
        public event EventHandler EditValueChanged;
        public object EditValue
        {
            get => editValue;
            set { if (Equals(editValue, value)) return; editValue = value; UpdateViews(); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }
        /// <summary>
        /// Only RepositoryItemTrackBar gets a matching control. Every other repository item shows
        /// as a plain text box whose text becomes EditValue, whereas DevExpress hosts the editor of
        /// that item's type.
        /// </summary>
        internal override ToolStripItem CreateItemView(bool inMenu, bool menuBar, bool statusBar)
        {
            int width = Size.Width > 0 ? Size.Width : 120;
            if (edit is RepositoryItemTrackBar tb)
            {
                var bar = new TrackBar { Minimum = tb.Minimum, Maximum = Math.Max(tb.Minimum, tb.Maximum), TickStyle = TickStyle.None, AutoSize = false, Width = width, Height = 22 };
                bar.ValueChanged += (s, e) => { if (!updating) EditValue = bar.Value; };
                return new ToolStripControlHost(bar) { AutoSize = false, Width = width };
            }
            var box = new ToolStripTextBox { AutoSize = false, Width = width };
            box.TextChanged += (s, e) => { if (!updating) EditValue = box.Text; };
            return box;
        }
        bool updating;
        internal override void UpdateView(ToolStripItem v)
        {
            updating = true;
            try
            {
                base.UpdateView(v);
                if (v is ToolStripControlHost h && h.Control is TrackBar bar)
                {
                    v.Text = ""; v.ToolTipText = Caption;
                    int n; try { n = Convert.ToInt32(editValue ?? bar.Minimum); } catch (Exception) { n = bar.Minimum; }
                    bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, n));
                }
                else if (v is ToolStripTextBox box) { var t = Convert.ToString(editValue); if (box.Text != t) box.Text = t; box.ToolTipText = Caption; }
            }
            finally { updating = false; }
        }
    }

    public class BarLinkContainerItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
    }

    public class BarSubItem : BarLinkContainerItem
    {
        internal override ToolStripItem CreateItemView(bool inMenu, bool menuBar, bool statusBar)
        {
            var v = inMenu || menuBar ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            Manager?.FillLinks(v.DropDownItems, LinksPersistInfo, true, false, false);
            return v;
        }
    }

    public class SkinDropDownButtonItem : BarItem
    {
        /// <summary>
        /// The item is a hidden label, so no list of skins ever opens, unlike the DevExpress skin
        /// drop-down.
        /// </summary>
        internal override ToolStripItem CreateItemView(bool inMenu, bool menuBar, bool statusBar) => new ToolStripLabel { Visible = false };
        internal override void UpdateView(ToolStripItem v) { base.UpdateView(v); v.Visible = false; }
    }

    public class BarDockingMenuItem : BarItem
    {
        internal override ToolStripItem CreateItemView(bool inMenu, bool menuBar, bool statusBar)
        {
            var v = inMenu || menuBar ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            v.DropDownItems.Add(new ToolStripMenuItem("-") { Enabled = false });
            v.DropDownOpening += (s, e) =>
            {
                v.DropDownItems.Clear();
                var form = Manager?.Form;
                var panels = form == null ? new List<Docking.DockPanel>() : Docking.DockPanel.FindAll(form);
                // The menu lists every DockPanel found under Manager.Form rather than the panels
                // of a DockManager. It toggles Visible directly, so Visibility and
                // VisibilityChanged do not follow.
                foreach (var p in panels) { var mi = new ToolStripMenuItem(p.Text) { Checked = p.Visible }; var panel = p; mi.Click += (s2, e2) => panel.Visible = !panel.Visible; v.DropDownItems.Add(mi); }
                if (v.DropDownItems.Count == 0) v.DropDownItems.Add(new ToolStripMenuItem("-") { Enabled = false });
            };
            return v;
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public BarAutoPopupMode AutoPopupMode { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawBorder { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        /// <summary>
        /// Of these options only DrawBorder is read. A status strip never gets a size grip even
        /// with DrawSizeGrip set, and MultiLine does not wrap links as it does in DevExpress.
        /// </summary>
        public bool DrawSizeGrip { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar : Component
    {
        bool visible = true;
        internal ToolStrip Strip;
        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        /// <summary>
        /// DockCol and DockRow are ignored. Strips are placed in Bars order within their dock
        /// control, whereas DevExpress positions bars by these values.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public Point FloatLocation { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public bool Visible { get => visible; set { visible = value; if (Strip != null) { Strip.Visible = value; Manager?.SizeDockControls(); } } }
    }

    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
        public BarDockControl() { CausesValidation = false; }
        internal bool IsStandalone => this is StandaloneBarDockControl;
    }

    public class StandaloneBarDockControl : BarDockControl { }

    // EndInit turns every bar into a strip in its dock control; item shortcuts work through the form's key preview.
    public class BarManager : Component, ISupportInitialize, Utils.Menu.IDXMenuManager
    {
        Control form; int initCount; bool built;
        public BarManager() { }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public Bars Bars { get; } = new Bars();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public BarItems Items { get; } = new BarItems();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public Control Form
        {
            get => form;
            set
            {
                if (form != null) form.KeyDown -= OnFormKeyDown;
                form = value;
                if (form != null) { if (form is Form f) f.KeyPreview = true; form.KeyDown += OnFormKeyDown; }
                if (initCount == 0 && built) Build();
            }
        }
        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0 && --initCount == 0) Build(); }

        void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled || e.KeyData == Keys.None) return;
            var item = Items.FirstOrDefault(i => i.ItemShortcut.IsExist && i.ItemShortcut.Key == e.KeyData && i.Enabled);
            if (item == null) return;
            e.Handled = true; e.SuppressKeyPress = true;
            item.PerformClick();
        }

        void Build()
        {
            built = true;
            foreach (var i in Items) { i.Manager = i.Manager ?? this; foreach (var v in i.Views) v.Dispose(); i.Views.Clear(); }
            foreach (var dc in DockControls) dc.Manager = dc.Manager ?? this;
            foreach (var bar in Bars)
            {
                bar.Manager = this;
                if (bar.Strip != null) { bar.Strip.Parent?.Controls.Remove(bar.Strip); bar.Strip.Dispose(); }
                bool menu = bar == MainMenu, status = bar == StatusBar || bar.DockStyle == BarDockStyle.Bottom && !menu;
                ToolStrip strip = menu ? new MenuStrip() : status ? new StatusStrip { SizingGrip = false, LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow } : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                strip.Name = bar.BarName; strip.Text = bar.Text; strip.Dock = DockStyle.Top; strip.Stretch = true; strip.CanOverflow = true;
                strip.Visible = bar.Visible;
                if (!bar.OptionsBar.DrawBorder) strip.RenderMode = ToolStripRenderMode.System;
                FillLinks(strip.Items, bar.LinksPersistInfo, false, menu, status);
                bar.Strip = strip;
                var host = bar.DockStyle == BarDockStyle.Standalone ? bar.StandaloneBarDockControl : DockControls.FirstOrDefault(d => !d.IsStandalone && d.Dock == (bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top));
                if (host != null) { strip.Dock = host.Dock == DockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top; host.Controls.Add(strip); strip.BringToFront(); }
                else if (form != null) { strip.Dock = status ? DockStyle.Bottom : DockStyle.Top; form.Controls.Add(strip); }
            }
            SizeDockControls();
        }

        internal void SizeDockControls()
        {
            foreach (var dc in DockControls.Where(d => !d.IsStandalone && (d.Dock == DockStyle.Top || d.Dock == DockStyle.Bottom)))
                dc.Height = Bars.Where(b => b.Strip != null && b.Strip.Parent == dc && b.Visible).Sum(b => b.Strip.PreferredSize.Height);
        }

        internal void FillLinks(ToolStripItemCollection target, LinksInfo links, bool inMenu, bool menuBar, bool statusBar)
        {
            foreach (var link in links)
            {
                var item = link.Item;
                if (item == null) continue;
                if (item.Manager == null) item.Manager = this;
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                if (item is BarLinkContainerItem c && !(item is BarSubItem)) { FillLinks(target, c.LinksPersistInfo, inMenu, menuBar, statusBar); continue; }
                var v = item.CreateView(inMenu, menuBar, statusBar);
                if (!link.Visible) v.Available = false;
                target.Add(v);
            }
        }
    }
}
