// Stand-in for DevExpress 18.2 XtraGrid (GridControl, GridView, columns, summaries), built on a DataGridView, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : List<BaseView> { }

    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) { SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object SummaryValue { get; internal set; }
        public string GetDisplayText(object value)
        {
            if (SummaryType == SummaryItemType.None || SummaryType == SummaryItemType.Custom && value == null) return "";
            var f = string.IsNullOrEmpty(DisplayFormat) ? (SummaryType == SummaryItemType.Count ? "{0}" : "{0:n2}") : DisplayFormat;
            return new FormatInfo { FormatString = f.Contains("{0") ? f : "{0:" + f + "}" }.GetDisplayText(value);
        }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
    }

    public class GridColumnSummaryItemCollection : List<GridSummaryItem> { }

    public class GridControl : Control, ISupportInitialize, IFilterClient
    {
        public const int InvalidRowHandle = int.MinValue;
        internal readonly DxDataGridView Grid;
        internal readonly Footer FooterPanel;
        object dataSource; BaseView mainView; int initCount;
        public GridControl()
        {
            Grid = new DxDataGridView(this) { Dock = DockStyle.Fill };
            FooterPanel = new Footer(this) { Dock = DockStyle.Bottom, Height = 22, Visible = false };
            Controls.Add(Grid); Controls.Add(FooterPanel);
            Size = new Size(400, 200);
        }
        public object DataSource
        {
            get => dataSource;
            set
            {
                if (dataSource is BindingSource old) { old.DataMemberChanged -= OnSourceMemberChanged; old.DataSourceChanged -= OnSourceChanged; }
                dataSource = value; SourceMember = null; memberCleared = false;
                if (value is BindingSource bs) { SourceMember = bs.DataMember; bs.DataMemberChanged += OnSourceMemberChanged; bs.DataSourceChanged += OnSourceChanged; }
                if (initCount == 0) (mainView as GridView)?.BindData();
            }
        }
        // Mono's BindingSource drops its DataMember when its DataSource is set afterwards (the designer's order); the member is kept here.
        internal string SourceMember; bool memberCleared;
        void OnSourceMemberChanged(object sender, EventArgs e)
        {
            var m = ((BindingSource)sender).DataMember;
            if (string.IsNullOrEmpty(m)) memberCleared = true; else { SourceMember = m; memberCleared = false; }
            if (initCount == 0) (mainView as GridView)?.BindData();
        }
        void OnSourceChanged(object sender, EventArgs e)
        {
            if (!memberCleared && string.IsNullOrEmpty(((BindingSource)sender).DataMember)) SourceMember = null;
            memberCleared = false;
            if (initCount == 0) (mainView as GridView)?.BindData();
        }
        public string DataMember { get; set; }
        public BaseView MainView { get => mainView; set { mainView = value; if (value != null) value.GridControl = this; } }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        /// <summary>
        /// EmbeddedNavigator is a plain empty Control in this stub, with no buttons or record
        /// display, unlike DevExpress, where it is the grid's built-in data navigator bar;
        /// MenuManager is likewise only stored and used by nothing here.
        /// </summary>
        public Control EmbeddedNavigator { get; } = new Control();
        public Utils.Menu.IDXMenuManager MenuManager { get; set; }
        internal bool IsInit => initCount > 0;
        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0 && --initCount == 0) (mainView as GridView)?.BindData(); }
        void IFilterClient.ApplyFindFilter(string text) => (mainView as GridView)?.ApplyFindFilter(text);
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Grid.Focus(); }
        internal void RaiseKeyDown(KeyEventArgs e) { (mainView as GridView)?.RaiseKeyDown(e); if (!e.Handled) OnKeyDown(e); }
        internal void RaiseKeyUp(KeyEventArgs e) { (mainView as GridView)?.RaiseKeyUp(e); if (!e.Handled) OnKeyUp(e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { (mainView as GridView)?.RaiseKeyPress(e); if (!e.Handled) OnKeyPress(e); }
        internal void RaiseClick(EventArgs e) => OnClick(e);
        internal void RaiseDoubleClick(EventArgs e) => OnDoubleClick(e);
    }

    // The DataGridView keeps Enter, Escape and Add for the grid's own key handlers instead of moving between rows.
    internal class DxDataGridView : DataGridView
    {
        readonly GridControl owner;
        public DxDataGridView(GridControl owner)
        {
            this.owner = owner;
            AllowUserToAddRows = AllowUserToDeleteRows = AllowUserToResizeRows = false; AllowUserToOrderColumns = true;
            ReadOnly = true; VirtualMode = true; RowHeadersVisible = false; MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect; BackgroundColor = SystemColors.Window;
            EditMode = DataGridViewEditMode.EditProgrammatically; StandardTab = true;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }
        static bool Kept(Keys k) { k &= Keys.KeyCode; return k == Keys.Enter || k == Keys.Escape || k == Keys.Add; }
        protected override bool IsInputKey(Keys keyData) => Kept(keyData) || base.IsInputKey(keyData);
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (!Kept(keyData)) return base.ProcessDialogKey(keyData);
            owner.RaiseKeyDown(new KeyEventArgs(keyData)); return true;
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            owner.RaiseKeyDown(e);
            if (e.Handled || Kept(e.KeyData)) return;
            base.OnKeyDown(e);
        }
        protected override bool ProcessDataGridViewKey(KeyEventArgs e) => !Kept(e.KeyData) && base.ProcessDataGridViewKey(e);
        protected override void OnKeyUp(KeyEventArgs e) { owner.RaiseKeyUp(e); if (!e.Handled) base.OnKeyUp(e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { owner.RaiseKeyPress(e); if (!e.Handled) base.OnKeyPress(e); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); owner.RaiseClick(e); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); owner.RaiseDoubleClick(e); }
    }

    internal class Footer : Control
    {
        readonly GridControl owner;
        public Footer(GridControl owner) { this.owner = owner; DoubleBuffered = true; BackColor = SystemColors.Control; }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, Width, 0);
            if (!(owner.MainView is GridView view)) return;
            var grid = owner.Grid;
            foreach (DataGridViewColumn dc in grid.Columns)
            {
                if (!(dc.Tag is GridColumn col) || col.Summary.Count == 0 || !dc.Visible) continue;
                var r = grid.GetColumnDisplayRectangle(dc.Index, false);
                if (r.Width <= 0) continue;
                var text = string.Join("  ", col.Summary.Select(s => s.GetDisplayText(view.CalcSummary(s, col))));
                var font = view.Appearance.FooterPanel.HasFont ? view.Appearance.FooterPanel.Font : Font;
                var flags = col.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
                TextRenderer.DrawText(e.Graphics, text, font, new Rectangle(r.X + 2, 2, r.Width - 4, Height - 4), ForeColor, flags | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        /// <summary>
        /// AllowShowHide and ReadOnly are only stored in this stub and change nothing, unlike
        /// DevExpress, where they decide whether the user may hide the column and whether its cells
        /// can be edited.
        /// </summary>
        public bool AllowShowHide { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridColumn
    {
        string caption, fieldName; bool visible; int visibleIndex = -1, width = 75;
        public string Name { get; set; }
        public string Caption { get => caption; set { caption = value; View?.OnColumnsChanged(); } }
        public string FieldName { get => fieldName; set { fieldName = value; View?.OnColumnsChanged(); } }
        /// <summary>The caption, else the bound property's display name ([Display(Name)], [DisplayName]), else the field name split into words.</summary>
        public string GetCaption(PropertyDescriptor property = null)
        {
            if (!string.IsNullOrEmpty(caption)) return caption;
            string display = property?.Attributes.OfType<System.ComponentModel.DataAnnotations.DisplayAttribute>().FirstOrDefault()?.GetName();
            if (!string.IsNullOrEmpty(display)) return display;
            return property != null && property.DisplayName != property.Name ? property.DisplayName : SplitName(fieldName ?? "");
        }
        public GridView View { get; internal set; }
        public bool Visible { get => View != null ? View.VisibleOrder.Contains(this) : visible; set { visible = value; View?.SetVisible(this, value); } }
        public int VisibleIndex { get => View != null && !View.Initializing ? View.VisibleOrder.IndexOf(this) : (visible ? visibleIndex : -1); set { visibleIndex = value; visible = value >= 0; View?.SetVisibleIndex(this, value); } }
        internal int RawVisibleIndex => visible ? visibleIndex : -1;
        public int Width { get => width; set { width = value; View?.OnColumnWidth(this); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        public override string ToString() => GetCaption();
        static string SplitName(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++) { if (i > 0 && char.IsUpper(s[i]) && !char.IsUpper(s[i - 1])) sb.Append(' '); sb.Append(s[i]); }
            return sb.ToString();
        }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        readonly GridView view; readonly List<GridColumn> list = new List<GridColumn>();
        internal GridColumnCollection(GridView view) { this.view = view; }
        public int Count => list.Count;
        public GridColumn this[int index] => list[index];
        public GridColumn this[string fieldName] => list.FirstOrDefault(c => c.FieldName == fieldName) ?? list.FirstOrDefault(c => c.Name == fieldName);
        public GridColumn ColumnByName(string name) => list.FirstOrDefault(c => c.Name == name);
        public int IndexOf(GridColumn c) => list.IndexOf(c);
        public GridColumn Add(GridColumn c) { if (c.View == view) return c; c.View?.Columns.Remove(c); list.Add(c); c.View = view; view.OnColumnAdded(c); return c; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        public void Remove(GridColumn c) { if (!list.Remove(c)) return; view.OnColumnRemoved(c); c.View = null; }
        public void Clear() { foreach (var c in list.ToArray()) Remove(c); }
        public IEnumerator<GridColumn> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl grid; int initCount;
        public string Name { get; set; }
        public GridControl GridControl { get => grid; set { if (grid == value) return; grid = value; if (value != null && value.MainView != this) value.MainView = this; OnGridControlChanged(); } }
        internal bool Initializing => initCount > 0;
        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0 && --initCount == 0) OnEndInit(); }
        protected virtual void OnEndInit() { }
        protected virtual void OnGridControlChanged() { }
        public bool Focus() => grid != null && grid.Focus();
        public object Invoke(Delegate method) => grid != null && grid.InvokeRequired ? grid.Invoke(method) : method.DynamicInvoke();
        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < RowCount;
        public abstract int RowCount { get; }
    }

    public class ColumnView : BaseView
    {
        /// <summary>
        /// ColumnView reports a fixed zero rows in this stub (only GridView overrides it), unlike
        /// DevExpress, where a column view's row count comes from its bound data.
        /// </summary>
        public override int RowCount => 0;
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class GridOptionsView
    {
        internal Action Changed;
        bool showFooter, columnAutoWidth = true;
        public bool ColumnAutoWidth { get => columnAutoWidth; set { columnAutoWidth = value; Changed?.Invoke(); } }
        public bool ShowFooter { get => showFooter; set { showFooter = value; Changed?.Invoke(); } }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        /// <summary>
        /// ShowGroupPanel, ShowIndicator, EnableAppearanceEvenRow and EnableAppearanceOddRow are
        /// only stored here: no group panel, row indicator column or alternating row colours are
        /// drawn, unlike DevExpress, where each of these changes what the view shows.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        internal Action Changed;
        bool editable = true, readOnly;
        public bool AllowIncrementalSearch { get; set; }
        /// <summary>
        /// Editable and ReadOnly here only set the DataGridView's ReadOnly, while its EditMode
        /// stays EditProgrammatically, so the user cannot start in-place editing of a cell, unlike
        /// DevExpress, where Editable true (the default) opens in-place editors.
        /// </summary>
        public bool Editable { get => editable; set { editable = value; Changed?.Invoke(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
    }

    public class GridOptionsSelection
    {
        internal Action Changed;
        bool multiSelect;
        public bool MultiSelect { get => multiSelect; set { multiSelect = value; Changed?.Invoke(); } }
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
    }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    // Rows: the bound list, filtered by the find text and sorted by the clicked column. A row handle is the row's index in that list,
    // which is also its row index in the DataGridView (virtual mode), so GetRow reads the list and works from any thread.
    public class GridView : ColumnView
    {
        volatile object[] rows = new object[0];
        volatile int[] selected = new int[0];
        int focusedHandle = GridControl.InvalidRowHandle;
        IList list; IBindingList notifying; string findText = ""; GridColumn sortColumn; bool sortDesc, refreshPending, binding;
        readonly Dictionary<Type, PropertyDescriptorCollection> props = new Dictionary<Type, PropertyDescriptorCollection>();
        string incremental = "";
        internal readonly List<GridColumn> VisibleOrder = new List<GridColumn>();

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsView.Changed = ApplyOptions; OptionsBehavior.Changed = ApplyOptions; OptionsSelection.Changed = ApplyOptions;
            Appearance.Row.Changed += (s, e) => ApplyOptions(); Appearance.HeaderPanel.Changed += (s, e) => ApplyOptions();
        }
        public GridView(GridControl grid) : this() { GridControl = grid; }

        public GridColumnCollection Columns { get; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public Rectangle CustomizationFormBounds { get; set; }
        /// <summary>
        /// CustomizationFormBounds, DetailHeight, FixedLineWidth and FocusRectStyle are only stored
        /// in this stub and have no effect on drawing or layout, unlike DevExpress, where they size
        /// the customization form and detail views, set the fixed-column separator width and choose
        /// the focus rectangle.
        /// </summary>
        public int DetailHeight { get; set; }
        public int FixedLineWidth { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event EventHandler DoubleClick, Click, Layout;
        public event KeyEventHandler KeyDown, KeyUp;
        public event KeyPressEventHandler KeyPress;

        DxDataGridView Dgv => GridControl?.Grid;
        public override int RowCount => rows.Length;
        public int DataRowCount => rows.Length;

        public object GetRow(int rowHandle) { var r = rows; return rowHandle >= 0 && rowHandle < r.Length ? r[rowHandle] : null; }
        public object GetFocusedRow() => GetRow(focusedHandle);
        public int[] GetSelectedRows() { var s = selected; if (s.Length == 0 && IsValidRowHandle(focusedHandle)) return new[] { focusedHandle }; return (int[])s.Clone(); }
        public int FocusedRowHandle { get => focusedHandle; set => FocusRow(value); }
        public GridColumn FocusedColumn { get { var d = Dgv; return d?.CurrentCell == null ? null : d.Columns[d.CurrentCell.ColumnIndex].Tag as GridColumn; } }

        public int LocateByValue(string fieldName, object value, params object[] completed)
        {
            var r = rows;
            for (int i = 0; i < r.Length; i++)
            {
                var v = Value(r[i], fieldName);
                if (Equals(v, value) || v != null && value != null && string.Equals(Convert.ToString(v), Convert.ToString(value), StringComparison.Ordinal)) return i;
            }
            return GridControl.InvalidRowHandle;
        }

        public void SelectAll() { if (OptionsSelection.MultiSelect) Dgv?.SelectAll(); }
        public void StopIncrementalSearch() => incremental = "";
        public void RefreshData() => RefreshRows();
        public void ApplyFindFilter(string text) { findText = text ?? ""; RefreshRows(); }

        public void SaveLayoutToXml(string xmlFile) => SaveLayoutToXml(xmlFile, OptionsLayoutBase.FullLayout);
        /// <summary>
        /// The options argument is ignored, so every call writes the same small GridLayout document
        /// (the MultiSelect and ColumnAutoWidth options plus each column's name, field, visibility,
        /// index and width), not the XtraSerializer layout format that DevExpress writes and
        /// honours options for; for example, restoring a DevExpress-written file here finds no
        /// Column elements and so removes every column.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile, OptionsLayoutBase options)
        {
            var x = new XElement("GridLayout", new XElement("Options", new XAttribute("MultiSelect", OptionsSelection.MultiSelect), new XAttribute("ColumnAutoWidth", OptionsView.ColumnAutoWidth)));
            foreach (var c in Columns)
                x.Add(new XElement("Column", new XAttribute("Name", c.Name ?? ""), new XAttribute("FieldName", c.FieldName ?? ""), new XAttribute("Visible", c.Visible), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width)));
            x.Save(xmlFile);
        }
        public void RestoreLayoutFromXml(string xmlFile) => RestoreLayoutFromXml(xmlFile, OptionsLayoutBase.FullLayout);
        public void RestoreLayoutFromXml(string xmlFile, OptionsLayoutBase options)
        {
            var x = XElement.Load(xmlFile);
            var o = x.Element("Options");
            if (o != null) { OptionsSelection.MultiSelect = (bool?)o.Attribute("MultiSelect") ?? OptionsSelection.MultiSelect; OptionsView.ColumnAutoWidth = (bool?)o.Attribute("ColumnAutoWidth") ?? OptionsView.ColumnAutoWidth; }
            var saved = x.Elements("Column").ToList();
            foreach (var c in Columns.ToList()) if (!saved.Any(s => (string)s.Attribute("Name") == (c.Name ?? ""))) Columns.Remove(c);
            BeginInit();
            foreach (var s in saved)
            {
                var c = Columns.ColumnByName((string)s.Attribute("Name"));
                if (c == null) continue;
                c.Width = (int?)s.Attribute("Width") ?? c.Width;
                c.VisibleIndex = (bool?)s.Attribute("Visible") == true ? (int?)s.Attribute("VisibleIndex") ?? -1 : -1;
            }
            EndInit();
        }

        internal void SetVisible(GridColumn c, bool value)
        {
            if (Initializing) return;
            if (value && !VisibleOrder.Contains(c)) VisibleOrder.Add(c);
            if (!value) VisibleOrder.Remove(c);
            OnColumnsChanged();
        }
        internal void SetVisibleIndex(GridColumn c, int index)
        {
            if (Initializing) return;
            VisibleOrder.Remove(c);
            if (index >= 0) VisibleOrder.Insert(Math.Min(index, VisibleOrder.Count), c);
            OnColumnsChanged();
        }
        internal void OnColumnAdded(GridColumn c) { if (!Initializing && c.RawVisibleIndex >= 0) SetVisibleIndex(c, c.RawVisibleIndex); }
        internal void OnColumnRemoved(GridColumn c) { VisibleOrder.Remove(c); if (sortColumn == c) sortColumn = null; OnColumnsChanged(); }
        internal void OnColumnWidth(GridColumn c) { var d = Dgv; if (d == null || Initializing) return; foreach (DataGridViewColumn dc in d.Columns) if (dc.Tag == c && dc.Width != c.Width) dc.Width = Math.Max(dc.MinimumWidth, c.Width); }
        protected override void OnEndInit()
        {
            VisibleOrder.Clear();
            VisibleOrder.AddRange(Columns.Where(c => c.RawVisibleIndex >= 0).OrderBy(c => c.RawVisibleIndex));
            BindData();
        }
        protected override void OnGridControlChanged()
        {
            var d = Dgv;
            if (d == null) return;
            d.CellValueNeeded += (s, e) => { var c = d.Columns[e.ColumnIndex].Tag as GridColumn; e.Value = Value(GetRow(e.RowIndex), c?.FieldName); };
            d.CellFormatting += OnCellFormatting;
            d.CurrentCellChanged += (s, e) => { if (!binding) SetFocused(d.CurrentCell == null ? GridControl.InvalidRowHandle : d.CurrentCell.RowIndex); };
            d.SelectionChanged += (s, e) => { if (!binding) selected = d.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray(); };
            // Click and DoubleClick fire here only for clicks on data cells (row index 0 or more),
            // unlike DevExpress, where the view raises them for clicks anywhere in it, headers
            // included, and leaves hit testing to the handler.
            d.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DoubleClick?.Invoke(this, EventArgs.Empty); };
            d.CellClick += (s, e) => { if (e.RowIndex >= 0) Click?.Invoke(this, EventArgs.Empty); };
            d.ColumnHeaderMouseClick += (s, e) => { if (e.Button == MouseButtons.Left) SortBy(d.Columns[e.ColumnIndex].Tag as GridColumn); };
            d.ColumnWidthChanged += (s, e) => { if (e.Column.Tag is GridColumn c && !binding) { c.Width = e.Column.Width; Layout?.Invoke(this, EventArgs.Empty); } GridControl.FooterPanel.Invalidate(); };
            d.Scroll += (s, e) => GridControl.FooterPanel.Invalidate();
            if (!Initializing && !(GridControl?.IsInit ?? false)) BindData();
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Back && incremental.Length > 0) { incremental = incremental.Substring(0, incremental.Length - 1); }
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Escape) incremental = "";
        }
        internal void RaiseKeyUp(KeyEventArgs e) => KeyUp?.Invoke(this, e);
        internal void RaiseKeyPress(KeyPressEventArgs e)
        {
            KeyPress?.Invoke(this, e);
            if (e.Handled || !OptionsBehavior.AllowIncrementalSearch || char.IsControl(e.KeyChar)) return;
            var col = FocusedColumn ?? VisibleOrder.FirstOrDefault();
            if (col == null) return;
            var text = incremental + e.KeyChar; var r = rows;
            int start = Math.Max(0, focusedHandle);
            for (int n = 0; n < r.Length; n++)
            {
                int i = (start + n) % r.Length;
                if (col.DisplayText(Value(r[i], col.FieldName)).StartsWith(text, StringComparison.CurrentCultureIgnoreCase)) { incremental = text; FocusRow(i); e.Handled = true; return; }
            }
        }

        internal object CalcSummary(GridSummaryItem s, GridColumn col)
        {
            var r = rows; var field = string.IsNullOrEmpty(s.FieldName) ? col.FieldName : s.FieldName;
            object result = null;
            switch (s.SummaryType)
            {
                case SummaryItemType.Count: result = r.Length; break;
                case SummaryItemType.Sum: result = r.Sum(x => Num(Value(x, field))); break;
                case SummaryItemType.Min: result = r.Length == 0 ? (object)null : r.Min(x => Num(Value(x, field))); break;
                case SummaryItemType.Max: result = r.Length == 0 ? (object)null : r.Max(x => Num(Value(x, field))); break;
                case SummaryItemType.Average: result = r.Length == 0 ? (object)null : r.Average(x => Num(Value(x, field))); break;
            }
            s.SummaryValue = result;
            return result;
        }
        static decimal Num(object v) { try { return v == null || v == DBNull.Value ? 0m : Convert.ToDecimal(v); } catch (Exception) { return 0m; } }

        object Value(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            PropertyDescriptorCollection pdc;
            if (row is ICustomTypeDescriptor) pdc = TypeDescriptor.GetProperties(row);
            else lock (props) { var t = row.GetType(); if (!props.TryGetValue(t, out pdc)) props[t] = pdc = TypeDescriptor.GetProperties(t); }
            var pd = pdc.Find(field, false) ?? pdc.Find(field, true);
            return pd?.GetValue(row);
        }

        void SetFocused(int handle) { focusedHandle = handle; focusedRow = GetRow(handle); }
        object focusedRow;

        void FocusRow(int handle)
        {
            var d = Dgv;
            if (d == null || handle < 0 || handle >= d.RowCount) return;
            if (d.InvokeRequired) { d.BeginInvoke(new Action(() => FocusRow(handle))); return; }
            int col = d.CurrentCell?.ColumnIndex ?? -1;
            if (col < 0 || !d.Columns[col].Visible) col = d.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible)?.Index ?? -1;
            if (col < 0) return;
            if (!OptionsSelection.MultiSelect) d.ClearSelection();
            binding = true;
            try { d.CurrentCell = d[col, handle]; d.Rows[handle].Selected = true; }
            finally { binding = false; }
            selected = d.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
            SetFocused(handle);
        }

        void SortBy(GridColumn c)
        {
            if (c == null || !c.OptionsColumn.AllowSort) return;
            if (sortColumn == c) sortDesc = !sortDesc; else { sortColumn = c; sortDesc = false; }
            RefreshRows();
        }

        void ApplyOptions()
        {
            var d = Dgv;
            if (d == null) return;
            if (d.InvokeRequired) { d.BeginInvoke(new Action(ApplyOptions)); return; }
            d.MultiSelect = OptionsSelection.MultiSelect;
            d.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            d.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            var rowFont = Appearance.Row.HasFont ? Appearance.Row.Font : null;
            d.DefaultCellStyle.Font = rowFont ?? d.Font;
            d.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.HasFont ? Appearance.HeaderPanel.Font : d.Font;
            d.RowTemplate.Height = VisibleOrder.Where(c => c.AppearanceCell.HasFont).Select(c => c.AppearanceCell.Font.Height).Aggregate((rowFont ?? d.Font).Height, Math.Max) + 8;
            foreach (DataGridViewRow r in d.Rows) r.Height = d.RowTemplate.Height;
            d.ColumnHeadersHeight = d.ColumnHeadersDefaultCellStyle.Font.Height + 10;
            GridControl.FooterPanel.Visible = OptionsView.ShowFooter && Columns.Any(c => c.Summary.Count > 0);
            GridControl.FooterPanel.Height = (Appearance.FooterPanel.HasFont ? Appearance.FooterPanel.Font : d.Font).Height + 10;
            GridControl.FooterPanel.Invalidate();
        }

        internal void OnColumnsChanged()
        {
            if (Initializing || GridControl == null || GridControl.IsInit) return;
            var d = Dgv;
            if (d.InvokeRequired) { d.BeginInvoke(new Action(OnColumnsChanged)); return; }
            binding = true;
            try
            {
                d.Columns.Clear();
                var itemProps = list != null ? ListBindingHelper.GetListItemProperties(list) : null;
                foreach (var c in VisibleOrder)
                {
                    var pd = itemProps?.Find(c.FieldName ?? "", false);
                    var t = pd?.PropertyType;
                    DataGridViewColumn dc = t == typeof(bool) || t == typeof(bool?) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    dc.Name = c.Name ?? c.FieldName; dc.HeaderText = c.GetCaption(pd); dc.Tag = c; dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    dc.Width = Math.Max(dc.MinimumWidth, c.Width); dc.FillWeight = Math.Max(1, c.Width);
                    var a = c.AppearanceCell;
                    if (a.HasFont) dc.DefaultCellStyle.Font = a.Font;
                    if (!a.ForeColor.IsEmpty) dc.DefaultCellStyle.ForeColor = a.ForeColor;
                    if (!a.BackColor.IsEmpty) dc.DefaultCellStyle.BackColor = a.BackColor;
                    dc.DefaultCellStyle.Alignment = a.TextOptions.HAlignment == HorzAlignment.Far || a.TextOptions.HAlignment == HorzAlignment.Default && IsNumber(t) ? DataGridViewContentAlignment.MiddleRight : a.TextOptions.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
                    if (c == sortColumn) dc.HeaderCell.SortGlyphDirection = sortDesc ? SortOrder.Descending : SortOrder.Ascending;
                    d.Columns.Add(dc);
                }
            }
            finally { binding = false; }
            ApplyOptions();
            ApplyRows();
            Layout?.Invoke(this, EventArgs.Empty);
        }
        static bool IsNumber(Type t) { if (t == null) return false; t = Nullable.GetUnderlyingType(t) ?? t; return t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long) || t == typeof(short); }

        // A binding source with a DataMember is resolved here (the member of its parent's current object), because Mono's BindingSource lists the parent instead.
        internal void BindData()
        {
            if (Initializing || GridControl == null || GridControl.IsInit) return;
            if (outer != null) outer.ListChanged -= OnOuterChanged;
            outer = null;
            var ds = GridControl.DataSource;
            if (ds is BindingSource bs && !string.IsNullOrEmpty(GridControl.SourceMember)) { outer = bs; bs.ListChanged += OnOuterChanged; SetList(Resolve(bs, GridControl.SourceMember)); }
            else SetList(ds == null ? null : ListBindingHelper.GetList(ds, GridControl.DataMember ?? "") as IList ?? (ds is IEnumerable e ? e.Cast<object>().ToList() : null));
            OnColumnsChanged();
        }
        BindingSource outer;
        void SetList(IList l)
        {
            if (notifying != null) notifying.ListChanged -= OnListChanged;
            list = l; notifying = l as IBindingList;
            if (notifying != null) notifying.ListChanged += OnListChanged;
        }
        static IList Resolve(BindingSource bs, string member)
        {
            object parent = bs.DataSource is BindingSource p ? (p.Count == 0 ? null : p[p.Position >= 0 && p.Position < p.Count ? p.Position : 0]) : bs.DataSource is Type ? null : bs.DataSource is IList pl ? (pl.Count > 0 ? pl[0] : null) : bs.DataSource;
            if (parent == null) return null;
            var v = TypeDescriptor.GetProperties(parent).Find(member, true)?.GetValue(parent);
            return v as IList ?? (v is IEnumerable e ? e.Cast<object>().ToList() : null);
        }
        // The parent's object changing (ItemChanged: its member raised PropertyChanged) reloads the rows, even from the same list.
        void OnOuterChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.Reset && e.ListChangedType != ListChangedType.PropertyDescriptorChanged && e.ListChangedType != ListChangedType.ItemChanged) return;
            var l = Resolve(outer, GridControl.SourceMember);
            if (l == list) { RefreshRows(); return; }
            bool columns = list == null;
            SetList(l);
            if (columns) OnColumnsChanged(); else RefreshRows();
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            var d = Dgv;
            if (d == null) return;
            if (e.ListChangedType == ListChangedType.ItemChanged && !d.InvokeRequired && e.NewIndex >= 0 && e.NewIndex < list.Count && string.IsNullOrEmpty(findText) && sortColumn == null)
            { int h = Array.IndexOf(rows, list[e.NewIndex]); if (h >= 0) { d.InvalidateRow(h); GridControl.FooterPanel.Invalidate(); return; } }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted) { props.Clear(); }
            RefreshRows();
        }

        void RefreshRows()
        {
            var d = Dgv;
            if (d == null) return;
            if (d.InvokeRequired || !d.IsHandleCreated && refreshPending)
            {
                if (refreshPending) return;
                refreshPending = true;
                if (d.IsHandleCreated) d.BeginInvoke(new Action(() => { refreshPending = false; RefreshRows(); })); else refreshPending = false;
                return;
            }
            ApplyRows();
        }

        void ApplyRows()
        {
            var d = Dgv;
            var focused = focusedRow;
            IEnumerable<object> src = list == null ? Enumerable.Empty<object>() : list.Cast<object>().ToList();
            var words = findText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
            {
                var cols = VisibleOrder.ToList();
                src = src.Where(r => words.All(w => cols.Any(c => c.DisplayText(Value(r, c.FieldName)).IndexOf(w, StringComparison.CurrentCultureIgnoreCase) >= 0)));
            }
            if (sortColumn != null)
            {
                var sc = sortColumn;
                src = sortDesc ? src.OrderByDescending(r => Value(r, sc.FieldName), Comparer.Instance) : src.OrderBy(r => Value(r, sc.FieldName), Comparer.Instance);
            }
            var newRows = src.ToArray();
            binding = true;
            try
            {
                rows = newRows;
                d.ClearSelection();
                if (d.RowCount != newRows.Length) { d.CurrentCell = null; d.RowCount = 0; d.RowCount = newRows.Length; }
                d.Invalidate();
                foreach (DataGridViewRow r in d.Rows) r.Height = d.RowTemplate.Height;
            }
            finally { binding = false; }
            int h = focused == null ? -1 : Array.IndexOf(newRows, focused);
            if (newRows.Length > 0) FocusRow(h >= 0 ? h : 0);
            else { selected = new int[0]; SetFocused(GridControl.InvalidRowHandle); }
            GridControl.FooterPanel.Invalidate();
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var d = Dgv;
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(d.Columns[e.ColumnIndex].Tag is GridColumn c)) return;
            if (!(d.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)) { e.Value = c.DisplayText(e.Value); e.FormattingApplied = true; }
            if (RowStyle == null && RowCellStyle == null) return;
            var a = new AppearanceObject();
            // RowStyle is raised here on each cell's formatting rather than once per row as in
            // DevExpress, and its appearance object is then handed on to RowCellStyle, so both
            // handlers write to one shared appearance.
            var rs = new RowStyleEventArgs(e.RowIndex, a);
            RowStyle?.Invoke(this, rs);
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, c, a));
            if (!a.BackColor.IsEmpty) { e.CellStyle.BackColor = a.BackColor; if (rs.HighPriority) e.CellStyle.SelectionBackColor = a.BackColor; }
            if (!a.ForeColor.IsEmpty) { e.CellStyle.ForeColor = a.ForeColor; if (rs.HighPriority) e.CellStyle.SelectionForeColor = a.ForeColor; }
            if (a.HasFont) e.CellStyle.Font = a.Font;
        }

        class Comparer : IComparer<object>
        {
            public static readonly Comparer Instance = new Comparer();
            public int Compare(object x, object y)
            {
                if (x == null) return y == null ? 0 : -1;
                if (y == null) return 1;
                if (x is IComparable cx && x.GetType() == y.GetType()) return cx.CompareTo(y);
                return string.Compare(Convert.ToString(x), Convert.ToString(y), StringComparison.CurrentCulture);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    internal static class GridColumnExtensions
    {
        internal static string DisplayText(this GridColumn c, object value) => c.DisplayFormat.IsEmpty ? (value is DateTime dt && dt.TimeOfDay == TimeSpan.Zero ? dt.ToShortDateString() : Convert.ToString(value)) : c.DisplayFormat.GetDisplayText(value);
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { internal static class NamespaceMarker { } }
