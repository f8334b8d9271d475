namespace Pharmacy.POS.Win
{
    partial class CasherMainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CasherMainForm));
            this.repositoryItemSearchControl1 = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.restGridControl = new DevExpress.XtraGrid.GridControl();
            this.itemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.viewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.restGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colProductBatchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductBatchSapCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFactoryName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityActual = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRest = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeries = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpirationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceBuy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceSales = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBarcodeEan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductForm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInternationalName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBrand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPharmachologicEffect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiptType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSavingTemperature = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUsingType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPieceUnitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPieceUnitRest = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitRest = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceSalesDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsVatIncludedOnSales = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colConsignorSapCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocumentDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSignedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPiecePriceSales = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStorageLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuickProduct = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsBlocked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAdditionalBarcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShouldScanProductLabel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRetailSalePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colScore = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colScoreCalculateType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPlanQnt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.keyMapBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.addNewChequeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.importFromXlsxBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.importFromXlsxProductLabelBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.returnFromCustomerBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.newChequeByInsurancePolicyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.returnToSupplierOrderBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.storeMovementBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.currentCashSessionBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.licenseInformationFormBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.chequesBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.cheques2BarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.chequesInsurancePoliceBarButtonItemBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.productDetalizationBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.CashShiftReportBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.horizontalBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.verticalBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem7 = new DevExpress.XtraBars.BarSubItem();
            this.barcodeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem9 = new DevExpress.XtraBars.BarSubItem();
            this.clickPASSSettingsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.paymeGoSettingsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.uzumBankSettingsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.LicenseInfoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.skinDropDownButtonItem1 = new DevExpress.XtraBars.SkinDropDownButtonItem();
            this.userScoreBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.loginInfoBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.logoutBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barHeaderItem1 = new DevExpress.XtraBars.BarHeaderItem();
            this.userInfoBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.addToDocumentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.refreshBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ProductInfoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.addItemToChegueBarLinkContainerItem = new DevExpress.XtraBars.BarLinkContainerItem();
            this.addAllQuantityBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.addAllQuantity2BarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.addAllQuantityUnitOnlyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.addAllQuantityPieceOnlyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem8 = new DevExpress.XtraBars.BarSubItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.saveLayoutBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.resetRestGridViewBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.quickProduct2BarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.orderBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.analogBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.OpenCashBoxButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.productScoreBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem10 = new DevExpress.XtraBars.BarSubItem();
            this.shoAllRestBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.referentPriceProbllemBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.productMarkingBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.searchByFilialBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockingMenuItem1 = new DevExpress.XtraBars.BarDockingMenuItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.moneyOperationsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemZoomTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.repositoryItemZoomTrackBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.noDocumentsView1 = new DevExpress.XtraBars.Docking2010.Views.NoDocuments.NoDocumentsView(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.restDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.searchControl1 = new DevExpress.XtraEditors.SearchControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.NotificationShowMarqueeLabel = new global::Pharmacy.POS.Win.Common.MarqueeLabel();
            this.notificationTimerTimer = new System.Windows.Forms.Timer(this.components);
            this.notClosedDocumentMarqueeLabel = new global::Pharmacy.POS.Win.Common.MarqueeLabel();
            this.ofd4Sinx = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.restGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.restGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDocumentsView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.restDockPanel.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemSearchControl1
            // 
            this.repositoryItemSearchControl1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSearchControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 14F);
            this.repositoryItemSearchControl1.Appearance.Options.UseFont = true;
            this.repositoryItemSearchControl1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.repositoryItemSearchControl1.Client = this.restGridControl;
            this.repositoryItemSearchControl1.ImmediatePopup = false;
            this.repositoryItemSearchControl1.Name = "repositoryItemSearchControl1";
            this.repositoryItemSearchControl1.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.repositoryItemSearchControl1.ShowPopupShadow = false;
            // 
            // restGridControl
            // 
            this.restGridControl.DataSource = this.itemsBindingSource;
            this.restGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.restGridControl.Location = new System.Drawing.Point(5, 41);
            this.restGridControl.MainView = this.restGridView;
            this.restGridControl.MenuManager = this.barManager1;
            this.restGridControl.Name = "restGridControl";
            this.restGridControl.Size = new System.Drawing.Size(1241, 301);
            this.restGridControl.TabIndex = 2;
            this.restGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.restGridView});
            this.restGridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.restGridControl_KeyDown);
            // 
            // itemsBindingSource
            // 
            this.itemsBindingSource.DataMember = "Items";
            this.itemsBindingSource.DataSource = this.viewModelBindingSource;
            // 
            // viewModelBindingSource
            // 
            this.viewModelBindingSource.DataSource = typeof(Pharmacy.POS.Win.View.ProductBatchRest.MainFormViewModel);
            // 
            // restGridView
            // 
            this.restGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colProductBatchCode,
            this.colProductBatchSapCode,
            this.colProductName,
            this.colFactoryName,
            this.colQuantityActual,
            this.colRest,
            this.colSeries,
            this.colExpirationDate,
            this.colPriceBuy,
            this.colPriceSales,
            this.colBarcodeEan,
            this.colUnitName,
            this.colGroupName,
            this.colProductForm,
            this.colCountry,
            this.colCategory,
            this.colInternationalName,
            this.colBrand,
            this.colPharmachologicEffect,
            this.colReceiptType,
            this.colSupplierName,
            this.colSavingTemperature,
            this.colUsingType,
            this.colPieceUnitName,
            this.colPieceUnitRest,
            this.colUnitRest,
            this.colPriceSalesDiscount,
            this.colIsVatIncludedOnSales,
            this.colConsignorSapCode,
            this.colDocumentDate,
            this.colSignedDate,
            this.colPiecePriceSales,
            this.colStorageLocation,
            this.colQuickProduct,
            this.colIsBlocked,
            this.colAdditionalBarcode,
            this.colShouldScanProductLabel,
            this.colRetailSalePrice,
            this.colScore,
            this.colScoreCalculateType,
            this.colPlanQnt});
            this.restGridView.FixedLineWidth = 1;
            this.restGridView.GridControl = this.restGridControl;
            this.restGridView.Name = "restGridView";
            this.restGridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.restGridView.OptionsBehavior.Editable = false;
            this.restGridView.OptionsBehavior.ReadOnly = true;
            this.restGridView.OptionsSelection.MultiSelect = true;
            this.restGridView.OptionsView.ColumnAutoWidth = false;
            this.restGridView.OptionsView.ShowGroupPanel = false;
            this.restGridView.OptionsView.ShowIndicator = false;
            this.restGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.restGridView_RowCellStyle);
            this.restGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.restGridView_RowStyle);
            this.restGridView.DoubleClick += new System.EventHandler(this.restGridView_DoubleClick);
            // 
            // colProductBatchCode
            // 
            this.colProductBatchCode.FieldName = "ProductBatchCode";
            this.colProductBatchCode.Name = "colProductBatchCode";
            this.colProductBatchCode.OptionsColumn.AllowShowHide = false;
            this.colProductBatchCode.Visible = true;
            this.colProductBatchCode.VisibleIndex = 18;
            this.colProductBatchCode.Width = 83;
            // 
            // colProductBatchSapCode
            // 
            this.colProductBatchSapCode.FieldName = "ProductBatchSapCode";
            this.colProductBatchSapCode.Name = "colProductBatchSapCode";
            this.colProductBatchSapCode.OptionsColumn.AllowShowHide = false;
            this.colProductBatchSapCode.Visible = true;
            this.colProductBatchSapCode.VisibleIndex = 17;
            // 
            // colProductName
            // 
            this.colProductName.FieldName = "ProductName";
            this.colProductName.Name = "colProductName";
            this.colProductName.OptionsColumn.AllowShowHide = false;
            this.colProductName.Visible = true;
            this.colProductName.VisibleIndex = 0;
            this.colProductName.Width = 368;
            // 
            // colFactoryName
            // 
            this.colFactoryName.FieldName = "FactoryName";
            this.colFactoryName.Name = "colFactoryName";
            this.colFactoryName.OptionsColumn.AllowShowHide = false;
            this.colFactoryName.Visible = true;
            this.colFactoryName.VisibleIndex = 14;
            this.colFactoryName.Width = 157;
            // 
            // colQuantityActual
            // 
            this.colQuantityActual.FieldName = "QuantityActual";
            this.colQuantityActual.Name = "colQuantityActual";
            this.colQuantityActual.OptionsColumn.AllowShowHide = false;
            this.colQuantityActual.Visible = true;
            this.colQuantityActual.VisibleIndex = 19;
            this.colQuantityActual.Width = 109;
            // 
            // colRest
            // 
            this.colRest.FieldName = "Rest";
            this.colRest.Name = "colRest";
            this.colRest.OptionsColumn.AllowShowHide = false;
            this.colRest.Width = 99;
            // 
            // colSeries
            // 
            this.colSeries.FieldName = "Series";
            this.colSeries.Name = "colSeries";
            this.colSeries.OptionsColumn.AllowShowHide = false;
            this.colSeries.Visible = true;
            this.colSeries.VisibleIndex = 11;
            this.colSeries.Width = 108;
            // 
            // colExpirationDate
            // 
            this.colExpirationDate.FieldName = "ExpirationDate";
            this.colExpirationDate.Name = "colExpirationDate";
            this.colExpirationDate.OptionsColumn.AllowShowHide = false;
            this.colExpirationDate.Visible = true;
            this.colExpirationDate.VisibleIndex = 12;
            this.colExpirationDate.Width = 84;
            // 
            // colPriceBuy
            // 
            this.colPriceBuy.FieldName = "PriceBuy";
            this.colPriceBuy.Name = "colPriceBuy";
            this.colPriceBuy.OptionsColumn.AllowShowHide = false;
            this.colPriceBuy.Visible = true;
            this.colPriceBuy.VisibleIndex = 20;
            // 
            // colPriceSales
            // 
            this.colPriceSales.DisplayFormat.FormatString = "c2";
            this.colPriceSales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPriceSales.FieldName = "PriceSales";
            this.colPriceSales.Name = "colPriceSales";
            this.colPriceSales.OptionsColumn.AllowShowHide = false;
            this.colPriceSales.Visible = true;
            this.colPriceSales.VisibleIndex = 3;
            this.colPriceSales.Width = 108;
            // 
            // colBarcodeEan
            // 
            this.colBarcodeEan.FieldName = "BarcodeEan";
            this.colBarcodeEan.Name = "colBarcodeEan";
            this.colBarcodeEan.OptionsColumn.AllowShowHide = false;
            this.colBarcodeEan.Visible = true;
            this.colBarcodeEan.VisibleIndex = 21;
            this.colBarcodeEan.Width = 121;
            // 
            // colUnitName
            // 
            this.colUnitName.FieldName = "UnitName";
            this.colUnitName.Name = "colUnitName";
            this.colUnitName.OptionsColumn.AllowShowHide = false;
            this.colUnitName.Visible = true;
            this.colUnitName.VisibleIndex = 23;
            // 
            // colGroupName
            // 
            this.colGroupName.FieldName = "GroupName";
            this.colGroupName.Name = "colGroupName";
            this.colGroupName.OptionsColumn.AllowShowHide = false;
            this.colGroupName.Visible = true;
            this.colGroupName.VisibleIndex = 25;
            // 
            // colProductForm
            // 
            this.colProductForm.FieldName = "ProductForm";
            this.colProductForm.Name = "colProductForm";
            this.colProductForm.OptionsColumn.AllowShowHide = false;
            this.colProductForm.Visible = true;
            this.colProductForm.VisibleIndex = 26;
            // 
            // colCountry
            // 
            this.colCountry.FieldName = "Country";
            this.colCountry.Name = "colCountry";
            this.colCountry.OptionsColumn.AllowShowHide = false;
            this.colCountry.Visible = true;
            this.colCountry.VisibleIndex = 27;
            // 
            // colCategory
            // 
            this.colCategory.FieldName = "Category";
            this.colCategory.Name = "colCategory";
            this.colCategory.OptionsColumn.AllowShowHide = false;
            this.colCategory.Visible = true;
            this.colCategory.VisibleIndex = 28;
            // 
            // colInternationalName
            // 
            this.colInternationalName.FieldName = "InternationalName";
            this.colInternationalName.Name = "colInternationalName";
            this.colInternationalName.OptionsColumn.AllowShowHide = false;
            this.colInternationalName.Visible = true;
            this.colInternationalName.VisibleIndex = 29;
            // 
            // colBrand
            // 
            this.colBrand.FieldName = "Brand";
            this.colBrand.Name = "colBrand";
            this.colBrand.OptionsColumn.AllowShowHide = false;
            this.colBrand.Visible = true;
            this.colBrand.VisibleIndex = 30;
            // 
            // colPharmachologicEffect
            // 
            this.colPharmachologicEffect.FieldName = "PharmachologicEffect";
            this.colPharmachologicEffect.Name = "colPharmachologicEffect";
            this.colPharmachologicEffect.OptionsColumn.AllowShowHide = false;
            this.colPharmachologicEffect.Visible = true;
            this.colPharmachologicEffect.VisibleIndex = 31;
            // 
            // colReceiptType
            // 
            this.colReceiptType.FieldName = "ReceiptType";
            this.colReceiptType.Name = "colReceiptType";
            this.colReceiptType.OptionsColumn.AllowShowHide = false;
            this.colReceiptType.Visible = true;
            this.colReceiptType.VisibleIndex = 32;
            // 
            // colSupplierName
            // 
            this.colSupplierName.FieldName = "SupplierName";
            this.colSupplierName.Name = "colSupplierName";
            this.colSupplierName.OptionsColumn.AllowShowHide = false;
            this.colSupplierName.Visible = true;
            this.colSupplierName.VisibleIndex = 33;
            // 
            // colSavingTemperature
            // 
            this.colSavingTemperature.FieldName = "SavingTemperature";
            this.colSavingTemperature.Name = "colSavingTemperature";
            this.colSavingTemperature.OptionsColumn.AllowShowHide = false;
            this.colSavingTemperature.Visible = true;
            this.colSavingTemperature.VisibleIndex = 34;
            // 
            // colUsingType
            // 
            this.colUsingType.FieldName = "UsingType";
            this.colUsingType.Name = "colUsingType";
            this.colUsingType.OptionsColumn.AllowShowHide = false;
            this.colUsingType.Visible = true;
            this.colUsingType.VisibleIndex = 35;
            // 
            // colPieceUnitName
            // 
            this.colPieceUnitName.FieldName = "PieceUnitName";
            this.colPieceUnitName.Name = "colPieceUnitName";
            this.colPieceUnitName.OptionsColumn.AllowShowHide = false;
            this.colPieceUnitName.Visible = true;
            this.colPieceUnitName.VisibleIndex = 24;
            this.colPieceUnitName.Width = 88;
            // 
            // colPieceUnitRest
            // 
            this.colPieceUnitRest.DisplayFormat.FormatString = "f0";
            this.colPieceUnitRest.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPieceUnitRest.FieldName = "PieceUnitRest";
            this.colPieceUnitRest.Name = "colPieceUnitRest";
            this.colPieceUnitRest.OptionsColumn.AllowShowHide = false;
            this.colPieceUnitRest.Visible = true;
            this.colPieceUnitRest.VisibleIndex = 2;
            this.colPieceUnitRest.Width = 63;
            // 
            // colUnitRest
            // 
            this.colUnitRest.DisplayFormat.FormatString = "f0";
            this.colUnitRest.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colUnitRest.FieldName = "UnitRest";
            this.colUnitRest.Name = "colUnitRest";
            this.colUnitRest.OptionsColumn.AllowShowHide = false;
            this.colUnitRest.Visible = true;
            this.colUnitRest.VisibleIndex = 1;
            this.colUnitRest.Width = 68;
            // 
            // colPriceSalesDiscount
            // 
            this.colPriceSalesDiscount.DisplayFormat.FormatString = "c2";
            this.colPriceSalesDiscount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPriceSalesDiscount.FieldName = "PriceSalesDiscount";
            this.colPriceSalesDiscount.Name = "colPriceSalesDiscount";
            this.colPriceSalesDiscount.OptionsColumn.AllowShowHide = false;
            this.colPriceSalesDiscount.Visible = true;
            this.colPriceSalesDiscount.VisibleIndex = 6;
            this.colPriceSalesDiscount.Width = 93;
            // 
            // colIsVatIncludedOnSales
            // 
            this.colIsVatIncludedOnSales.FieldName = "IsVatIncludedOnSales";
            this.colIsVatIncludedOnSales.Name = "colIsVatIncludedOnSales";
            this.colIsVatIncludedOnSales.OptionsColumn.AllowShowHide = false;
            this.colIsVatIncludedOnSales.Visible = true;
            this.colIsVatIncludedOnSales.VisibleIndex = 13;
            this.colIsVatIncludedOnSales.Width = 43;
            // 
            // colConsignorSapCode
            // 
            this.colConsignorSapCode.FieldName = "ConsignorSapCode";
            this.colConsignorSapCode.Name = "colConsignorSapCode";
            this.colConsignorSapCode.OptionsColumn.AllowShowHide = false;
            this.colConsignorSapCode.Visible = true;
            this.colConsignorSapCode.VisibleIndex = 36;
            // 
            // colDocumentDate
            // 
            this.colDocumentDate.FieldName = "DocumentDate";
            this.colDocumentDate.Name = "colDocumentDate";
            this.colDocumentDate.OptionsColumn.AllowShowHide = false;
            this.colDocumentDate.Visible = true;
            this.colDocumentDate.VisibleIndex = 37;
            // 
            // colSignedDate
            // 
            this.colSignedDate.FieldName = "SignedDate";
            this.colSignedDate.Name = "colSignedDate";
            this.colSignedDate.OptionsColumn.AllowShowHide = false;
            this.colSignedDate.Visible = true;
            this.colSignedDate.VisibleIndex = 38;
            // 
            // colPiecePriceSales
            // 
            this.colPiecePriceSales.FieldName = "PiecePriceSales";
            this.colPiecePriceSales.Name = "colPiecePriceSales";
            this.colPiecePriceSales.OptionsColumn.AllowShowHide = false;
            this.colPiecePriceSales.Visible = true;
            this.colPiecePriceSales.VisibleIndex = 4;
            this.colPiecePriceSales.Width = 120;
            // 
            // colStorageLocation
            // 
            this.colStorageLocation.FieldName = "StorageLocation";
            this.colStorageLocation.Name = "colStorageLocation";
            this.colStorageLocation.OptionsColumn.AllowShowHide = false;
            this.colStorageLocation.Visible = true;
            this.colStorageLocation.VisibleIndex = 7;
            this.colStorageLocation.Width = 125;
            // 
            // colQuickProduct
            // 
            this.colQuickProduct.FieldName = "QuickProduct";
            this.colQuickProduct.Name = "colQuickProduct";
            this.colQuickProduct.OptionsColumn.AllowShowHide = false;
            this.colQuickProduct.Visible = true;
            this.colQuickProduct.VisibleIndex = 39;
            // 
            // colIsBlocked
            // 
            this.colIsBlocked.FieldName = "IsBlocked";
            this.colIsBlocked.Name = "colIsBlocked";
            this.colIsBlocked.OptionsColumn.AllowShowHide = false;
            this.colIsBlocked.Visible = true;
            this.colIsBlocked.VisibleIndex = 15;
            // 
            // colAdditionalBarcode
            // 
            this.colAdditionalBarcode.FieldName = "AdditionalBarcode";
            this.colAdditionalBarcode.Name = "colAdditionalBarcode";
            this.colAdditionalBarcode.OptionsColumn.AllowShowHide = false;
            this.colAdditionalBarcode.Visible = true;
            this.colAdditionalBarcode.VisibleIndex = 22;
            this.colAdditionalBarcode.Width = 172;
            // 
            // colShouldScanProductLabel
            // 
            this.colShouldScanProductLabel.FieldName = "ShouldScanProductLabel";
            this.colShouldScanProductLabel.Name = "colShouldScanProductLabel";
            this.colShouldScanProductLabel.OptionsColumn.AllowShowHide = false;
            this.colShouldScanProductLabel.Visible = true;
            this.colShouldScanProductLabel.VisibleIndex = 16;
            this.colShouldScanProductLabel.Width = 49;
            // 
            // colRetailSalePrice
            // 
            this.colRetailSalePrice.DisplayFormat.FormatString = "c2";
            this.colRetailSalePrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colRetailSalePrice.FieldName = "RetailSalePrice";
            this.colRetailSalePrice.Name = "colRetailSalePrice";
            this.colRetailSalePrice.OptionsColumn.AllowShowHide = false;
            this.colRetailSalePrice.Visible = true;
            this.colRetailSalePrice.VisibleIndex = 5;
            this.colRetailSalePrice.Width = 141;
            // 
            // colScore
            // 
            this.colScore.DisplayFormat.FormatString = "f3";
            this.colScore.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colScore.FieldName = "Score";
            this.colScore.Name = "colScore";
            this.colScore.OptionsColumn.AllowShowHide = false;
            this.colScore.Visible = true;
            this.colScore.VisibleIndex = 8;
            this.colScore.Width = 84;
            // 
            // colScoreCalculateType
            // 
            this.colScoreCalculateType.FieldName = "ScoreCalculateType";
            this.colScoreCalculateType.Name = "colScoreCalculateType";
            this.colScoreCalculateType.OptionsColumn.AllowShowHide = false;
            this.colScoreCalculateType.Visible = true;
            this.colScoreCalculateType.VisibleIndex = 10;
            this.colScoreCalculateType.Width = 137;
            // 
            // colPlanQnt
            // 
            this.colPlanQnt.FieldName = "PlanQnt";
            this.colPlanQnt.Name = "colPlanQnt";
            this.colPlanQnt.OptionsColumn.AllowShowHide = false;
            this.colPlanQnt.Visible = true;
            this.colPlanQnt.VisibleIndex = 9;
            this.colPlanQnt.Width = 79;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3,
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl2);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.addNewChequeBarButtonItem,
            this.barButtonItem2,
            this.barDockingMenuItem1,
            this.barButtonItem1,
            this.barButtonItem4,
            this.barSubItem2,
            this.moneyOperationsBarButtonItem,
            this.barSubItem3,
            this.barButtonItem5,
            this.barButtonItem6,
            this.barSubItem4,
            this.userInfoBarStaticItem,
            this.barStaticItem2,
            this.currentCashSessionBarButtonItem,
            this.barHeaderItem1,
            this.barButtonItem7,
            this.refreshBarButtonItem,
            this.skinDropDownButtonItem1,
            this.returnFromCustomerBarButtonItem,
            this.chequesBarButtonItem,
            this.barSubItem5,
            this.barSubItem6,
            this.horizontalBarButtonItem,
            this.verticalBarButtonItem,
            this.logoutBarButtonItem,
            this.barEditItem1,
            this.barSubItem7,
            this.barButtonItem3,
            this.barcodeBarButtonItem,
            this.returnToSupplierOrderBarButtonItem,
            this.keyMapBarButtonItem,
            this.productDetalizationBarButtonItem,
            this.loginInfoBarStaticItem,
            this.importFromXlsxBarButtonItem,
            this.ProductInfoBarButtonItem,
            this.saveLayoutBarButtonItem,
            this.barSubItem8,
            this.resetRestGridViewBarButtonItem,
            this.storeMovementBarButtonItem,
            this.addItemToChegueBarLinkContainerItem,
            this.addAllQuantityBarButtonItem,
            this.addToDocumentBarButtonItem,
            this.addAllQuantity2BarButtonItem,
            this.addAllQuantityUnitOnlyBarButtonItem,
            this.addAllQuantityPieceOnlyBarButtonItem,
            this.quickProduct2BarButtonItem,
            this.orderBarButtonItem,
            this.userScoreBarButtonItem,
            this.newChequeByInsurancePolicyBarButtonItem,
            this.chequesInsurancePoliceBarButtonItemBarButtonItem,
            this.analogBarButtonItem,
            this.CashShiftReportBarButtonItem,
            this.OpenCashBoxButtonItem,
            this.licenseInformationFormBarButtonItem,
            this.LicenseInfoBarButtonItem,
            this.productScoreBarButtonItem,
            this.barSubItem9,
            this.clickPASSSettingsBarButtonItem,
            this.paymeGoSettingsBarButtonItem,
            this.uzumBankSettingsBarButtonItem,
            this.importFromXlsxProductLabelBarButtonItem,
            this.cheques2BarButtonItem,
            this.barSubItem10,
            this.shoAllRestBarButtonItem,
            this.referentPriceProbllemBarButtonItem,
            this.barButtonItem8,
            this.productMarkingBarButtonItem,
            this.barButtonItem9,
            this.barButtonItem10,
            this.searchByFilialBarButtonItem});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 80;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemZoomTrackBar1,
            this.repositoryItemZoomTrackBar2,
            this.repositoryItemButtonEdit1});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar2.FloatLocation = new System.Drawing.Point(399, 177);
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.keyMapBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.LicenseInfoBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.skinDropDownButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.userScoreBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.loginInfoBarStaticItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.logoutBarButtonItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.StandaloneBarDockControl = this.standaloneBarDockControl2;
            this.bar2.Text = "Main menu";
            // 
            // keyMapBarButtonItem
            // 
            this.keyMapBarButtonItem.Caption = "KeyMap";
            this.keyMapBarButtonItem.Id = 36;
            this.keyMapBarButtonItem.Name = "keyMapBarButtonItem";
            this.keyMapBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.keyMapBarButtonItem_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Fayl";
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addNewChequeBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.importFromXlsxBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.importFromXlsxProductLabelBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.returnFromCustomerBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.newChequeByInsurancePolicyBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem9),
            new DevExpress.XtraBars.LinkPersistInfo(this.returnToSupplierOrderBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.storeMovementBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.currentCashSessionBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.licenseInformationFormBarButtonItem)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // addNewChequeBarButtonItem
            // 
            this.addNewChequeBarButtonItem.Caption = "Новый чек";
            this.addNewChequeBarButtonItem.Id = 1;
            this.addNewChequeBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addNewChequeBarButtonItem.ImageOptions.Image")));
            this.addNewChequeBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("addNewChequeBarButtonItem.ImageOptions.LargeImage")));
            this.addNewChequeBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F4);
            this.addNewChequeBarButtonItem.Name = "addNewChequeBarButtonItem";
            this.addNewChequeBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addNewChequeBarButtonItem_ItemClick);
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "Новый чек по коду уч. маркировке";
            this.barButtonItem8.Id = 75;
            this.barButtonItem8.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F7);
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);
            // 
            // importFromXlsxBarButtonItem
            // 
            this.importFromXlsxBarButtonItem.Caption = "Загрузить документ Excel";
            this.importFromXlsxBarButtonItem.Id = 39;
            this.importFromXlsxBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("importFromXlsxBarButtonItem.ImageOptions.Image")));
            this.importFromXlsxBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("importFromXlsxBarButtonItem.ImageOptions.LargeImage")));
            this.importFromXlsxBarButtonItem.Name = "importFromXlsxBarButtonItem";
            this.importFromXlsxBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.importFromXlsxBarButtonItem_ItemClick);
            // 
            // importFromXlsxProductLabelBarButtonItem
            // 
            this.importFromXlsxProductLabelBarButtonItem.Caption = "Загрузить документ Excel\'ярлык товара";
            this.importFromXlsxProductLabelBarButtonItem.Id = 70;
            this.importFromXlsxProductLabelBarButtonItem.Name = "importFromXlsxProductLabelBarButtonItem";
            this.importFromXlsxProductLabelBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.importFromXlsxProductLabelBarButtonItem_ItemClick);
            // 
            // returnFromCustomerBarButtonItem
            // 
            this.returnFromCustomerBarButtonItem.Caption = "Возврат от покупателя";
            this.returnFromCustomerBarButtonItem.Id = 23;
            this.returnFromCustomerBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("returnFromCustomerBarButtonItem.ImageOptions.Image")));
            this.returnFromCustomerBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("returnFromCustomerBarButtonItem.ImageOptions.LargeImage")));
            this.returnFromCustomerBarButtonItem.Name = "returnFromCustomerBarButtonItem";
            this.returnFromCustomerBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.returnFromCustomerBarButtonItem_ItemClick);
            // 
            // newChequeByInsurancePolicyBarButtonItem
            // 
            this.newChequeByInsurancePolicyBarButtonItem.Caption = "Новый чек по страховому полису";
            this.newChequeByInsurancePolicyBarButtonItem.Id = 57;
            this.newChequeByInsurancePolicyBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("newChequeByInsurancePolicyBarButtonItem.ImageOptions.Image")));
            this.newChequeByInsurancePolicyBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("newChequeByInsurancePolicyBarButtonItem.ImageOptions.LargeImage")));
            this.newChequeByInsurancePolicyBarButtonItem.Name = "newChequeByInsurancePolicyBarButtonItem";
            this.newChequeByInsurancePolicyBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newChequeByInsurancePolicyBarButtonItem_ItemClick);
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "Новый чек по дефектурному акту";
            this.barButtonItem9.Id = 77;
            this.barButtonItem9.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F8);
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem9_ItemClick);
            // 
            // returnToSupplierOrderBarButtonItem
            // 
            this.returnToSupplierOrderBarButtonItem.Caption = "Обмен поставщику";
            this.returnToSupplierOrderBarButtonItem.Id = 35;
            this.returnToSupplierOrderBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("returnToSupplierOrderBarButtonItem.ImageOptions.Image")));
            this.returnToSupplierOrderBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("returnToSupplierOrderBarButtonItem.ImageOptions.LargeImage")));
            this.returnToSupplierOrderBarButtonItem.Name = "returnToSupplierOrderBarButtonItem";
            this.returnToSupplierOrderBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.returnToSupplierOrderBarButtonItem_ItemClick);
            // 
            // storeMovementBarButtonItem
            // 
            this.storeMovementBarButtonItem.Caption = "Складские перемещения";
            this.storeMovementBarButtonItem.Id = 45;
            this.storeMovementBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("storeMovementBarButtonItem.ImageOptions.Image")));
            this.storeMovementBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("storeMovementBarButtonItem.ImageOptions.LargeImage")));
            this.storeMovementBarButtonItem.Name = "storeMovementBarButtonItem";
            this.storeMovementBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.storeMovementBarButtonItem_ItemClick);
            // 
            // currentCashSessionBarButtonItem
            // 
            this.currentCashSessionBarButtonItem.Caption = "Текущая смена - информация";
            this.currentCashSessionBarButtonItem.Id = 15;
            this.currentCashSessionBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("currentCashSessionBarButtonItem.ImageOptions.Image")));
            this.currentCashSessionBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("currentCashSessionBarButtonItem.ImageOptions.LargeImage")));
            this.currentCashSessionBarButtonItem.Name = "currentCashSessionBarButtonItem";
            this.currentCashSessionBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.currentCashSessionBarButtonItem_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Выход";
            this.barButtonItem2.Id = 2;
            this.barButtonItem2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.Image")));
            this.barButtonItem2.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.LargeImage")));
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // licenseInformationFormBarButtonItem
            // 
            this.licenseInformationFormBarButtonItem.Caption = "Информация о лицензии";
            this.licenseInformationFormBarButtonItem.Id = 62;
            this.licenseInformationFormBarButtonItem.Name = "licenseInformationFormBarButtonItem";
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Чеки";
            this.barSubItem4.Id = 12;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chequesBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.cheques2BarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.chequesInsurancePoliceBarButtonItemBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.productDetalizationBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.CashShiftReportBarButtonItem)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // chequesBarButtonItem
            // 
            this.chequesBarButtonItem.Caption = "Чеки";
            this.chequesBarButtonItem.Id = 24;
            this.chequesBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chequesBarButtonItem.ImageOptions.Image")));
            this.chequesBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chequesBarButtonItem.ImageOptions.LargeImage")));
            this.chequesBarButtonItem.Name = "chequesBarButtonItem";
            this.chequesBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chequesBarButtonItem_ItemClick);
            // 
            // cheques2BarButtonItem
            // 
            this.cheques2BarButtonItem.Caption = "Чеки(подробно)";
            this.cheques2BarButtonItem.Id = 71;
            this.cheques2BarButtonItem.Name = "cheques2BarButtonItem";
            this.cheques2BarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cheques2BarButtonItem_ItemClick);
            // 
            // chequesInsurancePoliceBarButtonItemBarButtonItem
            // 
            this.chequesInsurancePoliceBarButtonItemBarButtonItem.Caption = "Поиск по страховому полису";
            this.chequesInsurancePoliceBarButtonItemBarButtonItem.Id = 58;
            this.chequesInsurancePoliceBarButtonItemBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chequesInsurancePoliceBarButtonItemBarButtonItem.ImageOptions.Image")));
            this.chequesInsurancePoliceBarButtonItemBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chequesInsurancePoliceBarButtonItemBarButtonItem.ImageOptions.LargeImage")));
            this.chequesInsurancePoliceBarButtonItemBarButtonItem.Name = "chequesInsurancePoliceBarButtonItemBarButtonItem";
            this.chequesInsurancePoliceBarButtonItemBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chequesInsurancePoliceBarButtonItemBarButtonItem_ItemClick);
            // 
            // productDetalizationBarButtonItem
            // 
            this.productDetalizationBarButtonItem.Caption = "Детализация по товарам";
            this.productDetalizationBarButtonItem.Id = 37;
            this.productDetalizationBarButtonItem.ImageOptions.ImageUri.Uri = "MinusCircled";
            this.productDetalizationBarButtonItem.Name = "productDetalizationBarButtonItem";
            this.productDetalizationBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.productDetalizationBarButtonItem_ItemClick);
            // 
            // CashShiftReportBarButtonItem
            // 
            this.CashShiftReportBarButtonItem.Caption = "Итог за смену";
            this.CashShiftReportBarButtonItem.Id = 60;
            this.CashShiftReportBarButtonItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("CashShiftReportBarButtonItem.ImageOptions.SvgImage")));
            this.CashShiftReportBarButtonItem.Name = "CashShiftReportBarButtonItem";
            this.CashShiftReportBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CashShiftReportBarButtonItem_ItemClick);
            // 
            // barSubItem5
            // 
            this.barSubItem5.Caption = "Навигация";
            this.barSubItem5.Id = 25;
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem9),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10)});
            this.barSubItem5.Name = "barSubItem5";
            // 
            // barSubItem6
            // 
            this.barSubItem6.Caption = "Окна";
            this.barSubItem6.Id = 26;
            this.barSubItem6.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barSubItem6.ImageOptions.Image")));
            this.barSubItem6.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barSubItem6.ImageOptions.LargeImage")));
            this.barSubItem6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.horizontalBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.verticalBarButtonItem)});
            this.barSubItem6.Name = "barSubItem6";
            // 
            // horizontalBarButtonItem
            // 
            this.horizontalBarButtonItem.Caption = "Горизонтально";
            this.horizontalBarButtonItem.Id = 27;
            this.horizontalBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("horizontalBarButtonItem.ImageOptions.Image")));
            this.horizontalBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("horizontalBarButtonItem.ImageOptions.LargeImage")));
            this.horizontalBarButtonItem.Name = "horizontalBarButtonItem";
            this.horizontalBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.horizontalBarButtonItem_ItemClick);
            // 
            // verticalBarButtonItem
            // 
            this.verticalBarButtonItem.Caption = "Вертикально";
            this.verticalBarButtonItem.Id = 28;
            this.verticalBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("verticalBarButtonItem.ImageOptions.Image")));
            this.verticalBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("verticalBarButtonItem.ImageOptions.LargeImage")));
            this.verticalBarButtonItem.Name = "verticalBarButtonItem";
            this.verticalBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.verticalBarButtonItem_ItemClick);
            // 
            // barSubItem7
            // 
            this.barSubItem7.Caption = "С復ｂˇζˆȯａφοз〚…☆";
            this.barSubItem7.Id = 31;
            this.barSubItem7.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barSubItem7.ImageOptions.Image")));
            this.barSubItem7.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barSubItem7.ImageOptions.LargeImage")));
            this.barSubItem7.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barcodeBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3)});
            this.barSubItem7.Name = "barSubItem7";
            // 
            // barcodeBarButtonItem
            // 
            this.barcodeBarButtonItem.Caption = "Режим штрих-кода";
            this.barcodeBarButtonItem.Id = 33;
            this.barcodeBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barcodeBarButtonItem.ImageOptions.Image")));
            this.barcodeBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barcodeBarButtonItem.ImageOptions.LargeImage")));
            this.barcodeBarButtonItem.Name = "barcodeBarButtonItem";
            this.barcodeBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barcodeBarButtonItem_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Сбросить настройки";
            this.barButtonItem3.Id = 32;
            this.barButtonItem3.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.Image")));
            this.barButtonItem3.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.LargeImage")));
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetBarButtonItem_ItemClick);
            // 
            // barSubItem9
            // 
            this.barSubItem9.Caption = "Настройка ПБ";
            this.barSubItem9.Id = 66;
            this.barSubItem9.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.clickPASSSettingsBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.paymeGoSettingsBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.uzumBankSettingsBarButtonItem)});
            this.barSubItem9.Name = "barSubItem9";
            // 
            // clickPASSSettingsBarButtonItem
            // 
            this.clickPASSSettingsBarButtonItem.Caption = "Click";
            this.clickPASSSettingsBarButtonItem.Id = 67;
            this.clickPASSSettingsBarButtonItem.Name = "clickPASSSettingsBarButtonItem";
            this.clickPASSSettingsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clickPASSSettingsBarButtonItem_ItemClick);
            // 
            // paymeGoSettingsBarButtonItem
            // 
            this.paymeGoSettingsBarButtonItem.Caption = "PaymeGo";
            this.paymeGoSettingsBarButtonItem.Id = 68;
            this.paymeGoSettingsBarButtonItem.Name = "paymeGoSettingsBarButtonItem";
            this.paymeGoSettingsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.paymeGoSettingsBarButtonItem_ItemClick);
            // 
            // uzumBankSettingsBarButtonItem
            // 
            this.uzumBankSettingsBarButtonItem.Caption = "Uzum Bank";
            this.uzumBankSettingsBarButtonItem.Id = 69;
            this.uzumBankSettingsBarButtonItem.Name = "uzumBankSettingsBarButtonItem";
            this.uzumBankSettingsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.uzumBankSettingsBarButtonItem_ItemClick);
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "Меню истории";
            this.barButtonItem10.Id = 78;
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem10_ItemClick);
            // 
            // LicenseInfoBarButtonItem
            // 
            this.LicenseInfoBarButtonItem.Caption = "Информация о лицензии";
            this.LicenseInfoBarButtonItem.Id = 64;
            this.LicenseInfoBarButtonItem.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
            this.LicenseInfoBarButtonItem.ItemAppearance.Normal.Options.UseBackColor = true;
            this.LicenseInfoBarButtonItem.Name = "LicenseInfoBarButtonItem";
            this.LicenseInfoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LicenseInfoBarButtonItem_ItemClick);
            // 
            // skinDropDownButtonItem1
            // 
            this.skinDropDownButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.skinDropDownButtonItem1.Id = 22;
            this.skinDropDownButtonItem1.Name = "skinDropDownButtonItem1";
            // 
            // userScoreBarButtonItem
            // 
            this.userScoreBarButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.userScoreBarButtonItem.Id = 56;
            this.userScoreBarButtonItem.ItemAppearance.Normal.BackColor = System.Drawing.Color.Yellow;
            this.userScoreBarButtonItem.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Black;
            this.userScoreBarButtonItem.ItemAppearance.Normal.Options.UseBackColor = true;
            this.userScoreBarButtonItem.ItemAppearance.Normal.Options.UseForeColor = true;
            this.userScoreBarButtonItem.Name = "userScoreBarButtonItem";
            this.userScoreBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.userScoreBarButtonItem.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.userScoreBarButtonItem_ItemPress);
            // 
            // loginInfoBarStaticItem
            // 
            this.loginInfoBarStaticItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.loginInfoBarStaticItem.Caption = "test";
            this.loginInfoBarStaticItem.Id = 38;
            this.loginInfoBarStaticItem.ItemAppearance.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.loginInfoBarStaticItem.ItemAppearance.Normal.Options.UseBackColor = true;
            this.loginInfoBarStaticItem.Name = "loginInfoBarStaticItem";
            // 
            // logoutBarButtonItem
            // 
            this.logoutBarButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.logoutBarButtonItem.Caption = "Выход";
            this.logoutBarButtonItem.Id = 29;
            this.logoutBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("logoutBarButtonItem.ImageOptions.Image")));
            this.logoutBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("logoutBarButtonItem.ImageOptions.LargeImage")));
            this.logoutBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Pause);
            this.logoutBarButtonItem.Name = "logoutBarButtonItem";
            this.logoutBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.logoutBarButtonItem_ItemClick);
            // 
            // standaloneBarDockControl2
            // 
            this.standaloneBarDockControl2.CausesValidation = false;
            this.standaloneBarDockControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.standaloneBarDockControl2.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl2.Manager = this.barManager1;
            this.standaloneBarDockControl2.Name = "standaloneBarDockControl2";
            this.standaloneBarDockControl2.Size = new System.Drawing.Size(1259, 24);
            this.standaloneBarDockControl2.Text = "standaloneBarDockControl2";
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barHeaderItem1, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.userInfoBarStaticItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem2, true)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            this.bar3.Visible = false;
            // 
            // barHeaderItem1
            // 
            this.barHeaderItem1.Caption = "Пользователь: ";
            this.barHeaderItem1.Id = 17;
            this.barHeaderItem1.Name = "barHeaderItem1";
            // 
            // userInfoBarStaticItem
            // 
            this.userInfoBarStaticItem.Caption = "Пользователь: ";
            this.userInfoBarStaticItem.Id = 13;
            this.userInfoBarStaticItem.Name = "userInfoBarStaticItem";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticItem2.Caption = "Время текущей смены";
            this.barStaticItem2.Id = 14;
            this.barStaticItem2.Name = "barStaticItem2";
            // 
            // bar1
            // 
            this.bar1.BarName = "Toolbar";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(2335, 493);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addToDocumentBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ProductInfoBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.addItemToChegueBarLinkContainerItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.quickProduct2BarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.orderBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.analogBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.OpenCashBoxButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.productScoreBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem10, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.productMarkingBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchByFilialBarButtonItem)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar1.Text = "Toolbar";
            // 
            // addToDocumentBarButtonItem
            // 
            this.addToDocumentBarButtonItem.Caption = "Добавить в документ";
            this.addToDocumentBarButtonItem.Id = 49;
            this.addToDocumentBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addToDocumentBarButtonItem.ImageOptions.Image")));
            this.addToDocumentBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("addToDocumentBarButtonItem.ImageOptions.LargeImage")));
            this.addToDocumentBarButtonItem.Name = "addToDocumentBarButtonItem";
            this.addToDocumentBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addToDocumentBarButtonItem_ItemClick);
            // 
            // refreshBarButtonItem
            // 
            this.refreshBarButtonItem.Caption = "Обновить";
            this.refreshBarButtonItem.Id = 19;
            this.refreshBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("refreshBarButtonItem.ImageOptions.Image")));
            this.refreshBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("refreshBarButtonItem.ImageOptions.LargeImage")));
            this.refreshBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.refreshBarButtonItem.Name = "refreshBarButtonItem";
            this.refreshBarButtonItem.ShortcutKeyDisplayString = "";
            this.refreshBarButtonItem.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.True;
            this.refreshBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.refreshBarButtonItem_ItemClick);
            // 
            // ProductInfoBarButtonItem
            // 
            this.ProductInfoBarButtonItem.Caption = "Информация по товару";
            this.ProductInfoBarButtonItem.Id = 40;
            this.ProductInfoBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ProductInfoBarButtonItem.ImageOptions.Image")));
            this.ProductInfoBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ProductInfoBarButtonItem.ImageOptions.LargeImage")));
            this.ProductInfoBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control);
            this.ProductInfoBarButtonItem.Name = "ProductInfoBarButtonItem";
            this.ProductInfoBarButtonItem.ShortcutKeyDisplayString = "";
            this.ProductInfoBarButtonItem.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.True;
            this.ProductInfoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ProductInfoBarButtonItem_ItemClick);
            // 
            // addItemToChegueBarLinkContainerItem
            // 
            this.addItemToChegueBarLinkContainerItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.addItemToChegueBarLinkContainerItem.Caption = "Быстрый режим";
            this.addItemToChegueBarLinkContainerItem.Id = 47;
            this.addItemToChegueBarLinkContainerItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addItemToChegueBarLinkContainerItem.ImageOptions.Image")));
            this.addItemToChegueBarLinkContainerItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("addItemToChegueBarLinkContainerItem.ImageOptions.LargeImage")));
            this.addItemToChegueBarLinkContainerItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addAllQuantityBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addAllQuantity2BarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addAllQuantityUnitOnlyBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addAllQuantityPieceOnlyBarButtonItem)});
            this.addItemToChegueBarLinkContainerItem.Name = "addItemToChegueBarLinkContainerItem";
            // 
            // addAllQuantityBarButtonItem
            // 
            this.addAllQuantityBarButtonItem.Caption = "в режиме \"полностью\"";
            this.addAllQuantityBarButtonItem.Id = 48;
            this.addAllQuantityBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addAllQuantityBarButtonItem.ImageOptions.Image")));
            this.addAllQuantityBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("addAllQuantityBarButtonItem.ImageOptions.LargeImage")));
            this.addAllQuantityBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Enter);
            this.addAllQuantityBarButtonItem.Name = "addAllQuantityBarButtonItem";
            this.addAllQuantityBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addAllQuantityBarButtonItem_ItemClick);
            // 
            // addAllQuantity2BarButtonItem
            // 
            this.addAllQuantity2BarButtonItem.Caption = "в режиме \"упаковка + штуки\"";
            this.addAllQuantity2BarButtonItem.Id = 51;
            this.addAllQuantity2BarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addAllQuantity2BarButtonItem.ImageOptions.Image")));
            this.addAllQuantity2BarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("addAllQuantity2BarButtonItem.ImageOptions.LargeImage")));
            this.addAllQuantity2BarButtonItem.Name = "addAllQuantity2BarButtonItem";
            this.addAllQuantity2BarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addAllQuantity2BarButtonItem_ItemClick);
            // 
            // addAllQuantityUnitOnlyBarButtonItem
            // 
            this.addAllQuantityUnitOnlyBarButtonItem.Caption = "в режиме \"упоковка\"";
            this.addAllQuantityUnitOnlyBarButtonItem.Id = 52;
            this.addAllQuantityUnitOnlyBarButtonItem.Name = "addAllQuantityUnitOnlyBarButtonItem";
            this.addAllQuantityUnitOnlyBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addAllQuantityUnitOnlyBarButtonItem_ItemClick);
            // 
            // addAllQuantityPieceOnlyBarButtonItem
            // 
            this.addAllQuantityPieceOnlyBarButtonItem.Caption = "в режиме \"штуки\"";
            this.addAllQuantityPieceOnlyBarButtonItem.Id = 53;
            this.addAllQuantityPieceOnlyBarButtonItem.Name = "addAllQuantityPieceOnlyBarButtonItem";
            this.addAllQuantityPieceOnlyBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addAllQuantityPieceOnlyBarButtonItem_ItemClick);
            // 
            // barSubItem8
            // 
            this.barSubItem8.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barSubItem8.Caption = "Навигация";
            this.barSubItem8.Id = 43;
            this.barSubItem8.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barSubItem8.ImageOptions.Image")));
            this.barSubItem8.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barSubItem8.ImageOptions.LargeImage")));
            this.barSubItem8.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveLayoutBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetRestGridViewBarButtonItem, true)});
            this.barSubItem8.Name = "barSubItem8";
            this.barSubItem8.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // barEditItem1
            // 
            this.barEditItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barEditItem1.Caption = "Видимые колонки";
            this.barEditItem1.Edit = this.repositoryItemSearchControl1;
            this.barEditItem1.Id = 30;
            this.barEditItem1.Name = "barEditItem1";
            this.barEditItem1.Size = new System.Drawing.Size(200, 0);
            this.barEditItem1.EditValueChanged += new System.EventHandler(this.barEditItem1_EditValueChanged);
            // 
            // saveLayoutBarButtonItem
            // 
            this.saveLayoutBarButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.saveLayoutBarButtonItem.Caption = "Сохранить выбранные колонки";
            this.saveLayoutBarButtonItem.Id = 42;
            this.saveLayoutBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("saveLayoutBarButtonItem.ImageOptions.Image")));
            this.saveLayoutBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("saveLayoutBarButtonItem.ImageOptions.LargeImage")));
            this.saveLayoutBarButtonItem.Name = "saveLayoutBarButtonItem";
            this.saveLayoutBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveLayoutBarButtonItem_ItemClick);
            // 
            // resetRestGridViewBarButtonItem
            // 
            this.resetRestGridViewBarButtonItem.Caption = "Сбросить на настройки по умолчанию";
            this.resetRestGridViewBarButtonItem.Id = 44;
            this.resetRestGridViewBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("resetRestGridViewBarButtonItem.ImageOptions.Image")));
            this.resetRestGridViewBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("resetRestGridViewBarButtonItem.ImageOptions.LargeImage")));
            this.resetRestGridViewBarButtonItem.Name = "resetRestGridViewBarButtonItem";
            this.resetRestGridViewBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetRestGridViewBarButtonItem_ItemClick);
            // 
            // quickProduct2BarButtonItem
            // 
            this.quickProduct2BarButtonItem.Caption = "Быстрый товар";
            this.quickProduct2BarButtonItem.Id = 54;
            this.quickProduct2BarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("quickProduct2BarButtonItem.ImageOptions.Image")));
            this.quickProduct2BarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("quickProduct2BarButtonItem.ImageOptions.LargeImage")));
            this.quickProduct2BarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.quickProduct2BarButtonItem.Name = "quickProduct2BarButtonItem";
            this.quickProduct2BarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.quickProduct2BarButtonItem_ItemClick);
            // 
            // orderBarButtonItem
            // 
            this.orderBarButtonItem.Caption = "Отсрочка";
            this.orderBarButtonItem.Id = 55;
            this.orderBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("orderBarButtonItem.ImageOptions.Image")));
            this.orderBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("orderBarButtonItem.ImageOptions.LargeImage")));
            this.orderBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F3);
            this.orderBarButtonItem.Name = "orderBarButtonItem";
            this.orderBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.orderBarButtonItem_ItemClick);
            // 
            // analogBarButtonItem
            // 
            this.analogBarButtonItem.Caption = "Аналоги";
            this.analogBarButtonItem.Id = 59;
            this.analogBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("analogBarButtonItem.ImageOptions.Image")));
            this.analogBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("analogBarButtonItem.ImageOptions.LargeImage")));
            this.analogBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F6);
            this.analogBarButtonItem.Name = "analogBarButtonItem";
            this.analogBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.analogBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.analogBarButtonItem_ItemClick);
            // 
            // OpenCashBoxButtonItem
            // 
            this.OpenCashBoxButtonItem.Caption = "Открыть мани-бокс ";
            this.OpenCashBoxButtonItem.Id = 61;
            this.OpenCashBoxButtonItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("OpenCashBoxButtonItem.ImageOptions.SvgImage")));
            this.OpenCashBoxButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F10);
            this.OpenCashBoxButtonItem.Name = "OpenCashBoxButtonItem";
            this.OpenCashBoxButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.OpenCashBoxButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenCashBoxButtonItem_ItemClick);
            // 
            // productScoreBarButtonItem
            // 
            this.productScoreBarButtonItem.Caption = "Ввод по баллам";
            this.productScoreBarButtonItem.Id = 65;
            this.productScoreBarButtonItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("productScoreBarButtonItem.ImageOptions.SvgImage")));
            this.productScoreBarButtonItem.Name = "productScoreBarButtonItem";
            this.productScoreBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.productScoreBarButtonItem_ItemClick);
            // 
            // barSubItem10
            // 
            this.barSubItem10.Caption = "Движение";
            this.barSubItem10.Id = 72;
            this.barSubItem10.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barSubItem10.ImageOptions.Image")));
            this.barSubItem10.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barSubItem10.ImageOptions.LargeImage")));
            this.barSubItem10.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.shoAllRestBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.referentPriceProbllemBarButtonItem)});
            this.barSubItem10.Name = "barSubItem10";
            this.barSubItem10.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // shoAllRestBarButtonItem
            // 
            this.shoAllRestBarButtonItem.Caption = "Все остатки";
            this.shoAllRestBarButtonItem.Id = 73;
            this.shoAllRestBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("shoAllRestBarButtonItem.ImageOptions.Image")));
            this.shoAllRestBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("shoAllRestBarButtonItem.ImageOptions.LargeImage")));
            this.shoAllRestBarButtonItem.Name = "shoAllRestBarButtonItem";
            this.shoAllRestBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.shoAllRestBarButtonItem_ItemClick);
            // 
            // referentPriceProbllemBarButtonItem
            // 
            this.referentPriceProbllemBarButtonItem.Caption = "Извещение реферации [ScanCode]";
            this.referentPriceProbllemBarButtonItem.Id = 74;
            this.referentPriceProbllemBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("referentPriceProbllemBarButtonItem.ImageOptions.Image")));
            this.referentPriceProbllemBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("referentPriceProbllemBarButtonItem.ImageOptions.LargeImage")));
            this.referentPriceProbllemBarButtonItem.Name = "referentPriceProbllemBarButtonItem";
            this.referentPriceProbllemBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.referentPriceProbllemBarButtonItem_ItemClick);
            // 
            // productMarkingBarButtonItem
            // 
            this.productMarkingBarButtonItem.Caption = "Учетная маркировка [ScanCode]";
            this.productMarkingBarButtonItem.Id = 76;
            this.productMarkingBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("productMarkingBarButtonItem.ImageOptions.Image")));
            this.productMarkingBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("productMarkingBarButtonItem.ImageOptions.LargeImage")));
            this.productMarkingBarButtonItem.Name = "productMarkingBarButtonItem";
            this.productMarkingBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.productMarkingBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.productMarkingBarButtonItem_ItemClick);
            // 
            // searchByFilialBarButtonItem
            // 
            this.searchByFilialBarButtonItem.Caption = "Поиск по остаткам филиалов";
            this.searchByFilialBarButtonItem.Id = 79;
            this.searchByFilialBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("searchByFilialBarButtonItem.ImageOptions.Image")));
            this.searchByFilialBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("searchByFilialBarButtonItem.ImageOptions.LargeImage")));
            this.searchByFilialBarButtonItem.Name = "searchByFilialBarButtonItem";
            this.searchByFilialBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.searchByFilialBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchByFilialBarButtonItem_ItemClick);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(342, 5);
            this.standaloneBarDockControl1.Manager = this.barManager1;
            this.standaloneBarDockControl1.Margin = new System.Windows.Forms.Padding(4);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(904, 32);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlTop.Size = new System.Drawing.Size(1259, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 639);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlBottom.Size = new System.Drawing.Size(1259, 28);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 639);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1259, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 639);
            // 
            // barDockingMenuItem1
            // 
            this.barDockingMenuItem1.Caption = "Окна";
            this.barDockingMenuItem1.Id = 4;
            this.barDockingMenuItem1.Name = "barDockingMenuItem1";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 5;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Выход";
            this.barButtonItem4.Id = 6;
            this.barButtonItem4.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.Image")));
            this.barButtonItem4.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.LargeImage")));
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Служебные операции";
            this.barSubItem2.Id = 7;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.moneyOperationsBarButtonItem)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // moneyOperationsBarButtonItem
            // 
            this.moneyOperationsBarButtonItem.Caption = "Денежные операции";
            this.moneyOperationsBarButtonItem.Id = 8;
            this.moneyOperationsBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("moneyOperationsBarButtonItem.ImageOptions.Image")));
            this.moneyOperationsBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("moneyOperationsBarButtonItem.ImageOptions.LargeImage")));
            this.moneyOperationsBarButtonItem.Name = "moneyOperationsBarButtonItem";
            this.moneyOperationsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.moneyOperationsBarButtonItem_ItemClick);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Графики";
            this.barSubItem3.Id = 9;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Остатки по магазинам";
            this.barButtonItem6.Id = 11;
            this.barButtonItem6.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.ImageOptions.Image")));
            this.barButtonItem6.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.ImageOptions.LargeImage")));
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Общие остатки";
            this.barButtonItem5.Id = 10;
            this.barButtonItem5.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.Image")));
            this.barButtonItem5.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.LargeImage")));
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "Обновить";
            this.barButtonItem7.Id = 18;
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // repositoryItemZoomTrackBar1
            // 
            this.repositoryItemZoomTrackBar1.Name = "repositoryItemZoomTrackBar1";
            // 
            // repositoryItemZoomTrackBar2
            // 
            this.repositoryItemZoomTrackBar2.Name = "repositoryItemZoomTrackBar2";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // documentManager1
            // 
            this.documentManager1.MdiParent = this;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1,
            this.noDocumentsView1});
            // 
            // tabbedView1
            // 
            this.tabbedView1.AllowResetLayout = DevExpress.Utils.DefaultBoolean.False;
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.restDockPanel});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "DevExpress.XtraBars.TabFormControl",
            "DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl",
            "DevExpress.XtraBars.ToolbarForm.ToolbarFormControl"});
            // 
            // restDockPanel
            // 
            this.restDockPanel.Controls.Add(this.dockPanel1_Container);
            this.restDockPanel.DataBindings.Add(new System.Windows.Forms.Binding("Visibility", this.viewModelBindingSource, "ItemsVisibility", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.restDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.restDockPanel.ID = new System.Guid("e26d6b01-cd12-43e1-b2b5-27e81555bfcc");
            this.restDockPanel.Location = new System.Drawing.Point(0, 261);
            this.restDockPanel.Margin = new System.Windows.Forms.Padding(4);
            this.restDockPanel.Name = "restDockPanel";
            this.restDockPanel.Options.AllowDockAsTabbedDocument = false;
            this.restDockPanel.Options.AllowDockFill = false;
            this.restDockPanel.Options.AllowDockRight = false;
            this.restDockPanel.Options.AllowDockTop = false;
            this.restDockPanel.Options.AllowFloating = false;
            this.restDockPanel.Options.FloatOnDblClick = false;
            this.restDockPanel.Options.ShowAutoHideButton = false;
            this.restDockPanel.Options.ShowCloseButton = false;
            this.restDockPanel.Options.ShowMaximizeButton = false;
            this.restDockPanel.OriginalSize = new System.Drawing.Size(627, 378);
            this.restDockPanel.Size = new System.Drawing.Size(1259, 378);
            this.restDockPanel.Text = "Остатки ";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.layoutControl1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 27);
            this.dockPanel1_Container.Margin = new System.Windows.Forms.Padding(4);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(1251, 347);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.restGridControl);
            this.layoutControl1.Controls.Add(this.searchControl1);
            this.layoutControl1.Controls.Add(this.standaloneBarDockControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1129, 401, 650, 400);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(1251, 347);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // searchControl1
            // 
            this.searchControl1.Client = this.restGridControl;
            this.searchControl1.Location = new System.Drawing.Point(5, 5);
            this.searchControl1.Margin = new System.Windows.Forms.Padding(4);
            this.searchControl1.MaximumSize = new System.Drawing.Size(333, 0);
            this.searchControl1.MenuManager = this.barManager1;
            this.searchControl1.MinimumSize = new System.Drawing.Size(333, 0);
            this.searchControl1.Name = "searchControl1";
            this.searchControl1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.searchControl1.Properties.Appearance.Options.UseFont = true;
            this.searchControl1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControl1.Properties.Client = this.restGridControl;
            this.searchControl1.Size = new System.Drawing.Size(333, 30);
            this.searchControl1.StyleController = this.layoutControl1;
            this.searchControl1.TabIndex = 0;
            this.searchControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchControl1_KeyDown);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.Root.Size = new System.Drawing.Size(1251, 347);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.standaloneBarDockControl1;
            this.layoutControlItem2.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem2.Location = new System.Drawing.Point(337, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(908, 36);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.searchControl1;
            this.layoutControlItem3.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(337, 36);
            this.layoutControlItem3.Text = "Поиск по коду";
            this.layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.restGridControl;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 36);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1245, 305);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // NotificationShowMarqueeLabel
            // 
            this.NotificationShowMarqueeLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.NotificationShowMarqueeLabel.Interval = 30;
            this.NotificationShowMarqueeLabel.Location = new System.Drawing.Point(0, 24);
            this.NotificationShowMarqueeLabel.MovePixel = 1;
            this.NotificationShowMarqueeLabel.Name = "NotificationShowMarqueeLabel";
            this.NotificationShowMarqueeLabel.Size = new System.Drawing.Size(1259, 18);
            this.NotificationShowMarqueeLabel.TabIndex = 7;
            this.NotificationShowMarqueeLabel.Text = "*";
            this.NotificationShowMarqueeLabel.Visible = false;
            // 
            // notificationTimerTimer
            // 
            this.notificationTimerTimer.Enabled = true;
            this.notificationTimerTimer.Interval = 10000;
            this.notificationTimerTimer.Tick += new System.EventHandler(this.notificationTimerTimer_Tick);
            // 
            // notClosedDocumentMarqueeLabel
            // 
            this.notClosedDocumentMarqueeLabel.BackColor = System.Drawing.Color.LawnGreen;
            this.notClosedDocumentMarqueeLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.notClosedDocumentMarqueeLabel.Font = new System.Drawing.Font("Tahoma", 14F);
            this.notClosedDocumentMarqueeLabel.ForeColor = System.Drawing.Color.Yellow;
            this.notClosedDocumentMarqueeLabel.Interval = 40;
            this.notClosedDocumentMarqueeLabel.Location = new System.Drawing.Point(0, 42);
            this.notClosedDocumentMarqueeLabel.MovePixel = 2;
            this.notClosedDocumentMarqueeLabel.Name = "notClosedDocumentMarqueeLabel";
            this.notClosedDocumentMarqueeLabel.Size = new System.Drawing.Size(1259, 25);
            this.notClosedDocumentMarqueeLabel.TabIndex = 14;
            this.notClosedDocumentMarqueeLabel.Text = "*";
            this.notClosedDocumentMarqueeLabel.Visible = false;
            // 
            // ofd4Sinx
            // 
            this.ofd4Sinx.Enabled = true;
            this.ofd4Sinx.Interval = 300000;
            this.ofd4Sinx.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // CasherMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1259, 667);
            this.Controls.Add(this.notClosedDocumentMarqueeLabel);
            this.Controls.Add(this.NotificationShowMarqueeLabel);
            this.Controls.Add(this.restDockPanel);
            this.Controls.Add(this.standaloneBarDockControl2);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "CasherMainForm";
            this.Text = "Fayl";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CasherMainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CasherMainForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CasherMainForm_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CasherMainForm_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.restGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.restGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDocumentsView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.restDockPanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
