/*
 * Holds one receipt line for display: product, batch and unit identifiers, quantity, prices, line
 * amounts and barcode fields, all as plain settable properties. The only logic is the read-only
 * DiscountPercent, derived from AmountSales and AmountDiscount. Attributes drive generated UI:
 * DisplayName captions the type, Display captions each column, DisplayFormat shapes a number, and
 * Browsable(false) keeps Guid keys, CreatedOn and ProductBatchCode out of property grids and
 * auto-built columns.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.POS.Win.View.Cheque
{
    [DisplayName("Позиция чека")]
    public class DocumentCheckLineItem
    {
        #region Meta

        #region User Interface

        [Browsable(false)] public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// Unlike CreatedOn, the other audit fields carry no Browsable(false), so UI that honours
        /// that attribute still shows them.
        /// </summary>
        public DateTime? ModifiedOn { get; set; }

        public string CreatedBy { get; set; }

        public string ModifiedBy { get; set; }

        public bool IsSynced { get; set; }

        #endregion

        #endregion

        #region Attributes

        #region User Interface

        [Browsable(false)] public Guid DocumentCheckLineItemGuid { get; set; }

        [Browsable(false)] public Guid DocumentCheckGuid { get; set; }

        #endregion

        #region Data

        /// <summary>
        /// "N0" formats with group separators and no decimals, so 1234 shows as "1,234" under an
        /// en-US culture.
        /// </summary>
        [Display(Name = "Номер")]
        [DisplayFormat(DataFormatString = "N0")]
        public int OrderNumber { get; set; }

        [Display(Name = "Товар")] public string ProductDisplayName { get; set; }

        public string ProductDisplayNameForCheque { get; set; }

        [Browsable(false)] public Guid ProductGuid { get; set; }

        [Display(Name = "Производитель")] public string ProductFactoryDisplayName { get; set; }

        [Display(Name = "Номер партии SAP")] public string ProductBatchSapCode { get; set; }

        [Browsable(false)] public Guid ProductBatchGuid { get; set; }

        [Browsable(false)] public string ProductBatchCode { get; set; }

        /// <summary>
        /// A decimal, so fractional quantities can be stored.
        /// </summary>
        [Display(Name = "Кол-во")] public decimal Quantity { get; set; }

        [Display(Name = "Единица измерения")] public string ProductUnit { get; set; }

        [Display(Name = "SAP код единица измерения")]
        public string ProductUnitSapCode { get; set; }

        [Browsable(false)] public Guid ProductUnitGuid { get; set; }

        [Display(Name = "Серия")] public string Series { get; set; }

        /// <summary>
        /// Null when no expiration date is known.
        /// </summary>
        [Display(Name = "Срок годности")] public DateTime? ExpirationDate { get; set; }

        [Display(Name = "Цена")] public decimal PriceSales { get; set; }

        [Display(Name = "Цена скидки")] public decimal PriceDiscount { get; set; }

        [Display(Name = "Цена себестоимости")] public decimal PriceCost { get; set; }

        [Display(Name = "Итого без учета НДС")]
        public decimal AmountSalesVat { get; set; }

        [Display(Name = "Итого без учета скидки")]
        public decimal AmountSales { get; set; }

        [Display(Name = "Скидка проданного количества")]
        public decimal AmountDiscount { get; set; }

        /// <summary>
        /// Computed on every read and never stored, so it follows later changes to either amount.
        /// The zero check avoids a DivideByZeroException for a line with no sales amount. Example:
        /// AmountSales 200 and AmountDiscount 30 give 30 * 100 / 200 = 15; the result is not
        /// rounded.
        /// </summary>
        [Display(Name = "Скидка (%)")]
        public decimal DiscountPercent => AmountSales == 0 ? 0 : AmountDiscount * 100 / AmountSales;
        

        [Display(Name = "Себестоимость проданного количества")]
        public decimal TotalCost { get; set; }

        [Display(Name = "Итого")] public decimal TotalSales { get; set; }

        /// <summary>
        /// Nullable, so a line can have no score at all, which differs from a score of zero.
        /// </summary>
        [Display(Name = "Балл")] public decimal? Score { get; set; }

        [Display(Name = "Штрих-код")] public string ProductBarcode { get; set; }

        [Display(Name = "Штрих-код ОФД")] public string ProductBarcodeOFD { get; set; }

        [Display(Name = "ИКПУ")] public string ProductClassCodeOFD { get; set; }

        [Display(Name = "Маркировка")] public string ProductLabel { get; set; }

        #region Tasnif

        [Display(Name = "Единица измерения tasnif")]
        public string TasnifPackageCode { get; set; }

        [Display(Name = "Единица измерения tasnif")]
        public string TasnifPackageCodeName { get; set; }

        #endregion

        #endregion

        #endregion
    }
}
