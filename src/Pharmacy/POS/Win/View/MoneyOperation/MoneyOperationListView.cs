using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Pharmacy.POS.Win.View.MoneyOperation
{
    /// <summary>
    /// Money operations ("Денежные операции"): cash put into and taken out of the till between two
    /// dates, today's when it opens.
    /// </summary>
    public class MoneyOperationListView : BaseForm
    {
        private readonly MoneyOperationListViewModel viewModel;
        private LabelControl dateFromLabelControl;
        private DateEdit dateFromDateEdit;
        private LabelControl dateToLabelControl;
        private DateEdit dateToDateEdit;
        private SimpleButton refreshSimpleButton;
        private GridControl operationsGridControl;
        private GridView operationsGridView;
        private BindingSource operationsBindingSource;

        public MoneyOperationListView()
        {
            InitializeComponent();
            viewModel = new MoneyOperationListViewModel(this);
            dateFromDateEdit.DateTime = viewModel.DateFrom;
            dateToDateEdit.DateTime = viewModel.DateTo;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadOperations()
        {
            viewModel.DateFrom = dateFromDateEdit.DateTime.Date;
            viewModel.DateTo = dateToDateEdit.DateTime.Date;
            LoadData(viewModel.LoadItems);
            operationsBindingSource.DataSource = viewModel.Items;
            operationsBindingSource.ResetBindings(false);
        }

        private void MoneyOperationListView_Shown(object sender, EventArgs e)
        {
            LoadOperations();
        }

        private void refreshSimpleButton_Click(object sender, EventArgs e)
        {
            LoadOperations();
        }

        private void InitializeComponent()
        {
            dateFromLabelControl = new LabelControl();
            dateFromDateEdit = new DateEdit();
            dateToLabelControl = new LabelControl();
            dateToDateEdit = new DateEdit();
            refreshSimpleButton = new SimpleButton();
            operationsGridControl = new GridControl();
            operationsGridView = new GridView();
            operationsBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)operationsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)operationsGridView).BeginInit();
            SuspendLayout();
            dateFromLabelControl.Location = new System.Drawing.Point(12, 16);
            dateFromLabelControl.Text = "Дата с";
            dateFromDateEdit.Location = new System.Drawing.Point(60, 12);
            dateFromDateEdit.Size = new System.Drawing.Size(120, 22);
            dateToLabelControl.Location = new System.Drawing.Point(192, 16);
            dateToLabelControl.Text = "по";
            dateToDateEdit.Location = new System.Drawing.Point(220, 12);
            dateToDateEdit.Size = new System.Drawing.Size(120, 22);
            refreshSimpleButton.Location = new System.Drawing.Point(352, 10);
            refreshSimpleButton.Size = new System.Drawing.Size(100, 26);
            refreshSimpleButton.Text = "Обновить";
            refreshSimpleButton.Click += refreshSimpleButton_Click;
            operationsBindingSource.DataSource = typeof(MoneyOperation);
            operationsGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            operationsGridControl.DataSource = operationsBindingSource;
            operationsGridControl.Location = new System.Drawing.Point(12, 46);
            operationsGridControl.MainView = operationsGridView;
            operationsGridControl.Size = new System.Drawing.Size(860, 340);
            operationsGridView.GridControl = operationsGridControl;
            operationsGridView.OptionsBehavior.Editable = false;
            operationsGridView.OptionsView.ShowGroupPanel = false;
            operationsGridView.Columns.AddRange(new[]
            {
                Column("OperationNumber", "Номер операции", 0, 90),
                Column("SignedDate", "Дата операции", 1, 90),
                Column("ShiftNumber", "Номер смены", 2, 80),
                Column("CashNumber", "Номер кассы", 3, 80),
                Column("OperationType", "Тип операции", 4, 90),
                Column("Amount", "Сумма", 5, 110),
                Column("CashierName", "Имя кассира", 6, 170),
                Column("Note", "Примечание", 7, 150),
            });
            operationsGridView.Columns["Amount"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            operationsGridView.Columns["Amount"].DisplayFormat.FormatString = "n2";
            AcceptButton = refreshSimpleButton;
            ClientSize = new System.Drawing.Size(884, 398);
            Controls.Add(dateFromLabelControl);
            Controls.Add(dateFromDateEdit);
            Controls.Add(dateToLabelControl);
            Controls.Add(dateToDateEdit);
            Controls.Add(refreshSimpleButton);
            Controls.Add(operationsGridControl);
            Shown += MoneyOperationListView_Shown;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Денежные операции";
            ((System.ComponentModel.ISupportInitialize)operationsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)operationsGridControl).EndInit();
            ResumeLayout(false);
        }

        private static GridColumn Column(string fieldName, string caption, int visibleIndex, int width) =>
            new GridColumn { FieldName = fieldName, Caption = caption, Name = "col" + fieldName, VisibleIndex = visibleIndex, Width = width };
    }
}
