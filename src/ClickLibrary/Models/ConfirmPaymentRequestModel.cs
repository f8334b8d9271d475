/*
 * Body that ConfirmPayment serializes to JSON and posts to /payment/confirm.
 */
namespace ClickLibrary.Models
{
    public class ConfirmPaymentRequestModel
    {
        public int service_id { get; set; }
        public long payment_id { get; set; }
    }
}
