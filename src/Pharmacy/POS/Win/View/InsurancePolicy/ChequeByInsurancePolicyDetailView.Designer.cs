namespace Pharmacy.POS.Win.View.InsurancePolicy
{
    partial class ChequeByInsurancePolicyDetailView
    {
        public delegate void UpdateChequeItem(System.Guid productBatchGuid);
        public event UpdateChequeItem RequesUpdateChequeItem;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        private DevExpress.XtraBars.BarButtonItem activateBarButtonItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChequeByInsurancePolicyDetailView));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.CancelBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.activateBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.RefreshBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteItemBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.priviewCheckBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.cashPaymentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ATMpaymentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mixPaymentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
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
            this.modelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chequeGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).BeginInit();
            this.SuspendLayout();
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
            this.ATMpaymentBarButtonItem,
            this.mixPaymentBarButtonItem,
            this.priviewCheckBarButtonItem,
            this.activateBarButtonItem});
            this.barManager1.MaxItemId = 13;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.CancelBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.activateBarButtonItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.RefreshBarButtonItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.deleteItemBarButtonItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.priviewCheckBarButtonItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.OnlyMenu;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.DrawSizeGrip = true;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // CancelBarButtonItem
            // 
            this.CancelBarButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.CancelBarButtonItem.Caption = "یازگشت";
            this.CancelBarButtonItem.Id = 3;
            this.CancelBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("CancelBarButtonItem.ImageOptions.Image")));
            this.CancelBarButtonItem.Name = "CancelBarButtonItem";
            this.CancelBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.CancelBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CancelBarButtonItem_ItemClick);
            // 
            // activateBarButtonItem
            // 
            this.activateBarButtonItem.Caption = "بازگشت و قبول فاکتور";
            this.activateBarButtonItem.Id = 12;
            this.activateBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("activateBarButtonItem.ImageOptions.Image")));
            this.activateBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("activateBarButtonItem.ImageOptions.LargeImage")));
            this.activateBarButtonItem.Name = "activateBarButtonItem";
            this.activateBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.activateBarButtonItem_ItemClick);
            // 
            // RefreshBarButtonItem
            // 
            this.RefreshBarButtonItem.Caption = "بازسازی فاکتور";
            this.RefreshBarButtonItem.Id = 1;
            this.RefreshBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RefreshBarButtonItem.ImageOptions.Image")));
            this.RefreshBarButtonItem.Name = "RefreshBarButtonItem";
            this.RefreshBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshBarButtonItem_ItemClick);
            // 
            // deleteItemBarButtonItem
            // 
            this.deleteItemBarButtonItem.Caption = "حذف ردیف";
            this.deleteItemBarButtonItem.Id = 2;
            this.deleteItemBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("deleteItemBarButtonItem.ImageOptions.Image")));
            this.deleteItemBarButtonItem.Name = "deleteItemBarButtonItem";
            this.deleteItemBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteItemBarButtonItem_ItemClick);
            // 
            // priviewCheckBarButtonItem
            // 
            this.priviewCheckBarButtonItem.Caption = "ویرایش بیمه نامه";
            this.priviewCheckBarButtonItem.Id = 8;
            this.priviewCheckBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("priviewCheckBarButtonItem.ImageOptions.Image")));
            this.priviewCheckBarButtonItem.Name = "priviewCheckBarButtonItem";
            this.priviewCheckBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.priviewCheckBarButtonItem_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlTop.Size = new System.Drawing.Size(1258, 47);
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
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 47);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 563);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1258, 47);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 563);
            // 
            // cashPaymentBarButtonItem
            // 
            this.cashPaymentBarButtonItem.Id = 9;
            this.cashPaymentBarButtonItem.Name = "cashPaymentBarButtonItem";
            // 
            // ATMpaymentBarButtonItem
            // 
            this.ATMpaymentBarButtonItem.Id = 10;
            this.ATMpaymentBarButtonItem.Name = "ATMpaymentBarButtonItem";
            // 
            // mixPaymentBarButtonItem
            // 
            this.mixPaymentBarButtonItem.Id = 11;
            this.mixPaymentBarButtonItem.Name = "mixPaymentBarButtonItem";
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.itemsBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl1.Location = new System.Drawing.Point(0, 47);
            this.gridControl1.MainView = this.chequeGridView;
            this.gridControl1.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl1.MenuManager = this.barManager1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(1258, 563);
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
            this.viewModelBindingSource.DataSource = typeof(Pharmacy.POS.Win.View.InsurancePolicy.ChequeByInsurancePolicyDetailViewModel);
            // 
            // chequeGridView
            // 
            this.chequeGridView.Appearance.FooterPanel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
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
            this.colTotalSales});
            this.chequeGridView.CustomizationFormBounds = new System.Drawing.Rectangle(623, 409, 347, 321);
            this.chequeGridView.DetailHeight = 485;
            this.chequeGridView.FixedLineWidth = 3;
            this.chequeGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.chequeGridView.GridControl = this.gridControl1;
            this.chequeGridView.Name = "chequeGridView";
            this.chequeGridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.chequeGridView.OptionsBehavior.Editable = false;
            this.chequeGridView.OptionsBehavior.ReadOnly = true;
            this.chequeGridView.OptionsView.ColumnAutoWidth = false;
            this.chequeGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.chequeGridView.OptionsView.EnableAppearanceOddRow = true;
            this.chequeGridView.OptionsView.ShowFooter = true;
            this.chequeGridView.OptionsView.ShowGroupPanel = false;
            this.chequeGridView.OptionsView.ShowIndicator = false;
            this.chequeGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.chequeGridView_RowStyle);
            this.chequeGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chequeGridView_KeyUp);
            this.chequeGridView.DoubleClick += new System.EventHandler(this.chequeGridView_DoubleClick);
            // 
            // colOrderNumber
            // 
            this.colOrderNumber.FieldName = "OrderNumber";
            this.colOrderNumber.Name = "colOrderNumber";
            this.colOrderNumber.Visible = true;
            this.colOrderNumber.VisibleIndex = 0;
            this.colOrderNumber.Width = 58;
            // 
            // colProductDisplayName
            // 
            this.colProductDisplayName.FieldName = "ProductDisplayName";
            this.colProductDisplayName.Name = "colProductDisplayName";
            this.colProductDisplayName.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "ProductDisplayName", "آیتم های ({0})")});
            this.colProductDisplayName.Visible = true;
            this.colProductDisplayName.VisibleIndex = 1;
            this.colProductDisplayName.Width = 308;
            // 
            // colQuantity
            // 
            this.colQuantity.DisplayFormat.FormatString = "n0";
            this.colQuantity.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 2;
            this.colQuantity.Width = 80;
            // 
            // colProductUnit
            // 
            this.colProductUnit.FieldName = "ProductUnit";
            this.colProductUnit.Name = "colProductUnit";
            this.colProductUnit.Visible = true;
            this.colProductUnit.VisibleIndex = 3;
            this.colProductUnit.Width = 92;
            // 
            // colPriceSales
            // 
            this.colPriceSales.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.colPriceSales.AppearanceCell.Options.UseFont = true;
            this.colPriceSales.DisplayFormat.FormatString = "#,###,###,##0.00 ریال";
            this.colPriceSales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPriceSales.FieldName = "PriceSales";
            this.colPriceSales.Name = "colPriceSales";
            this.colPriceSales.Visible = true;
            this.colPriceSales.VisibleIndex = 4;
            this.colPriceSales.Width = 101;
            // 
            // colPriceDiscount
            // 
            this.colPriceDiscount.DisplayFormat.FormatString = "#,###,###,##0.00 ریال";
            this.colPriceDiscount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPriceDiscount.FieldName = "PriceDiscount";
            this.colPriceDiscount.Name = "colPriceDiscount";
            this.colPriceDiscount.Visible = true;
            this.colPriceDiscount.VisibleIndex = 5;
            this.colPriceDiscount.Width = 87;
            // 
            // colSeries
            // 
            this.colSeries.FieldName = "Series";
            this.colSeries.Name = "colSeries";
            this.colSeries.Visible = true;
            this.colSeries.VisibleIndex = 6;
            // 
            // colProductFactoryDisplayName
            // 
            this.colProductFactoryDisplayName.FieldName = "ProductFactoryDisplayName";
            this.colProductFactoryDisplayName.Name = "colProductFactoryDisplayName";
            this.colProductFactoryDisplayName.Visible = true;
            this.colProductFactoryDisplayName.VisibleIndex = 10;
            this.colProductFactoryDisplayName.Width = 168;
            // 
            // colAmountSales
            // 
            this.colAmountSales.DisplayFormat.FormatString = "#,###,###,##0.00 ریال";
            this.colAmountSales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAmountSales.FieldName = "AmountSales";
            this.colAmountSales.Name = "colAmountSales";
            this.colAmountSales.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "AmountSales", "#,###,###,##0.00 ریال")});
            this.colAmountSales.Visible = true;
            this.colAmountSales.VisibleIndex = 7;
            this.colAmountSales.Width = 116;
            // 
            // colAmountDiscount
            // 
            this.colAmountDiscount.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.colAmountDiscount.AppearanceCell.Options.UseFont = true;
            this.colAmountDiscount.DisplayFormat.FormatString = "#,###,###,##0.00 ریال";
            this.colAmountDiscount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAmountDiscount.FieldName = "AmountDiscount";
            this.colAmountDiscount.Name = "colAmountDiscount";
            this.colAmountDiscount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "AmountDiscount", "#,###,###,##0.00 ریال")});
            this.colAmountDiscount.Visible = true;
            this.colAmountDiscount.VisibleIndex = 8;
            // 
            // colTotalSales
            // 
            this.colTotalSales.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.colTotalSales.AppearanceCell.Options.UseFont = true;
            this.colTotalSales.DisplayFormat.FormatString = "#,###,###,##0.00 ریال";
            this.colTotalSales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTotalSales.FieldName = "TotalSales";
            this.colTotalSales.Name = "colTotalSales";
            this.colTotalSales.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalSales", "#,###,###,##0.00 ریال")});
            this.colTotalSales.Visible = true;
            this.colTotalSales.VisibleIndex = 9;
            this.colTotalSales.Width = 123;
            // 
            // modelBindingSource
            // 
            this.modelBindingSource.DataMember = "Model";
            this.modelBindingSource.DataSource = this.viewModelBindingSource;
            // 
            // ChequeByInsurancePolicyDetailView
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
            this.Name = "ChequeByInsurancePolicyDetailView";
            this.Text = "فاکتور";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChequeDetailView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chequeGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
