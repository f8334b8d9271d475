/*
 * Exchange QR link response: a data payload, an error message and a numeric timestamp.
 */
namespace UzumBank_Library.ResponceModels
{
    public class ExchangeQRLinkResponceModel
    {
        public ExchangeQRLinkData data { get; set; }
        public string errorMessage { get; set; }
        public long timestamp { get; set; }
    }
}
