/*
 * Identifies a receipt by terminal, sequence number, date-time string and fiscal sign, with no
 * parsing or checks.
 */
using System;

namespace Pharmacy.POS.Win.Models
{
    public class RefundInfo
    {
        public string TerminalID { get; set; }
        public long ReceiptSeq { get; set; }
        public string DateTime { get; set; }
        public string FiscalSign { get; set; }
    }
}
