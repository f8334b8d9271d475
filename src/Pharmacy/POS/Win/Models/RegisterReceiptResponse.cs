/*
 * Has the same four identifying fields as RefundInfo plus a QRCodeURL string, all as unchecked
 * properties.
 */
using System;

namespace Pharmacy.POS.Win.Models
{
    public class RegisterReceiptResponse
    {
        public string TerminalID { get; set; }
        public long ReceiptSeq { get; set; }
        public string DateTime { get; set; }
        public string FiscalSign { get; set; }
        public string QRCodeURL { get; set; }
    }
}
