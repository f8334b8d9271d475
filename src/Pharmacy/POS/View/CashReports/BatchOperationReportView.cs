using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.Win;
using Pharmacy.POS.Win.View;
using static Pharmacy.POS.Win.View.ReadOnlyGrid;

namespace Pharmacy.POS.View.CashReports
{
    /// <summary>
    /// Product movement ("Детализация по товарам", BYN-4251): the products on the left; the movements
    /// of the focused product's batches in the chosen dates on the right, with the running rest.
    /// </summary>
    internal class BatchOperationReportView : PeriodListForm
    {
        private readonly BatchOperationReportViewModel viewModel;
        private SimpleButton showSimpleButton;
        private GridControl productsGridControl;
        private GridView productsGridView;
        private BindingSource productsBindingSource;
        private GridControl operationsGridControl;
        private GridView operationsGridView;
        private BindingSource operationsBindingSource;

        public BatchOperationReportView()
        {
            InitializeComponent();
            viewModel = new BatchOperationReportViewModel(this);
            SetPeriod(viewModel.DateFrom, viewModel.DateTill);
        }

        private void BatchOperationReportView_Shown(object sender, EventArgs e)
        {
            // Products load once, on show. Movements load only when Показать is pressed.
            LoadData(viewModel.LoadProducts);
            ReadOnlyGrid.ShowRows(productsBindingSource, viewModel.Products);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void showSimpleButton_Click(object sender, EventArgs e)
        {
            // With no focused product (for example, an empty list) the click does nothing.
            if (!(productsGridView.GetFocusedRow() is Product product))
                return;
            // The dates are copied in before each load, so the movements follow the period shown
            // now.
            viewModel.DateFrom = DateFrom;
            viewModel.DateTill = DateTill;
            LoadData(() => viewModel.LoadOperations(product.ProductGuid));
            ReadOnlyGrid.ShowRows(operationsBindingSource, viewModel.Operations);
        }

        /// <summary>
        /// A double-click on a product acts as Показать, and Enter presses it through AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            showSimpleButton = new SimpleButton();
            productsGridControl = new GridControl();
            productsGridView = new GridView();
            productsBindingSource = new BindingSource();
            operationsGridControl = new GridControl();
            operationsGridView = new GridView();
            operationsBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)productsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)productsGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)operationsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)operationsGridView).BeginInit();
            SuspendLayout();
            PlaceButton(showSimpleButton, "Показать", 352, 100, showSimpleButton_Click);
            ReadOnlyGrid.Setup(productsGridControl, productsGridView, productsBindingSource, typeof(Product), AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left, new System.Drawing.Point(12, 46), new System.Drawing.Size(330, 440),
                Column("ProductName", "Наименование", 0, 200),
                Column("FactoryName", "Производитель", 1, 120));
            productsGridView.DoubleClick += showSimpleButton_Click;
            ReadOnlyGrid.Setup(operationsGridControl, operationsGridView, operationsBindingSource, typeof(BatchOperationReportModel), ReadOnlyGrid.AllSides, new System.Drawing.Point(352, 46), new System.Drawing.Size(820, 440),
                Column("AddDateTime", "Добавлен", 0, 120),
                Column("DocumentType", "Тип документа", 1, 110),
                Column("DocumentNumber", "Номер документа", 2, 80),
                Column("StoreName", "Склад", 3, 100),
                Column("ProductBatchCode", "Код партии", 4, 70),
                Column("Series", "Серия", 5, 70),
                Column("QuantityIn", "Внесения", 6, 60),
                Column("QuantityOut", "Изятия", 7, 60),
                Column("Rest", "Остаток", 8, 60),
                Column("UnitInfo", "Единица измерение деленных", 9, 70),
                Column("Price", "Цена", 10, 70));
            AcceptButton = showSimpleButton;
            ClientSize = new System.Drawing.Size(1184, 498);
            AddPeriodControls();
            Controls.Add(showSimpleButton);
            Controls.Add(productsGridControl);
            Controls.Add(operationsGridControl);
            Shown += BatchOperationReportView_Shown;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Детализация по товарам";
            ((System.ComponentModel.ISupportInitialize)operationsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)operationsGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)productsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)productsGridControl).EndInit();
            ResumeLayout(false);
        }
    }
}
