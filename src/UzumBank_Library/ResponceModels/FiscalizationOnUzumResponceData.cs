/*
 * Fiscalization result payload: a numeric code and message, plus the QR code URL, terminal id and
 * fiscal sign strings.
 */
namespace UzumBank_Library.ResponceModels
{
    public class FiscalizationOnUzumResponceData
    {
        public int code { get; set; }
        public string message { get; set; }
        public string qrCodeUrl { get; set; }
        public string terminalId { get; set; }
        public string fiscalSign { get; set; }
    }
}
