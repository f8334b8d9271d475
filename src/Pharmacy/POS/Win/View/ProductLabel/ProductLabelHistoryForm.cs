using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using static Pharmacy.POS.Win.View.ReadOnlyGrid;

namespace Pharmacy.POS.Win.View.ProductLabel
{
    /// <summary>
    /// Marking history ("Учетная маркировка [ScanCode]"): the cashier scans or types a marking code
    /// and Enter lists where it came from and the cheques that sold or returned it.
    /// </summary>
    public class ProductLabelHistoryForm : BaseForm
    {
        private readonly ProductLabelHistoryViewModel viewModel;
        private LabelControl productLabelLabelControl;
        private TextEdit productLabelTextEdit;
        private SimpleButton searchSimpleButton;
        private GridControl historyGridControl;
        private GridView historyGridView;
        private BindingSource historyBindingSource;

        public ProductLabelHistoryForm()
        {
            InitializeComponent();
            viewModel = new ProductLabelHistoryViewModel(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void searchSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                viewModel.LoadItems(productLabelTextEdit.Text.Trim());
                historyBindingSource.DataSource = viewModel.Items;
                productLabelTextEdit.SelectAll();
                productLabelTextEdit.Focus();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        private void InitializeComponent()
        {
            productLabelLabelControl = new LabelControl();
            productLabelTextEdit = new TextEdit();
            searchSimpleButton = new SimpleButton();
            historyGridControl = new GridControl();
            historyGridView = new GridView();
            historyBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)historyGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)historyGridView).BeginInit();
            SuspendLayout();
            ReadOnlyGrid.Setup(historyGridControl, historyGridView, historyBindingSource, typeof(ProductLabelHistory), ReadOnlyGrid.AllSides, new System.Drawing.Point(12, 46), new System.Drawing.Size(860, 300),
                Column("OperationDate", "Дата", 0, 130),
                Column("Operation", "Операция", 1, 90),
                Column("ProductName", "Наименование товара", 2, 240),
                Column("ProductBatchCode", "Партия", 3, 80),
                Column("Series", "Серия", 4, 80),
                Column("DocumentNumber", "Номер чека", 5, 80),
                Column("CashierName", "Кассир", 6, 160));
            ReadOnlyGrid.Format(historyGridView, DevExpress.Utils.FormatType.DateTime, "dd.MM.yyyy HH:mm", "OperationDate");
            ClientSize = new System.Drawing.Size(884, 358);
            SearchLine.Add(this, productLabelLabelControl, "Код маркировки:", productLabelTextEdit, 130, 520, searchSimpleButton, "Найти", 100, searchSimpleButton_Click);
            Controls.Add(historyGridControl);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Учетная маркировка";
            ((System.ComponentModel.ISupportInitialize)historyGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)historyGridControl).EndInit();
            ResumeLayout(false);
        }
    }
}
