namespace Pharmacy.POS.Win.View.QuickProduct
{
    partial class QuickProductDetailView
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraGrid.GridControl restGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView restGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colProductBatchCode;
        private DevExpress.XtraGrid.Columns.GridColumn colProductName;
        private DevExpress.XtraGrid.Columns.GridColumn colFactoryName;
        private DevExpress.XtraGrid.Columns.GridColumn colSeries;
        private DevExpress.XtraGrid.Columns.GridColumn colExpirationDate;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceSales;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceSalesDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colIsVatIncludedOnSales;
        private DevExpress.XtraGrid.Columns.GridColumn colPiecePriceSales;
        private DevExpress.XtraGrid.Columns.GridColumn colStorageLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colIsBlocked;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitRest;
        private DevExpress.XtraGrid.Columns.GridColumn colPieceUnitRest;
        public System.Windows.Forms.BindingSource productBatchRestModelBindingSource;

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
            components = new System.ComponentModel.Container();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            restGridControl = new DevExpress.XtraGrid.GridControl();
            productBatchRestModelBindingSource = new System.Windows.Forms.BindingSource(components);
            restGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            colProductBatchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colProductName = new DevExpress.XtraGrid.Columns.GridColumn();
            colFactoryName = new DevExpress.XtraGrid.Columns.GridColumn();
            colSeries = new DevExpress.XtraGrid.Columns.GridColumn();
            colExpirationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            colPriceSales = new DevExpress.XtraGrid.Columns.GridColumn();
            colPriceSalesDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsVatIncludedOnSales = new DevExpress.XtraGrid.Columns.GridColumn();
            colPiecePriceSales = new DevExpress.XtraGrid.Columns.GridColumn();
            colStorageLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsBlocked = new DevExpress.XtraGrid.Columns.GridColumn();
            colUnitRest = new DevExpress.XtraGrid.Columns.GridColumn();
            colPieceUnitRest = new DevExpress.XtraGrid.Columns.GridColumn();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)restGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)productBatchRestModelBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)restGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            SuspendLayout();
            //
            // layoutControl1
            //
            layoutControl1.Controls.Add(restGridControl);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = Root;
            layoutControl1.Size = new System.Drawing.Size(790, 367);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            //
            // restGridControl
            //
            restGridControl.DataSource = productBatchRestModelBindingSource;
            restGridControl.Location = new System.Drawing.Point(3, 3);
            restGridControl.MainView = restGridView;
            restGridControl.Name = "restGridControl";
            restGridControl.Size = new System.Drawing.Size(784, 361);
            restGridControl.TabIndex = 9;
            restGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { restGridView });
            //
            // productBatchRestModelBindingSource
            //
            productBatchRestModelBindingSource.DataSource = typeof(Pharmacy.POS.Win.View.ProductBatchRest.ProductBatchRestModel);
            //
            // restGridView
            //
            restGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colProductBatchCode, colProductName, colFactoryName, colSeries, colExpirationDate, colPriceSales, colPriceSalesDiscount, colIsVatIncludedOnSales, colPiecePriceSales, colStorageLocation, colIsBlocked, colUnitRest, colPieceUnitRest });
            restGridView.GridControl = restGridControl;
            restGridView.Name = "restGridView";
            restGridView.OptionsBehavior.AllowIncrementalSearch = true;
            restGridView.OptionsBehavior.Editable = false;
            restGridView.OptionsBehavior.ReadOnly = true;
            restGridView.OptionsSelection.MultiSelect = true;
            restGridView.OptionsView.ColumnAutoWidth = false;
            restGridView.OptionsView.ShowGroupPanel = false;
            restGridView.OptionsView.ShowIndicator = false;
            restGridView.RowStyle += restGridView_RowStyle;
            restGridView.KeyDown += restGridControl_KeyDown;
            restGridView.KeyUp += restGridView_KeyUp;
            restGridView.KeyPress += restGridView_KeyPress;
            //
            // colProductBatchCode
            //
            colProductBatchCode.FieldName = "ProductBatchCode";
            colProductBatchCode.Name = "colProductBatchCode";
            colProductBatchCode.Visible = true;
            colProductBatchCode.VisibleIndex = 12;
            colProductBatchCode.Width = 94;
            //
            // colProductName
            //
            colProductName.FieldName = "ProductName";
            colProductName.Name = "colProductName";
            colProductName.Visible = true;
            colProductName.VisibleIndex = 1;
            colProductName.Width = 359;
            //
            // colFactoryName
            //
            colFactoryName.FieldName = "FactoryName";
            colFactoryName.Name = "colFactoryName";
            colFactoryName.Visible = true;
            colFactoryName.VisibleIndex = 11;
            colFactoryName.Width = 158;
            //
            // colSeries
            //
            colSeries.FieldName = "Series";
            colSeries.Name = "colSeries";
            colSeries.Visible = true;
            colSeries.VisibleIndex = 8;
            colSeries.Width = 108;
            //
            // colExpirationDate
            //
            colExpirationDate.FieldName = "ExpirationDate";
            colExpirationDate.Name = "colExpirationDate";
            colExpirationDate.Visible = true;
            colExpirationDate.VisibleIndex = 9;
            colExpirationDate.Width = 84;
            //
            // colPriceSales
            //
            colPriceSales.DisplayFormat.FormatString = "n4";
            colPriceSales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colPriceSales.FieldName = "PriceSales";
            colPriceSales.Name = "colPriceSales";
            colPriceSales.Visible = true;
            colPriceSales.VisibleIndex = 4;
            colPriceSales.Width = 108;
            //
            // colPriceSalesDiscount
            //
            colPriceSalesDiscount.DisplayFormat.FormatString = "n4";
            colPriceSalesDiscount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colPriceSalesDiscount.FieldName = "PriceSalesDiscount";
            colPriceSalesDiscount.Name = "colPriceSalesDiscount";
            colPriceSalesDiscount.Visible = true;
            colPriceSalesDiscount.VisibleIndex = 6;
            colPriceSalesDiscount.Width = 94;
            //
            // colIsVatIncludedOnSales
            //
            colIsVatIncludedOnSales.FieldName = "IsVatIncludedOnSales";
            colIsVatIncludedOnSales.Name = "colIsVatIncludedOnSales";
            colIsVatIncludedOnSales.Visible = true;
            colIsVatIncludedOnSales.VisibleIndex = 10;
            colIsVatIncludedOnSales.Width = 43;
            //
            // colPiecePriceSales
            //
            colPiecePriceSales.FieldName = "PiecePriceSales";
            colPiecePriceSales.Name = "colPiecePriceSales";
            colPiecePriceSales.Visible = true;
            colPiecePriceSales.VisibleIndex = 5;
            colPiecePriceSales.Width = 120;
            //
            // colStorageLocation
            //
            colStorageLocation.FieldName = "StorageLocation";
            colStorageLocation.Name = "colStorageLocation";
            colStorageLocation.Visible = true;
            colStorageLocation.VisibleIndex = 7;
            colStorageLocation.Width = 131;
            //
            // colIsBlocked
            //
            colIsBlocked.FieldName = "IsBlocked";
            colIsBlocked.Name = "colIsBlocked";
            colIsBlocked.Visible = true;
            colIsBlocked.VisibleIndex = 0;
            colIsBlocked.Width = 59;
            //
            // colUnitRest
            //
            colUnitRest.DisplayFormat.FormatString = "f2";
            colUnitRest.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colUnitRest.FieldName = "UnitRest";
            colUnitRest.Name = "colUnitRest";
            colUnitRest.Visible = true;
            colUnitRest.VisibleIndex = 2;
            //
            // colPieceUnitRest
            //
            colPieceUnitRest.DisplayFormat.FormatString = "f2";
            colPieceUnitRest.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colPieceUnitRest.FieldName = "PieceUnitRest";
            colPieceUnitRest.Name = "colPieceUnitRest";
            colPieceUnitRest.Visible = true;
            colPieceUnitRest.VisibleIndex = 3;
            //
            // Root
            //
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1 });
            Root.Name = "Root";
            Root.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            Root.Size = new System.Drawing.Size(790, 367);
            Root.TextVisible = false;
            //
            // layoutControlItem1
            //
            layoutControlItem1.Control = restGridControl;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(788, 365);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            //
            // QuickProductDetailView
            //
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(790, 367);
            Controls.Add(layoutControl1);
            Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            Name = "QuickProductDetailView";
            Text = "Açılan pəncərə...";
            Shown += QuickProductDetailView_Shown;
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)restGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)productBatchRestModelBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)restGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
