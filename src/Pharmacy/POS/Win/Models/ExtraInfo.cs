/*
 * Groups optional identifying and payment details as plain settable properties, with no
 * validation.
 */
namespace Pharmacy.POS.Win.Models
{
    public class ExtraInfo
    {
        public string TIN { get; set; }
        public string PINFL { get; set; }
        public string PhoneNumber { get; set; }
        public string CarNumber { get; set; }
        public string QRPaymentID { get; set; }
        /// <summary>
        /// This is nullable, so an unset provider stays null rather than reading as zero.
        /// </summary>
        public ushort? QRPaymentProvider { get; set; }
        public long? CashedOutFromCard { get; set; }
        /// <summary>
        /// This is not nullable, so an unset CardType reads as 0 and cannot be told apart from an
        /// explicit 0.
        /// </summary>
        public byte CardType { get; set; }
        public string CardNumber { get; set; }
        public string PPTID { get; set; }

    }
}
