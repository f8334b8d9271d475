using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.Win;
using Pharmacy.POS.Win.View;
using Pharmacy.POS.Win.View.ProductBatchRest;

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
            viewModel.Rest = items;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void searchSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                viewModel.LoadOperations(productTextEdit.Text.Trim());
                analogsBindingSource.DataSource = viewModel.Analogs;
                analogsBindingSource.ResetBindings(false);
                analogsGridControl.Focus();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        private void ProductAnalogView_KeyDown(object sender, KeyEventArgs e)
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
            analogsGridControl = new GridControl();
            analogsGridView = new GridView();
            analogsBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)analogsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)analogsGridView).BeginInit();
            SuspendLayout();
            productLabelControl.AutoSize = true;
            productLabelControl.Location = new System.Drawing.Point(12, 16);
            productLabelControl.Text = "Наименование или код:";
            productTextEdit.Location = new System.Drawing.Point(160, 12);
            productTextEdit.Size = new System.Drawing.Size(480, 22);
            productTextEdit.KeyDown += productTextEdit_KeyDown;
            searchSimpleButton.Location = new System.Drawing.Point(650, 10);
            searchSimpleButton.Size = new System.Drawing.Size(120, 26);
            searchSimpleButton.Text = "Найти аналоги";
            searchSimpleButton.Click += searchSimpleButton_Click;
            analogsBindingSource.DataSource = typeof(ProductBatchRestModel);
            analogsGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            analogsGridControl.DataSource = analogsBindingSource;
            analogsGridControl.Location = new System.Drawing.Point(12, 46);
            analogsGridControl.MainView = analogsGridView;
            analogsGridControl.Size = new System.Drawing.Size(860, 400);
            analogsGridView.GridControl = analogsGridControl;
            analogsGridView.OptionsBehavior.Editable = false;
            analogsGridView.OptionsView.ShowGroupPanel = false;
            analogsGridView.Columns.AddRange(new[]
            {
                Column("ProductName", "Наименование", 0, 280),
                Column("FactoryName", "Производитель", 1, 140),
                Column("Series", "Серия", 2, 80),
                Column("ExpirationDate", "Срок годности", 3, 90),
                Column("UnitRest", "Остаток", 4, 70),
                Column("PriceSales", "Цена", 5, 80),
                Column("StorageLocation", "Место", 6, 70),
            });
            ClientSize = new System.Drawing.Size(884, 458);
            Controls.Add(productLabelControl);
            Controls.Add(productTextEdit);
            Controls.Add(searchSimpleButton);
            Controls.Add(analogsGridControl);
            KeyDown += ProductAnalogView_KeyDown;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Аналоги";
            ((System.ComponentModel.ISupportInitialize)analogsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)analogsGridControl).EndInit();
            ResumeLayout(false);
        }

        private static GridColumn Column(string fieldName, string caption, int visibleIndex, int width) =>
            new GridColumn { FieldName = fieldName, Caption = caption, Name = "col" + fieldName, VisibleIndex = visibleIndex, Width = width };
    }
}
