using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.Win;
using Pharmacy.POS.Win.Manager.Documents;
using Pharmacy.POS.Win.View;

namespace Pharmacy.POS.View.CashReports
{
    /// <summary>
    /// Shift totals ("Итог за смену"): the licensed fiscal module's shifts in the chosen dates, copied
    /// from the module first; the duplicate of a shift's Z report; the receipts not yet sent to the
    /// tax office.
    /// </summary>
    public class ShiftReportForm : BaseForm
    {
        private readonly ShiftReportViewModel viewModel;
        private LabelControl dateFromLabelControl;
        private DateEdit dateFromDateEdit;
        private LabelControl dateTillLabelControl;
        private DateEdit dateTillDateEdit;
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
            dateFromDateEdit.DateTime = viewModel.DateFrom;
            dateTillDateEdit.DateTime = viewModel.DateTill;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadShifts()
        {
            viewModel.DateFrom = dateFromDateEdit.DateTime.Date;
            viewModel.DateTill = dateTillDateEdit.DateTime.Date;
            LoadData(DocumentShiftOFDManager.PopulateOFDShifts);
            LoadData(viewModel.LoadItems);
            shiftsBindingSource.DataSource = viewModel.Items;
            shiftsBindingSource.ResetBindings(false);
        }

        private void ShiftReportForm_Shown(object sender, EventArgs e)
        {
            LoadShifts();
        }

        private void refreshSimpleButton_Click(object sender, EventArgs e)
        {
            LoadShifts();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void printDublicateSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (shiftsGridView.GetFocusedRow() is DocumentShiftOFD shift)
                    PrintManager.ZReportDublicatePrint(shift);
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        private void unsentChecksSimpleButton_Click(object sender, EventArgs e)
        {
            using (var view = new UnsentCheckReportView())
                view.ShowDialog(this);
        }

        private void InitializeComponent()
        {
            dateFromLabelControl = new LabelControl();
            dateFromDateEdit = new DateEdit();
            dateTillLabelControl = new LabelControl();
            dateTillDateEdit = new DateEdit();
            refreshSimpleButton = new SimpleButton();
            printDublicateSimpleButton = new SimpleButton();
            unsentChecksSimpleButton = new SimpleButton();
            shiftsGridControl = new GridControl();
            shiftsGridView = new GridView();
            shiftsBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)shiftsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)shiftsGridView).BeginInit();
            SuspendLayout();
            dateFromLabelControl.Location = new System.Drawing.Point(12, 16);
            dateFromLabelControl.Text = "Дата с";
            dateFromDateEdit.Location = new System.Drawing.Point(60, 12);
            dateFromDateEdit.Size = new System.Drawing.Size(120, 22);
            dateTillLabelControl.Location = new System.Drawing.Point(192, 16);
            dateTillLabelControl.Text = "по";
            dateTillDateEdit.Location = new System.Drawing.Point(220, 12);
            dateTillDateEdit.Size = new System.Drawing.Size(120, 22);
            refreshSimpleButton.Location = new System.Drawing.Point(352, 10);
            refreshSimpleButton.Size = new System.Drawing.Size(100, 26);
            refreshSimpleButton.Text = "Обновить";
            refreshSimpleButton.Click += refreshSimpleButton_Click;
            printDublicateSimpleButton.Location = new System.Drawing.Point(462, 10);
            printDublicateSimpleButton.Size = new System.Drawing.Size(170, 26);
            printDublicateSimpleButton.Text = "Дубликат Z-отчёта";
            printDublicateSimpleButton.Click += printDublicateSimpleButton_Click;
            unsentChecksSimpleButton.Location = new System.Drawing.Point(642, 10);
            unsentChecksSimpleButton.Size = new System.Drawing.Size(170, 26);
            unsentChecksSimpleButton.Text = "Неотправленные чеки";
            unsentChecksSimpleButton.Click += unsentChecksSimpleButton_Click;
            shiftsBindingSource.DataSource = typeof(DocumentShiftOFD);
            shiftsGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            shiftsGridControl.DataSource = shiftsBindingSource;
            shiftsGridControl.Location = new System.Drawing.Point(12, 46);
            shiftsGridControl.MainView = shiftsGridView;
            shiftsGridControl.Size = new System.Drawing.Size(960, 340);
            shiftsGridView.GridControl = shiftsGridControl;
            shiftsGridView.OptionsBehavior.Editable = false;
            shiftsGridView.OptionsView.ShowGroupPanel = false;
            shiftsGridView.Columns.AddRange(new[]
            {
                Column("TerminalID", "ФМ номер", 0, 120),
                Column("Number", "№", 1, 50),
                Column("OpenTimeDateTime", "Время открытия", 2, 130),
                Column("CloseTimeDateTime", "Время закрытия", 3, 130),
                Column("TotalSaleCount", "(Продажа) Кол-во чеков", 4, 90),
                Column("TotalSaleCash", "(Продажа) За наличные", 5, 110),
                Column("TotalSaleCard", "(Продажа) По карте", 6, 110),
                Column("TotalRefundCount", "(Возврат) Кол-во чеков", 7, 90),
            });
            foreach (string money in new[] { "TotalSaleCash", "TotalSaleCard" })
            {
                shiftsGridView.Columns[money].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                shiftsGridView.Columns[money].DisplayFormat.FormatString = "N2";
            }
            AcceptButton = refreshSimpleButton;
            ClientSize = new System.Drawing.Size(984, 398);
            Controls.Add(dateFromLabelControl);
            Controls.Add(dateFromDateEdit);
            Controls.Add(dateTillLabelControl);
            Controls.Add(dateTillDateEdit);
            Controls.Add(refreshSimpleButton);
            Controls.Add(printDublicateSimpleButton);
            Controls.Add(unsentChecksSimpleButton);
            Controls.Add(shiftsGridControl);
            Shown += ShiftReportForm_Shown;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Итог за смену";
            ((System.ComponentModel.ISupportInitialize)shiftsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)shiftsGridControl).EndInit();
            ResumeLayout(false);
        }

        private static GridColumn Column(string fieldName, string caption, int visibleIndex, int width) =>
            new GridColumn { FieldName = fieldName, Caption = caption, Name = "col" + fieldName, VisibleIndex = visibleIndex, Width = width };
    }
}
