// Stand-in for DevExpress 18.2 XtraLayout and XtraDataLayout (layout control, groups, items, tab groups), written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout.Customization { internal static class NamespaceMarker { } }

namespace DevExpress.XtraLayout
{
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public class OptionsCustomizationForm { public Rectangle? DesignTimeCustomizationFormPositionAndSize { get; set; } }
    public class HiddenItemsCollection : List<BaseLayoutItem> { }

    public class BaseLayoutItem : Component, ISupportInitialize, IBindableComponent
    {
        string text; bool textVisible = true; LayoutVisibility visibility; BindingContext bindingContext; ControlBindingsCollection bindings;
        internal LayoutControl Owner;
        internal LayoutGroup ParentGroup;
        internal Rectangle Bounds;
        public string Name { get; set; }
        public string Text { get => text; set { if (text == value) return; text = value; TextChanged?.Invoke(this, EventArgs.Empty); Owner?.Relayout(); } }
        public event EventHandler TextChanged;
        public bool TextVisible { get => textVisible; set { textVisible = value; Owner?.Relayout(); } }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public int Width { get => Size.Width; set => Size = new Size(value, Size.Height); }
        public int Height { get => Size.Height; set => Size = new Size(Size.Width, value); }
        public Size TextSize { get; set; }
        public Locations TextLocation { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public Utils.Padding Padding { get; set; } = new Utils.Padding(2);
        public bool AllowHotTrack { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public LayoutVisibility Visibility { get => visibility; set { visibility = value; Owner?.Relayout(); } }
        public bool IsHidden => visibility == LayoutVisibility.Never || visibility == LayoutVisibility.OnlyInCustomization;
        public void BeginInit() { }
        public void EndInit() { }
        public ControlBindingsCollection DataBindings => bindings ?? (bindings = new ControlBindingsCollection(this));
        public BindingContext BindingContext { get => bindingContext ?? Owner?.BindingContext; set { bindingContext = value; Rebind(); } }
        internal void Rebind()
        {
            if (bindings == null || bindings.Count == 0 || BindingContext == null) return;
            var list = bindings.Cast<Binding>().ToList();
            if (list.All(b => b.IsBinding)) return;
            bindings.Clear();
            foreach (var b in list) bindings.Add(b);
        }
        internal virtual IEnumerable<BaseLayoutItem> Children => Enumerable.Empty<BaseLayoutItem>();
        internal Rectangle DesignBounds => new Rectangle(Location, Size);
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control; bool contentVisible = true;
        public Control Control { get => control; set { control = value; Owner?.Relayout(); } }
        public bool ContentVisible { get => contentVisible; set { contentVisible = value; Owner?.Relayout(); } }
        /// <summary>
        /// ControlAlignment, MaxSize, MinSize and SizeConstraintsType are only stored here, and the
        /// layout below reads none of them. DevExpress keeps an item within MinSize and MaxSize
        /// when its size constraints are Custom.
        /// </summary>
        public ContentAlignment ControlAlignment { get; set; }
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        internal Rectangle CaptionBounds { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem { public EmptySpaceItem() { TextVisible = false; } }
    public class SimpleLabelItem : BaseLayoutItem { }
    public class SimpleSeparator : BaseLayoutItem { public SimpleSeparator() { TextVisible = false; } }

    public class LayoutGroupItemCollection : List<BaseLayoutItem>
    {
        readonly LayoutGroup owner;
        internal LayoutGroupItemCollection(LayoutGroup owner) { this.owner = owner; }
        public new void Add(BaseLayoutItem item) { base.Add(item); item.ParentGroup = owner; owner.Owner?.Relayout(); }
        public new void AddRange(IEnumerable<BaseLayoutItem> items) { foreach (var i in items) Add(i); }
    }

    public class LayoutGroup : BaseLayoutItem
    {
        public LayoutGroup() { Items = new LayoutGroupItemCollection(this); }
        public LayoutGroupItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        /// <summary>
        /// AllowDrawBackground and EnableIndentsWithoutBorders are only stored here, and nothing
        /// below reads them. DevExpress paints group backgrounds and sets indents by them.
        /// </summary>
        public bool AllowDrawBackground { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public LayoutControlItem AddItem(string text, Control control) { var i = new LayoutControlItem { Text = text, Control = control, Size = control.Size }; Items.Add(i); return i; }
        internal override IEnumerable<BaseLayoutItem> Children => Items;
    }

    public class LayoutControlGroup : LayoutGroup { }

    public class LayoutGroupCollection : List<LayoutGroup>
    {
        readonly TabbedGroup owner;
        internal LayoutGroupCollection(TabbedGroup owner) { this.owner = owner; }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items.OfType<LayoutGroup>()) { Add(i); i.ParentGroup = null; } owner.Owner?.Relayout(); }
    }

    public class TabbedGroup : BaseLayoutItem
    {
        LayoutGroup selected;
        public TabbedGroup() { TabPages = new LayoutGroupCollection(this); }
        public LayoutGroupCollection TabPages { get; }
        public LayoutGroup SelectedTabPage { get => selected ?? TabPages.FirstOrDefault(); set { selected = value; Owner?.Relayout(); } }
        internal override IEnumerable<BaseLayoutItem> Children => TabPages;
        internal readonly List<KeyValuePair<Rectangle, LayoutGroup>> Headers = new List<KeyValuePair<Rectangle, LayoutGroup>>();
    }

    public class TabbedControlGroup : TabbedGroup { }

    // Items keep their designer places inside their group; an item that reaches its group's right or bottom edge takes the group's extra width or height.
    public class LayoutControl : Panel, IStyleController, ISupportInitialize
    {
        LayoutControlGroup root; int initCount; bool layingOut;
        public LayoutControl() { DoubleBuffered = true; SetStyle(ControlStyles.ResizeRedraw, true); }
        public LayoutControlGroup Root { get => root; set { root = value; Relayout(); } }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public HiddenItemsCollection HiddenItems { get; } = new HiddenItemsCollection();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0 && --initCount == 0) Relayout(); }
        public IEnumerable<BaseLayoutItem> Items => Walk(root);
        static IEnumerable<BaseLayoutItem> Walk(BaseLayoutItem i) { if (i == null) yield break; yield return i; foreach (var c in i.Children) foreach (var d in Walk(c)) yield return d; }
        public LayoutControlItem GetItemByControl(Control control) => Items.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control);

        internal void Relayout() { if (initCount == 0 && !layingOut) { PerformLayout(); Invalidate(); } }
        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); DoLayout(); }
        protected override void OnBindingContextChanged(EventArgs e) { base.OnBindingContextChanged(e); foreach (var i in Items) { i.Owner = this; i.Rebind(); } }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); foreach (var i in Items) { i.Owner = this; i.Rebind(); } }

        void DoLayout()
        {
            if (root == null || initCount > 0 || layingOut) return;
            layingOut = true;
            try
            {
                foreach (var i in Items) i.Owner = this;
                var c = ClientRectangle;
                Place(root, new Rectangle(c.X, c.Y, Math.Max(c.Width, 10), Math.Max(c.Height, 10)), true);
            }
            finally { layingOut = false; }
        }

        static Size Extent(IEnumerable<BaseLayoutItem> items)
        {
            int w = 0, h = 0;
            foreach (var i in items) { w = Math.Max(w, i.Location.X + i.Size.Width); h = Math.Max(h, i.Location.Y + i.Size.Height); }
            return new Size(w, h);
        }

        static Rectangle ContentRect(BaseLayoutItem group, Size extent, Rectangle r)
        {
            int side = Math.Max(0, (group.Size.Width - extent.Width) / 2);
            int top = Math.Max(0, group.Size.Height - extent.Height - side);
            return new Rectangle(r.X + side, r.Y + top, Math.Max(0, r.Width - 2 * side), Math.Max(0, r.Height - top - side));
        }

        void Place(BaseLayoutItem item, Rectangle r, bool shown)
        {
            item.Bounds = r;
            shown = shown && !item.IsHidden;
            if (item is LayoutControlItem ci) { PlaceControl(ci, r, shown); return; }
            if (item is TabbedGroup tg)
            {
                var pages = tg.TabPages;
                var ext = new Size(pages.Count == 0 ? 0 : pages.Max(p => p.Size.Width), pages.Count == 0 ? 0 : pages.Max(p => p.Size.Height));
                var inner = ContentRect(tg, ext, r);
                tg.Headers.Clear();
                int x = r.X + 4, hh = Math.Max(18, Math.Min(26, inner.Y - r.Y - 4));
                foreach (var p in pages)
                {
                    int w = TextRenderer.MeasureText(p.Text ?? p.Name ?? "", Font).Width + 16;
                    if (!p.IsHidden) { tg.Headers.Add(new KeyValuePair<Rectangle, LayoutGroup>(new Rectangle(x, r.Y + 2, w, hh), p)); x += w + 2; }
                    Place(p, inner, shown && p == tg.SelectedTabPage);
                }
                return;
            }
            if (item is LayoutGroup g)
            {
                var ext = Extent(g.Items);
                var inner = ContentRect(g, ext, r);
                int dw = inner.Width - ext.Width, dh = inner.Height - ext.Height;
                foreach (var child in g.Items)
                {
                    var d = child.DesignBounds;
                    if (d.Right >= ext.Width - 1) d.Width += dw;
                    if (d.Bottom >= ext.Height - 1) d.Height += dh;
                    Place(child, new Rectangle(inner.X + d.X, inner.Y + d.Y, Math.Max(0, d.Width), Math.Max(0, d.Height)), shown);
                }
            }
        }

        void PlaceControl(LayoutControlItem item, Rectangle r, bool shown)
        {
            var c = item.Control;
            var p = item.Padding;
            var content = new Rectangle(r.X + p.Left, r.Y + p.Top, Math.Max(0, r.Width - p.Left - p.Right), Math.Max(0, r.Height - p.Top - p.Bottom));
            item.CaptionBounds = Rectangle.Empty;
            if (item.TextVisible && !string.IsNullOrEmpty(item.Text))
            {
                var font = item.AppearanceItemCaption.HasFont ? item.AppearanceItemCaption.Font : Font;
                var measured = TextRenderer.MeasureText(item.Text, font);
                // Only Top is told apart here, so any other TextLocation, Right and Bottom
                // included, puts the caption at the left. DevExpress places the caption on the
                // side named.
                if (item.TextLocation == Locations.Top)
                {
                    // A nonzero TextSize is used here whatever TextAlignMode holds. DevExpress
                    // applies it only when TextAlignMode is CustomSize.
                    int h = item.TextSize.Height > 0 ? item.TextSize.Height : measured.Height;
                    item.CaptionBounds = new Rectangle(content.X, content.Y, content.Width, h);
                    content = new Rectangle(content.X, content.Y + h + item.TextToControlDistance, content.Width, Math.Max(0, content.Height - h - item.TextToControlDistance));
                }
                else
                {
                    int w = item.TextSize.Width > 0 ? item.TextSize.Width : measured.Width;
                    int h = c == null ? content.Height : Math.Min(content.Height, Math.Max(measured.Height, c.PreferredSize.Height));
                    item.CaptionBounds = new Rectangle(content.X, content.Y, w, h);
                    content = new Rectangle(content.X + w + item.TextToControlDistance, content.Y, Math.Max(0, content.Width - w - item.TextToControlDistance), content.Height);
                }
            }
            if (!shown || !item.ContentVisible) item.CaptionBounds = Rectangle.Empty;
            if (c == null) return;
            // A control that already has another parent stays there, and only its Visible is set.
            // DevExpress places an item's control inside the layout control.
            if (c.Parent != this) { if (c.Parent == null) Controls.Add(c); }
            c.Visible = shown && item.ContentVisible;
            if (c.Parent == this) c.Bounds = content;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (var tg in Items.OfType<TabbedGroup>())
                foreach (var h in tg.Headers) if (h.Key.Contains(e.Location)) { tg.SelectedTabPage = h.Value; return; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (root == null) return;
            PaintItem(e.Graphics, root, true);
        }

        /// <summary>
        /// Captions, separators, group borders and tab headers are drawn here with system colors
        /// and plain lines, not with DevExpress skins.
        /// </summary>
        void PaintItem(Graphics g, BaseLayoutItem item, bool shown)
        {
            if (!shown || item.IsHidden) return;
            switch (item)
            {
                case LayoutControlItem ci when !ci.CaptionBounds.IsEmpty:
                    var font = ci.AppearanceItemCaption.HasFont ? ci.AppearanceItemCaption.Font : Font;
                    var color = ci.AppearanceItemCaption.ForeColor.IsEmpty ? ForeColor : ci.AppearanceItemCaption.ForeColor;
                    TextRenderer.DrawText(g, ci.Text, font, ci.CaptionBounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    break;
                case SimpleSeparator s:
                    var b = s.Bounds;
                    if (b.Width >= b.Height) g.DrawLine(SystemPens.ControlDark, b.Left, b.Top + b.Height / 2, b.Right, b.Top + b.Height / 2);
                    else g.DrawLine(SystemPens.ControlDark, b.Left + b.Width / 2, b.Top, b.Left + b.Width / 2, b.Bottom);
                    break;
                case SimpleLabelItem l:
                    TextRenderer.DrawText(g, l.Text ?? "", l.AppearanceItemCaption.HasFont ? l.AppearanceItemCaption.Font : Font, l.Bounds, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                    break;
                case TabbedGroup tg:
                    var r = tg.Bounds; int top = tg.Headers.Count > 0 ? tg.Headers[0].Key.Bottom : r.Top;
                    g.DrawRectangle(SystemPens.ControlDark, r.X, top, r.Width - 1, r.Bottom - top - 1);
                    foreach (var h in tg.Headers)
                    {
                        bool sel = h.Value == tg.SelectedTabPage;
                        using (var br = new SolidBrush(sel ? SystemColors.Window : SystemColors.Control)) g.FillRectangle(br, h.Key);
                        g.DrawRectangle(SystemPens.ControlDark, h.Key.X, h.Key.Y, h.Key.Width - 1, h.Key.Height - (sel ? 0 : 1));
                        TextRenderer.DrawText(g, h.Value.Text ?? h.Value.Name ?? "", Font, h.Key, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    }
                    foreach (var p in tg.TabPages) PaintItem(g, p, p == tg.SelectedTabPage);
                    return;
                case LayoutGroup grp:
                    if (grp != root && grp.GroupBordersVisible && grp.ParentGroup != null)
                    {
                        var gb = grp.Bounds;
                        g.DrawRectangle(SystemPens.ControlDark, gb.X, gb.Y, gb.Width - 1, gb.Height - 1);
                        if (grp.TextVisible && !string.IsNullOrEmpty(grp.Text))
                            TextRenderer.DrawText(g, grp.Text, new Font(Font, FontStyle.Bold), new Rectangle(gb.X + 6, gb.Y + 2, gb.Width - 12, Font.Height + 6), ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                    }
                    foreach (var c in grp.Items) PaintItem(g, c, true);
                    return;
            }
        }
    }
}

namespace DevExpress.XtraDataLayout
{
    public class DataLayoutControl : XtraLayout.LayoutControl
    {
        /// <summary>
        /// DataSource and DataMember are only stored here, so nothing is bound and no item is
        /// generated. DevExpress's DataLayoutControl binds its editors to the source.
        /// </summary>
        public object DataSource { get; set; }
        public string DataMember { get; set; }
    }
}
