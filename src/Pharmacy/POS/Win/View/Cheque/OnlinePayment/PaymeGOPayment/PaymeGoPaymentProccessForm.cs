using Pharmacy.POS.Win.View.Cheque.OnlinePayment.UzumBankPayment;

namespace Pharmacy.POS.Win.View.Cheque.OnlinePayment.PaymeGOPayment
{
    /// <summary>
    /// Reads the customer's Payme QR token from the scanner into otp_date, as its twin
    /// UzumBankPaymentProccessForm does.
    /// </summary>
    public class PaymeGoPaymentProccessForm : UzumBankPaymentProccessForm
    {
        public PaymeGoPaymentProccessForm()
        {
            Text = "Payme Go To'lov";
        }
    }
}
