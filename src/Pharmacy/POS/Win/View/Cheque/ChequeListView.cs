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
    public class ChequeListView : BaseForm
    {
        protected readonly ChequeListViewModel viewModel;
        private LabelControl dateFromLabelControl;
        private DateEdit dateFromDateEdit;
        private LabelControl dateToLabelControl;
        private DateEdit dateToDateEdit;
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
            dateFromDateEdit.DateTime = viewModel.DateFrom;
            dateToDateEdit.DateTime = viewModel.DateTo;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadCheques()
        {
            viewModel.DateFrom = dateFromDateEdit.DateTime.Date;
            viewModel.DateTo = dateToDateEdit.DateTime.Date;
            viewModel.SetFilter(filterTextEdit.Text.Trim());
            LoadData(viewModel.LoadCheques);
            chequesBindingSource.DataSource = viewModel.Cheques;
            chequesBindingSource.ResetBindings(false);
        }

        private void ChequeListView_Shown(object sender, EventArgs e)
        {
            LoadCheques();
        }

        private void refreshSimpleButton_Click(object sender, EventArgs e)
        {
            LoadCheques();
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
            dateFromLabelControl = new LabelControl();
            dateFromDateEdit = new DateEdit();
            dateToLabelControl = new LabelControl();
            dateToDateEdit = new DateEdit();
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
            dateFromLabelControl.Location = new System.Drawing.Point(12, 16);
            dateFromLabelControl.Text = "Дата с";
            dateFromDateEdit.Location = new System.Drawing.Point(60, 12);
            dateFromDateEdit.Size = new System.Drawing.Size(120, 22);
            dateToLabelControl.Location = new System.Drawing.Point(192, 16);
            dateToLabelControl.Text = "по";
            dateToDateEdit.Location = new System.Drawing.Point(220, 12);
            dateToDateEdit.Size = new System.Drawing.Size(120, 22);
            filterTextEdit.Location = new System.Drawing.Point(352, 12);
            filterTextEdit.Size = new System.Drawing.Size(200, 22);
            refreshSimpleButton.Location = new System.Drawing.Point(562, 10);
            refreshSimpleButton.Size = new System.Drawing.Size(100, 26);
            refreshSimpleButton.Text = "Обновить";
            refreshSimpleButton.Click += refreshSimpleButton_Click;
            openSimpleButton.Location = new System.Drawing.Point(672, 10);
            openSimpleButton.Size = new System.Drawing.Size(100, 26);
            openSimpleButton.Text = "Открыть";
            openSimpleButton.Click += openSimpleButton_Click;
            printDublicateSimpleButton.Location = new System.Drawing.Point(782, 10);
            printDublicateSimpleButton.Size = new System.Drawing.Size(100, 26);
            printDublicateSimpleButton.Text = "Дубликат";
            printDublicateSimpleButton.Click += printDublicateSimpleButton_Click;
            chequesBindingSource.DataSource = typeof(DocumentCheck);
            chequesGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chequesGridControl.DataSource = chequesBindingSource;
            chequesGridControl.Location = new System.Drawing.Point(12, 46);
            chequesGridControl.MainView = chequesGridView;
            chequesGridControl.Size = new System.Drawing.Size(1060, 380);
            chequesGridView.GridControl = chequesGridControl;
            chequesGridView.OptionsBehavior.Editable = false;
            chequesGridView.OptionsView.ShowGroupPanel = false;
            chequesGridView.Columns.AddRange(new[]
            {
                Column("DocumentNumber", "Номер чека", 0, 80),
                Column("DocumentDate", "Дата", 1, 120),
                Column("ShiftNumber", "Смена", 2, 60),
                Column("CashierName", "Имя кассира", 3, 170),
                Column("IsReturn", "Индикатор возвратного чека", 4, 70),
                Column("ItemsCount", "Кол-во позиций", 5, 70),
                Column("DiscountSales", "Скидка", 6, 90),
                Column("TotalSales", "Итого", 7, 100),
                Column("ReceiptSeq", "Номер фискального чека", 8, 90),
                Column("IsOpen", "Открыто", 9, 60),
            });
            chequesGridView.DoubleClick += openSimpleButton_Click;
            AcceptButton = refreshSimpleButton;
            ClientSize = new System.Drawing.Size(1084, 438);
            Controls.Add(dateFromLabelControl);
            Controls.Add(dateFromDateEdit);
            Controls.Add(dateToLabelControl);
            Controls.Add(dateToDateEdit);
            Controls.Add(filterTextEdit);
            Controls.Add(refreshSimpleButton);
            Controls.Add(openSimpleButton);
            Controls.Add(printDublicateSimpleButton);
            Controls.Add(chequesGridControl);
            Shown += ChequeListView_Shown;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Чеки";
            ((System.ComponentModel.ISupportInitialize)chequesGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)chequesGridControl).EndInit();
            ResumeLayout(false);
        }

        protected static GridColumn Column(string fieldName, string caption, int visibleIndex, int width) =>
            new GridColumn { FieldName = fieldName, Caption = caption, Name = "col" + fieldName, VisibleIndex = visibleIndex, Width = width };
    }
}
