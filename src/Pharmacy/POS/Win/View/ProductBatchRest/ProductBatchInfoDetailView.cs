/*
 * Shows one product batch record in a fixed-size modal dialog where nearly every editor is
 * read-only and bound through a BindingSource to the model passed in. Only the additional barcode,
 * the storage location and the quick-product flag can be changed. The constructor copies these
 * three values into their editors by hand. The save handler copies them back into the same model
 * object and closes the dialog with OK. Close, or Escape through CancelButton, returns Cancel
 * without writing anything back.
 */
using System;
using System.Windows.Forms;


namespace Pharmacy.POS.Win.View.ProductBatchRest
{
    /// <summary>
    /// Тanıtım Detail Formu.
    /// </summary>
    public class ProductBatchInfoDetailView : BaseForm
    {
        /// <summary>
        /// The caller's own instance, not a copy; the save handler writes the three editable values
        /// straight into it, so the caller sees them after an OK result.
        /// </summary>
        private ProductBatchRestModel _model;

        /// <summary>
        /// Owns the binding source, which is created with this container, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraDataLayout.DataLayoutControl dataLayoutControl1;
        private DevExpress.XtraEditors.TextEdit ProductBatchCodeTextEdit;
        /// <summary>
        /// Feeds every data-bound editor; its DataSource is a type at design time and is replaced
        /// by the real model in the constructor.
        /// </summary>
        private System.Windows.Forms.BindingSource productBatchRestModelBindingSource;
        private DevExpress.XtraEditors.TextEdit ProductBatchSapCodeTextEdit;
        private DevExpress.XtraEditors.TextEdit ProductNameTextEdit;
        private DevExpress.XtraEditors.TextEdit FactoryNameTextEdit;
        private DevExpress.XtraEditors.TextEdit QuantityActualTextEdit;
        private DevExpress.XtraEditors.TextEdit RestTextEdit;
        private DevExpress.XtraEditors.TextEdit SeriesTextEdit;
        private DevExpress.XtraEditors.DateEdit ExpirationDateDateEdit;
        private DevExpress.XtraEditors.TextEdit PriceSalesTextEdit;
        private DevExpress.XtraEditors.TextEdit BarcodeEanTextEdit;
        private DevExpress.XtraEditors.TextEdit UnitNameTextEdit;
        private DevExpress.XtraEditors.TextEdit GroupNameTextEdit;
        private DevExpress.XtraEditors.TextEdit ProductFormTextEdit;
        private DevExpress.XtraEditors.TextEdit CountryTextEdit;
        private DevExpress.XtraEditors.TextEdit CategoryTextEdit;
        private DevExpress.XtraEditors.TextEdit InternationalNameTextEdit;
        private DevExpress.XtraEditors.TextEdit BrandTextEdit;
        private DevExpress.XtraEditors.TextEdit PharmachologicEffectTextEdit;
        private DevExpress.XtraEditors.TextEdit ReceiptTypeTextEdit;
        private DevExpress.XtraEditors.TextEdit SupplierNameTextEdit;
        private DevExpress.XtraEditors.TextEdit SavingTemperatureTextEdit;
        private DevExpress.XtraEditors.TextEdit UsingTypeTextEdit;
        private DevExpress.XtraEditors.TextEdit UnitRestTextEdit;
        private DevExpress.XtraEditors.TextEdit PieceUnitRestTextEdit;
        private DevExpress.XtraEditors.TextEdit PieceUnitNameTextEdit;
        private DevExpress.XtraEditors.TextEdit PriceSalesDiscountTextEdit;
        private DevExpress.XtraEditors.CheckEdit IsVatIncludedOnSalesCheckEdit;
        private DevExpress.XtraEditors.DateEdit DocumentDateDateEdit;
        private DevExpress.XtraEditors.TextEdit PiecePriceSalesTextEdit;
        /// <summary>
        /// Not data-bound, so its value moves to and from the model only through the constructor
        /// and the save handler.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit StorageLocationTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSeries;
        private DevExpress.XtraLayout.LayoutControlItem ItemForExpirationDate;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPriceSales;
        private DevExpress.XtraLayout.LayoutControlItem ItemForBarcodeEan;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGroupName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForProductForm;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCategory;
        private DevExpress.XtraLayout.LayoutControlItem ItemForInternationalName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPharmachologicEffect;
        private DevExpress.XtraLayout.LayoutControlItem ItemForReceiptType;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSupplierName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSavingTemperature;
        private DevExpress.XtraLayout.LayoutControlItem ItemForUsingType;
        private DevExpress.XtraLayout.LayoutControlItem ItemForUnitRest;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPieceUnitRest;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPieceUnitName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPriceSalesDiscount;
        private DevExpress.XtraLayout.LayoutControlItem ItemForIsVatIncludedOnSales;
        private DevExpress.XtraLayout.LayoutControlItem ItemForDocumentDate;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPiecePriceSales;
        private DevExpress.XtraLayout.LayoutControlItem ItemForStorageLocation;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem ItemForProductBatchCode;
        private DevExpress.XtraLayout.LayoutControlItem ItemForProductName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForFactoryName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCountry;
        private DevExpress.XtraLayout.LayoutControlItem ItemForBrand;
        private DevExpress.XtraLayout.LayoutControlItem ItemForUnitName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForProductBatchSapCode;
        private DevExpress.XtraLayout.LayoutControlItem ItemForRest;
        private DevExpress.XtraLayout.LayoutControlItem ItemForQuantityActual;
        private DevExpress.XtraEditors.SimpleButton closeSimpleButton;
        private DevExpress.XtraEditors.SimpleButton saveSimpleButton;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        /// <summary>
        /// Bound with DataSourceUpdateMode.Never, so ticking it never reaches the model until the
        /// save handler copies Checked across.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit quickProductCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        /// <summary>
        /// Unbound; input is capped at 250 characters, while storage location is capped at 30.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit additionalbarcodeTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="model"></param>
        public ProductBatchInfoDetailView(ProductBatchRestModel model)
        {
            // Must run first, because it creates the binding source and the editors used below; it
            // also sets the design-time type as DataSource, which the next line overrides.
            InitializeComponent();
            productBatchRestModelBindingSource.DataSource = model;
            // These three editors are not written back through bindings, so their starting values
            // are loaded by hand here.
            this.StorageLocationTextEdit.EditValue = model.StorageLocation;
            quickProductCheckEdit.Checked = model.QuickProduct;
            additionalbarcodeTextEdit.EditValue = model.AdditionalBarcode;
            _model = model;
        }

        /// <summary>
        /// Shown.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            // Gives the additional barcode editor the focus, so typed or scanned input goes there
            // before any read-only field.
            this.additionalbarcodeTextEdit.Focus();
            // Called after the focus change, so Shown subscribers already see the focus on that
            // editor.
            base.OnShown(e);
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            // Text is read rather than EditValue, so an editor left blank stores an empty string
            // instead of null.
            _model.StorageLocation = this.StorageLocationTextEdit.Text;
            _model.QuickProduct = quickProductCheckEdit.Checked;
            _model.AdditionalBarcode = additionalbarcodeTextEdit.Text;
            // Setting DialogResult on a modal form closes it; saveSimpleButton is also the
            // AcceptButton, so Enter reaches this path too.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// The button already carries DialogResult.Cancel from the designer and is the form's
        /// CancelButton, so this handler sets the same result again; the model is left as it was.
        /// </summary>
        private void closeSimpleButton_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from finalization, and managed components
            // must not be touched then.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout tree: Root holds one borderless group. That group holds a two-tab
        /// group for product data, quantity and date rows, a stock subgroup, three price rows, the
        /// three editable rows and the button row. In the button row, 351 of empty space plus two
        /// 104-wide button items gives 559, the group's full width. All BeginInit calls are paired
        /// with EndInit, so the controls apply their settings together once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataLayoutControl1 = new DevExpress.XtraDataLayout.DataLayoutControl();
            this.quickProductCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.productBatchRestModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.closeSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.ProductBatchCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ProductBatchSapCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ProductNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FactoryNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.QuantityActualTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.RestTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.SeriesTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ExpirationDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.PriceSalesTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.BarcodeEanTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.UnitNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.GroupNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ProductFormTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.CountryTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.CategoryTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.InternationalNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.BrandTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.PharmachologicEffectTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ReceiptTypeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.SupplierNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.SavingTemperatureTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.UsingTypeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.UnitRestTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.PieceUnitRestTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.PieceUnitNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.PriceSalesDiscountTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.IsVatIncludedOnSalesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.DocumentDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.PiecePriceSalesTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.additionalbarcodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.StorageLocationTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForStorageLocation = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForProductBatchCode = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForProductName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForFactoryName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCountry = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForBrand = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForProductBatchSapCode = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForBarcodeEan = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSeries = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForExpirationDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForIsVatIncludedOnSales = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForInternationalName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForProductForm = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroupName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPharmachologicEffect = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForUsingType = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSupplierName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSavingTemperature = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCategory = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForReceiptType = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForDocumentDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPriceSales = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForUnitRest = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPieceUnitRest = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPieceUnitName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForRest = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForUnitName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForQuantityActual = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.ItemForPriceSalesDiscount = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPiecePriceSales = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataLayoutControl1)).BeginInit();
            this.dataLayoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quickProductCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productBatchRestModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductBatchCodeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductBatchSapCodeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactoryNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuantityActualTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RestTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeriesTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpirationDateDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpirationDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PriceSalesTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarcodeEanTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductFormTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CountryTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InternationalNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrandTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PharmachologicEffectTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReceiptTypeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SupplierNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SavingTemperatureTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsingTypeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitRestTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PieceUnitRestTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PieceUnitNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PriceSalesDiscountTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsVatIncludedOnSalesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DocumentDateDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DocumentDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PiecePriceSalesTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalbarcodeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StorageLocationTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForStorageLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductBatchCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFactoryName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductBatchSapCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBarcodeEan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSeries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExpirationDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsVatIncludedOnSales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForInternationalName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPharmachologicEffect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUsingType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSupplierName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSavingTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForReceiptType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDocumentDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPriceSales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUnitRest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPieceUnitRest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPieceUnitName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForRest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUnitName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForQuantityActual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPriceSalesDiscount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPiecePriceSales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // dataLayoutControl1
            // 
            this.dataLayoutControl1.Controls.Add(this.quickProductCheckEdit);
            this.dataLayoutControl1.Controls.Add(this.closeSimpleButton);
            this.dataLayoutControl1.Controls.Add(this.saveSimpleButton);
            this.dataLayoutControl1.Controls.Add(this.ProductBatchCodeTextEdit);
            this.dataLayoutControl1.Controls.Add(this.ProductBatchSapCodeTextEdit);
            this.dataLayoutControl1.Controls.Add(this.ProductNameTextEdit);
            this.dataLayoutControl1.Controls.Add(this.FactoryNameTextEdit);
            this.dataLayoutControl1.Controls.Add(this.QuantityActualTextEdit);
            this.dataLayoutControl1.Controls.Add(this.RestTextEdit);
            this.dataLayoutControl1.Controls.Add(this.SeriesTextEdit);
            this.dataLayoutControl1.Controls.Add(this.ExpirationDateDateEdit);
            this.dataLayoutControl1.Controls.Add(this.PriceSalesTextEdit);
            this.dataLayoutControl1.Controls.Add(this.BarcodeEanTextEdit);
            this.dataLayoutControl1.Controls.Add(this.UnitNameTextEdit);
            this.dataLayoutControl1.Controls.Add(this.GroupNameTextEdit);
            this.dataLayoutControl1.Controls.Add(this.ProductFormTextEdit);
            this.dataLayoutControl1.Controls.Add(this.CountryTextEdit);
            this.dataLayoutControl1.Controls.Add(this.CategoryTextEdit);
            this.dataLayoutControl1.Controls.Add(this.InternationalNameTextEdit);
            this.dataLayoutControl1.Controls.Add(this.BrandTextEdit);
            this.dataLayoutControl1.Controls.Add(this.PharmachologicEffectTextEdit);
            this.dataLayoutControl1.Controls.Add(this.ReceiptTypeTextEdit);
            this.dataLayoutControl1.Controls.Add(this.SupplierNameTextEdit);
            this.dataLayoutControl1.Controls.Add(this.SavingTemperatureTextEdit);
            this.dataLayoutControl1.Controls.Add(this.UsingTypeTextEdit);
            this.dataLayoutControl1.Controls.Add(this.UnitRestTextEdit);
            this.dataLayoutControl1.Controls.Add(this.PieceUnitRestTextEdit);
            this.dataLayoutControl1.Controls.Add(this.PieceUnitNameTextEdit);
            this.dataLayoutControl1.Controls.Add(this.PriceSalesDiscountTextEdit);
            this.dataLayoutControl1.Controls.Add(this.IsVatIncludedOnSalesCheckEdit);
            this.dataLayoutControl1.Controls.Add(this.DocumentDateDateEdit);
            this.dataLayoutControl1.Controls.Add(this.PiecePriceSalesTextEdit);
            this.dataLayoutControl1.Controls.Add(this.additionalbarcodeTextEdit);
            this.dataLayoutControl1.Controls.Add(this.StorageLocationTextEdit);
            this.dataLayoutControl1.DataSource = this.productBatchRestModelBindingSource;
            this.dataLayoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataLayoutControl1.Location = new System.Drawing.Point(0, 0);
            this.dataLayoutControl1.Name = StringTable.Get(68836);
            this.dataLayoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(806, 334, 650, 400);
            this.dataLayoutControl1.Root = this.Root;
            this.dataLayoutControl1.Size = new System.Drawing.Size(579, 649);
            this.dataLayoutControl1.TabIndex = 0;
            this.dataLayoutControl1.Text = StringTable.Get(68836);
            // 
            // quickProductCheckEdit
            // 
            this.quickProductCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(16348), true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.quickProductCheckEdit.Location = new System.Drawing.Point(222, 586);
            this.quickProductCheckEdit.Name = StringTable.Get(73148);
            this.quickProductCheckEdit.Properties.Caption = "";
            this.quickProductCheckEdit.Size = new System.Drawing.Size(345, 19);
            this.quickProductCheckEdit.StyleController = this.dataLayoutControl1;
            this.quickProductCheckEdit.TabIndex = 40;
            // 
            // productBatchRestModelBindingSource
            // 
            this.productBatchRestModelBindingSource.DataSource = typeof(ProductBatchRestModel);
            // 
            // closeSimpleButton
            // 
            this.closeSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeSimpleButton.Location = new System.Drawing.Point(467, 611);
            this.closeSimpleButton.MaximumSize = new System.Drawing.Size(100, 0);
            this.closeSimpleButton.MinimumSize = new System.Drawing.Size(100, 0);
            this.closeSimpleButton.Name = StringTable.Get(73194);
            this.closeSimpleButton.Size = new System.Drawing.Size(100, 25);
            this.closeSimpleButton.StyleController = this.dataLayoutControl1;
            this.closeSimpleButton.TabIndex = 39;
            this.closeSimpleButton.Text = StringTable.Get(73232);
            this.closeSimpleButton.Click += new System.EventHandler(this.closeSimpleButton_Click);
            // 
            // saveSimpleButton
            // 
            this.saveSimpleButton.Location = new System.Drawing.Point(363, 611);
            this.saveSimpleButton.MaximumSize = new System.Drawing.Size(100, 0);
            this.saveSimpleButton.MinimumSize = new System.Drawing.Size(100, 0);
            this.saveSimpleButton.Name = StringTable.Get(68876);
            this.saveSimpleButton.Size = new System.Drawing.Size(100, 25);
            this.saveSimpleButton.StyleController = this.dataLayoutControl1;
            this.saveSimpleButton.TabIndex = 38;
            this.saveSimpleButton.Text = StringTable.Get(13196);
            this.saveSimpleButton.Click += new System.EventHandler(this.saveSimpleButton_Click);
            // 
            // ProductBatchCodeTextEdit
            // 
            this.ProductBatchCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14048), true));
            this.ProductBatchCodeTextEdit.Location = new System.Drawing.Point(233, 51);
            this.ProductBatchCodeTextEdit.Name = StringTable.Get(73250);
            this.ProductBatchCodeTextEdit.Properties.ReadOnly = true;
            this.ProductBatchCodeTextEdit.Size = new System.Drawing.Size(50, 24);
            this.ProductBatchCodeTextEdit.StyleController = this.dataLayoutControl1;
            this.ProductBatchCodeTextEdit.TabIndex = 4;
            // 
            // ProductBatchSapCodeTextEdit
            // 
            this.ProductBatchSapCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14126), true));
            this.ProductBatchSapCodeTextEdit.Location = new System.Drawing.Point(345, 51);
            this.ProductBatchSapCodeTextEdit.Name = StringTable.Get(73302);
            this.ProductBatchSapCodeTextEdit.Properties.ReadOnly = true;
            this.ProductBatchSapCodeTextEdit.Size = new System.Drawing.Size(210, 24);
            this.ProductBatchSapCodeTextEdit.StyleController = this.dataLayoutControl1;
            this.ProductBatchSapCodeTextEdit.TabIndex = 5;
            // 
            // ProductNameTextEdit
            // 
            this.ProductNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(13762), true));
            this.ProductNameTextEdit.Location = new System.Drawing.Point(233, 79);
            this.ProductNameTextEdit.Name = StringTable.Get(73360);
            this.ProductNameTextEdit.Properties.ReadOnly = true;
            this.ProductNameTextEdit.Size = new System.Drawing.Size(322, 24);
            this.ProductNameTextEdit.StyleController = this.dataLayoutControl1;
            this.ProductNameTextEdit.TabIndex = 6;
            // 
            // FactoryNameTextEdit
            // 
            this.FactoryNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(13820), true));
            this.FactoryNameTextEdit.Location = new System.Drawing.Point(233, 107);
            this.FactoryNameTextEdit.Name = StringTable.Get(73402);
            this.FactoryNameTextEdit.Properties.ReadOnly = true;
            this.FactoryNameTextEdit.Size = new System.Drawing.Size(322, 24);
            this.FactoryNameTextEdit.StyleController = this.dataLayoutControl1;
            this.FactoryNameTextEdit.TabIndex = 7;
            // 
            // QuantityActualTextEdit
            // 
            this.QuantityActualTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14284), true));
            this.QuantityActualTextEdit.Location = new System.Drawing.Point(158, 287);
            this.QuantityActualTextEdit.Name = StringTable.Get(73444);
            this.QuantityActualTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.QuantityActualTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.QuantityActualTextEdit.Properties.DisplayFormat.FormatString = StringTable.Get(73492);
            this.QuantityActualTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.QuantityActualTextEdit.Properties.NullValuePromptShowForEmptyValue = true;
            this.QuantityActualTextEdit.Properties.ReadOnly = true;
            this.QuantityActualTextEdit.Size = new System.Drawing.Size(113, 24);
            this.QuantityActualTextEdit.StyleController = this.dataLayoutControl1;
            this.QuantityActualTextEdit.TabIndex = 8;
            // 
            // RestTextEdit
            // 
            this.RestTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14354), true));
            this.RestTextEdit.Location = new System.Drawing.Point(455, 350);
            this.RestTextEdit.Name = StringTable.Get(73500);
            this.RestTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.RestTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.RestTextEdit.Properties.DisplayFormat.FormatString = StringTable.Get(73492);
            this.RestTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.RestTextEdit.Properties.NullValuePromptShowForEmptyValue = true;
            this.RestTextEdit.Properties.ReadOnly = true;
            this.RestTextEdit.Size = new System.Drawing.Size(100, 24);
            this.RestTextEdit.StyleController = this.dataLayoutControl1;
            this.RestTextEdit.TabIndex = 9;
            // 
            // SeriesTextEdit
            // 
            this.SeriesTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14384), true));
            this.SeriesTextEdit.Location = new System.Drawing.Point(233, 191);
            this.SeriesTextEdit.Name = StringTable.Get(73528);
            this.SeriesTextEdit.Properties.ReadOnly = true;
            this.SeriesTextEdit.Size = new System.Drawing.Size(322, 24);
            this.SeriesTextEdit.StyleController = this.dataLayoutControl1;
            this.SeriesTextEdit.TabIndex = 10;
            // 
            // ExpirationDateDateEdit
            // 
            this.ExpirationDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14422), true));
            this.ExpirationDateDateEdit.EditValue = null;
            this.ExpirationDateDateEdit.Location = new System.Drawing.Point(233, 219);
            this.ExpirationDateDateEdit.Name = StringTable.Get(73560);
            this.ExpirationDateDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.ExpirationDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ExpirationDateDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ExpirationDateDateEdit.Properties.ReadOnly = true;
            this.ExpirationDateDateEdit.Size = new System.Drawing.Size(322, 24);
            this.ExpirationDateDateEdit.StyleController = this.dataLayoutControl1;
            this.ExpirationDateDateEdit.TabIndex = 11;
            // 
            // PriceSalesTextEdit
            // 
            this.PriceSalesTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14538), true));
            this.PriceSalesTextEdit.Location = new System.Drawing.Point(221, 446);
            this.PriceSalesTextEdit.Name = StringTable.Get(73608);
            this.PriceSalesTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.PriceSalesTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.PriceSalesTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PriceSalesTextEdit.Properties.DisplayFormat.FormatString = StringTable.Get(19948);
            this.PriceSalesTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PriceSalesTextEdit.Properties.NullValuePromptShowForEmptyValue = true;
            this.PriceSalesTextEdit.Properties.ReadOnly = true;
            this.PriceSalesTextEdit.Size = new System.Drawing.Size(346, 24);
            this.PriceSalesTextEdit.StyleController = this.dataLayoutControl1;
            this.PriceSalesTextEdit.TabIndex = 13;
            // 
            // BarcodeEanTextEdit
            // 
            this.BarcodeEanTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14592), true));
            this.BarcodeEanTextEdit.Location = new System.Drawing.Point(233, 163);
            this.BarcodeEanTextEdit.Name = StringTable.Get(73648);
            this.BarcodeEanTextEdit.Properties.ReadOnly = true;
            this.BarcodeEanTextEdit.Size = new System.Drawing.Size(322, 24);
            this.BarcodeEanTextEdit.StyleController = this.dataLayoutControl1;
            this.BarcodeEanTextEdit.TabIndex = 14;
            // 
            // UnitNameTextEdit
            // 
            this.UnitNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14646), true));
            this.UnitNameTextEdit.Location = new System.Drawing.Point(172, 378);
            this.UnitNameTextEdit.Name = StringTable.Get(73688);
            this.UnitNameTextEdit.Properties.ReadOnly = true;
            this.UnitNameTextEdit.Size = new System.Drawing.Size(383, 24);
            this.UnitNameTextEdit.StyleController = this.dataLayoutControl1;
            this.UnitNameTextEdit.TabIndex = 15;
            // 
            // GroupNameTextEdit
            // 
            this.GroupNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14692), true));
            this.GroupNameTextEdit.Location = new System.Drawing.Point(233, 163);
            this.GroupNameTextEdit.Name = StringTable.Get(73724);
            this.GroupNameTextEdit.Properties.ReadOnly = true;
            this.GroupNameTextEdit.Size = new System.Drawing.Size(322, 24);
            this.GroupNameTextEdit.StyleController = this.dataLayoutControl1;
            this.GroupNameTextEdit.TabIndex = 16;
            // 
            // ProductFormTextEdit
            // 
            this.ProductFormTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14742), true));
            this.ProductFormTextEdit.Location = new System.Drawing.Point(73, 107);
            this.ProductFormTextEdit.Name = StringTable.Get(73762);
            this.ProductFormTextEdit.Properties.ReadOnly = true;
            this.ProductFormTextEdit.Size = new System.Drawing.Size(482, 24);
            this.ProductFormTextEdit.StyleController = this.dataLayoutControl1;
            this.ProductFormTextEdit.TabIndex = 17;
            // 
            // CountryTextEdit
            // 
            this.CountryTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14800), true));
            this.CountryTextEdit.Location = new System.Drawing.Point(233, 135);
            this.CountryTextEdit.Name = StringTable.Get(73804);
            this.CountryTextEdit.Properties.ReadOnly = true;
            this.CountryTextEdit.Size = new System.Drawing.Size(50, 24);
            this.CountryTextEdit.StyleController = this.dataLayoutControl1;
            this.CountryTextEdit.TabIndex = 18;
            // 
            // CategoryTextEdit
            // 
            this.CategoryTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14842), true));
            this.CategoryTextEdit.Location = new System.Drawing.Point(100, 51);
            this.CategoryTextEdit.Name = StringTable.Get(73838);
            this.CategoryTextEdit.Properties.ReadOnly = true;
            this.CategoryTextEdit.Size = new System.Drawing.Size(112, 24);
            this.CategoryTextEdit.StyleController = this.dataLayoutControl1;
            this.CategoryTextEdit.TabIndex = 19;
            // 
            // InternationalNameTextEdit
            // 
            this.InternationalNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14888), true));
            this.InternationalNameTextEdit.Location = new System.Drawing.Point(61, 79);
            this.InternationalNameTextEdit.Name = StringTable.Get(73874);
            this.InternationalNameTextEdit.Properties.ReadOnly = true;
            this.InternationalNameTextEdit.Size = new System.Drawing.Size(494, 24);
            this.InternationalNameTextEdit.StyleController = this.dataLayoutControl1;
            this.InternationalNameTextEdit.TabIndex = 20;
            // 
            // BrandTextEdit
            // 
            this.BrandTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(14970), true));
            this.BrandTextEdit.Location = new System.Drawing.Point(333, 135);
            this.BrandTextEdit.Name = StringTable.Get(73928);
            this.BrandTextEdit.Properties.ReadOnly = true;
            this.BrandTextEdit.Size = new System.Drawing.Size(222, 24);
            this.BrandTextEdit.StyleController = this.dataLayoutControl1;
            this.BrandTextEdit.TabIndex = 21;
            // 
            // PharmachologicEffectTextEdit
            // 
            this.PharmachologicEffectTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(15004), true));
            this.PharmachologicEffectTextEdit.Location = new System.Drawing.Point(233, 191);
            this.PharmachologicEffectTextEdit.Name = StringTable.Get(73958);
            this.PharmachologicEffectTextEdit.Properties.ReadOnly = true;
            this.PharmachologicEffectTextEdit.Size = new System.Drawing.Size(322, 24);
            this.PharmachologicEffectTextEdit.StyleController = this.dataLayoutControl1;
            this.PharmachologicEffectTextEdit.TabIndex = 22;
            // 
            // ReceiptTypeTextEdit
            // 
            this.ReceiptTypeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(15098), true));
            this.ReceiptTypeTextEdit.Location = new System.Drawing.Point(309, 51);
            this.ReceiptTypeTextEdit.Name = StringTable.Get(74018);
            this.ReceiptTypeTextEdit.Properties.ReadOnly = true;
            this.ReceiptTypeTextEdit.Size = new System.Drawing.Size(246, 24);
            this.ReceiptTypeTextEdit.StyleController = this.dataLayoutControl1;
            this.ReceiptTypeTextEdit.TabIndex = 23;
            // 
            // SupplierNameTextEdit
            // 
            this.SupplierNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(15156), true));
            this.SupplierNameTextEdit.Location = new System.Drawing.Point(233, 247);
            this.SupplierNameTextEdit.Name = StringTable.Get(74060);
            this.SupplierNameTextEdit.Properties.ReadOnly = true;
            this.SupplierNameTextEdit.Size = new System.Drawing.Size(322, 24);
            this.SupplierNameTextEdit.StyleController = this.dataLayoutControl1;
            this.SupplierNameTextEdit.TabIndex = 24;
            // 
            // SavingTemperatureTextEdit
            // 
            this.SavingTemperatureTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(15218), true));
            this.SavingTemperatureTextEdit.Location = new System.Drawing.Point(233, 135);
            this.SavingTemperatureTextEdit.Name = StringTable.Get(74104);
            this.SavingTemperatureTextEdit.Properties.ReadOnly = true;
            this.SavingTemperatureTextEdit.Size = new System.Drawing.Size(322, 24);
            this.SavingTemperatureTextEdit.StyleController = this.dataLayoutControl1;
            this.SavingTemperatureTextEdit.TabIndex = 25;
            // 
            // UsingTypeTextEdit
            // 
            this.UsingTypeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(15300), true));
            this.UsingTypeTextEdit.Location = new System.Drawing.Point(233, 219);
            this.UsingTypeTextEdit.Name = StringTable.Get(74158);
            this.UsingTypeTextEdit.Properties.ReadOnly = true;
            this.UsingTypeTextEdit.Size = new System.Drawing.Size(322, 24);
            this.UsingTypeTextEdit.StyleController = this.dataLayoutControl1;
            this.UsingTypeTextEdit.TabIndex = 26;
            // 
            // UnitRestTextEdit
            // 
            this.UnitRestTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(15350), true));
            this.UnitRestTextEdit.Location = new System.Drawing.Point(87, 350);
            this.UnitRestTextEdit.Name = StringTable.Get(74196);
            this.UnitRestTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.UnitRestTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.UnitRestTextEdit.Properties.Mask.EditMask = StringTable.Get(71830);
            this.UnitRestTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.UnitRestTextEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.UnitRestTextEdit.Properties.ReadOnly = true;
            this.UnitRestTextEdit.Size = new System.Drawing.Size(83, 24);
            this.UnitRestTextEdit.StyleController = this.dataLayoutControl1;
            this.UnitRestTextEdit.TabIndex = 27;
            // 
            // PieceUnitRestTextEdit
            // 
            this.PieceUnitRestTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(15396), true));
            this.PieceUnitRestTextEdit.Location = new System.Drawing.Point(255, 350);
            this.PieceUnitRestTextEdit.Name = StringTable.Get(74232);
            this.PieceUnitRestTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.PieceUnitRestTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.PieceUnitRestTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PieceUnitRestTextEdit.Properties.Mask.EditMask = StringTable.Get(71830);
            this.PieceUnitRestTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PieceUnitRestTextEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PieceUnitRestTextEdit.Properties.ReadOnly = true;
            this.PieceUnitRestTextEdit.Size = new System.Drawing.Size(84, 24);
            this.PieceUnitRestTextEdit.StyleController = this.dataLayoutControl1;
            this.PieceUnitRestTextEdit.TabIndex = 28;
            // 
            // PieceUnitNameTextEdit
            // 
            this.PieceUnitNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(15662), true));
            this.PieceUnitNameTextEdit.Location = new System.Drawing.Point(233, 406);
            this.PieceUnitNameTextEdit.Name = StringTable.Get(74278);
            this.PieceUnitNameTextEdit.Properties.ReadOnly = true;
            this.PieceUnitNameTextEdit.Size = new System.Drawing.Size(322, 24);
            this.PieceUnitNameTextEdit.StyleController = this.dataLayoutControl1;
            this.PieceUnitNameTextEdit.TabIndex = 29;
            // 
            // PriceSalesDiscountTextEdit
            // 
            this.PriceSalesDiscountTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(15728), true));
            this.PriceSalesDiscountTextEdit.Location = new System.Drawing.Point(221, 502);
            this.PriceSalesDiscountTextEdit.Name = StringTable.Get(74324);
            this.PriceSalesDiscountTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.PriceSalesDiscountTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.PriceSalesDiscountTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PriceSalesDiscountTextEdit.Properties.Mask.EditMask = StringTable.Get(71830);
            this.PriceSalesDiscountTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.PriceSalesDiscountTextEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PriceSalesDiscountTextEdit.Properties.ReadOnly = true;
            this.PriceSalesDiscountTextEdit.Size = new System.Drawing.Size(346, 24);
            this.PriceSalesDiscountTextEdit.StyleController = this.dataLayoutControl1;
            this.PriceSalesDiscountTextEdit.TabIndex = 30;
            // 
            // IsVatIncludedOnSalesCheckEdit
            // 
            this.IsVatIncludedOnSalesCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(15912), true));
            this.IsVatIncludedOnSalesCheckEdit.Location = new System.Drawing.Point(24, 247);
            this.IsVatIncludedOnSalesCheckEdit.Name = StringTable.Get(74380);
            this.IsVatIncludedOnSalesCheckEdit.Properties.Caption = StringTable.Get(74442);
            this.IsVatIncludedOnSalesCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.IsVatIncludedOnSalesCheckEdit.Properties.ReadOnly = true;
            this.IsVatIncludedOnSalesCheckEdit.Size = new System.Drawing.Size(531, 22);
            this.IsVatIncludedOnSalesCheckEdit.StyleController = this.dataLayoutControl1;
            this.IsVatIncludedOnSalesCheckEdit.TabIndex = 32;
            // 
            // DocumentDateDateEdit
            // 
            this.DocumentDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(16084), true));
            this.DocumentDateDateEdit.EditValue = null;
            this.DocumentDateDateEdit.Location = new System.Drawing.Point(383, 287);
            this.DocumentDateDateEdit.Name = StringTable.Get(74452);
            this.DocumentDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DocumentDateDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DocumentDateDateEdit.Properties.ReadOnly = true;
            this.DocumentDateDateEdit.Size = new System.Drawing.Size(184, 24);
            this.DocumentDateDateEdit.StyleController = this.dataLayoutControl1;
            this.DocumentDateDateEdit.TabIndex = 34;
            // 
            // PiecePriceSalesTextEdit
            // 
            this.PiecePriceSalesTextEdit.DataBindings.Add(new System.Windows.Forms.Binding(StringTable.Get(18206), this.productBatchRestModelBindingSource, StringTable.Get(16200), true));
            this.PiecePriceSalesTextEdit.Location = new System.Drawing.Point(221, 474);
            this.PiecePriceSalesTextEdit.Name = StringTable.Get(74496);
            this.PiecePriceSalesTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.PiecePriceSalesTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.PiecePriceSalesTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PiecePriceSalesTextEdit.Properties.DisplayFormat.FormatString = StringTable.Get(19948);
            this.PiecePriceSalesTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PiecePriceSalesTextEdit.Properties.NullValuePromptShowForEmptyValue = true;
            this.PiecePriceSalesTextEdit.Properties.ReadOnly = true;
            this.PiecePriceSalesTextEdit.Size = new System.Drawing.Size(346, 24);
            this.PiecePriceSalesTextEdit.StyleController = this.dataLayoutControl1;
            this.PiecePriceSalesTextEdit.TabIndex = 36;
            // 
            // additionalbarcodeTextEdit
            // 
            this.additionalbarcodeTextEdit.Location = new System.Drawing.Point(221, 530);
            this.additionalbarcodeTextEdit.Name = StringTable.Get(74546);
            this.additionalbarcodeTextEdit.Properties.MaxLength = 250;
            this.additionalbarcodeTextEdit.Size = new System.Drawing.Size(346, 24);
            this.additionalbarcodeTextEdit.StyleController = this.dataLayoutControl1;
            this.additionalbarcodeTextEdit.TabIndex = 37;
            // 
            // StorageLocationTextEdit
            // 
            this.StorageLocationTextEdit.Location = new System.Drawing.Point(221, 558);
            this.StorageLocationTextEdit.Name = StringTable.Get(74600);
            this.StorageLocationTextEdit.Properties.MaxLength = 30;
            this.StorageLocationTextEdit.Size = new System.Drawing.Size(346, 24);
            this.StorageLocationTextEdit.StyleController = this.dataLayoutControl1;
            this.StorageLocationTextEdit.TabIndex = 37;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1});
            this.Root.Name = StringTable.Get(13218);
            this.Root.Size = new System.Drawing.Size(579, 649);
            this.Root.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AllowDrawBackground = false;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForStorageLocation,
            this.tabbedControlGroup1,
            this.ItemForDocumentDate,
            this.ItemForPriceSales,
            this.layoutControlGroup4,
            this.ItemForQuantityActual,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem2,
            this.simpleSeparator1,
            this.ItemForPriceSalesDiscount,
            this.ItemForPiecePriceSales,
            this.layoutControlItem3,
            this.simpleLabelItem1,
            this.layoutControlItem4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = StringTable.Get(69078);
            this.layoutControlGroup1.Size = new System.Drawing.Size(559, 629);
            // 
            // ItemForStorageLocation
            // 
            this.ItemForStorageLocation.Control = this.StorageLocationTextEdit;
            this.ItemForStorageLocation.Location = new System.Drawing.Point(0, 546);
            this.ItemForStorageLocation.Name = StringTable.Get(74650);
            this.ItemForStorageLocation.Size = new System.Drawing.Size(559, 28);
            this.ItemForStorageLocation.Text = StringTable.Get(74698);
            this.ItemForStorageLocation.TextSize = new System.Drawing.Size(206, 18);
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup1.Name = StringTable.Get(59692);
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroup2;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(559, 275);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup3});
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForProductBatchCode,
            this.ItemForProductName,
            this.ItemForFactoryName,
            this.ItemForCountry,
            this.ItemForBrand,
            this.ItemForProductBatchSapCode,
            this.ItemForBarcodeEan,
            this.ItemForSeries,
            this.ItemForExpirationDate,
            this.ItemForIsVatIncludedOnSales});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = StringTable.Get(59734);
            this.layoutControlGroup2.Size = new System.Drawing.Size(535, 224);
            this.layoutControlGroup2.Text = StringTable.Get(12956);
            // 
            // ItemForProductBatchCode
            // 
            this.ItemForProductBatchCode.Control = this.ProductBatchCodeTextEdit;
            this.ItemForProductBatchCode.Location = new System.Drawing.Point(0, 0);
            this.ItemForProductBatchCode.Name = StringTable.Get(74730);
            this.ItemForProductBatchCode.Size = new System.Drawing.Size(263, 28);
            this.ItemForProductBatchCode.Text = StringTable.Get(74780);
            this.ItemForProductBatchCode.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForProductName
            // 
            this.ItemForProductName.Control = this.ProductNameTextEdit;
            this.ItemForProductName.Location = new System.Drawing.Point(0, 28);
            this.ItemForProductName.Name = StringTable.Get(74804);
            this.ItemForProductName.Size = new System.Drawing.Size(535, 28);
            this.ItemForProductName.Text = StringTable.Get(12956);
            this.ItemForProductName.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForFactoryName
            // 
            this.ItemForFactoryName.Control = this.FactoryNameTextEdit;
            this.ItemForFactoryName.Location = new System.Drawing.Point(0, 56);
            this.ItemForFactoryName.Name = StringTable.Get(74844);
            this.ItemForFactoryName.Size = new System.Drawing.Size(535, 28);
            this.ItemForFactoryName.Text = StringTable.Get(74884);
            this.ItemForFactoryName.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForCountry
            // 
            this.ItemForCountry.Control = this.CountryTextEdit;
            this.ItemForCountry.Location = new System.Drawing.Point(0, 84);
            this.ItemForCountry.Name = StringTable.Get(74914);
            this.ItemForCountry.Size = new System.Drawing.Size(263, 28);
            this.ItemForCountry.Text = StringTable.Get(74946);
            this.ItemForCountry.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForBrand
            // 
            this.ItemForBrand.Control = this.BrandTextEdit;
            this.ItemForBrand.Location = new System.Drawing.Point(263, 84);
            this.ItemForBrand.Name = StringTable.Get(74962);
            this.ItemForBrand.Size = new System.Drawing.Size(272, 28);
            this.ItemForBrand.Text = StringTable.Get(74990);
            this.ItemForBrand.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForBrand.TextSize = new System.Drawing.Size(41, 18);
            this.ItemForBrand.TextToControlDistance = 5;
            // 
            // ItemForProductBatchSapCode
            // 
            this.ItemForProductBatchSapCode.Control = this.ProductBatchSapCodeTextEdit;
            this.ItemForProductBatchSapCode.Location = new System.Drawing.Point(263, 0);
            this.ItemForProductBatchSapCode.Name = StringTable.Get(75004);
            this.ItemForProductBatchSapCode.Size = new System.Drawing.Size(272, 28);
            this.ItemForProductBatchSapCode.Text = StringTable.Get(75060);
            this.ItemForProductBatchSapCode.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForProductBatchSapCode.TextSize = new System.Drawing.Size(53, 18);
            this.ItemForProductBatchSapCode.TextToControlDistance = 5;
            // 
            // ItemForBarcodeEan
            // 
            this.ItemForBarcodeEan.Control = this.BarcodeEanTextEdit;
            this.ItemForBarcodeEan.Location = new System.Drawing.Point(0, 112);
            this.ItemForBarcodeEan.Name = StringTable.Get(75078);
            this.ItemForBarcodeEan.Size = new System.Drawing.Size(535, 28);
            this.ItemForBarcodeEan.Text = StringTable.Get(75116);
            this.ItemForBarcodeEan.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForSeries
            // 
            this.ItemForSeries.Control = this.SeriesTextEdit;
            this.ItemForSeries.Location = new System.Drawing.Point(0, 140);
            this.ItemForSeries.Name = StringTable.Get(75138);
            this.ItemForSeries.Size = new System.Drawing.Size(535, 28);
            this.ItemForSeries.Text = StringTable.Get(75168);
            this.ItemForSeries.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForExpirationDate
            // 
            this.ItemForExpirationDate.Control = this.ExpirationDateDateEdit;
            this.ItemForExpirationDate.Location = new System.Drawing.Point(0, 168);
            this.ItemForExpirationDate.Name = StringTable.Get(75182);
            this.ItemForExpirationDate.Size = new System.Drawing.Size(535, 28);
            this.ItemForExpirationDate.Text = StringTable.Get(75228);
            this.ItemForExpirationDate.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForIsVatIncludedOnSales
            // 
            this.ItemForIsVatIncludedOnSales.Control = this.IsVatIncludedOnSalesCheckEdit;
            this.ItemForIsVatIncludedOnSales.Location = new System.Drawing.Point(0, 196);
            this.ItemForIsVatIncludedOnSales.Name = StringTable.Get(75258);
            this.ItemForIsVatIncludedOnSales.Size = new System.Drawing.Size(535, 28);
            this.ItemForIsVatIncludedOnSales.Text = StringTable.Get(74442);
            this.ItemForIsVatIncludedOnSales.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForIsVatIncludedOnSales.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForInternationalName,
            this.ItemForProductForm,
            this.ItemForGroupName,
            this.ItemForPharmachologicEffect,
            this.ItemForUsingType,
            this.ItemForSupplierName,
            this.ItemForSavingTemperature,
            this.ItemForCategory,
            this.ItemForReceiptType});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = StringTable.Get(75316);
            this.layoutControlGroup3.Size = new System.Drawing.Size(535, 224);
            this.layoutControlGroup3.Text = StringTable.Get(75358);
            // 
            // ItemForInternationalName
            // 
            this.ItemForInternationalName.Control = this.InternationalNameTextEdit;
            this.ItemForInternationalName.Location = new System.Drawing.Point(0, 28);
            this.ItemForInternationalName.Name = StringTable.Get(75380);
            this.ItemForInternationalName.Size = new System.Drawing.Size(535, 28);
            this.ItemForInternationalName.Text = StringTable.Get(75432);
            this.ItemForInternationalName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForInternationalName.TextSize = new System.Drawing.Size(32, 18);
            this.ItemForInternationalName.TextToControlDistance = 5;
            // 
            // ItemForProductForm
            // 
            this.ItemForProductForm.Control = this.ProductFormTextEdit;
            this.ItemForProductForm.Location = new System.Drawing.Point(0, 56);
            this.ItemForProductForm.Name = StringTable.Get(75442);
            this.ItemForProductForm.Size = new System.Drawing.Size(535, 28);
            this.ItemForProductForm.Text = StringTable.Get(75482);
            this.ItemForProductForm.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForProductForm.TextSize = new System.Drawing.Size(44, 18);
            this.ItemForProductForm.TextToControlDistance = 5;
            // 
            // ItemForGroupName
            // 
            this.ItemForGroupName.Control = this.GroupNameTextEdit;
            this.ItemForGroupName.Location = new System.Drawing.Point(0, 112);
            this.ItemForGroupName.Name = StringTable.Get(75496);
            this.ItemForGroupName.Size = new System.Drawing.Size(535, 28);
            this.ItemForGroupName.Text = StringTable.Get(75532);
            this.ItemForGroupName.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForPharmachologicEffect
            // 
            this.ItemForPharmachologicEffect.Control = this.PharmachologicEffectTextEdit;
            this.ItemForPharmachologicEffect.Location = new System.Drawing.Point(0, 140);
            this.ItemForPharmachologicEffect.Name = StringTable.Get(75548);
            this.ItemForPharmachologicEffect.Size = new System.Drawing.Size(535, 28);
            this.ItemForPharmachologicEffect.Text = StringTable.Get(75606);
            this.ItemForPharmachologicEffect.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForUsingType
            // 
            this.ItemForUsingType.Control = this.UsingTypeTextEdit;
            this.ItemForUsingType.Location = new System.Drawing.Point(0, 168);
            this.ItemForUsingType.Name = StringTable.Get(75662);
            this.ItemForUsingType.Size = new System.Drawing.Size(535, 28);
            this.ItemForUsingType.Text = StringTable.Get(75698);
            this.ItemForUsingType.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForSupplierName
            // 
            this.ItemForSupplierName.Control = this.SupplierNameTextEdit;
            this.ItemForSupplierName.Location = new System.Drawing.Point(0, 196);
            this.ItemForSupplierName.Name = StringTable.Get(75736);
            this.ItemForSupplierName.Size = new System.Drawing.Size(535, 28);
            this.ItemForSupplierName.Text = StringTable.Get(75778);
            this.ItemForSupplierName.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForSavingTemperature
            // 
            this.ItemForSavingTemperature.Control = this.SavingTemperatureTextEdit;
            this.ItemForSavingTemperature.Location = new System.Drawing.Point(0, 84);
            this.ItemForSavingTemperature.Name = StringTable.Get(75800);
            this.ItemForSavingTemperature.Size = new System.Drawing.Size(535, 28);
            this.ItemForSavingTemperature.Text = StringTable.Get(75852);
            this.ItemForSavingTemperature.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForCategory
            // 
            this.ItemForCategory.Control = this.CategoryTextEdit;
            this.ItemForCategory.Location = new System.Drawing.Point(0, 0);
            this.ItemForCategory.Name = StringTable.Get(75904);
            this.ItemForCategory.Size = new System.Drawing.Size(192, 28);
            this.ItemForCategory.Text = StringTable.Get(75938);
            this.ItemForCategory.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForCategory.TextSize = new System.Drawing.Size(71, 18);
            this.ItemForCategory.TextToControlDistance = 5;
            // 
            // ItemForReceiptType
            // 
            this.ItemForReceiptType.Control = this.ReceiptTypeTextEdit;
            this.ItemForReceiptType.Location = new System.Drawing.Point(192, 0);
            this.ItemForReceiptType.Name = StringTable.Get(75960);
            this.ItemForReceiptType.Size = new System.Drawing.Size(343, 28);
            this.ItemForReceiptType.Text = StringTable.Get(76000);
            this.ItemForReceiptType.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForReceiptType.TextSize = new System.Drawing.Size(88, 18);
            this.ItemForReceiptType.TextToControlDistance = 5;
            // 
            // ItemForDocumentDate
            // 
            this.ItemForDocumentDate.Control = this.DocumentDateDateEdit;
            this.ItemForDocumentDate.Location = new System.Drawing.Point(263, 275);
            this.ItemForDocumentDate.Name = StringTable.Get(76026);
            this.ItemForDocumentDate.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.ItemForDocumentDate.Size = new System.Drawing.Size(296, 28);
            this.ItemForDocumentDate.Text = StringTable.Get(76068);
            this.ItemForDocumentDate.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForDocumentDate.TextSize = new System.Drawing.Size(95, 18);
            this.ItemForDocumentDate.TextToControlDistance = 5;
            // 
            // ItemForPriceSales
            // 
            this.ItemForPriceSales.Control = this.PriceSalesTextEdit;
            this.ItemForPriceSales.Location = new System.Drawing.Point(0, 434);
            this.ItemForPriceSales.Name = StringTable.Get(76096);
            this.ItemForPriceSales.Size = new System.Drawing.Size(559, 28);
            this.ItemForPriceSales.Text = StringTable.Get(76134);
            this.ItemForPriceSales.TextSize = new System.Drawing.Size(206, 18);
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForUnitRest,
            this.ItemForPieceUnitRest,
            this.ItemForPieceUnitName,
            this.ItemForRest,
            this.ItemForUnitName});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 303);
            this.layoutControlGroup4.Name = StringTable.Get(76146);
            this.layoutControlGroup4.Size = new System.Drawing.Size(559, 131);
            this.layoutControlGroup4.Text = StringTable.Get(69180);
            // 
            // ItemForUnitRest
            // 
            this.ItemForUnitRest.Control = this.UnitRestTextEdit;
            this.ItemForUnitRest.Location = new System.Drawing.Point(0, 0);
            this.ItemForUnitRest.Name = StringTable.Get(76188);
            this.ItemForUnitRest.Size = new System.Drawing.Size(150, 28);
            this.ItemForUnitRest.Text = StringTable.Get(76222);
            this.ItemForUnitRest.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForUnitRest.TextSize = new System.Drawing.Size(58, 18);
            this.ItemForUnitRest.TextToControlDistance = 5;
            // 
            // ItemForPieceUnitRest
            // 
            this.ItemForPieceUnitRest.Control = this.PieceUnitRestTextEdit;
            this.ItemForPieceUnitRest.Location = new System.Drawing.Point(150, 0);
            this.ItemForPieceUnitRest.Name = StringTable.Get(76240);
            this.ItemForPieceUnitRest.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.ItemForPieceUnitRest.Size = new System.Drawing.Size(169, 28);
            this.ItemForPieceUnitRest.Text = StringTable.Get(76284);
            this.ItemForPieceUnitRest.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForPieceUnitRest.TextSize = new System.Drawing.Size(68, 18);
            this.ItemForPieceUnitRest.TextToControlDistance = 5;
            // 
            // ItemForPieceUnitName
            // 
            this.ItemForPieceUnitName.Control = this.PieceUnitNameTextEdit;
            this.ItemForPieceUnitName.Location = new System.Drawing.Point(0, 56);
            this.ItemForPieceUnitName.Name = StringTable.Get(76304);
            this.ItemForPieceUnitName.Size = new System.Drawing.Size(535, 28);
            this.ItemForPieceUnitName.Text = StringTable.Get(76348);
            this.ItemForPieceUnitName.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForRest
            // 
            this.ItemForRest.Control = this.RestTextEdit;
            this.ItemForRest.Location = new System.Drawing.Point(319, 0);
            this.ItemForRest.Name = StringTable.Get(76404);
            this.ItemForRest.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.ItemForRest.Size = new System.Drawing.Size(216, 28);
            this.ItemForRest.Text = StringTable.Get(76430);
            this.ItemForRest.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForRest.TextSize = new System.Drawing.Size(99, 18);
            this.ItemForRest.TextToControlDistance = 5;
            // 
            // ItemForUnitName
            // 
            this.ItemForUnitName.Control = this.UnitNameTextEdit;
            this.ItemForUnitName.Location = new System.Drawing.Point(0, 28);
            this.ItemForUnitName.Name = StringTable.Get(76460);
            this.ItemForUnitName.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.ItemForUnitName.Size = new System.Drawing.Size(535, 28);
            this.ItemForUnitName.Text = StringTable.Get(76494);
            this.ItemForUnitName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForUnitName.TextSize = new System.Drawing.Size(135, 18);
            this.ItemForUnitName.TextToControlDistance = 5;
            // 
            // ItemForQuantityActual
            // 
            this.ItemForQuantityActual.Control = this.QuantityActualTextEdit;
            this.ItemForQuantityActual.Location = new System.Drawing.Point(0, 275);
            this.ItemForQuantityActual.Name = StringTable.Get(76532);
            this.ItemForQuantityActual.Size = new System.Drawing.Size(263, 28);
            this.ItemForQuantityActual.Text = StringTable.Get(76578);
            this.ItemForQuantityActual.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForQuantityActual.TextSize = new System.Drawing.Size(141, 18);
            this.ItemForQuantityActual.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.saveSimpleButton;
            this.layoutControlItem1.Location = new System.Drawing.Point(351, 599);
            this.layoutControlItem1.Name = StringTable.Get(13230);
            this.layoutControlItem1.Size = new System.Drawing.Size(104, 30);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.closeSimpleButton;
            this.layoutControlItem2.Location = new System.Drawing.Point(455, 599);
            this.layoutControlItem2.Name = StringTable.Get(13270);
            this.layoutControlItem2.Size = new System.Drawing.Size(104, 30);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 599);
            this.emptySpaceItem2.Name = StringTable.Get(13406);
            this.emptySpaceItem2.Size = new System.Drawing.Size(351, 30);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 597);
            this.simpleSeparator1.Name = StringTable.Get(13370);
            this.simpleSeparator1.Size = new System.Drawing.Size(559, 2);
            // 
            // ItemForPriceSalesDiscount
            // 
            this.ItemForPriceSalesDiscount.Control = this.PriceSalesDiscountTextEdit;
            this.ItemForPriceSalesDiscount.Location = new System.Drawing.Point(0, 490);
            this.ItemForPriceSalesDiscount.Name = StringTable.Get(76618);
            this.ItemForPriceSalesDiscount.Size = new System.Drawing.Size(559, 28);
            this.ItemForPriceSalesDiscount.Text = StringTable.Get(76672);
            this.ItemForPriceSalesDiscount.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ItemForPiecePriceSales
            // 
            this.ItemForPiecePriceSales.Control = this.PiecePriceSalesTextEdit;
            this.ItemForPiecePriceSales.Location = new System.Drawing.Point(0, 462);
            this.ItemForPiecePriceSales.Name = StringTable.Get(76698);
            this.ItemForPiecePriceSales.Size = new System.Drawing.Size(559, 28);
            this.ItemForPiecePriceSales.Text = StringTable.Get(76746);
            this.ItemForPiecePriceSales.TextSize = new System.Drawing.Size(206, 18);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.quickProductCheckEdit;
            this.layoutControlItem3.Location = new System.Drawing.Point(210, 574);
            this.layoutControlItem3.Name = StringTable.Get(13310);
            this.layoutControlItem3.Size = new System.Drawing.Size(349, 23);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // simpleLabelItem1
            // 
            this.simpleLabelItem1.AllowHotTrack = false;
            this.simpleLabelItem1.Location = new System.Drawing.Point(0, 574);
            this.simpleLabelItem1.Name = StringTable.Get(23940);
            this.simpleLabelItem1.Size = new System.Drawing.Size(210, 23);
            this.simpleLabelItem1.Text = StringTable.Get(35120);
            this.simpleLabelItem1.TextSize = new System.Drawing.Size(206, 18);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.additionalbarcodeTextEdit;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 518);
            this.layoutControlItem4.Name = StringTable.Get(13474);
            this.layoutControlItem4.Size = new System.Drawing.Size(559, 28);
            this.layoutControlItem4.Text = StringTable.Get(76776);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(206, 18);
            // 
            // ProductBatchInfoDetailView
            // 
            this.AcceptButton = this.saveSimpleButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeSimpleButton;
            this.ClientSize = new System.Drawing.Size(579, 649);
            this.Controls.Add(this.dataLayoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Get(76808);
            this.Text = StringTable.Get(32778);
            ((System.ComponentModel.ISupportInitialize)(this.dataLayoutControl1)).EndInit();
            this.dataLayoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.quickProductCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productBatchRestModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductBatchCodeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductBatchSapCodeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactoryNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuantityActualTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RestTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeriesTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpirationDateDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpirationDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PriceSalesTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarcodeEanTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductFormTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CountryTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InternationalNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrandTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PharmachologicEffectTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReceiptTypeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SupplierNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SavingTemperatureTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsingTypeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitRestTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PieceUnitRestTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PieceUnitNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PriceSalesDiscountTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsVatIncludedOnSalesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DocumentDateDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DocumentDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PiecePriceSalesTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalbarcodeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StorageLocationTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForStorageLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductBatchCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFactoryName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductBatchSapCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBarcodeEan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExpirationDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsVatIncludedOnSales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForInternationalName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPharmachologicEffect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUsingType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSupplierName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSavingTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForReceiptType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDocumentDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPriceSales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUnitRest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPieceUnitRest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPieceUnitName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForRest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUnitName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForQuantityActual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPriceSalesDiscount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPiecePriceSales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
