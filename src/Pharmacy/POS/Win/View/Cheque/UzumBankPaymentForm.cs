using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.Models;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment.UzumBankPayment;
using System;
using System.Runtime.CompilerServices;
using UzumBank_Library;
using UzumBank_Library.ResponceModels;

namespace Pharmacy.POS.Win.View.Cheque
{
    /// <summary>
    /// Pays a cheque by the customer's Uzum Bank QR code through UzumBankManager, with the
    /// merchant that UzumBankSettingsForm saved.
    /// </summary>
    public class UzumBankPaymentForm : OnlinePaymentForm
    {
        private UzumBankManager uzumBankManager;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UzumBankPaymentForm(Guid documentCheckGuid, bool atm = false, bool cash = false, bool isReturn = false)
            : this(documentCheckGuid, null, atm, cash, isReturn)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected UzumBankPaymentForm(Guid documentCheckGuid, CashBackDBModel cashBack, bool atm, bool cash, bool isReturn)
            : base(documentCheckGuid, cashBack, atm, cash, isReturn)
        {
            UzumBankSettingsViewModel settingsManager = new UzumBankSettingsViewModel();
            settingsManager.LoadSettings();
            if (!settingsManager.Settings.IsActive)
                throw new Exception("Бухгалтерский учет - абонемент 'Uzum Bank' неактивен");
            uzumBankManager = new UzumBankManager(settingsManager.Settings.MerchandId, settingsManager.Settings.MerchantServiceUserId, settingsManager.Settings.MerchanrServiceId, settingsManager.Settings.MerchantSecretKey);
            Text = "Оплата Uzum Bank";
        }

        protected override QRPaymentProviderType Provider => QRPaymentProviderType.Uzum;

        protected override DocumentCheckPaymentType PaymentType => DocumentCheckPaymentType.Uzum;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string Pay(decimal amount, string otp, out string phone)
        {
            // The bank takes tiyin; digits past the second decimal are truncated.
            PaymentResponceModel payment = uzumBankManager.PaymentQRPass((long)(amount * 100), otp, viewModel.Model.DocumentCheckGuid.ToString());
            if (payment.Error_code != 0)
                throw new Exception("Ошибка в оплате чека: " + payment.Error_message);
            phone = payment.Client_phone_number;
            return payment.Payment_id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SendFiscalData(string paymentId, int receiptSeq, string qrCodeUrl)
        {
            uzumBankManager.SendFiskalDataWithoutBearer(paymentId, qrCodeUrl);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string CancelPayment(string paymentId)
        {
            return uzumBankManager.CancelPayment(paymentId).Error_message;
        }
    }

    /// <summary>
    /// The Uzum Bank payment of a loyalty customer's cheque: the customer's cashback pays its part.
    /// </summary>
    public class UzumBankPaymentCashBackForm : UzumBankPaymentForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UzumBankPaymentCashBackForm(Guid documentCheckGuid, CashBackDBModel cashBack, bool atm = false, bool cash = false, bool isReturn = false)
            : base(documentCheckGuid, cashBack, atm, cash, isReturn)
        {
        }
    }
}
