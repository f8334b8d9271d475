using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.Win;
using Pharmacy.POS.Win.View;
using Pharmacy.POS.Win.View.ProductBatchRest;
using static Pharmacy.POS.Win.View.ReadOnlyGrid;

namespace Pharmacy.POS.View.ProductAnalog
{
    /// <summary>
    /// Analogs (F6): the cashier enters a product's name or catalogue code, and the stock rows of
    /// the catalogue's analogs of it are listed (ProductAnalogViewModel.LoadOperations over the
    /// main window's stock list).
    /// </summary>
    public class ProductAnalogView : BaseForm
    {
        private readonly ProductAnalogViewModel viewModel;
        private LabelControl productLabelControl;
        private TextEdit productTextEdit;
        private SimpleButton searchSimpleButton;
        private GridControl analogsGridControl;
        private GridView analogsGridView;
        private BindingSource analogsBindingSource;

        public ProductAnalogView(List<ProductBatchRestModel> items)
        {
            InitializeComponent();
            viewModel = new ProductAnalogViewModel(this);
            // The caller's list is searched as it is; the view keeps a reference to it, not a
            // copy.
            viewModel.Rest = items;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void searchSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Spaces around the entry are dropped before the search.
                viewModel.LoadOperations(productTextEdit.Text.Trim());
                ReadOnlyGrid.ShowRows(analogsBindingSource, viewModel.Analogs);
                // Focus moves to the results, so the cashier can go through them with the keys at
                // once.
                analogsGridControl.Focus();
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the grid keeps its previous rows.
                LoggerManager.Error(ex);
            }
        }

        private void InitializeComponent()
        {
            productLabelControl = new LabelControl();
            productTextEdit = new TextEdit();
            searchSimpleButton = new SimpleButton();
            analogsGridControl = new GridControl();
            analogsGridView = new GridView();
            analogsBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)analogsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)analogsGridView).BeginInit();
            SuspendLayout();
            ReadOnlyGrid.Setup(analogsGridControl, analogsGridView, analogsBindingSource, typeof(ProductBatchRestModel), ReadOnlyGrid.AllSides, new System.Drawing.Point(12, 46), new System.Drawing.Size(860, 400),
                Column("ProductName", "Наименование", 0, 280),
                Column("FactoryName", "Производитель", 1, 140),
                Column("Series", "Серия", 2, 80),
                Column("ExpirationDate", "Срок годности", 3, 90),
                Column("UnitRest", "Остаток", 4, 70),
                Column("PriceSales", "Цена", 5, 80),
                Column("StorageLocation", "Место", 6, 70));
            ClientSize = new System.Drawing.Size(884, 458);
            SearchLine.Add(this, productLabelControl, "Наименование или код:", productTextEdit, 160, 480, searchSimpleButton, "Найти аналоги", 120, searchSimpleButton_Click);
            Controls.Add(analogsGridControl);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Аналоги";
            ((System.ComponentModel.ISupportInitialize)analogsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)analogsGridControl).EndInit();
            ResumeLayout(false);
        }
    }
}
