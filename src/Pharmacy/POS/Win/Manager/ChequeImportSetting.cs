/*
 * Plain data classes with no logic: a settings object holding a decimal limit, a file path and a
 * list of price-and-quantity rules, plus a separate line-item record.
 */
using System.Collections.Generic;

namespace Pharmacy.POS.Win.Manager
{
    public class ChequeImportSetting
    {
        public ChequeImportSetting()
        {
            // Starts as an empty list so rules can be added at once; the public setter can still
            // replace it, even with null.
            Rules = new List<ChequImportRule>();
        }
        public decimal CheckTotalLimit { get; set; }
        public string XlsxFileFullName { get; set; }
        public List<ChequImportRule> Rules { get; set; }
    }
    public class ChequImportRule
    {
        public ChequImportRule()
        {
        }
        public decimal PriceFrom { get; set; }
        public decimal PriceTo { get; set; }
        public int QuantityMax { get; set; }
        public int QuantityMin { get; set; }
    }
    public class ChequeImportLineItem
    {
        public ChequeImportLineItem()
        {
        }
        public string ProductBatchSapCode { get; set; }
        public int SalesQuantity { get; set; }
        public int OutQuantityTotal { get; set; }
        public decimal PriceSales { get; set; }
    }
}
