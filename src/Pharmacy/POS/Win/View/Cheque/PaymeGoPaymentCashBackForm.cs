using PaymeLibrary;
using PaymeLibrary.ResponceModels;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.Models;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment.PaymeGoPayment;
using System;
using System.Runtime.CompilerServices;

namespace Pharmacy.POS.Win.View.Cheque
{
    /// <summary>
    /// The Payme Go payment of a loyalty customer's cheque: the customer's cashback pays its part,
    /// the rest goes through PaymeManager as PaymeGoPaymentForm pays it.
    /// </summary>
    public class PaymeGoPaymentCashBackForm : OnlinePaymentForm
    {
        private PaymeManager paymeManager;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PaymeGoPaymentCashBackForm(Guid documentCheckGuid, CashBackDBModel cashBack, bool atm = false, bool cash = false, bool isReturn = false)
            : base(documentCheckGuid, cashBack, atm, cash, isReturn)
        {
            PaymeSettingsViewModel settingsManager = new PaymeSettingsViewModel();
            settingsManager.LoadSettings();
            if (!settingsManager.Settings.IsActive)
                throw new Exception("Бухгалтерский учет - абонемент 'Payme' неактивен");
            paymeManager = new PaymeManager(settingsManager.Settings.merchant_id, settingsManager.Settings.secret_key, settingsManager.Settings.TIN);
            Text = "Оплата PAYME";
        }

        protected override QRPaymentProviderType Provider => QRPaymentProviderType.Payme;

        protected override DocumentCheckPaymentType PaymentType => DocumentCheckPaymentType.PaymeGo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string Pay(decimal amount, string otp, out string phone)
        {
            ReceiptsCreateResponceReceipt receipt = paymeManager.ReceiptsCreate((int)(amount * 100), null, 0);
            if (receipt.state != 0)
                throw new Exception("Ошибка в создание чека: " + receipt.error);
            if (paymeManager.ReceiptsChek(receipt._id, 0).result.state != 0)
                throw new Exception("Ошибка в проверки чека: " + receipt.error);
            ReceiptsPayResponceModel payment = paymeManager.ReceiptsPay(receipt._id, otp, 0);
            if (payment.result == null || payment.error != null)
                throw new Exception("Ошибка в оплате чека: " + payment.error.message);
            phone = payment.result.receipt.payer.phone;
            return receipt._id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SendFiscalData(string paymentId, int receiptSeq, string qrCodeUrl)
        {
            paymeManager.ReceiptsSetFiscalData(paymentId, receiptSeq, qrCodeUrl, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string CancelPayment(string paymentId)
        {
            return paymeManager.ReceiptsCancel(paymentId, 0).result?.receipt?.error?.ToString();
        }
    }
}
