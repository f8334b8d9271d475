using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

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
                if (viewModel.Items.Count == 0)
                    XtraMessageBox.Show("Код маркировки не найден", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                productLabelTextEdit.SelectAll();
                productLabelTextEdit.Focus();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        private void ProductLabelHistoryForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void productLabelTextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                searchSimpleButton_Click(sender, e);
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
            productLabelLabelControl.AutoSize = true;
            productLabelLabelControl.Location = new System.Drawing.Point(12, 16);
            productLabelLabelControl.Text = "Код маркировки:";
            productLabelTextEdit.Location = new System.Drawing.Point(130, 12);
            productLabelTextEdit.Size = new System.Drawing.Size(520, 22);
            productLabelTextEdit.KeyDown += productLabelTextEdit_KeyDown;
            searchSimpleButton.Location = new System.Drawing.Point(660, 10);
            searchSimpleButton.Size = new System.Drawing.Size(100, 26);
            searchSimpleButton.Text = "Найти";
            searchSimpleButton.Click += searchSimpleButton_Click;
            historyBindingSource.DataSource = typeof(ProductLabelHistory);
            historyGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            historyGridControl.DataSource = historyBindingSource;
            historyGridControl.Location = new System.Drawing.Point(12, 46);
            historyGridControl.MainView = historyGridView;
            historyGridControl.Size = new System.Drawing.Size(860, 300);
            historyGridView.GridControl = historyGridControl;
            historyGridView.OptionsBehavior.Editable = false;
            historyGridView.OptionsView.ShowGroupPanel = false;
            historyGridView.Columns.AddRange(new[]
            {
                Column("OperationDate", "Дата", 0, 130),
                Column("Operation", "Операция", 1, 90),
                Column("ProductName", "Наименование товара", 2, 240),
                Column("ProductBatchCode", "Партия", 3, 80),
                Column("Series", "Серия", 4, 80),
                Column("DocumentNumber", "Номер чека", 5, 80),
                Column("CashierName", "Кассир", 6, 160),
            });
            historyGridView.Columns["OperationDate"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            historyGridView.Columns["OperationDate"].DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            ClientSize = new System.Drawing.Size(884, 358);
            Controls.Add(productLabelLabelControl);
            Controls.Add(productLabelTextEdit);
            Controls.Add(searchSimpleButton);
            Controls.Add(historyGridControl);
            KeyDown += ProductLabelHistoryForm_KeyDown;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Учетная маркировка";
            ((System.ComponentModel.ISupportInitialize)historyGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)historyGridControl).EndInit();
            ResumeLayout(false);
        }

        private static GridColumn Column(string fieldName, string caption, int visibleIndex, int width) =>
            new GridColumn { FieldName = fieldName, Caption = caption, Name = "col" + fieldName, VisibleIndex = visibleIndex, Width = width };
    }
}
