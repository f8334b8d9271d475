/*
 * Pairs a service id with a payment id as a request body.
 */
namespace UzumBank_Library.RequestModels
{
    public class CanselPaymentRequestModel
    {
        public long service_id { get; set; }
        public string payment_id { get; set; }
    }
}
