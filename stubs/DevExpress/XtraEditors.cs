// Stand-in for DevExpress 18.2 XtraEditors (controls, repository items, masks, message box), written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public interface IStyleController { }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form
    {
        public XtraForm() { KeyPreview = true; }

        // A form keeps the pixel layout it was designed in: its AutoScaleDimensions are the
        // designer's font, not this machine's, and the layout's items don't scale with it.
        protected override bool ScaleChildren => false;
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified) { }
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Both overloads show the standard WinForms MessageBox, unlike DevExpress, whose
        /// XtraMessageBox draws its own skinned dialog.
        /// </summary>
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    }

    // A control that hosts one WinForms control and passes its keyboard and mouse events on as its own.
    public class BaseControl : Control
    {
        protected Control inner;
        public BaseControl() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public IStyleController StyleController { get; set; }
        protected void Host(Control c)
        {
            inner = c; c.Dock = DockStyle.Fill; Controls.Add(c);
            c.KeyDown += (s, e) => OnKeyDown(e); c.KeyUp += (s, e) => OnKeyUp(e); c.KeyPress += (s, e) => OnKeyPress(e);
            c.Click += (s, e) => OnClick(e); c.DoubleClick += (s, e) => OnDoubleClick(e);
            c.MouseDown += (s, e) => OnMouseDown(e); c.MouseUp += (s, e) => OnMouseUp(e);
        }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (inner != null && inner.CanFocus) inner.Focus(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); if (inner != null) inner.Font = Font; }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); if (inner != null) inner.Enabled = Enabled; }
    }

    public class BaseStyleControl : BaseControl
    {
        public BaseStyleControl() { Appearance.Changed += (s, e) => ApplyAppearance(); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        protected virtual void ApplyAppearance()
        {
            if (inner == null) return;
            if (Appearance.HasFont) inner.Font = Appearance.Font;
            if (!Appearance.BackColor.IsEmpty) inner.BackColor = Appearance.BackColor;
            if (!Appearance.ForeColor.IsEmpty) inner.ForeColor = Appearance.ForeColor;
        }
    }

    public class LabelControl : Label
    {
        bool lineVisible;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        LabelAutoSizeMode autoSizeMode;
        public LabelControl() { AutoSize = true; Appearance.Changed += (s, e) => { if (Appearance.HasFont) Font = Appearance.Font; if (!Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor; if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor; }; }
        // The label fits its text unless its size is fixed (None) or only its height follows the text (Vertical).
        public LabelAutoSizeMode AutoSizeMode { get => autoSizeMode; set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; } }
        public new BorderStyles BorderStyle { get; set; }
        public bool LineVisible { get => lineVisible; set { lineVisible = value; Invalidate(); } }
        public IStyleController StyleController { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (lineVisible) { int y = ClientSize.Height / 2; e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, ClientSize.Width, y); }
        }
    }

    public class SimpleButtonImageOptions : ImageOptions { public ImageAlignToText ImageToTextAlignment { get; set; } }

    public class SimpleButton : BaseStyleControl, IButtonControl
    {
        readonly Button button = new Button { UseVisualStyleBackColor = true };
        public SimpleButton() { Host(button); }
        public DialogResult DialogResult { get; set; }
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public override string Text { get => base.Text; set { base.Text = value; button.Text = value; } }
        public void NotifyDefault(bool value) => button.NotifyDefault(value);
        public void PerformClick() { if (CanSelect || Visible && Enabled) OnClick(EventArgs.Empty); }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            var form = FindForm();
            if (form != null && DialogResult != DialogResult.None) form.DialogResult = DialogResult;
        }
    }

    public class TextBoxMaskBox : TextBox { }

    public class BaseEdit : BaseControl
    {
        object editValue; protected bool updating;
        readonly RepositoryItem properties;
        public BaseEdit() { properties = CreateRepositoryItem(); properties.OwnerEdit = this; properties.Changed += (s, e) => OnPropertiesChanged(); }
        protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();
        public RepositoryItem Properties => properties;
        public event EventHandler EditValueChanged;
        [Bindable(true)]
        public virtual object EditValue { get => editValue; set => SetEditValue(value, true); }
        public bool ReadOnly { get => properties.ReadOnly; set => properties.ReadOnly = value; }
        public bool EnterMoveNextControl { get; set; }
        protected void SetEditValue(object value, bool refresh)
        {
            if (value == DBNull.Value) value = null;
            if (Equals(editValue, value)) return;
            editValue = value;
            if (refresh) RefreshEditor();
            OnEditValueChanged(EventArgs.Empty);
        }
        protected virtual void OnEditValueChanged(EventArgs e) => EditValueChanged?.Invoke(this, e);
        protected virtual void RefreshEditor() { }
        protected virtual void OnPropertiesChanged()
        {
            var a = properties.Appearance;
            if (inner != null) { if (a.HasFont) inner.Font = a.Font; if (!a.BackColor.IsEmpty) inner.BackColor = a.BackColor; if (!a.ForeColor.IsEmpty) inner.ForeColor = a.ForeColor; }
            RefreshEditor();
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && !e.Control && !e.Alt)
            { e.Handled = e.SuppressKeyPress = true; Parent?.SelectNextControl(this, !e.Shift, true, true, true); }
        }
    }

    public class TextEdit : BaseEdit
    {
        readonly TextBoxMaskBox box = new TextBoxMaskBox();
        public TextEdit()
        {
            Host(box);
            Size = new Size(100, 20);
            box.TextChanged += (s, e) => { if (!updating) { OnTextChangedByUser(); base.OnTextChanged(e); } };
            box.GotFocus += (s, e) => RefreshEditor(); box.LostFocus += (s, e) => RefreshEditor();
            // Only a Numeric mask limits typing, and only to digits, control keys and '-', '.',
            // ','; EditMask and the other mask types are never applied to input here, unlike
            // DevExpress, which enforces the mask as the user types.
            box.KeyPress += (s, e) => { if (!e.Handled && IsNumeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && "-.,".IndexOf(e.KeyChar) < 0) e.Handled = true; };
        }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        public TextBox MaskBox => box;
        public override string Text { get => box.Text; set { if (IsNumeric) EditValue = ParseText(value); else EditValue = value; } }
        public virtual void SelectAll() => box.SelectAll();
        protected virtual bool IsNumeric => Properties.Mask.MaskType == MaskType.Numeric;
        protected virtual object ParseText(string text)
        {
            if (!IsNumeric) return text;
            if (string.IsNullOrWhiteSpace(text)) return 0m;
            var t = text.Replace(" ", "").Replace("\u00a0", "");
            if (decimal.TryParse(t, NumberStyles.Any, CultureInfo.CurrentCulture, out var d) || decimal.TryParse(t.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return d;
            return EditValue;
        }
        void OnTextChangedByUser() => SetEditValue(ParseText(box.Text), false);
        protected string FormatValue(object v, bool display)
        {
            if (v == null) return "";
            var p = Properties;
            if (display && !p.DisplayFormat.IsEmpty) return p.DisplayFormat.GetDisplayText(v);
            if (display && p.Mask.UseMaskAsDisplayFormat && p.Mask.MaskType == MaskType.Numeric && !string.IsNullOrEmpty(p.Mask.EditMask)) return new FormatInfo { FormatString = p.Mask.EditMask }.GetDisplayText(v);
            if (v is decimal || v is double || v is float) return Convert.ToString(v, CultureInfo.CurrentCulture);
            return Convert.ToString(v);
        }
        protected override void RefreshEditor()
        {
            updating = true;
            try
            {
                var p = Properties;
                box.ReadOnly = p.ReadOnly; box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767; box.PasswordChar = p.PasswordChar;
                var t = EditValue == null && !box.Focused && !string.IsNullOrEmpty(p.NullText) ? p.NullText : FormatValue(EditValue, !box.Focused);
                if (box.Text != t) box.Text = t;
            }
            finally { updating = false; }
        }
        protected override void OnEditValueChanged(EventArgs e) { base.OnEditValueChanged(e); OnTextChanged(e); }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { MaskBox.Multiline = true; MaskBox.ScrollBars = ScrollBars.Vertical; MaskBox.AcceptsReturn = true; }
    }

    /// <summary>
    /// The Buttons collection of the properties is never drawn and raises no clicks in this stub,
    /// unlike a DevExpress ButtonEdit, which shows its editor buttons beside the text.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
    }

    /// <summary>
    /// No calculator drop-down opens and Precision is not applied to the value or its text in this
    /// stub, unlike DevExpress CalcEdit.
    /// </summary>
    public class CalcEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCalcEdit();
        public new RepositoryItemCalcEdit Properties => (RepositoryItemCalcEdit)base.Properties;
        protected override bool IsNumeric => true;
        public decimal Value { get => EditValue == null ? 0m : Convert.ToDecimal(EditValue); set => EditValue = value; }
    }

    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() { EditValue = 0m; }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSpinEdit();
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        protected override bool IsNumeric => true;
        public decimal Value { get => EditValue == null ? 0m : Convert.ToDecimal(EditValue); set => EditValue = value; }
        /// <summary>
        /// Up and Down step by Increment with no bounds: MinValue and MaxValue are stored but never
        /// checked in this stub, unlike DevExpress SpinEdit, which keeps the value between them
        /// when they are set.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly) return;
            if (e.KeyCode == Keys.Up) { Value += Properties.Increment; e.Handled = true; }
            if (e.KeyCode == Keys.Down) { Value -= Properties.Increment; e.Handled = true; }
        }
    }

    public class DateEdit : BaseEdit
    {
        /// <summary>
        /// A DateTimePicker takes the place of the DevExpress text box with calendar drop-down;
        /// when EditValue becomes null or falls outside the picker's range, the picker keeps
        /// showing its previous date instead of going blank.
        /// </summary>
        readonly DateTimePicker picker = new DateTimePicker { Format = DateTimePickerFormat.Short };
        public DateEdit() { Host(picker); Size = new Size(100, 20); picker.ValueChanged += (s, e) => { if (!updating) SetEditValue(picker.Value, false); }; }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        public DateTime DateTime { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }
        public override string Text { get => EditValue is DateTime d ? d.ToShortDateString() : ""; set => EditValue = DateTime.TryParse(value, out var d) ? (object)d : null; }
        protected override void RefreshEditor()
        {
            updating = true;
            try
            {
                picker.Enabled = Enabled && !Properties.ReadOnly;
                if (EditValue is DateTime d && d >= picker.MinDate && d <= picker.MaxDate) picker.Value = d;
            }
            finally { updating = false; }
        }
    }

    public class CheckEdit : BaseEdit
    {
        readonly CheckBox box = new CheckBox();
        public CheckEdit() { Host(box); Size = new Size(75, 19); EditValue = false; box.CheckedChanged += (s, e) => { if (!updating) SetEditValue(box.Checked, false); }; }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        public bool Checked { get => EditValue is bool b && b; set => SetEditValue(value, true); }
        public override string Text { get => Properties.Caption; set => Properties.Caption = value; }
        protected override void RefreshEditor()
        {
            updating = true;
            try { box.Checked = EditValue is bool b && b; box.AutoCheck = !Properties.ReadOnly; box.Text = Properties.Caption ?? ""; }
            finally { updating = false; }
        }
    }

    public class LookUpEdit : BaseEdit
    {
        /// <summary>
        /// A drop-down list shows only the DisplayMember text of each row; Columns, which
        /// DevExpress shows as a grid in the popup, is ignored, and setting Text does nothing.
        /// </summary>
        readonly ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        public LookUpEdit() { Host(combo); Size = new Size(100, 20); combo.SelectedIndexChanged += (s, e) => { if (!updating) SetEditValue((combo.SelectedItem as Entry)?.Value, false); }; }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEdit();
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
        public override string Text { get => combo.Text; set { } }
        class Entry { public object Value; public string Text; public override string ToString() => Text; }
        protected override void RefreshEditor()
        {
            updating = true;
            try
            {
                var p = Properties;
                combo.Enabled = Enabled && !p.ReadOnly;
                combo.MaxDropDownItems = Math.Max(1, Math.Min(100, p.DropDownRows));
                if (p.ListVersion != listVersion)
                {
                    listVersion = p.ListVersion; combo.Items.Clear();
                    var list = p.DataSource is IListSource ls ? ls.GetList() : p.DataSource as IEnumerable;
                    if (list != null) foreach (var row in list) combo.Items.Add(new Entry { Value = Member(row, p.ValueMember), Text = Convert.ToString(Member(row, p.DisplayMember)) });
                }
                int index = -1;
                for (int i = 0; i < combo.Items.Count; i++) if (Equals(((Entry)combo.Items[i]).Value, EditValue)) { index = i; break; }
                combo.SelectedIndex = index;
            }
            finally { updating = false; }
        }
        int listVersion = -1;
        static object Member(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            var pd = TypeDescriptor.GetProperties(row).Find(member, true);
            return pd == null ? row : pd.GetValue(row);
        }
    }

    internal interface IFilterClient { void ApplyFindFilter(string text); }

    public class SearchControl : TextEdit
    {
        public SearchControl() { EditValueChanged += (s, e) => ApplyFilter(); }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSearchControl();
        public new RepositoryItemSearchControl Properties => (RepositoryItemSearchControl)base.Properties;
        public Control Client { get => Properties.Client; set => Properties.Client = value; }
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
        public void SetFilter(string text) { EditValue = text; ApplyFilter(); }
        public void ClearFilter() { EditValue = null; ApplyFilter(); }
        /// <summary>
        /// Only a Client that implements the internal IFilterClient receives the text; any other
        /// control set as Client is left unfiltered, unlike DevExpress SearchControl, which filters
        /// its client's data.
        /// </summary>
        void ApplyFilter() => (Client as IFilterClient)?.ApplyFindFilter(Convert.ToString(EditValue));
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Escape && EditValue != null) { ClearFilter(); e.Handled = true; }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, Minus, Plus, OK, Delete, Undo, Redo, Search, Clear }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum ShowDropDown { Never, SingleClick, DoubleClick }
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public bool Visible { get; set; } = true;
        public string Caption { get; set; }
    }
    public class EditorButtonCollection : List<EditorButton> { }
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
    }
    public class LookUpColumnInfoCollection : List<LookUpColumnInfo> { }
    public class MRUEditItemCollection : List<object> { }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly, autoHeight = true; int initCount;
        public RepositoryItem() { Appearance.Changed += (s, e) => OnChanged(); }
        internal BaseEdit OwnerEdit;
        internal event EventHandler Changed;
        protected void OnChanged() { if (initCount == 0) Changed?.Invoke(this, EventArgs.Empty); }
        public string Name { get; set; }
        public bool AutoHeight { get => autoHeight; set => autoHeight = value; }
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnChanged(); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0) initCount--; OnChanged(); }
    }

    public class RepositoryItemCollection : List<RepositoryItem> { }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength; string nullText = "";
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get => maxLength; set { maxLength = value; OnChanged(); } }
        char passwordChar; public char PasswordChar { get => passwordChar; set { passwordChar = value; OnChanged(); } }
        public string NullText { get => nullText; set { nullText = value; OnChanged(); } }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit { public int Precision { get; set; } = 2; }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public bool IsFloatValue { get; set; } = true;
        public decimal Increment { get; set; } = 1m;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        object dataSource; string displayMember, valueMember; int dropDownRows = 7;
        internal int ListVersion;
        public object DataSource { get => dataSource; set { dataSource = value; ListVersion++; OnChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value; ListVersion++; OnChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value; ListVersion++; OnChanged(); } }
        public int DropDownRows { get => dropDownRows; set { dropDownRows = value; OnChanged(); } }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
    }

    public class RepositoryItemMRUEdit : RepositoryItemButtonEdit { public MRUEditItemCollection Items { get; } = new MRUEditItemCollection(); }

    public class RepositoryItemSearchControl : RepositoryItemMRUEdit
    {
        public Control Client { get; set; }
        public bool ImmediatePopup { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
        public bool ShowPopupShadow { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get => caption; set { caption = value; OnChanged(); } }
        public HorzAlignment GlyphAlignment { get; set; }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 10;
        public AppearanceObject LabelAppearance { get; } = new AppearanceObject();
    }

    public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar { }

    public class ClearButton : EditorButton { public ClearButton() : base(ButtonPredefines.Clear) { } }
    public class SearchButton : EditorButton { public SearchButton() : base(ButtonPredefines.Search) { } }
}

namespace DevExpress.XtraEditors.ViewInfo { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal static class NamespaceMarker { } }
