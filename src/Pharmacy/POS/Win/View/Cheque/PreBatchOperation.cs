/*
 * Holds one batch movement record for a product batch: quantities added and removed, base, buy and
 * sale prices, unit numerator and denominator, and the document and store the record belongs to.
 * The Display and DisplayName attributes supply the Russian captions that bound grids or editors
 * can show. Browsable(false) hides a property from such bindings.
 */
namespace Pharmacy.POS.Win.View.Cheque
{
    public class PreBatchOperation
    {
        public System.Guid BatchOperationGuid { get; set; }

        /// <summary>
        /// QuantityIn is captioned with DisplayName while the other captioned properties use
        /// Display(Name). A consumer that reads only one of these two attribute types will
        /// therefore see a different set of captions.
        /// </summary>
        [System.ComponentModel.DisplayName("Внесения")]
        public decimal QuantityIn { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Изятия")]
        public decimal QuantityOut { get; set; }

        public System.Guid ProductBatchGuid { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Код партии")]
        public string ProductBatchCode { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Добавлен")]
        public System.DateTime AddDateTime { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Активен")]
        public System.DateTime ActivateDateTime { get; set; }

        public System.Guid DocumentId { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Тип документа")]
        public Pharmacy.POS.Common.BatchOperationDocType DocumentType { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Базовая цена")]
        public decimal PriceBase { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Покупная цена")]
        public decimal PriceBuy { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Розничная цена")]
        public decimal PriceSale { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Активный")]
        public bool IsActive { get; set; }

        public System.Guid POSStoreGuid { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Числитель")]
        public decimal UnitNumerator { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Знаменатель")]
        public decimal UnitDenominator { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Знаменатель")]
        [System.ComponentModel.Browsable(false)]
        public System.Guid ProductUnitInfoGuid { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Единица изм.")]
        public string UnitName { get; set; }
    }
}
