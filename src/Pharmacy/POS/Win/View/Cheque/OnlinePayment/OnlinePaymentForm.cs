/*
 * Runs a QR-code payment of one cheque. The cashier splits the total into cashback, card and cash
 * parts, and the confirm button then checks the printer, shift and fiscal module and reads the
 * customer's code. The derived provider form charges the card part through Pay; the sale is then
 * fiscalized unless it already was, and the fiscal receipt goes back to the provider through
 * SendFiscalData. After that the cheque is marked paid, cashback and prescription systems are
 * told, and the cheque is printed. The paymentProcess flag keeps one payment running at a time.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using OFD.CashApp.Logics.Models.JsonRpc.Response;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.Models;
using Pharmacy.POS.Win.View.CashBox;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment.UzumBankPayment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.View.Cheque.OnlinePayment
{
    /// <summary>
    /// Payment of a cheque by a customer's QR code (Click Pass, Uzum Bank, and Payme Go with
    /// cashback), step by step as PaymeGoPaymentForm pays: the card part goes to the provider, the
    /// sale to the fiscal module, the fiscal link back to the provider; a failure after the
    /// provider took the money cancels that payment. With a loyalty customer (CashBackDBModel) the
    /// customer's cashback pays part of the total and the paid cheque is reported to GrandCash.
    /// </summary>
    public abstract class OnlinePaymentForm : BaseForm
    {
        protected ChequePaymentViewModel viewModel;
        private CashBackDBModel _cashBack;
        private bool _atm;
        private bool _cash;
        /// <summary>
        /// Set once a payment starts, so a second click or Enter (the accept button) returns at
        /// once. It is cleared when the code scan is cancelled or any step fails, and left set on
        /// success as the dialog closes.
        /// </summary>
        private bool paymentProcess;
        private IContainer components;
        private BindingSource modelBindingSource;
        private LayoutControl layoutControl1;
        private LayoutControlGroup Root;
        internal TextEdit customerTextEdit;
        private CalcEdit totalCalcEdit;
        internal CalcEdit cashBackCalcEdit;
        internal CalcEdit cardCalcEdit;
        private CalcEdit cashCalcEdit;
        private SimpleButton paymentSimpleButton;
        private SimpleButton cancelSimpleButton;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected OnlinePaymentForm(Guid documentCheckGuid, CashBackDBModel cashBack, bool atm, bool cash, bool isReturn)
        {
            InitializeComponent();
            viewModel = new ChequePaymentViewModel(documentCheckGuid, this);
            // The check comes after InitializeComponent and the view model are created, so a
            // return cheque fails before anything is loaded.
            if (isReturn)
                throw new Exception("Возвратный чек не предусмотрен. Используйте классическую операцию");
            _cashBack = cashBack;
            _atm = atm;
            _cash = cash;
            viewModel.LoadModel();
            modelBindingSource.DataSource = viewModel.Model;
            // Without a loyalty customer, the customer and cashback rows stay hidden as
            // InitializeComponent left them. With one, the format "{3:0.##}" shows a balance of
            // 1500 as "1500" and 1500.5 as "1500.5".
            if (cashBack == null)
                return;
            customerTextEdit.EditValue = string.Format("{0} {1}, {2}: {3:0.##} сум", cashBack.FirstName, cashBack.LastName, cashBack.Phone, cashBack.Cashback);
            layoutControl1.GetItemByControl(customerTextEdit).Visibility = LayoutVisibility.Always;
            layoutControl1.GetItemByControl(cashBackCalcEdit).Visibility = LayoutVisibility.Always;
        }

        /// <summary>Where the sale is registered with the fiscal module and recorded in the cheque.</summary>
        protected abstract QRPaymentProviderType Provider { get; }

        protected abstract DocumentCheckPaymentType PaymentType { get; }

        /// <summary>Charges the card part by the customer's code; gives the provider's payment id and the payer's phone.</summary>
        protected abstract string Pay(decimal amount, string otp, out string phone);

        /// <summary>Gives the provider the fiscal receipt of its payment.</summary>
        protected abstract void SendFiscalData(string paymentId, int receiptSeq, string qrCodeUrl);

        /// <summary>Cancels (refunds) the payment; gives the provider's answer for the log.</summary>
        protected abstract string CancelPayment(string paymentId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnShown(EventArgs e)
        {
            // Each flag prefills the full total into its field; with both set, card and cash each
            // show the whole total.
            if (_atm)
                cardCalcEdit.EditValue = viewModel.Model.Total;
            if (_cash)
                cashCalcEdit.EditValue = viewModel.Model.Total;
            cardCalcEdit.Focus();
            base.OnShown(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cardCalcEdit_KeyUp(object sender, KeyEventArgs e)
        {
            // Caps the card part at the total: with a total of 50000, typing 60000 resets the
            // field to 50000. The cash and cashback parts are not taken into account here.
            if (cardCalcEdit.Value <= viewModel.Model.Total)
                return;
            e.Handled = true;
            cardCalcEdit.Value = viewModel.Model.Total;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cashBackCalcEdit_KeyUp(object sender, KeyEventArgs e)
        {
            // No more cashback than the customer has.
            if (cashBackCalcEdit.Value <= _cashBack.Cashback)
                return;
            e.Handled = true;
            cashBackCalcEdit.Value = _cashBack.Cashback;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void paymentSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                // This check runs even when a payment is already in progress; only after it is the
                // flag tested.
                viewModel.CheckAgainForTotal();
                if (paymentProcess)
                    return;
                paymentProcess = true;
                ShowLoadingPanel();
                // Commits pending editor values to the model so the checks and amounts below see
                // what was typed.
                modelBindingSource.EndEdit();
                PrinterManager.IsDefaultPrinterAvaiable();
                SessionManager.CanAppContiniuWorking();
                new OpenCashBoxPrint().Print();
                // After the cash box is opened, waits a second and checks the printer again.
                Thread.Sleep(1000);
                PrinterManager.IsDefaultPrinterAvaiable();
                if (AppSettings.FMVersion == 4)
                    OFDManager4.CheckFMStat();
                else
                    OFDManager.CheckFMStat();
                viewModel.CanPayment();
                // Every provider uses this scan dialog, titled like this form; its otp_date is the
                // customer's code that Pay receives.
                UzumBankPaymentProccessForm paymentProccessForm = new UzumBankPaymentProccessForm { Text = Text };
                // A cancelled scan leaves the form open and ready for another try.
                if (paymentProccessForm.ShowDialog() != DialogResult.OK)
                {
                    paymentProcess = false;
                    CloseLoadingPanel();
                    return;
                }
                ShowLoadingPanel();
                ChequeDetailViewModel chequeDetailViewModel = new ChequeDetailViewModel();
                chequeDetailViewModel.LoadModel(viewModel.Model.DocumentCheckGuid, (List<PrescriptionResource>)null);
                chequeDetailViewModel.LoadModelWithItems();
                // Records cash net of change: cash 100000 with change 20000 is sent and saved as
                // 80000.
                viewModel.Model.Cash = viewModel.Model.Cash - viewModel.Model.Change;
                string phone;
                // Pay sits outside the inner try, so if charging fails there is nothing to cancel.
                // Any failure after it cancels the provider payment.
                string paymentId = Pay(viewModel.Model.ATM, paymentProccessForm.otp_date, out phone);
                try
                {
                    // Prefixes the note with the lowercased provider name, so a note "abc" becomes
                    // "<provider>_abc", and then keeps at most 1019 characters.
                    viewModel.Model.Note = Provider.ToString().ToLower() + "_" + viewModel.Model.Note;
                    if (viewModel.Model.Note.Length > 1019)
                        viewModel.Model.Note = viewModel.Model.Note.Substring(0, 1019);
                    string fiscalSign = viewModel.IsSendedToOfdBefore();
                    int receiptSeq = viewModel.GetReceiptSeq();
                    // A cheque already fiscalized keeps its stored sign and receipt number.
                    // Otherwise the sale is sent, and the response's QR URL and receipt number
                    // take their place; either one is what the provider receives.
                    if (string.IsNullOrEmpty(fiscalSign))
                    {
                        ResponseResult responseResult;
                        if (AppSettings.FMVersion == 4)
                            responseResult = OFDManager4.SendToOFD(chequeDetailViewModel.Model.DocumentCheckGuid, chequeDetailViewModel.Items, viewModel.Model.Cash, viewModel.Model.ATM,
                                phone, paymentId, Provider, false, viewModel.Model.CashBack);
                        else
                            responseResult = OFDManager.SendToOFD(chequeDetailViewModel.Items, viewModel.Model.Cash, viewModel.Model.ATM,
                                phone, paymentId, Provider, false, viewModel.Model.CashBack);
                        viewModel.OFDSignPayment(responseResult, SessionManager.GetOfdShift().Count);
                        fiscalSign = responseResult.QRCodeURL;
                        // A receipt number that is not an integer throws here and so cancels the
                        // payment.
                        receiptSeq = int.Parse(responseResult.ReceiptSeq);
                    }
                    SendFiscalData(paymentId, receiptSeq, fiscalSign);
                    chequeDetailViewModel.LoadModelWithItems();
                    // The cheque is reloaded first, so it is marked paid only if it has no end
                    // time yet.
                    if (!chequeDetailViewModel.Model.EndTime.HasValue)
                        viewModel.DoPaymentATMPaymentType(PaymentType);
                    if (_cashBack != null)
                        viewModel.SendToCashBackSystem(chequeDetailViewModel, fiscalSign, Guid.Parse(_cashBack.UserCode), PaymentType);
                    if (chequeDetailViewModel.IsThisChequeDMEDCheque())
                    {
                        chequeDetailViewModel.dMEDManager.IssuePrescription(chequeDetailViewModel.Model.DocumentCheckGuid);
                        chequeDetailViewModel.dMEDManager.DeleteCheque(chequeDetailViewModel.Model.DocumentCheckGuid);
                    }
                    // Reloads the cheque again so the printout shows it as paid.
                    chequeDetailViewModel.LoadModelWithItems();
                    PrintManager.PrintCheque(chequeDetailViewModel.Model);
                }
                catch (Exception ex)
                {
                    // Logs the failure, cancels the provider payment and rethrows the combined
                    // message. The outer catch then resets the flag; if CancelPayment itself
                    // throws, that exception reaches the outer catch instead.
                    LoggerManager.Error(ex);
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.AppendLine("Ошибка печати чека -> " + ex.Message);
                    stringBuilder.AppendLine("cancel " + CancelPayment(paymentId));
                    LoggerManager.Warning(stringBuilder.ToString());
                    throw new Exception(stringBuilder.ToString());
                }
                PubSub.ScoreChangedEvent();
                CloseLoadingPanel();
                // Closes the modal form with OK only after every step succeeded.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure, inner or outer, ends here: the message is logged as a warning and
                // the form stays open for a retry.
                paymentProcess = false;
                CloseLoadingPanel();
                LoggerManager.Warning(ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The amount fields bind with OnPropertyChanged, so the model follows each keystroke, and
        /// the total is read-only. Root.Items[0] and Root.Items[2] are the customer and cashback
        /// rows, by their AddItem order, and stay hidden until the constructor shows them. Items at
        /// X 0 get width 430 with a 140-wide caption; buttons get width 140 and no caption.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            this.modelBindingSource = new BindingSource(this.components);
            this.layoutControl1 = new LayoutControl();
            this.Root = new LayoutControlGroup();
            this.customerTextEdit = new TextEdit();
            this.totalCalcEdit = new CalcEdit();
            this.cashBackCalcEdit = new CalcEdit();
            this.cardCalcEdit = new CalcEdit();
            this.cashCalcEdit = new CalcEdit();
            this.paymentSimpleButton = new SimpleButton();
            this.cancelSimpleButton = new SimpleButton();
            this.layoutControl1.BeginInit();
            this.SuspendLayout();
            this.modelBindingSource.DataSource = typeof(ChequePayment);
            this.customerTextEdit.Properties.ReadOnly = true;
            this.totalCalcEdit.DataBindings.Add(new Binding("EditValue", this.modelBindingSource, "Total", true));
            this.totalCalcEdit.Properties.ReadOnly = true;
            this.cashBackCalcEdit.DataBindings.Add(new Binding("EditValue", this.modelBindingSource, "CashBack", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cashBackCalcEdit.KeyUp += new KeyEventHandler(this.cashBackCalcEdit_KeyUp);
            this.cardCalcEdit.DataBindings.Add(new Binding("EditValue", this.modelBindingSource, "ATM", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cardCalcEdit.KeyUp += new KeyEventHandler(this.cardCalcEdit_KeyUp);
            this.cashCalcEdit.DataBindings.Add(new Binding("EditValue", this.modelBindingSource, "Cash", true, DataSourceUpdateMode.OnPropertyChanged));
            foreach (CalcEdit calcEdit in new[] { this.totalCalcEdit, this.cashBackCalcEdit, this.cardCalcEdit, this.cashCalcEdit })
            {
                calcEdit.Properties.Appearance.Font = new Font("Tahoma", 20f);
                calcEdit.Properties.DisplayFormat.FormatString = "n2";
                calcEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                calcEdit.Properties.Mask.EditMask = "n2";
                calcEdit.Properties.NullText = "0 сум";
            }
            this.paymentSimpleButton.Text = "Подтвердить оплату";
            this.paymentSimpleButton.Click += new EventHandler(this.paymentSimpleButton_Click);
            this.cancelSimpleButton.Text = "Отмена";
            this.cancelSimpleButton.DialogResult = DialogResult.Cancel;
            this.Root.GroupBordersVisible = false;
            this.Root.TextVisible = false;
            this.Root.AddItem("Покупатель:", this.customerTextEdit).Location = new Point(0, 0);
            this.Root.AddItem("К оплате, сум:", this.totalCalcEdit).Location = new Point(0, 30);
            this.Root.AddItem("Кэшбэк, сум:", this.cashBackCalcEdit).Location = new Point(0, 74);
            this.Root.AddItem("C карты, сум:", this.cardCalcEdit).Location = new Point(0, 118);
            this.Root.AddItem("Наличными, сум:", this.cashCalcEdit).Location = new Point(0, 162);
            this.Root.AddItem("", this.paymentSimpleButton).Location = new Point(150, 206);
            this.Root.AddItem("", this.cancelSimpleButton).Location = new Point(290, 206);
            foreach (LayoutControlItem item in this.Root.Items)
            {
                item.Size = new Size(item.Location.X == 0 ? 430 : 140, item.Control is CalcEdit ? 44 : 30);
                item.TextSize = new Size(item.Location.X == 0 ? 140 : 0, 24);
            }
            this.Root.Items[0].Visibility = LayoutVisibility.Never;
            this.Root.Items[2].Visibility = LayoutVisibility.Never;
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Root = this.Root;
            this.AcceptButton = this.paymentSimpleButton;
            this.CancelButton = this.cancelSimpleButton;
            this.ClientSize = new Size(440, 246);
            this.Controls.Add(this.layoutControl1);
            this.StartPosition = FormStartPosition.CenterParent;
            this.layoutControl1.EndInit();
            this.ResumeLayout(false);
        }
    }
}
