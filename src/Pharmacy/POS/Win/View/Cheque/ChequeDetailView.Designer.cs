namespace Pharmacy.POS.Win.View.Cheque
{
    partial class ChequeDetailView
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.repositoryItemSearchControl1 = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.itemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.viewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.chequeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOrderNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceSales = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeries = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductFactoryDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmountSales = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmountDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalSales = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpirationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductClassCodeOFD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductLabel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colScore = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.CancelBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.mixPaymentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.cashPaymentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ATMpaymentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.clickPassBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.paymeGoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.uzumBankBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.RefreshBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteItemBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.priviewCheckBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.checkForRetailInsetiveBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.modelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chequeGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemSearchControl1
            // 
            this.repositoryItemSearchControl1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSearchControl1.Appearance.Options.UseFont = true;
            this.repositoryItemSearchControl1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.repositoryItemSearchControl1.Client = this.gridControl1;
            this.repositoryItemSearchControl1.ImmediatePopup = false;
            this.repositoryItemSearchControl1.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.repositoryItemSearchControl1.ShowPopupShadow = false;
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.itemsBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl1.Location = new System.Drawing.Point(0, 55);
            this.gridControl1.MainView = this.chequeGridView;
            this.gridControl1.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl1.MenuManager = this.barManager1;
            this.gridControl1.Size = new System.Drawing.Size(1258, 555);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.chequeGridView});
            // 
            // itemsBindingSource
            // 
            this.itemsBindingSource.DataMember = "Items";
            this.itemsBindingSource.DataSource = this.viewModelBindingSource;
            // 
            // viewModelBindingSource
            // 
            this.viewModelBindingSource.DataSource = typeof(ChequeDetailViewModel);
            // 
            // chequeGridView
            // 
            this.chequeGridView.Appearance.FooterPanel.Options.UseFont = true;
            this.chequeGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOrderNumber,
            this.colProductDisplayName,
            this.colQuantity,
            this.colProductUnit,
            this.colPriceSales,
            this.colPriceDiscount,
            this.colSeries,
            this.colProductFactoryDisplayName,
            this.colAmountSales,
            this.colAmountDiscount,
            this.colTotalSales,
            this.colExpirationDate,
            this.colProductClassCodeOFD,
            this.colProductLabel,
            this.colScore});
            this.chequeGridView.CustomizationFormBounds = new System.Drawing.Rectangle(623, 409, 347, 321);
            this.chequeGridView.DetailHeight = 485;
            this.chequeGridView.FixedLineWidth = 3;
            this.chequeGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.chequeGridView.GridControl = this.gridControl1;
            this.chequeGridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.chequeGridView.OptionsBehavior.Editable = false;
            this.chequeGridView.OptionsBehavior.ReadOnly = true;
            this.chequeGridView.OptionsView.ColumnAutoWidth = false;
            this.chequeGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.chequeGridView.OptionsView.EnableAppearanceOddRow = true;
            this.chequeGridView.OptionsView.ShowFooter = true;
            this.chequeGridView.OptionsView.ShowGroupPanel = false;
            this.chequeGridView.OptionsView.ShowIndicator = false;
            this.chequeGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.chequeGridView_RowCellStyle);
            this.chequeGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.chequeGridView_RowStyle);
            this.chequeGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chequeGridView_KeyUp);
            this.chequeGridView.DoubleClick += new System.EventHandler(this.chequeGridView_DoubleClick);
            // 
            // colOrderNumber
            // 
            this.colOrderNumber.FieldName = "OrderNumber";
            this.colOrderNumber.OptionsColumn.AllowShowHide = false;
            this.colOrderNumber.Visible = true;
            this.colOrderNumber.VisibleIndex = 0;
            this.colOrderNumber.Width = 58;
            // 
            // colProductDisplayName
            // 
            this.colProductDisplayName.FieldName = "ProductDisplayName";
            this.colProductDisplayName.OptionsColumn.AllowShowHide = false;
            this.colProductDisplayName.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem { SummaryType = DevExpress.Data.SummaryItemType.Count }});
            this.colProductDisplayName.Visible = true;
            this.colProductDisplayName.VisibleIndex = 1;
            this.colProductDisplayName.Width = 308;
            // 
            // colQuantity
            // 
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQuantity.OptionsColumn.AllowShowHide = false;
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 2;
            this.colQuantity.Width = 80;
            // 
            // colProductUnit
            // 
            this.colProductUnit.FieldName = "ProductUnit";
            this.colProductUnit.OptionsColumn.AllowShowHide = false;
            this.colProductUnit.Visible = true;
            this.colProductUnit.VisibleIndex = 3;
            this.colProductUnit.Width = 92;
            // 
            // colPriceSales
            // 
            this.colPriceSales.FieldName = "PriceSales";
            this.colPriceSales.AppearanceCell.Options.UseFont = true;
            this.colPriceSales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPriceSales.OptionsColumn.AllowShowHide = false;
            this.colPriceSales.Visible = true;
            this.colPriceSales.VisibleIndex = 4;
            this.colPriceSales.Width = 101;
            // 
            // colPriceDiscount
            // 
            this.colPriceDiscount.FieldName = "PriceDiscount";
            this.colPriceDiscount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPriceDiscount.OptionsColumn.AllowShowHide = false;
            this.colPriceDiscount.Visible = true;
            this.colPriceDiscount.VisibleIndex = 5;
            this.colPriceDiscount.Width = 87;
            // 
            // colSeries
            // 
            this.colSeries.FieldName = "Series";
            this.colSeries.OptionsColumn.AllowShowHide = false;
            this.colSeries.Visible = true;
            this.colSeries.VisibleIndex = 6;
            // 
            // colProductFactoryDisplayName
            // 
            this.colProductFactoryDisplayName.FieldName = "ProductFactoryDisplayName";
            this.colProductFactoryDisplayName.OptionsColumn.AllowShowHide = false;
            this.colProductFactoryDisplayName.Visible = true;
            this.colProductFactoryDisplayName.VisibleIndex = 11;
            this.colProductFactoryDisplayName.Width = 168;
            // 
            // colAmountSales
            // 
            this.colAmountSales.FieldName = "AmountSales";
            this.colAmountSales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAmountSales.OptionsColumn.AllowShowHide = false;
            this.colAmountSales.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem { SummaryType = DevExpress.Data.SummaryItemType.Sum }});
            this.colAmountSales.Visible = true;
            this.colAmountSales.VisibleIndex = 7;
            this.colAmountSales.Width = 116;
            // 
            // colAmountDiscount
            // 
            this.colAmountDiscount.FieldName = "AmountDiscount";
            this.colAmountDiscount.AppearanceCell.Options.UseFont = true;
            this.colAmountDiscount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAmountDiscount.OptionsColumn.AllowShowHide = false;
            this.colAmountDiscount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem { SummaryType = DevExpress.Data.SummaryItemType.Sum }});
            this.colAmountDiscount.Visible = true;
            this.colAmountDiscount.VisibleIndex = 8;
            // 
            // colTotalSales
            // 
            this.colTotalSales.FieldName = "TotalSales";
            this.colTotalSales.AppearanceCell.Options.UseFont = true;
            this.colTotalSales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTotalSales.OptionsColumn.AllowShowHide = false;
            this.colTotalSales.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem { SummaryType = DevExpress.Data.SummaryItemType.Sum }});
            this.colTotalSales.Visible = true;
            this.colTotalSales.VisibleIndex = 9;
            this.colTotalSales.Width = 123;
            // 
            // colExpirationDate
            // 
            this.colExpirationDate.FieldName = "ExpirationDate";
            this.colExpirationDate.OptionsColumn.AllowShowHide = false;
            // 
            // colProductClassCodeOFD
            // 
            this.colProductClassCodeOFD.FieldName = "ProductClassCodeOFD";
            this.colProductClassCodeOFD.OptionsColumn.AllowShowHide = false;
            this.colProductClassCodeOFD.Visible = true;
            this.colProductClassCodeOFD.VisibleIndex = 12;
            this.colProductClassCodeOFD.Width = 164;
            // 
            // colProductLabel
            // 
            this.colProductLabel.FieldName = "ProductLabel";
            this.colProductLabel.OptionsColumn.AllowShowHide = false;
            this.colProductLabel.Visible = true;
            this.colProductLabel.VisibleIndex = 13;
            // 
            // colScore
            // 
            this.colScore.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colScore.FieldName = "OFDScore";
            this.colScore.OptionsColumn.AllowShowHide = false;
            this.colScore.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem { SummaryType = DevExpress.Data.SummaryItemType.Custom, FieldName = "OFDScore" }});
            this.colScore.Visible = true;
            this.colScore.VisibleIndex = 10;
            this.colScore.Width = 109;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.cashPaymentBarButtonItem,
            this.RefreshBarButtonItem,
            this.deleteItemBarButtonItem,
            this.CancelBarButtonItem,
            this.barSubItem1,
            this.ATMpaymentBarButtonItem,
            this.mixPaymentBarButtonItem,
            this.priviewCheckBarButtonItem,
            this.checkForRetailInsetiveBarButtonItem,
            this.clickPassBarButtonItem,
            this.paymeGoBarButtonItem,
            this.uzumBankBarButtonItem,
            this.barSubItem2,
            this.barEditItem2,
            this.barButtonItem1});
            this.barManager1.MaxItemId = 18;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTrackBar1});
            // 
            // bar1
            // 
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.CancelBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.RefreshBarButtonItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.deleteItemBarButtonItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.priviewCheckBarButtonItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkForRetailInsetiveBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.OnlyMenus;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.DrawSizeGrip = true;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            // 
            // CancelBarButtonItem
            // 
            this.CancelBarButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.CancelBarButtonItem.Id = 3;
            this.CancelBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.CancelBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CancelBarButtonItem_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Id = 4;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mixPaymentBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.cashPaymentBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ATMpaymentBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.clickPassBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.paymeGoBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.uzumBankBarButtonItem)});
            // 
            // mixPaymentBarButtonItem
            // 
            this.mixPaymentBarButtonItem.Id = 6;
            this.mixPaymentBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mixPaymentBarButtonItem_ItemClick);
            // 
            // cashPaymentBarButtonItem
            // 
            this.cashPaymentBarButtonItem.Id = 0;
            this.cashPaymentBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.cashPaymentBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cashPaymentBarButtonItem_ItemClick);
            // 
            // ATMpaymentBarButtonItem
            // 
            this.ATMpaymentBarButtonItem.Id = 5;
            this.ATMpaymentBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ATMpaymentBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ATMpaymentBarButtonItem_ItemClick);
            // 
            // clickPassBarButtonItem
            // 
            this.clickPassBarButtonItem.Id = 10;
            this.clickPassBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clickPassBarButtonItem_ItemClick);
            // 
            // paymeGoBarButtonItem
            // 
            this.paymeGoBarButtonItem.Id = 11;
            this.paymeGoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.paymeGoBarButtonItem_ItemClick);
            // 
            // uzumBankBarButtonItem
            // 
            this.uzumBankBarButtonItem.Id = 12;
            this.uzumBankBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.uzumBankBarButtonItem_ItemClick);
            // 
            // RefreshBarButtonItem
            // 
            this.RefreshBarButtonItem.Id = 1;
            this.RefreshBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshBarButtonItem_ItemClick);
            // 
            // deleteItemBarButtonItem
            // 
            this.deleteItemBarButtonItem.Id = 2;
            this.deleteItemBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteItemBarButtonItem_ItemClick);
            // 
            // priviewCheckBarButtonItem
            // 
            this.priviewCheckBarButtonItem.Id = 8;
            this.priviewCheckBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.priviewCheckBarButtonItem_ItemClick);
            // 
            // checkForRetailInsetiveBarButtonItem
            // 
            this.checkForRetailInsetiveBarButtonItem.Id = 9;
            this.checkForRetailInsetiveBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.checkForRetailInsetiveBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.checkForRetailInsetiveBarButtonItem_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barSubItem2.Id = 14;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem2)});
            this.barSubItem2.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // barEditItem2
            // 
            this.barEditItem2.Edit = this.repositoryItemTrackBar1;
            this.barEditItem2.Id = 15;
            // 
            // repositoryItemTrackBar1
            // 
            this.repositoryItemTrackBar1.LabelAppearance.Options.UseTextOptions = true;
            this.repositoryItemTrackBar1.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemTrackBar1.Maximum = 25;
            this.repositoryItemTrackBar1.Minimum = 8;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Id = 17;
            this.barButtonItem1.ImageOptions.SvgImageSize = new System.Drawing.Size(40, 40);
            this.barButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F12);
            this.barButtonItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick_1);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlTop.Size = new System.Drawing.Size(1258, 55);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 610);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlBottom.Size = new System.Drawing.Size(1258, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 55);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 555);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1258, 55);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 555);
            // 
            // modelBindingSource
            // 
            this.modelBindingSource.DataSource = this.viewModelBindingSource;
            // 
            // ChequeDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1258, 610);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChequeDetailView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chequeGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem cashPaymentBarButtonItem;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem CancelBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem RefreshBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem deleteItemBarButtonItem;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView chequeGridView;
        private System.Windows.Forms.BindingSource viewModelBindingSource;
        private System.Windows.Forms.BindingSource modelBindingSource;
        private System.Windows.Forms.BindingSource itemsBindingSource;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem ATMpaymentBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem mixPaymentBarButtonItem;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colProductDisplayName;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colProductUnit;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceSales;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colSeries;
        private DevExpress.XtraGrid.Columns.GridColumn colProductFactoryDisplayName;
        private DevExpress.XtraGrid.Columns.GridColumn colAmountSales;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalSales;
        private DevExpress.XtraGrid.Columns.GridColumn colAmountDiscount;
        private DevExpress.XtraBars.BarButtonItem priviewCheckBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem checkForRetailInsetiveBarButtonItem;
        private DevExpress.XtraGrid.Columns.GridColumn colExpirationDate;
        private DevExpress.XtraGrid.Columns.GridColumn colProductClassCodeOFD;
        private DevExpress.XtraBars.BarButtonItem clickPassBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem paymeGoBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem uzumBankBarButtonItem;
        private DevExpress.XtraGrid.Columns.GridColumn colProductLabel;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl repositoryItemSearchControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colScore;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    }
}
