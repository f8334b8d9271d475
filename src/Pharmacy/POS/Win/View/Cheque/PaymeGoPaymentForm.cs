/*
 * Takes payment for a saved cheque through Payme Go, optionally split with cash, then fiscalises
 * and prints it. The constructor loads the Payme settings and the cheque model and binds them to
 * the editors. The payment button runs hardware and session checks and asks for a payment code. It
 * then builds Payme receipt lines from the cheque items and creates, checks and pays the Payme
 * receipt. Next it sends the cheque to the fiscal operator unless it already has a fiscal sign,
 * reports the fiscal data back to Payme, records the payment and prints. The paymentProcess flag
 * stops a second payment from starting while one is running.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using OFD.CashApp.Logics.Models.JsonRpc.Response;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View.Cheque.OflinePayment;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment.PaymeGOPayment;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment.PaymeGoPayment;
using Pharmacy.POS.Win.View.CashBox;
using PaymeLibrary;
using PaymeLibrary.RequestModels;
using PaymeLibrary.ResponceModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Threading;

namespace Pharmacy.POS.Win.View.Cheque
{
  public partial class PaymeGoPaymentForm : BaseForm
  {
    /// <summary>
    /// Holds the cheque being paid; its Model supplies Total, Cash, ATM, Change and Note to the
    /// bound editors and to the payment steps.
    /// </summary>
    private ChequePaymentViewModel viewModel;
    /// <summary>
    /// Set from the constructor; OnShown copies the full total into the card field when this is
    /// true, and into the cash field when _cash is true.
    /// </summary>
    private bool _atm;
    private bool _cash;
    /// <summary>
    /// Blocks the loyalty scan; the constructor throws before storing true, so a constructed form
    /// always holds false here.
    /// </summary>
    private bool _isReturn;
    /// <summary>
    /// Payme merchant settings, read once in the constructor; merchant_id, secret_key and TIN later
    /// build the PaymeManager.
    /// </summary>
    private PaymeSettingsViewModel settingsManager;
    /// <summary>
    /// Re-entry guard for the payment button, cleared on cancel or failure; on success it stays
    /// true while the form closes.
    /// </summary>
    private bool paymentProcess;
    private IContainer components;
    private SimpleButton cancelSimpleButton;
    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    private SimpleButton paymentSimpleButton;
    private DevExpress.XtraLayout.LayoutControlGroup Root;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    private CalcEdit cashCalcEdit;
    private CalcEdit calcEdit3;
    private CalcEdit calcEdit2;
    private CalcEdit calcEdit1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
    private CalcEdit calcEdit6;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
    private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
    private BindingSource viewModelBindingSource;
    private CalcEdit calcEdit4;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
    private BindingSource modelBindingSource;
    private CalcEdit cardCalcEdit;
    private TextEdit textEdit1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
    private DevExpress.XtraLayout.SimpleSeparator simpleSeparator2;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private SimpleButton loyalButton;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PaymeGoPaymentForm(Guid documentCheckGuid, bool atm = false, bool cash = false, bool isReturn = false) 
    {
      // Must run first, because the lines below assign data sources to binding sources that the
      // designer creates.
      this.InitializeComponent();
      this.settingsManager = new PaymeSettingsViewModel();
      this.settingsManager.LoadSettings();
      // The check runs before any view model exists, so with an inactive subscription the caller
      // gets an exception and no form.
      if (!this.settingsManager.Settings.IsActive)
        throw new Exception("Бухгалтерский учет - абонемент 'Payme' неактивен");
      this.viewModel = new ChequePaymentViewModel(documentCheckGuid, this);
      this.viewModelBindingSource.DataSource = this.viewModel;
      if (isReturn)
        throw new Exception("Возвратный чек не предусмотрен. Используйте классическую операцию");
      this._atm = atm;
      this._cash = cash;
      this._isReturn = isReturn;
      if (isReturn)
        this.cardCalcEdit.Enabled = false;
      // The binding below takes whatever object Model holds at that moment, so the model has to be
      // loaded first.
      this.viewModel.LoadModel();
      // Bound to the loaded model itself: Mono's BindingSource does not follow the designer's
      // "Model" member of viewModelBindingSource.
      this.modelBindingSource.DataMember = null;
      this.modelBindingSource.DataSource = this.viewModel.Model;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShown(EventArgs e)
    {
      // Both flags may be set, and then both fields receive the total; focus goes to the card
      // field in every case.
      if (this._atm)
        this.cardCalcEdit.EditValue = this.viewModel.Model.Total;
      if (this._cash)
        this.cashCalcEdit.EditValue = this.viewModel.Model.Total;
      this.cardCalcEdit.Focus();
      base.OnShown(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void printChequeToggleSwitch_Toggled(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void cardCalcEdit_KeyUp(object sender, KeyEventArgs e)
    {
      // Caps the card amount at the cheque total: with a total of 120, typing 150 resets the field
      // to 120 and marks the key as handled.
      if (this.cardCalcEdit.Value <= this.viewModel.Model.Total)
        return;
      e.Handled = true;
      this.cardCalcEdit.Value = this.viewModel.Model.Total;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void loyalButton_Click(object sender, EventArgs e)
    {
      // Sales only. If the scanner is cancelled or returns an empty code, the method returns
      // without a change. Both the user-code check and the cashback lookup must return non-null
      // before the dialog closes with Yes.
      if (!this._isReturn)
      {
        GrandChashQRCodeScanningForm codeScanningForm = new GrandChashQRCodeScanningForm();
        if (codeScanningForm.ShowDialog() != DialogResult.OK)
          return;
        if (!string.IsNullOrEmpty(codeScanningForm.otp_date))
        {
          GrandCashManager grandCashManager = new GrandCashManager();
          if (grandCashManager.CheckUserCode(codeScanningForm.otp_date, this.viewModel.Model.DocumentCheckGuid) == null || this.viewModel.GetCashBack(this.viewModel.Model.DocumentCheckGuid) == null)
            return;
          this.DialogResult = DialogResult.Yes;
        }
        else
          return;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void paymentSimpleButton_Click(object sender, EventArgs e)
    {
      try
      {
        // Any exception from here down reaches the outer catch, which clears the guard, hides the
        // loading panel and only logs a warning, so the form stays open.
        this.viewModel.CheckAgainForTotal();
        if (this.paymentProcess)
          return;
        this.paymentProcess = true;
        this.ShowLoadingPanel();
        // Pushes pending editor input into Model, so the Cash, ATM and Change values read below
        // match what the cashier typed.
        this.modelBindingSource.EndEdit();
        PrinterManager.IsDefaultPrinterAvaiable();
        SessionManager.CanAppContiniuWorking();
        // Opens the cash drawer through a print job, and the printer is checked again a second
        // later.
        new OpenCashBoxPrint().Print();
        Thread.Sleep(1000);
        PrinterManager.IsDefaultPrinterAvaiable();
        // An FMVersion of 4 selects OFDManager4, and any other value selects OFDManager; the OFD
        // send below uses the same split.
        if (AppSettings.FMVersion == 4)
          OFDManager4.CheckFMStat();
        else
          OFDManager.CheckFMStat();
            viewModel.CanPayment();
        // Supplies otp_date, which ReceiptsPay uses as the payment code; a result other than OK
        // resets the guard and leaves the form open.
        PaymeGoPaymentProccessForm paymentProccessForm = new PaymeGoPaymentProccessForm();
        if (paymentProccessForm.ShowDialog() != DialogResult.OK)
        {
          this.paymentProcess = false;
          this.CloseLoadingPanel();
          return;
        }
        this.ShowLoadingPanel();
        PaymeManager paymeManager = new PaymeManager(this.settingsManager.Settings.merchant_id, this.settingsManager.Settings.secret_key, this.settingsManager.Settings.TIN);
        this.ShowLoadingPanel();
        ChequeDetailViewModel chequeDetailViewModel = new ChequeDetailViewModel();
        // Reloads the cheque with its lines; the same Items feed both the Payme detail lines and
        // the OFD send.
        chequeDetailViewModel.LoadModel(this.viewModel.Model.DocumentCheckGuid, (List<PrescriptionResource>) null);
        chequeDetailViewModel.LoadModelWithItems();
        List<ReceiptsCreateDetailItem> createDetailItemList = new List<ReceiptsCreateDetailItem>();
        foreach (DocumentCheckLineItem chequeDetailViewModelItem in chequeDetailViewModel.Items)
        {
          ReceiptsCreateDetailItem createDetailItem = new ReceiptsCreateDetailItem();
          createDetailItem.code = chequeDetailViewModelItem.ProductClassCodeOFD;
          createDetailItem.count = chequeDetailViewModelItem.Quantity;
          // The cast binds before the multiplication: an AmountDiscount of 2.75 becomes 2 and then
          // 200.
          createDetailItem.discount = (int) chequeDetailViewModelItem.AmountDiscount * 100;
          createDetailItem.package_code = "";
          // Price in hundredths, truncated: 12.345 gives 1234.5 and then 1234.
          createDetailItem.price = (int) (chequeDetailViewModelItem.PriceSales * new Decimal(100));
          createDetailItem.title = chequeDetailViewModelItem.ProductDisplayNameForCheque;
          createDetailItem.units = 0;
          // Any positive VAT amount maps to 12, and everything else to 0.
          createDetailItem.vat_percent = chequeDetailViewModelItem.AmountSalesVat > decimal.Zero ? 12 : 0;
          createDetailItemList.Add(createDetailItem);
        }
        this.ShowLoadingPanel();
        ResponseResult responseResult = new ResponseResult();
        ReceiptsCreateResponceReceipt createResponceReceipt = new ReceiptsCreateResponceReceipt();
        // After this line, Model.Cash holds the cash tendered minus the change.
        viewModel.Model.Cash = viewModel.Model.Cash - viewModel.Model.Change;
        ReceiptsPayResponceModel receiptsPayResponceModel = new ReceiptsPayResponceModel();
        try
        {
          // Only the card part goes to Payme, in hundredths, so an ATM of 150.50 is sent as 15050.
          // Create, check and pay run in order, and a failure at any step stops the later ones.
          // The catch keeps only the message, so no Payme cancel runs for these errors.
          createResponceReceipt = paymeManager.ReceiptsCreate((int) (viewModel.Model.ATM * 100), createDetailItemList, 0);
          if (createResponceReceipt.state != 0)
            throw new Exception("Ошибка в создание чека: " + createResponceReceipt.error.ToString());
          if (paymeManager.ReceiptsChek(createResponceReceipt._id, 0).result.state != 0)
                        throw new Exception("Ошибка в проверки чека: " + createResponceReceipt.error.ToString());
          receiptsPayResponceModel = paymeManager.ReceiptsPay(createResponceReceipt._id, paymentProccessForm.otp_date, 0);
          if (receiptsPayResponceModel.result == null || receiptsPayResponceModel.error != null)
            throw new Exception("Ошибка в оплате чека: " + receiptsPayResponceModel.error.message);
                    }
        catch (Exception ex)
        {
          throw new Exception(ex.Message);
        }
        try
        {
          // Marks the note with a payme_ prefix and caps it at 1019 characters.
          this.viewModel.Model.Note = "payme_" + this.viewModel.Model.Note;
          if (this.viewModel.Model.Note.Length > 1019)
            this.viewModel.Model.Note = this.viewModel.Model.Note.Substring(0, 1019);
          // A non-empty sign means the cheque was fiscalised earlier, so the OFD send is skipped
          // and the stored sign and sequence are sent to Payme.
          string fiscalSign = this.viewModel.IsSendedToOfdBefore();
          int receiptSeq = this.viewModel.GetReceiptSeq();
          if (string.IsNullOrEmpty(fiscalSign))
          {
            decimal Cash = viewModel.Model.Cash-viewModel.Model.Change;
            if (AppSettings.FMVersion == 4)
              responseResult = OFDManager4.SendToOFD(chequeDetailViewModel.Model.DocumentCheckGuid, chequeDetailViewModel.Items, Cash, viewModel.Model.ATM,
                receiptsPayResponceModel.result.receipt.payer.phone, createResponceReceipt._id, QRPaymentProviderType.Payme, false, decimal.Zero);
            else
              responseResult = OFDManager.SendToOFD(chequeDetailViewModel.Items, Cash, viewModel.Model.ATM,
                receiptsPayResponceModel.result.receipt.payer.phone, createResponceReceipt._id, QRPaymentProviderType.Payme, false, decimal.Zero);
            // Records the OFD response with the current shift count. QRCodeURL then serves as the
            // fiscal sign, and ReceiptSeq is parsed with int.Parse, which throws on non-numeric
            // text and lands in the catch below.
            this.viewModel.OFDSignPayment(responseResult, SessionManager.GetOfdShift().Count);
            fiscalSign = responseResult.QRCodeURL;
            receiptSeq = int.Parse(responseResult.ReceiptSeq);
          }
          paymeManager.ReceiptsSetFiscalData(createResponceReceipt._id, receiptSeq, fiscalSign, 0, null, null, null, null, 0);
          chequeDetailViewModel.LoadModelWithItems();
          // The payment is recorded only while the reloaded cheque has no EndTime; the second
          // reload lets the printed cheque carry that result.
          if (!chequeDetailViewModel.Model.EndTime.HasValue)
            this.viewModel.DoPaymentATMPaymentType(DocumentCheckPaymentType.PaymeGo);
          chequeDetailViewModel.LoadModelWithItems();
          PrintManager.PrintCheque(chequeDetailViewModel.Model);
        }
        catch (Exception ex)
        {
          // Any failure after the Payme payment cancels the Payme receipt, logs the cancel result
          // and rethrows the combined text to the outer catch.
          LoggerManager.Error(ex);
          StringBuilder stringBuilder = new StringBuilder();
          stringBuilder.AppendLine("Ошибка печати чека -> " + ex.Message);
          ReceiptsCancelResponceModel receiptsCancelResponceModel = paymeManager.ReceiptsCancel(createResponceReceipt._id, 0);
          if (!string.IsNullOrEmpty(receiptsCancelResponceModel.result.receipt.error.ToString()))
            stringBuilder.AppendLine("result recipt cancel " + receiptsCancelResponceModel.result?.receipt?.error?.ToString());
          else
            stringBuilder.AppendLine("error recipt cancel " + receiptsCancelResponceModel.result?.receipt?.error?.ToString());
          LoggerManager.Warning(stringBuilder.ToString());
          throw new Exception(stringBuilder.ToString());
        }
        // Success path: notifies subscribers, hides the panel and closes the form with OK.
        PubSub.ScoreChangedEvent();
        this.CloseLoadingPanel();
        this.DialogResult = DialogResult.OK;
      }
      catch (Exception ex)
      {
        this.paymentProcess = false;
        this.CloseLoadingPanel();
        LoggerManager.Warning(ex.Message);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void cancelSimpleButton_Click(object sender, EventArgs e)
    {
      // Closes the dialog with Cancel and does no payment work.
      this.DialogResult = DialogResult.Cancel;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      // The designer container is disposed only on an explicit dispose, not from a finalizer.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
  }
}
