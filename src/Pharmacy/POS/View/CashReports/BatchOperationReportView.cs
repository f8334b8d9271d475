using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.Win;
using Pharmacy.POS.Win.View;

namespace Pharmacy.POS.View.CashReports
{
    /// <summary>
    /// Product movement ("Детализация по товарам", BYN-4251): the products on the left; the movements
    /// of the focused product's batches in the chosen dates on the right, with the running rest.
    /// </summary>
    internal class BatchOperationReportView : BaseForm
    {
        private readonly BatchOperationReportViewModel viewModel;
        private LabelControl dateFromLabelControl;
        private DateEdit dateFromDateEdit;
        private LabelControl dateTillLabelControl;
        private DateEdit dateTillDateEdit;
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
            dateFromDateEdit.DateTime = viewModel.DateFrom;
            dateTillDateEdit.DateTime = viewModel.DateTill;
        }

        private void BatchOperationReportView_Shown(object sender, EventArgs e)
        {
            LoadData(viewModel.LoadProducts);
            productsBindingSource.DataSource = viewModel.Products;
            productsBindingSource.ResetBindings(false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void showSimpleButton_Click(object sender, EventArgs e)
        {
            if (!(productsGridView.GetFocusedRow() is Product product))
                return;
            viewModel.DateFrom = dateFromDateEdit.DateTime.Date;
            viewModel.DateTill = dateTillDateEdit.DateTime.Date;
            LoadData(() => viewModel.LoadOperations(product.ProductGuid));
            operationsBindingSource.DataSource = viewModel.Operations;
            operationsBindingSource.ResetBindings(false);
        }

        private void InitializeComponent()
        {
            dateFromLabelControl = new LabelControl();
            dateFromDateEdit = new DateEdit();
            dateTillLabelControl = new LabelControl();
            dateTillDateEdit = new DateEdit();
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
            dateFromLabelControl.Location = new System.Drawing.Point(12, 16);
            dateFromLabelControl.Text = "Дата с";
            dateFromDateEdit.Location = new System.Drawing.Point(60, 12);
            dateFromDateEdit.Size = new System.Drawing.Size(120, 22);
            dateTillLabelControl.Location = new System.Drawing.Point(192, 16);
            dateTillLabelControl.Text = "по";
            dateTillDateEdit.Location = new System.Drawing.Point(220, 12);
            dateTillDateEdit.Size = new System.Drawing.Size(120, 22);
            showSimpleButton.Location = new System.Drawing.Point(352, 10);
            showSimpleButton.Size = new System.Drawing.Size(100, 26);
            showSimpleButton.Text = "Показать";
            showSimpleButton.Click += showSimpleButton_Click;
            productsBindingSource.DataSource = typeof(Product);
            productsGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            productsGridControl.DataSource = productsBindingSource;
            productsGridControl.Location = new System.Drawing.Point(12, 46);
            productsGridControl.MainView = productsGridView;
            productsGridControl.Size = new System.Drawing.Size(330, 440);
            productsGridView.GridControl = productsGridControl;
            productsGridView.OptionsBehavior.Editable = false;
            productsGridView.OptionsView.ShowGroupPanel = false;
            productsGridView.Columns.AddRange(new[]
            {
                Column("ProductName", "Наименование", 0, 200),
                Column("FactoryName", "Производитель", 1, 120),
            });
            productsGridView.DoubleClick += showSimpleButton_Click;
            operationsBindingSource.DataSource = typeof(BatchOperationReportModel);
            operationsGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            operationsGridControl.DataSource = operationsBindingSource;
            operationsGridControl.Location = new System.Drawing.Point(352, 46);
            operationsGridControl.MainView = operationsGridView;
            operationsGridControl.Size = new System.Drawing.Size(820, 440);
            operationsGridView.GridControl = operationsGridControl;
            operationsGridView.OptionsBehavior.Editable = false;
            operationsGridView.OptionsView.ShowGroupPanel = false;
            operationsGridView.Columns.AddRange(new[]
            {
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
                Column("Price", "Цена", 10, 70),
            });
            AcceptButton = showSimpleButton;
            ClientSize = new System.Drawing.Size(1184, 498);
            Controls.Add(dateFromLabelControl);
            Controls.Add(dateFromDateEdit);
            Controls.Add(dateTillLabelControl);
            Controls.Add(dateTillDateEdit);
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

        private static GridColumn Column(string fieldName, string caption, int visibleIndex, int width) =>
            new GridColumn { FieldName = fieldName, Caption = caption, Name = "col" + fieldName, VisibleIndex = visibleIndex, Width = width };
    }
}
