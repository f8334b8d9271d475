using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Pharmacy.POS.Win.View.Cheque
{
    /// <summary>
    /// Cheques ("Чеки"): the cheques between two dates, narrowed by a filter; the focused one opens
    /// in the main window's tab (double click or "Открыть") or prints as a duplicate.
    /// </summary>
    public class ChequeListView : PeriodListForm
    {
        protected readonly ChequeListViewModel viewModel;
        private TextEdit filterTextEdit;
        private SimpleButton refreshSimpleButton;
        private SimpleButton openSimpleButton;
        private SimpleButton printDublicateSimpleButton;
        private GridControl chequesGridControl;
        protected GridView chequesGridView;
        private BindingSource chequesBindingSource;

        public ChequeListView()
        {
            InitializeComponent();
            viewModel = new ChequeListViewModel(this);
            SetPeriod(viewModel.DateFrom, viewModel.DateTo);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadCheques()
        {
            viewModel.DateFrom = DateFrom;
            viewModel.DateTo = DateTill;
            viewModel.SetFilter(filterTextEdit.Text.Trim());
            LoadData(viewModel.LoadCheques);
            ReadOnlyGrid.ShowRows(chequesBindingSource, viewModel.Cheques);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void openSimpleButton_Click(object sender, EventArgs e)
        {
            if (!(chequesGridView.GetFocusedRow() is DocumentCheck cheque))
                return;
            // The main window opens the cheque in its tab.
            PubSub.LoadDocumentChequeEvent(cheque.DocumentCheckGuid);
            Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void printDublicateSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (chequesGridView.GetFocusedRow() is DocumentCheck cheque)
                    PrintManager.PrintDublicateCheque(cheque);
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        private void InitializeComponent()
        {
            filterTextEdit = new TextEdit();
            refreshSimpleButton = new SimpleButton();
            openSimpleButton = new SimpleButton();
            printDublicateSimpleButton = new SimpleButton();
            chequesGridControl = new GridControl();
            chequesGridView = new GridView();
            chequesBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)chequesGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chequesGridView).BeginInit();
            SuspendLayout();
            filterTextEdit.Location = new System.Drawing.Point(352, 12);
            filterTextEdit.Size = new System.Drawing.Size(200, 22);
            PlaceButton(refreshSimpleButton, "Обновить", 562, 100, (s, e) => LoadCheques());
            PlaceButton(openSimpleButton, "Открыть", 672, 100, openSimpleButton_Click);
            PlaceButton(printDublicateSimpleButton, "Дубликат", 782, 100, printDublicateSimpleButton_Click);
            ReadOnlyGrid.Setup(chequesGridControl, chequesGridView, chequesBindingSource, typeof(DocumentCheck), ReadOnlyGrid.AllSides, new System.Drawing.Point(12, 46), new System.Drawing.Size(1060, 380),
                Column("DocumentNumber", "Номер чека", 0, 80),
                Column("DocumentDate", "Дата", 1, 120),
                Column("ShiftNumber", "Смена", 2, 60),
                Column("CashierName", "Имя кассира", 3, 170),
                Column("IsReturn", "Индикатор возвратного чека", 4, 70),
                Column("ItemsCount", "Кол-во позиций", 5, 70),
                Column("DiscountSales", "Скидка", 6, 90),
                Column("TotalSales", "Итого", 7, 100),
                Column("ReceiptSeq", "Номер фискального чека", 8, 90),
                Column("IsOpen", "Открыто", 9, 60));
            chequesGridView.DoubleClick += openSimpleButton_Click;
            AcceptButton = refreshSimpleButton;
            ClientSize = new System.Drawing.Size(1084, 438);
            AddPeriodControls();
            Controls.Add(filterTextEdit);
            Controls.Add(refreshSimpleButton);
            Controls.Add(openSimpleButton);
            Controls.Add(printDublicateSimpleButton);
            Controls.Add(chequesGridControl);
            Shown += (s, e) => LoadCheques();
            StartPosition = FormStartPosition.CenterParent;
            Text = "Чеки";
            ((System.ComponentModel.ISupportInitialize)chequesGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)chequesGridControl).EndInit();
            ResumeLayout(false);
        }

        /// <summary>A column of the list (ChequeWithPaymentListView adds its own).</summary>
        protected static GridColumn Column(string fieldName, string caption, int visibleIndex, int width) =>
            ReadOnlyGrid.Column(fieldName, caption, visibleIndex, width);
    }
}
