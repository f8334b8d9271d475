using System.Collections.Generic;

namespace Pharmacy.POS.Win.Models
{
    /// <summary>
    /// One receipt line as the fiscal module (version 4) takes it, amounts in tiyin. Price is the
    /// line total before Discount, and Other the line's share of cashback, so the module expects the
    /// payments to equal the sum of Price - Discount - Other.
    /// </summary>
    public class Item
    {
        public long Amount { get; set; }
        public string Barcode { get; set; }
        public long Discount { get; set; }
        public string Name { get; set; }
        public long Price { get; set; }
        public long VAT { get; set; }
        public List<string> Labels { get; set; }
        public string SPIC { get; set; }
        public byte VATPercent { get; set; }
        public string PackageCode { get; set; }
        public int OwnerType { get; set; }
        public long Other { get; set; }
    }
}
