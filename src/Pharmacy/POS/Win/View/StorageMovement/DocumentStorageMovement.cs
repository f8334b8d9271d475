/*
 * Holds a warehouse-to-warehouse transfer document, made of a header and a list of line items. The
 * header carries the stores, dates, signing state and totals. Each line item describes one product
 * batch with its quantity and sums. Both classes are plain property bags, and their captions and
 * visibility come from the DisplayName, Display and Browsable attributes for whatever reads them.
 * The only computed members are the header's display text and the per-item unit prices. The
 * header's totals and item count are stored values and are not calculated from Items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.POS.Win.View.StorageMovement
{
    /// <summary>
    /// Internal to the assembly, unlike the public line item class. Items has no initializer, so it
    /// stays null until assigned.
    /// </summary>
    class DocumentStorageMovement
    {
        public DocumentStorageMovement() { }

        [Display(Name = "Перемещение между складами")]
        public string DisplayName => string.Format("[{0}] {1}", this.DocumentNumber, this.PosStoreToName);

        public Guid DocumentStorageMovementGuid { get; set; }

        [DisplayName("На склад")]
        public string PosStoreToName { get; set; }

        [DisplayName("САП код аптеки")]
        public string ShopSapCode { get; set; }

        [DisplayName("Дата документа")]
        public DateTime DocumentDate { get; set; }

        [DisplayName("Номер документа")]
        public Int64 DocumentNumber { get; set; }

        [DisplayName("Со склада")]
        public Guid PosStoreFromGuid { get; set; }

        [DisplayName("На склад")]
        public Guid PosStoreToGuid { get; set; }

        [DisplayName("Имя кассира")]
        public string CashierName { get; set; }

        [DisplayName("Дата подписания")]
        public DateTime? SignedDate { get; set; }

        [DisplayName("Подписан")]
        public bool? IsSigned { get; set; }

        [DisplayName("Индикатор готовности")]
        public bool IsReady { get; set; }

        [DisplayName("Примечание")]
        public string Note { get; set; }

        [DisplayName("Кол-во позиций")]
        public Int32 ItemsCount { get; set; }

        [DisplayName("Итого")]
        public decimal TotalSales { get; set; }

        [DisplayName("Итого себестоимость")]
        public decimal TotalCost { get; set; }

        public List<DocumentStorageMovementLineItem> Items { get; set; }
    }

    /// <summary>
    /// One row of a transfer, linked to its header through DocumentStorageMovementGuid. Members
    /// marked Browsable(false) are hidden from views driven by properties, while the others carry
    /// captions.
    /// </summary>
    public class DocumentStorageMovementLineItem
    {
        public DocumentStorageMovementLineItem() { }

        [Browsable(false)]
        public Guid DocumentStorageMovementLineItemGuid { get; set; }

        [Browsable(false)]
        public Guid DocumentStorageMovementGuid { get; set; }

        [Browsable(false)]
        public DateTime? CreatedOn { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string CreatedBy { get; set; }

        public string ModifiedBy { get; set; }

        public bool IsSynced { get; set; }

        [Display(Name = "Номер")]
        [DisplayFormat(DataFormatString = "N0")]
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

        [Display(Name = "Цена")]
        public decimal PriceSales => this.Quantity == 0 ? 0 : this.TotalSales / this.Quantity;
        
        [Display(Name = "Цена себестоимости")]
        public decimal PriceCost => this.Quantity == 0 ? 0 : this.TotalCost / this.Quantity;

        /// <summary>
        /// The stored totals are the source values, and the two prices above follow them whenever
        /// TotalCost, TotalSales or Quantity change.
        /// </summary>
        [Display(Name = "Итого себестоимость")]
        public decimal TotalCost { get; set; }

        [Display(Name = "Итого роз. цена")]
        public decimal TotalSales { get; set; }
    }
}
