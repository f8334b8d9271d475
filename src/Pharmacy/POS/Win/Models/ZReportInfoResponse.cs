/*
 * Summarises the receipts numbered FirstReceiptSeq through LastReceiptSeq and keeps the open,
 * close and acknowledged times as strings. Card, cash and VAT totals each use an AmountBlock that
 * splits sale from refund.
 */
namespace Pharmacy.POS.Win.Models
{
    public class ZReportInfoResponse
    {
        public string AcknowledgedTime { get; set; }
        public string CloseTime { get; set; }
        public long FirstReceiptSeq { get; set; }
        public long LastReceiptSeq { get; set; }
        public string OpenTime { get; set; }
        public string TerminalID { get; set; }
        /// <summary>
        /// These AmountBlock references start null until they are assigned.
        /// </summary>
        public AmountBlock TotalCard { get; set; }
        public AmountBlock TotalCash { get; set; }
        public int TotalRefundCount { get; set; }
        public int TotalSaleCount { get; set; }
        public AmountBlock TotalVAT { get; set; }
    }

    /// <summary>
    /// No net value is stored, so a net figure such as Sale 500 minus Refund 200 giving 300 is left
    /// to the reader.
    /// </summary>
    public class AmountBlock
    {
        public long Sale { get; set; }
        public long Refund { get; set; }
    }
}
