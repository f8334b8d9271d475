/*
 * Payload of an exchange QR link response, holding only a message string.
 */
namespace UzumBank_Library.ResponceModels
{
    public class ExchangeQRLinkData
    {
        public string message { get; set; }
    }
}
