/*
 * Request body pairing a payment id with a fiscal check URL.
 */
namespace UzumBank_Library.RequestModels
{
    public class SendingFiscalCheckRequestModel
    {
        public string payment_id { get; set; }
        public string fiscal_url { get; set; }
    }
}
