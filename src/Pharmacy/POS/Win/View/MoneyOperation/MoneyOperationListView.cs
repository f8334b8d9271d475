using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using static Pharmacy.POS.Win.View.ReadOnlyGrid;

namespace Pharmacy.POS.Win.View.MoneyOperation
{
    /// <summary>
    /// Money operations ("Денежные операции"): cash put into and taken out of the till between two
    /// dates, today's when it opens.
    /// </summary>
    public class MoneyOperationListView : PeriodListForm
    {
        private readonly MoneyOperationListViewModel viewModel;
        private SimpleButton refreshSimpleButton;
        private GridControl operationsGridControl;
        private GridView operationsGridView;
        private BindingSource operationsBindingSource;

        public MoneyOperationListView()
        {
            InitializeComponent();
            viewModel = new MoneyOperationListViewModel(this);
            SetPeriod(viewModel.DateFrom, viewModel.DateTo);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadOperations()
        {
            viewModel.DateFrom = DateFrom;
            viewModel.DateTo = DateTill;
            LoadData(viewModel.LoadItems);
            ReadOnlyGrid.ShowRows(operationsBindingSource, viewModel.Items);
        }

        private void InitializeComponent()
        {
            refreshSimpleButton = new SimpleButton();
            operationsGridControl = new GridControl();
            operationsGridView = new GridView();
            operationsBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)operationsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)operationsGridView).BeginInit();
            SuspendLayout();
            PlaceButton(refreshSimpleButton, "Обновить", 352, 100, (s, e) => LoadOperations());
            ReadOnlyGrid.Setup(operationsGridControl, operationsGridView, operationsBindingSource, typeof(MoneyOperation), ReadOnlyGrid.AllSides, new System.Drawing.Point(12, 46), new System.Drawing.Size(860, 340),
                Column("OperationNumber", "Номер операции", 0, 90),
                Column("SignedDate", "Дата операции", 1, 90),
                Column("ShiftNumber", "Номер смены", 2, 80),
                Column("CashNumber", "Номер кассы", 3, 80),
                Column("OperationType", "Тип операции", 4, 90),
                Column("Amount", "Сумма", 5, 110),
                Column("CashierName", "Имя кассира", 6, 170),
                Column("Note", "Примечание", 7, 150));
            ReadOnlyGrid.Format(operationsGridView, DevExpress.Utils.FormatType.Numeric, "n2", "Amount");
            AcceptButton = refreshSimpleButton;
            ClientSize = new System.Drawing.Size(884, 398);
            AddPeriodControls();
            Controls.Add(refreshSimpleButton);
            Controls.Add(operationsGridControl);
            Shown += (s, e) => LoadOperations();
            StartPosition = FormStartPosition.CenterParent;
            Text = "Денежные операции";
            ((System.ComponentModel.ISupportInitialize)operationsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)operationsGridControl).EndInit();
            ResumeLayout(false);
        }
    }
}
