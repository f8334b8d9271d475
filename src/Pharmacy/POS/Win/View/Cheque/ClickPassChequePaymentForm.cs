using ClickLibrary;
using ClickLibrary.Models;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.Models;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment.ClickPassPayment;
using System;
using System.Runtime.CompilerServices;

namespace Pharmacy.POS.Win.View.Cheque
{
    /// <summary>
    /// Pays a cheque by the customer's Click Pass code through ClickManager, with the merchant
    /// that ClickPassSettingsForm saved.
    /// </summary>
    public class ClickPassChequePaymentForm : OnlinePaymentForm
    {
        private ClickManager clickManager;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClickPassChequePaymentForm(Guid documentCheckGuid, bool atm = false, bool cash = false, bool isReturn = false)
            : this(documentCheckGuid, null, atm, cash, isReturn)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ClickPassChequePaymentForm(Guid documentCheckGuid, CashBackDBModel cashBack, bool atm, bool cash, bool isReturn)
            : base(documentCheckGuid, cashBack, atm, cash, isReturn)
        {
            ClickPassSettingsViewModel settingsManager = new ClickPassSettingsViewModel();
            settingsManager.LoadSettings();
            if (!settingsManager.Settings.IsActive)
                throw new Exception("Бухгалтерский учет - абонемент 'Click' неактивен");
            clickManager = new ClickManager(settingsManager.Settings.merchant_id, settingsManager.Settings.merchant_user_id, settingsManager.Settings.secret_key, settingsManager.Settings.service_id);
            Text = "Оплата CLICK PASS";
        }

        protected override QRPaymentProviderType Provider => QRPaymentProviderType.Click;

        protected override DocumentCheckPaymentType PaymentType => DocumentCheckPaymentType.ClickPass;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string Pay(decimal amount, string otp, out string phone)
        {
            PaymentResponceModel payment = clickManager.PaymentWithClickPass(amount, otp);
            if (payment.error_code != 0)
                throw new Exception("Ошибка в оплате чека: " + payment.error_note);
            // With the service's confirmation mode on, the payment waits for the merchant's confirm.
            if (payment.confirm_mode)
            {
                BaseResponce confirm = clickManager.ConfirmPayment(payment.payment_id.Value).Result;
                if (confirm.error_code != 0)
                    throw new Exception("Ошибка в подтверждении оплаты: " + confirm.error_note);
            }
            phone = payment.phone_number;
            return payment.payment_id.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SendFiscalData(string paymentId, int receiptSeq, string qrCodeUrl)
        {
            clickManager.SendingFiscalCheck(qrCodeUrl, long.Parse(paymentId)).Wait();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string CancelPayment(string paymentId)
        {
            return clickManager.CancelPayment(long.Parse(paymentId)).Result.error_note;
        }
    }

    /// <summary>
    /// The Click Pass payment of a loyalty customer's cheque: the customer's cashback pays its part.
    /// </summary>
    public class ClickPassChequePaymentCashBackForm : ClickPassChequePaymentForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClickPassChequePaymentCashBackForm(Guid documentCheckGuid, CashBackDBModel cashBack, bool atm = false, bool cash = false, bool isReturn = false)
            : base(documentCheckGuid, cashBack, atm, cash, isReturn)
        {
        }
    }
}
