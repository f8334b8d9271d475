/*
 * Carries one receipt's details as plain settable properties, and Time stays a string that is not
 * parsed here.
 */
namespace Pharmacy.POS.Win.Models
{
    public class ReceiptInfoResponse
    {
        public string TerminalID { get; set; }
        public long ReceiptSeq { get; set; }
        public string Time { get; set; }
        public string FiscalSign { get; set; }
        public string ReceiptType { get; set; }
        public string OperationType { get; set; }
        /// <summary>
        /// Amounts are whole-number longs, so an unset amount reads as 0, the same as a real zero.
        /// </summary>
        public long ReceivedCash { get; set; }
        public long ReceivedCard { get; set; }
        public long TotalVAT { get; set; }
        public int ItemsCount { get; set; }
    }
}
