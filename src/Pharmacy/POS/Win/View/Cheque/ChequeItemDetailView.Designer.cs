namespace Pharmacy.POS.Win.View.Cheque
{
    partial class ChequeItemDetailView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.modelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.viewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.saveSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.dataLayoutControl1 = new DevExpress.XtraDataLayout.DataLayoutControl();
            this.lookUpEdit1 = new DevExpress.XtraEditors.LookUpEdit();
            this.spinEdit2 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.ProductBatchCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ProductBatchSapCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ProductNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FactoryNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.SeriesTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ExpirationDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.PriceSalesTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.BarcodeEanTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.GroupNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ProductFormTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.CountryTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.CategoryTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.InternationalNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.BrandTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.PharmachologicEffectTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ReceiptTypeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.SavingTemperatureTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.UsingTypeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.RestTextEdit = new DevExpress.XtraEditors.CalcEdit();
            this.textEdit1 = new DevExpress.XtraEditors.CalcEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.ItemForExpirationDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForPriceSales = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator2 = new DevExpress.XtraLayout.SimpleSeparator();
            this.tabbedControlGroup2 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForProductName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForFactoryName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForBrand = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCountry = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForBarcodeEan = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForProductBatchCode = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForProductBatchSapCode = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForInternationalName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroupName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCategory = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPharmachologicEffect = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForUsingType = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSavingTemperature = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForReceiptType = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForProductForm = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForRest = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSeries = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataLayoutControl1)).BeginInit();
            this.dataLayoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductBatchCodeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductBatchSapCodeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactoryNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeriesTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpirationDateDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpirationDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PriceSalesTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarcodeEanTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductFormTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CountryTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InternationalNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrandTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PharmachologicEffectTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReceiptTypeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SavingTemperatureTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsingTypeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RestTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExpirationDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPriceSales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFactoryName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBarcodeEan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductBatchCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductBatchSapCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForInternationalName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPharmachologicEffect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUsingType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSavingTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForReceiptType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForRest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSeries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            this.SuspendLayout();
            // 
            // modelBindingSource
            // 
            this.modelBindingSource.DataMember = "Model";
            this.modelBindingSource.DataSource = this.viewModelBindingSource;
            // 
            // viewModelBindingSource
            // 
            this.viewModelBindingSource.DataSource = typeof(ChequeItemDetailViewModel);
            // 
            // saveSimpleButton
            // 
            this.saveSimpleButton.Location = new System.Drawing.Point(250, 467);
            this.saveSimpleButton.Margin = new System.Windows.Forms.Padding(4);
            this.saveSimpleButton.MaximumSize = new System.Drawing.Size(133, 0);
            this.saveSimpleButton.MinimumSize = new System.Drawing.Size(133, 0);
            this.saveSimpleButton.Name = "saveSimpleButton";
            this.saveSimpleButton.Size = new System.Drawing.Size(133, 25);
            this.saveSimpleButton.StyleController = this.dataLayoutControl1;
            this.saveSimpleButton.TabIndex = 4;
            this.saveSimpleButton.Text = "Save";
            this.saveSimpleButton.Click += new System.EventHandler(this.saveSimpleButton_Click);
            // 
            // dataLayoutControl1
            // 
            this.dataLayoutControl1.Controls.Add(this.lookUpEdit1);
            this.dataLayoutControl1.Controls.Add(this.spinEdit2);
            this.dataLayoutControl1.Controls.Add(this.spinEdit1);
            this.dataLayoutControl1.Controls.Add(this.cancelSimpleButton);
            this.dataLayoutControl1.Controls.Add(this.saveSimpleButton);
            this.dataLayoutControl1.Controls.Add(this.ProductBatchCodeTextEdit);
            this.dataLayoutControl1.Controls.Add(this.ProductBatchSapCodeTextEdit);
            this.dataLayoutControl1.Controls.Add(this.ProductNameTextEdit);
            this.dataLayoutControl1.Controls.Add(this.FactoryNameTextEdit);
            this.dataLayoutControl1.Controls.Add(this.SeriesTextEdit);
            this.dataLayoutControl1.Controls.Add(this.ExpirationDateDateEdit);
            this.dataLayoutControl1.Controls.Add(this.PriceSalesTextEdit);
            this.dataLayoutControl1.Controls.Add(this.BarcodeEanTextEdit);
            this.dataLayoutControl1.Controls.Add(this.GroupNameTextEdit);
            this.dataLayoutControl1.Controls.Add(this.ProductFormTextEdit);
            this.dataLayoutControl1.Controls.Add(this.CountryTextEdit);
            this.dataLayoutControl1.Controls.Add(this.CategoryTextEdit);
            this.dataLayoutControl1.Controls.Add(this.InternationalNameTextEdit);
            this.dataLayoutControl1.Controls.Add(this.BrandTextEdit);
            this.dataLayoutControl1.Controls.Add(this.PharmachologicEffectTextEdit);
            this.dataLayoutControl1.Controls.Add(this.ReceiptTypeTextEdit);
            this.dataLayoutControl1.Controls.Add(this.SavingTemperatureTextEdit);
            this.dataLayoutControl1.Controls.Add(this.UsingTypeTextEdit);
            this.dataLayoutControl1.Controls.Add(this.RestTextEdit);
            this.dataLayoutControl1.Controls.Add(this.textEdit1);
            this.dataLayoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataLayoutControl1.Location = new System.Drawing.Point(0, 0);
            this.dataLayoutControl1.Margin = new System.Windows.Forms.Padding(4);
            this.dataLayoutControl1.Name = "dataLayoutControl1";
            this.dataLayoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1124, 400, 650, 400);
            this.dataLayoutControl1.Root = this.Root;
            this.dataLayoutControl1.Size = new System.Drawing.Size(523, 495);
            this.dataLayoutControl1.TabIndex = 6;
            this.dataLayoutControl1.Text = "dataLayoutControl1";
            // 
            // lookUpEdit1
            // 
            this.lookUpEdit1.Location = new System.Drawing.Point(222, 340);
            this.lookUpEdit1.Name = "lookUpEdit1";
            this.lookUpEdit1.Properties.AutoHeight = false;
            this.lookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit1.Properties.NullText = "Select prescription";
            this.lookUpEdit1.Size = new System.Drawing.Size(298, 24);
            this.lookUpEdit1.StyleController = this.dataLayoutControl1;
            this.lookUpEdit1.TabIndex = 30;
            // 
            // spinEdit2
            // 
            this.spinEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "PiecesQuantity", true));
            this.spinEdit2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit2.Location = new System.Drawing.Point(279, 389);
            this.spinEdit2.Margin = new System.Windows.Forms.Padding(4);
            this.spinEdit2.Name = "spinEdit2";
            this.spinEdit2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 30F);
            this.spinEdit2.Properties.Appearance.Options.UseFont = true;
            this.spinEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit2.Properties.DisplayFormat.FormatString = "n0";
            this.spinEdit2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit2.Properties.IsFloatValue = false;
            this.spinEdit2.Properties.Mask.EditMask = "N00";
            this.spinEdit2.Size = new System.Drawing.Size(241, 54);
            this.spinEdit2.StyleController = this.dataLayoutControl1;
            this.spinEdit2.TabIndex = 28;
            this.spinEdit2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.spinEdit2_KeyPress);
            // 
            // spinEdit1
            // 
            this.spinEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "UnitQuantity", true));
            this.spinEdit1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit1.Location = new System.Drawing.Point(3, 389);
            this.spinEdit1.Margin = new System.Windows.Forms.Padding(4);
            this.spinEdit1.Name = "spinEdit1";
            this.spinEdit1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 30F);
            this.spinEdit1.Properties.Appearance.Options.UseFont = true;
            this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit1.Properties.DisplayFormat.FormatString = "n0";
            this.spinEdit1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit1.Properties.IsFloatValue = false;
            this.spinEdit1.Properties.Mask.EditMask = "N00";
            this.spinEdit1.Size = new System.Drawing.Size(243, 54);
            this.spinEdit1.StyleController = this.dataLayoutControl1;
            this.spinEdit1.TabIndex = 27;
            this.spinEdit1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.spinEdit1_KeyPress);
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSimpleButton.Location = new System.Drawing.Point(387, 467);
            this.cancelSimpleButton.Margin = new System.Windows.Forms.Padding(4);
            this.cancelSimpleButton.MaximumSize = new System.Drawing.Size(133, 0);
            this.cancelSimpleButton.MinimumSize = new System.Drawing.Size(133, 0);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Size = new System.Drawing.Size(133, 25);
            this.cancelSimpleButton.StyleController = this.dataLayoutControl1;
            this.cancelSimpleButton.TabIndex = 5;
            this.cancelSimpleButton.Text = "Cancel";
            // 
            // ProductBatchCodeTextEdit
            // 
            this.ProductBatchCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "ProductBatchCode", true));
            this.ProductBatchCodeTextEdit.Location = new System.Drawing.Point(98, 182);
            this.ProductBatchCodeTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.ProductBatchCodeTextEdit.Name = "ProductBatchCodeTextEdit";
            this.ProductBatchCodeTextEdit.Properties.ReadOnly = true;
            this.ProductBatchCodeTextEdit.Size = new System.Drawing.Size(410, 24);
            this.ProductBatchCodeTextEdit.StyleController = this.dataLayoutControl1;
            this.ProductBatchCodeTextEdit.TabIndex = 4;
            // 
            // ProductBatchSapCodeTextEdit
            // 
            this.ProductBatchSapCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "ProductBatchSapCode", true));
            this.ProductBatchSapCodeTextEdit.Location = new System.Drawing.Point(73, 210);
            this.ProductBatchSapCodeTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.ProductBatchSapCodeTextEdit.Name = "ProductBatchSapCodeTextEdit";
            this.ProductBatchSapCodeTextEdit.Properties.ReadOnly = true;
            this.ProductBatchSapCodeTextEdit.Size = new System.Drawing.Size(435, 24);
            this.ProductBatchSapCodeTextEdit.StyleController = this.dataLayoutControl1;
            this.ProductBatchSapCodeTextEdit.TabIndex = 5;
            // 
            // ProductNameTextEdit
            // 
            this.ProductNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "ProductName", true));
            this.ProductNameTextEdit.Location = new System.Drawing.Point(120, 42);
            this.ProductNameTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.ProductNameTextEdit.Name = "ProductNameTextEdit";
            this.ProductNameTextEdit.Properties.ReadOnly = true;
            this.ProductNameTextEdit.Size = new System.Drawing.Size(388, 24);
            this.ProductNameTextEdit.StyleController = this.dataLayoutControl1;
            this.ProductNameTextEdit.TabIndex = 6;
            // 
            // FactoryNameTextEdit
            // 
            this.FactoryNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "FactoryName", true));
            this.FactoryNameTextEdit.Location = new System.Drawing.Point(125, 70);
            this.FactoryNameTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.FactoryNameTextEdit.Name = "FactoryNameTextEdit";
            this.FactoryNameTextEdit.Properties.ReadOnly = true;
            this.FactoryNameTextEdit.Size = new System.Drawing.Size(383, 24);
            this.FactoryNameTextEdit.StyleController = this.dataLayoutControl1;
            this.FactoryNameTextEdit.TabIndex = 7;
            // 
            // SeriesTextEdit
            // 
            this.SeriesTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "Series", true));
            this.SeriesTextEdit.Location = new System.Drawing.Point(333, 279);
            this.SeriesTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.SeriesTextEdit.Name = "SeriesTextEdit";
            this.SeriesTextEdit.Properties.ReadOnly = true;
            this.SeriesTextEdit.Size = new System.Drawing.Size(186, 24);
            this.SeriesTextEdit.StyleController = this.dataLayoutControl1;
            this.SeriesTextEdit.TabIndex = 10;
            // 
            // ExpirationDateDateEdit
            // 
            this.ExpirationDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "ExpirationDate", true));
            this.ExpirationDateDateEdit.EditValue = null;
            this.ExpirationDateDateEdit.Location = new System.Drawing.Point(371, 309);
            this.ExpirationDateDateEdit.Margin = new System.Windows.Forms.Padding(4);
            this.ExpirationDateDateEdit.Name = "ExpirationDateDateEdit";
            this.ExpirationDateDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.ExpirationDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ExpirationDateDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ExpirationDateDateEdit.Properties.ReadOnly = true;
            this.ExpirationDateDateEdit.Size = new System.Drawing.Size(148, 24);
            this.ExpirationDateDateEdit.StyleController = this.dataLayoutControl1;
            this.ExpirationDateDateEdit.TabIndex = 11;
            // 
            // PriceSalesTextEdit
            // 
            this.PriceSalesTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "PriceSales", true));
            this.PriceSalesTextEdit.Location = new System.Drawing.Point(227, 279);
            this.PriceSalesTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.PriceSalesTextEdit.Name = "PriceSalesTextEdit";
            this.PriceSalesTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.PriceSalesTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.PriceSalesTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PriceSalesTextEdit.Properties.DisplayFormat.FormatString = "n2";
            this.PriceSalesTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.PriceSalesTextEdit.Properties.NullValuePromptShowForEmptyValue = true;
            this.PriceSalesTextEdit.Properties.ReadOnly = true;
            this.PriceSalesTextEdit.Size = new System.Drawing.Size(50, 24);
            this.PriceSalesTextEdit.StyleController = this.dataLayoutControl1;
            this.PriceSalesTextEdit.TabIndex = 13;
            // 
            // BarcodeEanTextEdit
            // 
            this.BarcodeEanTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "BarcodeEan", true));
            this.BarcodeEanTextEdit.Location = new System.Drawing.Point(94, 154);
            this.BarcodeEanTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.BarcodeEanTextEdit.Name = "BarcodeEanTextEdit";
            this.BarcodeEanTextEdit.Properties.ReadOnly = true;
            this.BarcodeEanTextEdit.Size = new System.Drawing.Size(414, 24);
            this.BarcodeEanTextEdit.StyleController = this.dataLayoutControl1;
            this.BarcodeEanTextEdit.TabIndex = 14;
            // 
            // GroupNameTextEdit
            // 
            this.GroupNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "GroupName", true));
            this.GroupNameTextEdit.Location = new System.Drawing.Point(68, 70);
            this.GroupNameTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.GroupNameTextEdit.Name = "GroupNameTextEdit";
            this.GroupNameTextEdit.Properties.ReadOnly = true;
            this.GroupNameTextEdit.Size = new System.Drawing.Size(440, 24);
            this.GroupNameTextEdit.StyleController = this.dataLayoutControl1;
            this.GroupNameTextEdit.TabIndex = 16;
            // 
            // ProductFormTextEdit
            // 
            this.ProductFormTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "ProductForm", true));
            this.ProductFormTextEdit.Location = new System.Drawing.Point(64, 98);
            this.ProductFormTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.ProductFormTextEdit.Name = "ProductFormTextEdit";
            this.ProductFormTextEdit.Properties.ReadOnly = true;
            this.ProductFormTextEdit.Size = new System.Drawing.Size(444, 24);
            this.ProductFormTextEdit.StyleController = this.dataLayoutControl1;
            this.ProductFormTextEdit.TabIndex = 17;
            // 
            // CountryTextEdit
            // 
            this.CountryTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "Country", true));
            this.CountryTextEdit.Location = new System.Drawing.Point(69, 126);
            this.CountryTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.CountryTextEdit.Name = "CountryTextEdit";
            this.CountryTextEdit.Properties.ReadOnly = true;
            this.CountryTextEdit.Size = new System.Drawing.Size(439, 24);
            this.CountryTextEdit.StyleController = this.dataLayoutControl1;
            this.CountryTextEdit.TabIndex = 18;
            // 
            // CategoryTextEdit
            // 
            this.CategoryTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "Category", true));
            this.CategoryTextEdit.Location = new System.Drawing.Point(91, 126);
            this.CategoryTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.CategoryTextEdit.Name = "CategoryTextEdit";
            this.CategoryTextEdit.Properties.ReadOnly = true;
            this.CategoryTextEdit.Size = new System.Drawing.Size(417, 24);
            this.CategoryTextEdit.StyleController = this.dataLayoutControl1;
            this.CategoryTextEdit.TabIndex = 19;
            // 
            // InternationalNameTextEdit
            // 
            this.InternationalNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "InternationalName", true));
            this.InternationalNameTextEdit.Location = new System.Drawing.Point(52, 42);
            this.InternationalNameTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.InternationalNameTextEdit.Name = "InternationalNameTextEdit";
            this.InternationalNameTextEdit.Properties.ReadOnly = true;
            this.InternationalNameTextEdit.Size = new System.Drawing.Size(456, 24);
            this.InternationalNameTextEdit.StyleController = this.dataLayoutControl1;
            this.InternationalNameTextEdit.TabIndex = 20;
            // 
            // BrandTextEdit
            // 
            this.BrandTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "Brand", true));
            this.BrandTextEdit.Location = new System.Drawing.Point(61, 98);
            this.BrandTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.BrandTextEdit.Name = "BrandTextEdit";
            this.BrandTextEdit.Properties.ReadOnly = true;
            this.BrandTextEdit.Size = new System.Drawing.Size(447, 24);
            this.BrandTextEdit.StyleController = this.dataLayoutControl1;
            this.BrandTextEdit.TabIndex = 21;
            // 
            // PharmachologicEffectTextEdit
            // 
            this.PharmachologicEffectTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "PharmachologicEffect", true));
            this.PharmachologicEffectTextEdit.Location = new System.Drawing.Point(223, 182);
            this.PharmachologicEffectTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.PharmachologicEffectTextEdit.Name = "PharmachologicEffectTextEdit";
            this.PharmachologicEffectTextEdit.Properties.ReadOnly = true;
            this.PharmachologicEffectTextEdit.Size = new System.Drawing.Size(285, 24);
            this.PharmachologicEffectTextEdit.StyleController = this.dataLayoutControl1;
            this.PharmachologicEffectTextEdit.TabIndex = 22;
            // 
            // ReceiptTypeTextEdit
            // 
            this.ReceiptTypeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "ReceiptType", true));
            this.ReceiptTypeTextEdit.Location = new System.Drawing.Point(108, 238);
            this.ReceiptTypeTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.ReceiptTypeTextEdit.Name = "ReceiptTypeTextEdit";
            this.ReceiptTypeTextEdit.Properties.ReadOnly = true;
            this.ReceiptTypeTextEdit.Size = new System.Drawing.Size(400, 24);
            this.ReceiptTypeTextEdit.StyleController = this.dataLayoutControl1;
            this.ReceiptTypeTextEdit.TabIndex = 23;
            // 
            // SavingTemperatureTextEdit
            // 
            this.SavingTemperatureTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "SavingTemperature", true));
            this.SavingTemperatureTextEdit.Location = new System.Drawing.Point(211, 154);
            this.SavingTemperatureTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.SavingTemperatureTextEdit.Name = "SavingTemperatureTextEdit";
            this.SavingTemperatureTextEdit.Properties.ReadOnly = true;
            this.SavingTemperatureTextEdit.Size = new System.Drawing.Size(297, 24);
            this.SavingTemperatureTextEdit.StyleController = this.dataLayoutControl1;
            this.SavingTemperatureTextEdit.TabIndex = 25;
            // 
            // UsingTypeTextEdit
            // 
            this.UsingTypeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "UsingType", true));
            this.UsingTypeTextEdit.Location = new System.Drawing.Point(155, 210);
            this.UsingTypeTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.UsingTypeTextEdit.Name = "UsingTypeTextEdit";
            this.UsingTypeTextEdit.Properties.ReadOnly = true;
            this.UsingTypeTextEdit.Size = new System.Drawing.Size(353, 24);
            this.UsingTypeTextEdit.StyleController = this.dataLayoutControl1;
            this.UsingTypeTextEdit.TabIndex = 26;
            // 
            // RestTextEdit
            // 
            this.RestTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "Rest", true));
            this.RestTextEdit.Location = new System.Drawing.Point(71, 309);
            this.RestTextEdit.Margin = new System.Windows.Forms.Padding(4);
            this.RestTextEdit.Name = "RestTextEdit";
            this.RestTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.RestTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.RestTextEdit.Properties.DisplayFormat.FormatString = "n0";
            this.RestTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.RestTextEdit.Properties.Mask.EditMask = "n0";
            this.RestTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.RestTextEdit.Properties.NullValuePromptShowForEmptyValue = true;
            this.RestTextEdit.Properties.ReadOnly = true;
            this.RestTextEdit.Size = new System.Drawing.Size(84, 24);
            this.RestTextEdit.StyleController = this.dataLayoutControl1;
            this.RestTextEdit.TabIndex = 9;
            // 
            // textEdit1
            // 
            this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "PieceUnitRest", true));
            this.textEdit1.Location = new System.Drawing.Point(171, 308);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.DisplayFormat.FormatString = "n0";
            this.textEdit1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEdit1.Properties.Mask.EditMask = "n0";
            this.textEdit1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.textEdit1.Properties.ReadOnly = true;
            this.textEdit1.Size = new System.Drawing.Size(88, 24);
            this.textEdit1.StyleController = this.dataLayoutControl1;
            this.textEdit1.TabIndex = 29;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.Root.Size = new System.Drawing.Size(523, 495);
            this.Root.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AllowDrawBackground = false;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem1,
            this.simpleSeparator1,
            this.ItemForExpirationDate,
            this.layoutControlItem3,
            this.emptySpaceItem3,
            this.layoutControlItem4,
            this.emptySpaceItem2,
            this.ItemForPriceSales,
            this.simpleSeparator2,
            this.tabbedControlGroup2,
            this.layoutControlItem5,
            this.ItemForRest,
            this.ItemForSeries,
            this.layoutControlItem6});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(521, 493);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.saveSimpleButton;
            this.layoutControlItem1.Location = new System.Drawing.Point(247, 464);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(137, 29);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.cancelSimpleButton;
            this.layoutControlItem2.Location = new System.Drawing.Point(384, 464);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(137, 29);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 464);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(247, 29);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 462);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(521, 2);
            // 
            // ItemForExpirationDate
            // 
            this.ItemForExpirationDate.Control = this.ExpirationDateDateEdit;
            this.ItemForExpirationDate.Location = new System.Drawing.Point(260, 305);
            this.ItemForExpirationDate.Name = "ItemForExpirationDate";
            this.ItemForExpirationDate.Padding = new DevExpress.XtraLayout.Utils.Padding(7, 3, 3, 3);
            this.ItemForExpirationDate.Size = new System.Drawing.Size(261, 30);
            this.ItemForExpirationDate.Text = "Expiration date";
            this.ItemForExpirationDate.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForExpirationDate.TextSize = new System.Drawing.Size(98, 18);
            this.ItemForExpirationDate.TextToControlDistance = 5;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem3.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem3.Control = this.spinEdit1;
            this.layoutControlItem3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.modelBindingSource, "UnitName", true));
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 365);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 79);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(54, 79);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(247, 79);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "Unit";
            this.layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(21, 16);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 444);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(521, 18);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem4.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem4.Control = this.spinEdit2;
            this.layoutControlItem4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.modelBindingSource, "PieceUnitName", true));
            this.layoutControlItem4.Location = new System.Drawing.Point(276, 365);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(245, 79);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(245, 79);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(245, 79);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = "Piece";
            this.layoutControlItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(69, 16);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(247, 365);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(29, 79);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForPriceSales
            // 
            this.ItemForPriceSales.Control = this.PriceSalesTextEdit;
            this.ItemForPriceSales.Location = new System.Drawing.Point(0, 275);
            this.ItemForPriceSales.Name = "ItemForPriceSales";
            this.ItemForPriceSales.Padding = new DevExpress.XtraLayout.Utils.Padding(7, 3, 3, 3);
            this.ItemForPriceSales.Size = new System.Drawing.Size(279, 30);
            this.ItemForPriceSales.Text = "Sale price";
            this.ItemForPriceSales.TextSize = new System.Drawing.Size(216, 18);
            // 
            // simpleSeparator2
            // 
            this.simpleSeparator2.AllowHotTrack = false;
            this.simpleSeparator2.Location = new System.Drawing.Point(0, 335);
            this.simpleSeparator2.Name = "simpleSeparator2";
            this.simpleSeparator2.Size = new System.Drawing.Size(521, 2);
            // 
            // tabbedControlGroup2
            // 
            this.tabbedControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup2.Name = "tabbedControlGroup2";
            this.tabbedControlGroup2.SelectedTabPage = this.layoutControlGroup2;
            this.tabbedControlGroup2.Size = new System.Drawing.Size(521, 275);
            this.tabbedControlGroup2.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup3});
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForProductName,
            this.ItemForFactoryName,
            this.ItemForBrand,
            this.ItemForCountry,
            this.ItemForBarcodeEan,
            this.ItemForProductBatchCode,
            this.ItemForProductBatchSapCode});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(497, 224);
            this.layoutControlGroup2.Text = "Product";
            // 
            // ItemForProductName
            // 
            this.ItemForProductName.Control = this.ProductNameTextEdit;
            this.ItemForProductName.Location = new System.Drawing.Point(0, 0);
            this.ItemForProductName.Name = "ItemForProductName";
            this.ItemForProductName.Size = new System.Drawing.Size(497, 28);
            this.ItemForProductName.Text = "Product";
            this.ItemForProductName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForProductName.TextSize = new System.Drawing.Size(100, 18);
            this.ItemForProductName.TextToControlDistance = 5;
            // 
            // ItemForFactoryName
            // 
            this.ItemForFactoryName.Control = this.FactoryNameTextEdit;
            this.ItemForFactoryName.Location = new System.Drawing.Point(0, 28);
            this.ItemForFactoryName.Name = "ItemForFactoryName";
            this.ItemForFactoryName.Size = new System.Drawing.Size(497, 28);
            this.ItemForFactoryName.Text = "Manufacturer";
            this.ItemForFactoryName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForFactoryName.TextSize = new System.Drawing.Size(105, 18);
            this.ItemForFactoryName.TextToControlDistance = 5;
            // 
            // ItemForBrand
            // 
            this.ItemForBrand.Control = this.BrandTextEdit;
            this.ItemForBrand.Location = new System.Drawing.Point(0, 56);
            this.ItemForBrand.Name = "ItemForBrand";
            this.ItemForBrand.Size = new System.Drawing.Size(497, 28);
            this.ItemForBrand.Text = "Brand";
            this.ItemForBrand.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForBrand.TextSize = new System.Drawing.Size(41, 18);
            this.ItemForBrand.TextToControlDistance = 5;
            // 
            // ItemForCountry
            // 
            this.ItemForCountry.Control = this.CountryTextEdit;
            this.ItemForCountry.Location = new System.Drawing.Point(0, 84);
            this.ItemForCountry.Name = "ItemForCountry";
            this.ItemForCountry.Size = new System.Drawing.Size(497, 28);
            this.ItemForCountry.Text = "Country";
            this.ItemForCountry.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForCountry.TextSize = new System.Drawing.Size(49, 18);
            this.ItemForCountry.TextToControlDistance = 5;
            // 
            // ItemForBarcodeEan
            // 
            this.ItemForBarcodeEan.Control = this.BarcodeEanTextEdit;
            this.ItemForBarcodeEan.Location = new System.Drawing.Point(0, 112);
            this.ItemForBarcodeEan.Name = "ItemForBarcodeEan";
            this.ItemForBarcodeEan.Size = new System.Drawing.Size(497, 28);
            this.ItemForBarcodeEan.Text = "Barcode";
            this.ItemForBarcodeEan.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForBarcodeEan.TextSize = new System.Drawing.Size(74, 18);
            this.ItemForBarcodeEan.TextToControlDistance = 5;
            // 
            // ItemForProductBatchCode
            // 
            this.ItemForProductBatchCode.Control = this.ProductBatchCodeTextEdit;
            this.ItemForProductBatchCode.Location = new System.Drawing.Point(0, 140);
            this.ItemForProductBatchCode.Name = "ItemForProductBatchCode";
            this.ItemForProductBatchCode.Size = new System.Drawing.Size(497, 28);
            this.ItemForProductBatchCode.Text = "Batch code";
            this.ItemForProductBatchCode.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForProductBatchCode.TextSize = new System.Drawing.Size(78, 18);
            this.ItemForProductBatchCode.TextToControlDistance = 5;
            // 
            // ItemForProductBatchSapCode
            // 
            this.ItemForProductBatchSapCode.Control = this.ProductBatchSapCodeTextEdit;
            this.ItemForProductBatchSapCode.Location = new System.Drawing.Point(0, 168);
            this.ItemForProductBatchSapCode.Name = "ItemForProductBatchSapCode";
            this.ItemForProductBatchSapCode.Size = new System.Drawing.Size(497, 56);
            this.ItemForProductBatchSapCode.Text = "SAP code";
            this.ItemForProductBatchSapCode.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForProductBatchSapCode.TextSize = new System.Drawing.Size(53, 18);
            this.ItemForProductBatchSapCode.TextToControlDistance = 5;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForInternationalName,
            this.ItemForGroupName,
            this.ItemForCategory,
            this.ItemForPharmachologicEffect,
            this.ItemForUsingType,
            this.ItemForSavingTemperature,
            this.ItemForReceiptType,
            this.ItemForProductForm});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(497, 224);
            this.layoutControlGroup3.Text = "Details";
            // 
            // ItemForInternationalName
            // 
            this.ItemForInternationalName.Control = this.InternationalNameTextEdit;
            this.ItemForInternationalName.Location = new System.Drawing.Point(0, 0);
            this.ItemForInternationalName.Name = "ItemForInternationalName";
            this.ItemForInternationalName.Size = new System.Drawing.Size(497, 28);
            this.ItemForInternationalName.Text = "INN";
            this.ItemForInternationalName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForInternationalName.TextSize = new System.Drawing.Size(32, 18);
            this.ItemForInternationalName.TextToControlDistance = 5;
            // 
            // ItemForGroupName
            // 
            this.ItemForGroupName.Control = this.GroupNameTextEdit;
            this.ItemForGroupName.Location = new System.Drawing.Point(0, 28);
            this.ItemForGroupName.Name = "ItemForGroupName";
            this.ItemForGroupName.Size = new System.Drawing.Size(497, 28);
            this.ItemForGroupName.Text = "Group";
            this.ItemForGroupName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForGroupName.TextSize = new System.Drawing.Size(48, 18);
            this.ItemForGroupName.TextToControlDistance = 5;
            // 
            // ItemForCategory
            // 
            this.ItemForCategory.Control = this.CategoryTextEdit;
            this.ItemForCategory.Location = new System.Drawing.Point(0, 84);
            this.ItemForCategory.Name = "ItemForCategory";
            this.ItemForCategory.Size = new System.Drawing.Size(497, 28);
            this.ItemForCategory.Text = "Category";
            this.ItemForCategory.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForCategory.TextSize = new System.Drawing.Size(71, 18);
            this.ItemForCategory.TextToControlDistance = 5;
            // 
            // ItemForPharmachologicEffect
            // 
            this.ItemForPharmachologicEffect.Control = this.PharmachologicEffectTextEdit;
            this.ItemForPharmachologicEffect.Location = new System.Drawing.Point(0, 140);
            this.ItemForPharmachologicEffect.Name = "ItemForPharmachologicEffect";
            this.ItemForPharmachologicEffect.Size = new System.Drawing.Size(497, 28);
            this.ItemForPharmachologicEffect.Text = "Pharmacological effect";
            this.ItemForPharmachologicEffect.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForPharmachologicEffect.TextSize = new System.Drawing.Size(203, 18);
            this.ItemForPharmachologicEffect.TextToControlDistance = 5;
            // 
            // ItemForUsingType
            // 
            this.ItemForUsingType.Control = this.UsingTypeTextEdit;
            this.ItemForUsingType.Location = new System.Drawing.Point(0, 168);
            this.ItemForUsingType.Name = "ItemForUsingType";
            this.ItemForUsingType.Size = new System.Drawing.Size(497, 28);
            this.ItemForUsingType.Text = "Route of use";
            this.ItemForUsingType.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForUsingType.TextSize = new System.Drawing.Size(135, 18);
            this.ItemForUsingType.TextToControlDistance = 5;
            // 
            // ItemForSavingTemperature
            // 
            this.ItemForSavingTemperature.Control = this.SavingTemperatureTextEdit;
            this.ItemForSavingTemperature.Location = new System.Drawing.Point(0, 112);
            this.ItemForSavingTemperature.Name = "ItemForSavingTemperature";
            this.ItemForSavingTemperature.Size = new System.Drawing.Size(497, 28);
            this.ItemForSavingTemperature.Text = "Storage temperature";
            this.ItemForSavingTemperature.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForSavingTemperature.TextSize = new System.Drawing.Size(191, 18);
            this.ItemForSavingTemperature.TextToControlDistance = 5;
            // 
            // ItemForReceiptType
            // 
            this.ItemForReceiptType.Control = this.ReceiptTypeTextEdit;
            this.ItemForReceiptType.Location = new System.Drawing.Point(0, 196);
            this.ItemForReceiptType.Name = "ItemForReceiptType";
            this.ItemForReceiptType.Size = new System.Drawing.Size(497, 28);
            this.ItemForReceiptType.Text = "Prescription type";
            this.ItemForReceiptType.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForReceiptType.TextSize = new System.Drawing.Size(88, 18);
            this.ItemForReceiptType.TextToControlDistance = 5;
            // 
            // ItemForProductForm
            // 
            this.ItemForProductForm.Control = this.ProductFormTextEdit;
            this.ItemForProductForm.Location = new System.Drawing.Point(0, 56);
            this.ItemForProductForm.Name = "ItemForProductForm";
            this.ItemForProductForm.Size = new System.Drawing.Size(497, 28);
            this.ItemForProductForm.Text = "Form";
            this.ItemForProductForm.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForProductForm.TextSize = new System.Drawing.Size(44, 18);
            this.ItemForProductForm.TextToControlDistance = 5;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.textEdit1;
            this.layoutControlItem5.Location = new System.Drawing.Point(157, 305);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(103, 30);
            this.layoutControlItem5.Text = "/";
            this.layoutControlItem5.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(6, 18);
            this.layoutControlItem5.TextToControlDistance = 5;
            // 
            // ItemForRest
            // 
            this.ItemForRest.Control = this.RestTextEdit;
            this.ItemForRest.Location = new System.Drawing.Point(0, 305);
            this.ItemForRest.Name = "ItemForRest";
            this.ItemForRest.Padding = new DevExpress.XtraLayout.Utils.Padding(7, 3, 3, 3);
            this.ItemForRest.Size = new System.Drawing.Size(157, 30);
            this.ItemForRest.Text = "Stock";
            this.ItemForRest.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForRest.TextSize = new System.Drawing.Size(58, 18);
            this.ItemForRest.TextToControlDistance = 5;
            // 
            // ItemForSeries
            // 
            this.ItemForSeries.Control = this.SeriesTextEdit;
            this.ItemForSeries.Location = new System.Drawing.Point(279, 275);
            this.ItemForSeries.Name = "ItemForSeries";
            this.ItemForSeries.Padding = new DevExpress.XtraLayout.Utils.Padding(7, 3, 3, 3);
            this.ItemForSeries.Size = new System.Drawing.Size(242, 30);
            this.ItemForSeries.Text = "Series";
            this.ItemForSeries.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForSeries.TextSize = new System.Drawing.Size(41, 18);
            this.ItemForSeries.TextToControlDistance = 5;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.lookUpEdit1;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 337);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(521, 28);
            this.layoutControlItem6.Text = "Electronic prescription";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(216, 18);
            // 
            // ChequeItemDetailView
            // 
            this.AcceptButton = this.saveSimpleButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelSimpleButton;
            this.ClientSize = new System.Drawing.Size(523, 495);
            this.Controls.Add(this.dataLayoutControl1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.modelBindingSource, "ProductName", true));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChequeItemDetailView";
            this.Text = "Item";
            this.Load += new System.EventHandler(this.ChequeItemDetailView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataLayoutControl1)).EndInit();
            this.dataLayoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductBatchCodeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductBatchSapCodeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactoryNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeriesTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpirationDateDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpirationDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PriceSalesTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarcodeEanTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductFormTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CountryTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InternationalNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrandTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PharmachologicEffectTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReceiptTypeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SavingTemperatureTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsingTypeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RestTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExpirationDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPriceSales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFactoryName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBarcodeEan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductBatchCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductBatchSapCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForInternationalName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPharmachologicEffect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUsingType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSavingTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForReceiptType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProductForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForRest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
        private DevExpress.XtraEditors.SimpleButton saveSimpleButton;
        private System.Windows.Forms.BindingSource viewModelBindingSource;
        private DevExpress.XtraDataLayout.DataLayoutControl dataLayoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private System.Windows.Forms.BindingSource modelBindingSource;
        private DevExpress.XtraEditors.TextEdit ProductBatchCodeTextEdit;
        private DevExpress.XtraEditors.TextEdit ProductBatchSapCodeTextEdit;
        private DevExpress.XtraEditors.TextEdit ProductNameTextEdit;
        private DevExpress.XtraEditors.TextEdit FactoryNameTextEdit;
        private DevExpress.XtraEditors.TextEdit SeriesTextEdit;
        private DevExpress.XtraEditors.DateEdit ExpirationDateDateEdit;
        private DevExpress.XtraEditors.TextEdit PriceSalesTextEdit;
        private DevExpress.XtraEditors.TextEdit BarcodeEanTextEdit;
        private DevExpress.XtraEditors.TextEdit GroupNameTextEdit;
        private DevExpress.XtraEditors.TextEdit ProductFormTextEdit;
        private DevExpress.XtraEditors.TextEdit CountryTextEdit;
        private DevExpress.XtraEditors.TextEdit CategoryTextEdit;
        private DevExpress.XtraEditors.TextEdit InternationalNameTextEdit;
        private DevExpress.XtraEditors.TextEdit BrandTextEdit;
        private DevExpress.XtraEditors.TextEdit PharmachologicEffectTextEdit;
        private DevExpress.XtraEditors.TextEdit ReceiptTypeTextEdit;
        private DevExpress.XtraEditors.TextEdit SavingTemperatureTextEdit;
        private DevExpress.XtraEditors.TextEdit UsingTypeTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem ItemForProductBatchCode;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPriceSales;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraLayout.LayoutControlItem ItemForProductBatchSapCode;
        private DevExpress.XtraLayout.LayoutControlItem ItemForRest;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSeries;
        private DevExpress.XtraLayout.LayoutControlItem ItemForExpirationDate;
        private DevExpress.XtraEditors.SpinEdit spinEdit2;
        private DevExpress.XtraEditors.SpinEdit spinEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator2;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem ItemForProductName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForFactoryName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForBrand;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCountry;
        private DevExpress.XtraLayout.LayoutControlItem ItemForBarcodeEan;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem ItemForInternationalName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGroupName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCategory;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPharmachologicEffect;
        private DevExpress.XtraLayout.LayoutControlItem ItemForUsingType;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSavingTemperature;
        private DevExpress.XtraLayout.LayoutControlItem ItemForReceiptType;
        private DevExpress.XtraLayout.LayoutControlItem ItemForProductForm;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.CalcEdit RestTextEdit;
        private DevExpress.XtraEditors.CalcEdit textEdit1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
    }
}
