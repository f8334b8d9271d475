using Pharmacy.POS.Win.View.Cheque.OnlinePayment.UzumBankPayment;

namespace Pharmacy.POS.Win.View.Cheque
{
    /// <summary>
    /// Reads the loyalty (GrandCash) customer's QR code from the scanner into otp_date, as
    /// UzumBankPaymentProccessForm reads a payment code.
    /// </summary>
    public class GrandChashQRCodeScanningForm : UzumBankPaymentProccessForm
    {
        public GrandChashQRCodeScanningForm()
        {
            Text = "QR-сканер лояльности";
        }
    }
}
