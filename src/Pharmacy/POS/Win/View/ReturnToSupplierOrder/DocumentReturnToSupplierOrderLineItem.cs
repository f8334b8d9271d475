/*
 * Holds one line of a return-to-supplier order as a flat row for grid display. Guids link it to
 * its order, product, batch and unit, and display attributes supply Russian captions and hide the
 * keys marked not browsable. Unit prices are derived on read from the stored totals and quantity.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.POS.Win.View.ReturnToSupplierOrder
{
    [DisplayName("Позиция заказа на возврат поставщику")]
    public class DocumentReturnToSupplierOrderLineItem
    {
        [Browsable(false)]
        public DateTime? CreatedOn { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
        public bool IsSynced { get; set; }
        [Browsable(false)]
        public Guid DocumentReturnToSupplierOrderLineItemGuid { get; set; }
        [Browsable(false)]
        public Guid DocumentReturnToSupplierOrderGuid { get; set; }

        /// <summary>
        /// Format N0 shows the number as a whole number with group separators.
        /// </summary>
        [Display(Name = "Номер"), DisplayFormat(DataFormatString = "N0")]
        public int OrderNumber { get; set; }

        [Display(Name = "Товар")]
        public string ProductDisplayName { get; set; }

        [Browsable(false)]
        public Guid ProductGuid { get; set; }

        [Display(Name = "Производитель")]
        public string ProductFactoryDisplayName { get; set; }

        [Display(Name = "GUID партии")]
        public Guid ProductBatchGuid { get; set; }

        [Display(Name = "Код партии")]
        public string ProductBatchCode { get; set; }

        [Display(Name = "Кол-во")]
        public decimal Quantity { get; set; }

        [Display(Name = "Единица измерения")]
        public string ProductUnit { get; set; }

        [Browsable(false)]
        public Guid ProductUnitGuid { get; set; }

        [Display(Name = "Серия")]
        public string Series { get; set; }

        [Display(Name = "Срок годности")]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Computed, not stored, so changing TotalSales or Quantity changes it. For example,
        /// TotalSales 150 and Quantity 3 give 50, and a zero Quantity gives 0 instead of throwing
        /// DivideByZeroException.
        /// </summary>
        [Display(Name = "Цена")]
        public decimal PriceSales { get { return Quantity == 0 ? 0 : TotalSales / Quantity; } }

        /// <summary>
        /// Same derivation from TotalCost, and read-only with no setter to bind edits to.
        /// </summary>
        [Display(Name = "Цена себестоимости")]
        public decimal PriceCost { get { return Quantity == 0 ? 0 : TotalCost / Quantity; } }

        [Display(Name = "Итого себестоимость")]
        public decimal TotalCost { get; set; }

        [Display(Name = "Итого роз. цена")]
        public decimal TotalSales { get; set; }
    }
}
