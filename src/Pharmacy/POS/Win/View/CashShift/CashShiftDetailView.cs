using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using OFD.CashApp.Logics.Models.JsonRpc.Shift;
using Pharmacy.POS.Win.Manager;

namespace Pharmacy.POS.Win.View.CashShift
{
    /// <summary>
    /// The current shift ("Текущая смена - информация"): its data and payment totals; opening a new
    /// shift with the cash in the till, in the database and then in the fiscal module; closing it
    /// with the Z report, once the receipts still waiting in the fiscal module are registered, and
    /// printing the report.
    /// </summary>
    public class CashShiftDetailView : BaseForm
    {
        private readonly CashShiftDetailViewModel viewModel;
        private LabelControl shiftLabelControl;
        private LabelControl amountLabelControl;
        private CalcEdit amountCalcEdit;
        private LabelControl noteLabelControl;
        private MemoEdit noteMemoEdit;
        private SimpleButton openShiftSimpleButton;
        private SimpleButton closeShiftSimpleButton;
        private SimpleButton closeSimpleButton;
        private GridControl paymentsGridControl;
        private GridView paymentsGridView;
        private BindingSource paymentsBindingSource;

        public CashShiftDetailView()
        {
            InitializeComponent();
            viewModel = new CashShiftDetailViewModel(this);
        }

        /// <summary>
        /// The fiscal module of this session.
        /// </summary>
        private static IShiftManager ShiftManager =>
            ShiftManagerFactory.Create(SessionManager.SessionSetting(SessionManager.SessionID).OFDDeviceControlIpAddress);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadShift()
        {
            LoadData(new List<Action> { viewModel.LoadModel, viewModel.LoadItems });
            DocumentShift shift = viewModel.Model;
            shiftLabelControl.Text = string.Format("Смена № {0}, касса {1}, кассир: {2}\nНачало: {3:G}, наличные в начале: {4:N2}\nОкончание: {5}{6}",
                shift.DocumentNumber, shift.CashNumber, shift.CashierName, shift.BeginTime, shift.BeginAmountInCash,
                shift.EndTime.HasValue ? shift.EndTime.Value.ToString("G") : "смена открыта",
                shift.EndTime.HasValue ? string.Format(", наличные в конце: {0:N2}", shift.EndAmountInCash) : "");
            paymentsBindingSource.DataSource = viewModel.Items;
        }

        private void CashShiftDetailView_Shown(object sender, EventArgs e)
        {
            LoadShift();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void openShiftSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                viewModel.OpenShift(noteMemoEdit.Text, amountCalcEdit.Value);
                var opened = ShiftManager.OpenShift(DateTime.Now);
                // A null Result is the fiscal module's refusal.
                if (opened.Result == null)
                    throw new Exception(opened.Error?.Message ?? CashRegisterLocalization.YouCannotConnectToFiscalModule);
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
            LoadShift();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void closeShiftSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                viewModel.CheckRegisteredTXIDs(SessionManager.GetOfdShift());
                CloseZResponceModel closed = ShiftManager.CloseShift(DateTime.Now);
                if (closed.Error != null)
                    throw new Exception(closed.Error.Message);
                viewModel.CloseShift(noteMemoEdit.Text, amountCalcEdit.Value);
                // The fiscal module's newest shift is now the one just closed: its Z report.
                PrintManager.ZReportPrint(SessionManager.GetOfdShift().ParceToDisplayModel());
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
            LoadShift();
        }

        private void InitializeComponent()
        {
            shiftLabelControl = new LabelControl();
            amountLabelControl = new LabelControl();
            amountCalcEdit = new CalcEdit();
            noteLabelControl = new LabelControl();
            noteMemoEdit = new MemoEdit();
            openShiftSimpleButton = new SimpleButton();
            closeShiftSimpleButton = new SimpleButton();
            closeSimpleButton = new SimpleButton();
            paymentsGridControl = new GridControl();
            paymentsGridView = new GridView();
            paymentsBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)paymentsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)paymentsGridView).BeginInit();
            SuspendLayout();
            shiftLabelControl.AutoSize = true;
            shiftLabelControl.Location = new System.Drawing.Point(12, 12);
            shiftLabelControl.Text = "Смена";
            ReadOnlyGrid.Setup(paymentsGridControl, paymentsGridView, paymentsBindingSource, typeof(DocumentShiftPayment), AnchorStyles.Top | AnchorStyles.Left, new System.Drawing.Point(12, 72), new System.Drawing.Size(560, 150),
                ReadOnlyGrid.Column("OrderNumber", "Номер", 0, 60),
                ReadOnlyGrid.Column("PaymentType", "Тип оплаты", 1, 200),
                ReadOnlyGrid.Column("Amount", "Сумма оплаты", 2, 150),
                ReadOnlyGrid.Column("DocumentCheckCount", "Кол-во чеков", 3, 100));
            ReadOnlyGrid.Format(paymentsGridView, DevExpress.Utils.FormatType.Numeric, "N2", "Amount");
            amountLabelControl.AutoSize = true;
            amountLabelControl.Location = new System.Drawing.Point(12, 238);
            amountLabelControl.Text = "Наличные в кассе:";
            amountCalcEdit.Location = new System.Drawing.Point(130, 234);
            amountCalcEdit.Size = new System.Drawing.Size(160, 22);
            noteLabelControl.AutoSize = true;
            noteLabelControl.Location = new System.Drawing.Point(12, 268);
            noteLabelControl.Text = "Примечание:";
            noteMemoEdit.Location = new System.Drawing.Point(130, 264);
            noteMemoEdit.Size = new System.Drawing.Size(442, 50);
            openShiftSimpleButton.Location = new System.Drawing.Point(12, 326);
            openShiftSimpleButton.Size = new System.Drawing.Size(140, 28);
            openShiftSimpleButton.Text = "Открыть смену";
            openShiftSimpleButton.Click += openShiftSimpleButton_Click;
            closeShiftSimpleButton.Location = new System.Drawing.Point(160, 326);
            closeShiftSimpleButton.Size = new System.Drawing.Size(200, 28);
            closeShiftSimpleButton.Text = "Закрыть смену (Z-отчёт)";
            closeShiftSimpleButton.Click += closeShiftSimpleButton_Click;
            closeSimpleButton.DialogResult = DialogResult.Cancel;
            closeSimpleButton.Location = new System.Drawing.Point(472, 326);
            closeSimpleButton.Size = new System.Drawing.Size(100, 28);
            closeSimpleButton.Text = "Закрыть";
            CancelButton = closeSimpleButton;
            ClientSize = new System.Drawing.Size(584, 366);
            Controls.Add(shiftLabelControl);
            Controls.Add(paymentsGridControl);
            Controls.Add(amountLabelControl);
            Controls.Add(amountCalcEdit);
            Controls.Add(noteLabelControl);
            Controls.Add(noteMemoEdit);
            Controls.Add(openShiftSimpleButton);
            Controls.Add(closeShiftSimpleButton);
            Controls.Add(closeSimpleButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Shown += CashShiftDetailView_Shown;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Текущая смена";
            ((System.ComponentModel.ISupportInitialize)paymentsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)paymentsGridControl).EndInit();
            ResumeLayout(false);
        }
    }
}
