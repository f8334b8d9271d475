using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.Win;
using Pharmacy.POS.Win.Manager.Documents;
using Pharmacy.POS.Win.View;
using static Pharmacy.POS.Win.View.ReadOnlyGrid;

namespace Pharmacy.POS.View.CashReports
{
    /// <summary>
    /// Shift totals ("Итог за смену"): the licensed fiscal module's shifts in the chosen dates, copied
    /// from the module first; the duplicate of a shift's Z report; the receipts not yet sent to the
    /// tax office.
    /// </summary>
    public class ShiftReportForm : PeriodListForm
    {
        private readonly ShiftReportViewModel viewModel;
        private SimpleButton refreshSimpleButton;
        private SimpleButton printDublicateSimpleButton;
        private SimpleButton unsentChecksSimpleButton;
        private GridControl shiftsGridControl;
        private GridView shiftsGridView;
        private BindingSource shiftsBindingSource;

        public ShiftReportForm()
        {
            InitializeComponent();
            viewModel = new ShiftReportViewModel(this);
            SetPeriod(viewModel.DateFrom, viewModel.DateTill);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadShifts()
        {
            // The dates are copied in before the loads, so the list follows the period shown now.
            viewModel.DateFrom = DateFrom;
            viewModel.DateTill = DateTill;
            // The module's shifts are copied first, so the list read next already holds them.
            LoadData(DocumentShiftOFDManager.PopulateOFDShifts);
            LoadData(viewModel.LoadItems);
            ReadOnlyGrid.ShowRows(shiftsBindingSource, viewModel.Items);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void printDublicateSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                // With no focused shift nothing is printed.
                if (shiftsGridView.GetFocusedRow() is DocumentShiftOFD shift)
                    PrintManager.ZReportDublicatePrint(shift);
            }
            catch (Exception ex)
            {
                // A print failure is logged, not shown, and the form stays open.
                LoggerManager.Error(ex);
            }
        }

        private void unsentChecksSimpleButton_Click(object sender, EventArgs e)
        {
            // A modal child window, disposed when it closes.
            using (var view = new UnsentCheckReportView())
                view.ShowDialog(this);
        }

        /// <summary>
        /// Shifts load on show and on Обновить, and Enter presses Обновить. Only the two cash
        /// columns get two decimals.
        /// </summary>
        private void InitializeComponent()
        {
            refreshSimpleButton = new SimpleButton();
            printDublicateSimpleButton = new SimpleButton();
            unsentChecksSimpleButton = new SimpleButton();
            shiftsGridControl = new GridControl();
            shiftsGridView = new GridView();
            shiftsBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)shiftsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)shiftsGridView).BeginInit();
            SuspendLayout();
            PlaceButton(refreshSimpleButton, "Обновить", 352, 100, (s, e) => LoadShifts());
            PlaceButton(printDublicateSimpleButton, "Дубликат Z-отчёта", 462, 170, printDublicateSimpleButton_Click);
            PlaceButton(unsentChecksSimpleButton, "Неотправленные чеки", 642, 170, unsentChecksSimpleButton_Click);
            ReadOnlyGrid.Setup(shiftsGridControl, shiftsGridView, shiftsBindingSource, typeof(DocumentShiftOFD), ReadOnlyGrid.AllSides, new System.Drawing.Point(12, 46), new System.Drawing.Size(960, 340),
                Column("TerminalID", "ФМ номер", 0, 120),
                Column("Number", "№", 1, 50),
                Column("OpenTimeDateTime", "Время открытия", 2, 130),
                Column("CloseTimeDateTime", "Время закрытия", 3, 130),
                Column("TotalSaleCount", "(Продажа) Кол-во чеков", 4, 90),
                Column("TotalSaleCash", "(Продажа) За наличные", 5, 110),
                Column("TotalSaleCard", "(Продажа) По карте", 6, 110),
                Column("TotalRefundCount", "(Возврат) Кол-во чеков", 7, 90));
            ReadOnlyGrid.Format(shiftsGridView, DevExpress.Utils.FormatType.Numeric, "N2", "TotalSaleCash", "TotalSaleCard");
            AcceptButton = refreshSimpleButton;
            ClientSize = new System.Drawing.Size(984, 398);
            AddPeriodControls();
            Controls.Add(refreshSimpleButton);
            Controls.Add(printDublicateSimpleButton);
            Controls.Add(unsentChecksSimpleButton);
            Controls.Add(shiftsGridControl);
            Shown += (s, e) => LoadShifts();
            StartPosition = FormStartPosition.CenterParent;
            Text = "Итог за смену";
            ((System.ComponentModel.ISupportInitialize)shiftsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)shiftsGridControl).EndInit();
            ResumeLayout(false);
        }
    }
}
