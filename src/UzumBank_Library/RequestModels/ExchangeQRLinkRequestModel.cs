/*
 * Bundles an operation id, a QR code URL and an optional amount.
 */
namespace UzumBank_Library.RequestModels
{
    public class ExchangeQRLinkRequestModel
    {
        public string operationId { get; set; }
        public string qrCodeUrl { get; set; }
        /// <summary>
        /// Nullable, so the amount can stay unset rather than default to zero.
        /// </summary>
        public long? amount { get; set; }
    }
}
