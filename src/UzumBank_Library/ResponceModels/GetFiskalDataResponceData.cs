/*
 * Fiscal data payload with the same fields as the fiscalization payload: code, message, QR code
 * URL, terminal id and fiscal sign.
 */
namespace UzumBank_Library.ResponceModels
{
    public class GetFiskalDataResponceData
    {
        public int code { get; set; }
        public string message { get; set; }
        public string qrCodeUrl { get; set; }
        public string terminalId { get; set; }
        public string fiscalSign { get; set; }
    }
}
