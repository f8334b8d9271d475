using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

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
            itemsBindingSource.DataSource = viewModel.Items;
            itemsBindingSource.ResetBindings(false);
        }

        private void productsGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                SearchInBranches();
        }

        private void productsGridView_DoubleClick(object sender, EventArgs e) => SearchInBranches();

        private void DrugSerachForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void productTextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                searchSimpleButton_Click(sender, e);
        }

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
            productLabelControl.AutoSize = true;
            productLabelControl.Location = new System.Drawing.Point(12, 16);
            productLabelControl.Text = "Наименование товара:";
            productTextEdit.Location = new System.Drawing.Point(160, 12);
            productTextEdit.Size = new System.Drawing.Size(560, 22);
            productTextEdit.KeyDown += productTextEdit_KeyDown;
            searchSimpleButton.Location = new System.Drawing.Point(730, 10);
            searchSimpleButton.Size = new System.Drawing.Size(100, 26);
            searchSimpleButton.Text = "Найти";
            searchSimpleButton.Click += searchSimpleButton_Click;
            productsBindingSource.DataSource = typeof(ProductSearchResul);
            productsGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            productsGridControl.DataSource = productsBindingSource;
            productsGridControl.Location = new System.Drawing.Point(12, 46);
            productsGridControl.MainView = productsGridView;
            productsGridControl.Size = new System.Drawing.Size(1000, 180);
            productsGridView.GridControl = productsGridControl;
            productsGridView.OptionsBehavior.Editable = false;
            productsGridView.OptionsView.ShowGroupPanel = false;
            productsGridView.KeyDown += productsGridView_KeyDown;
            productsGridView.DoubleClick += productsGridView_DoubleClick;
            productsGridView.Columns.AddRange(new[]
            {
                Column("ProductName", "Наименование товара", 0, 520),
                Column("FactoryName", "Производитель", 1, 260),
                Column("SapCode", "SAP код товара", 2, 160),
            });
            itemsBindingSource.DataSource = typeof(ProductsInBusinessPartnerNearbyDto);
            itemsGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            itemsGridControl.DataSource = itemsBindingSource;
            itemsGridControl.Location = new System.Drawing.Point(12, 236);
            itemsGridControl.MainView = itemsGridView;
            itemsGridControl.Size = new System.Drawing.Size(1000, 300);
            itemsGridView.GridControl = itemsGridControl;
            itemsGridView.OptionsBehavior.Editable = false;
            itemsGridView.OptionsView.ShowGroupPanel = false;
            itemsGridView.Columns.AddRange(new[]
            {
                Column("Name", "Название", 0, 150),
                Column("Phone", "Телефон", 1, 110),
                Column("WorkTime", "Время работы", 2, 100),
                Column("Line_Uz", "Адрес (узб.)", 3, 180),
                Column("Landmark_Uz", "Ориентир (узб.)", 4, 130),
                Column("ProductName", "Наименование товара", 5, 170),
                Column("Price", "Цена", 6, 70),
                Column("Quantity", "Количество", 7, 70),
                Column("DistanceDisplay", "Расстояние (км)", 8, 90),
            });
            ClientSize = new System.Drawing.Size(1024, 548);
            Controls.Add(productLabelControl);
            Controls.Add(productTextEdit);
            Controls.Add(searchSimpleButton);
            Controls.Add(productsGridControl);
            Controls.Add(itemsGridControl);
            KeyDown += DrugSerachForm_KeyDown;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Поиск по остаткам филиалов";
            ((System.ComponentModel.ISupportInitialize)productsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)productsGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)itemsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)itemsGridControl).EndInit();
            ResumeLayout(false);
        }

        private static GridColumn Column(string fieldName, string caption, int visibleIndex, int width) =>
            new GridColumn { FieldName = fieldName, Caption = caption, Name = "col" + fieldName, VisibleIndex = visibleIndex, Width = width };
    }
}
