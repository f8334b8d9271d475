/*
 * Holds one imported row: the batch code used to find the matching comparison row, plus the two
 * nullable amounts copied onto it.
 */
using System.ComponentModel;

namespace Pharmacy.POS.Win.View.Cheque
{
    public class ImportData
    {
        [DisplayName("Подтверждено")]
        public decimal? Confirmed { get; set; }

        [DisplayName("СуммаБруттоПоставка")]
        public decimal? AmountGrossDelivery { get; set; }

        [DisplayName("Партия")]
        public string ProductBatchSapCode { get; set; }
    }
}
