/*
 * Holds a payment id and an amount for a partial cancellation.
 */
namespace UzumBank_Library.RequestModels
{
    public class CancelPaymentPartialRequestModel
    {
        public string payment_id { get; set; }
        public long amount { get; set; }
    }
}
