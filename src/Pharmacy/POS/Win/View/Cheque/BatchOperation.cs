/*
 * Plain data holder for one batch operation row, whose attributes give captions and hide one field
 * in bound grid or property views.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Pharmacy.POS.Common;

namespace Pharmacy.POS.Win.View.Cheque
{
    public class BatchOperation
    {
        public Guid BatchOperationGuid { get; set; }

        /// <summary>
        /// Uses DisplayName from System.ComponentModel, while the other captions use the
        /// DataAnnotations Display attribute.
        /// </summary>
        [DisplayName("Внесения")]
        public decimal QuantityIn { get; set; }

        [Display(Name = "Изятия")]
        public decimal QuantityOut { get; set; }

        /// <summary>
        /// Links the operation to its product batch, and ProductBatchCode carries that batch's
        /// readable code alongside it.
        /// </summary>
        public Guid ProductBatchGuid { get; set; }

        [Display(Name = "Код партии")]
        public string ProductBatchCode { get; set; }

        [Display(Name = "Добавлен")]
        public DateTime AddDateTime { get; set; }

        [Display(Name = "Активен")]
        public DateTime ActivateDateTime { get; set; }

        /// <summary>
        /// Read together with DocumentType, which tells the kind of document this id refers to.
        /// </summary>
        public Guid DocumentId { get; set; }

        [Display(Name = "Тип документа")]
        public BatchOperationDocType DocumentType { get; set; }

        [Display(Name = "Базовая цена")]
        public decimal PriceBase { get; set; }

        [Display(Name = "Покупная цена")]
        public decimal PriceBuy { get; set; }

        [Display(Name = "Розничная цена")]
        public decimal PriceSale { get; set; }

        [Display(Name = "Активный")]
        public bool IsActive { get; set; }

        public Guid POSStoreGuid { get; set; }

        /// <summary>
        /// Together with UnitDenominator, UnitName and ProductUnitInfoGuid, describes the product
        /// unit of this operation.
        /// </summary>
        [Display(Name = "Числитель")]
        public decimal UnitNumerator { get; set; }

        [Display(Name = "Знаменатель")]
        public decimal UnitDenominator { get; set; }

        [Display(Name = "Знаменатель")]
        [System.ComponentModel.Browsable(false)]
        public Guid ProductUnitInfoGuid { get; set; }

        [Display(Name = "Единица изм.")]
        public string UnitName { get; set; }
    }
}
