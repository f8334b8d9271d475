using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using static Pharmacy.POS.Win.View.ReadOnlyGrid;

namespace Pharmacy.POS.Win.View.DrugSearch
{
    /// <summary>
    /// Search in other branches' stock: the cashier finds the product in the pharmacy's own list by
    /// name, and picking it (Enter or double click) asks the branch server which drugstores have it,
    /// with their price, quantity and distance.
    /// </summary>
    public class DrugSerachForm : BaseForm
    {
        private readonly DrugSerachViewModel viewModel;
        private LabelControl productLabelControl;
        private TextEdit productTextEdit;
        private SimpleButton searchSimpleButton;
        private GridControl productsGridControl;
        private GridView productsGridView;
        private GridControl itemsGridControl;
        private GridView itemsGridView;
        private BindingSource productsBindingSource;
        private BindingSource itemsBindingSource;

        public DrugSerachForm()
        {
            InitializeComponent();
            viewModel = new DrugSerachViewModel(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void searchSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                viewModel.ProductSearchLocal(productTextEdit.Text.Trim());
                productsBindingSource.DataSource = viewModel.ProductSearchResult;
                productsGridControl.Focus();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private async void SearchInBranches()
        {
            if (!(productsGridView.GetFocusedRow() is ProductSearchResul product))
                return;
            try
            {
                ShowLoadingPanel();
                await viewModel.Search(product.SapCode);
            }
            catch (Exception ex)
            {
                CloseLoadingPanel();
                LoggerManager.Error(ex);
            }
            CloseLoadingPanel();
            ReadOnlyGrid.ShowRows(itemsBindingSource, viewModel.Items);
        }

        private void productsGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                SearchInBranches();
        }

        private void productsGridView_DoubleClick(object sender, EventArgs e) => SearchInBranches();

        private void InitializeComponent()
        {
            productLabelControl = new LabelControl();
            productTextEdit = new TextEdit();
            searchSimpleButton = new SimpleButton();
            productsGridControl = new GridControl();
            productsGridView = new GridView();
            itemsGridControl = new GridControl();
            itemsGridView = new GridView();
            productsBindingSource = new BindingSource();
            itemsBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)productsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)productsGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)itemsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)itemsGridView).BeginInit();
            SuspendLayout();
            ReadOnlyGrid.Setup(productsGridControl, productsGridView, productsBindingSource, typeof(ProductSearchResul), AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, new System.Drawing.Point(12, 46), new System.Drawing.Size(1000, 180),
                Column("ProductName", "Наименование товара", 0, 520),
                Column("FactoryName", "Производитель", 1, 260),
                Column("SapCode", "SAP код товара", 2, 160));
            productsGridView.KeyDown += productsGridView_KeyDown;
            productsGridView.DoubleClick += productsGridView_DoubleClick;
            ReadOnlyGrid.Setup(itemsGridControl, itemsGridView, itemsBindingSource, typeof(ProductsInBusinessPartnerNearbyDto), ReadOnlyGrid.AllSides, new System.Drawing.Point(12, 236), new System.Drawing.Size(1000, 300),
                Column("Name", "Название", 0, 150),
                Column("Phone", "Телефон", 1, 110),
                Column("WorkTime", "Время работы", 2, 100),
                Column("Line_Uz", "Адрес (узб.)", 3, 180),
                Column("Landmark_Uz", "Ориентир (узб.)", 4, 130),
                Column("ProductName", "Наименование товара", 5, 170),
                Column("Price", "Цена", 6, 70),
                Column("Quantity", "Количество", 7, 70),
                Column("DistanceDisplay", "Расстояние (км)", 8, 90));
            ClientSize = new System.Drawing.Size(1024, 548);
            SearchLine.Add(this, productLabelControl, "Наименование товара:", productTextEdit, 160, 560, searchSimpleButton, "Найти", 100, searchSimpleButton_Click);
            Controls.Add(productsGridControl);
            Controls.Add(itemsGridControl);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Поиск по остаткам филиалов";
            ((System.ComponentModel.ISupportInitialize)productsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)productsGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)itemsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)itemsGridControl).EndInit();
            ResumeLayout(false);
        }
    }
}
