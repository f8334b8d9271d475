/*
 * Holds one product batch's stock rest together with its imported receipt data, such as
 * quantities, buy and sale prices, dates, supplier and descriptive product attributes, as a flat
 * row for data-bound display. The DisplayName attributes supply column captions, the DisplayFormat
 * attributes set numeric formatting, and the Browsable attributes hide the store and batch keys.
 * All members are plain stored properties except PieceUnitRest, which treats zero as null, and
 * PriceSalesExtraCharge, which is computed on each read from the two prices.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.POS.Win.View.Cheque
{
    public class CompareRestWithImportData
    {
        [Browsable(false)]
        public Guid POSStoreGuid { get; set; }

        [Browsable(false)]
        public Guid ProductBatchGuid { get; set; }

        [DisplayName("Код партии")]
        public string ProductBatchCode { get; set; }

        [DisplayName("SAP код")]
        public string ProductBatchSapCode { get; set; }

        [DisplayName("Наименование")]
        public string ProductName { get; set; }

        [DisplayName("Производитель")]
        public string FactoryName { get; set; }

        /// <summary>
        /// The n3 format shows quantities with three decimal places, so fractional receipts and
        /// rests such as 1.5 display as 1.500.
        /// </summary>
        [DisplayName("Количество прихода")]
        [DisplayFormat(DataFormatString = "n3")]
        public decimal QuantityActual { get; set; }

        [DisplayName("Остаток всего")]
        [DisplayFormat(DataFormatString = "n3")]
        public decimal Rest { get; set; }

        [DisplayName("Серия")]
        public string Series { get; set; }

        [DisplayName("Cрок годности")]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Prices use n2, two decimal places; PriceSalesDiscount lacks a DisplayFormat and takes
        /// the default formatting.
        /// </summary>
        [DisplayName("Покупная цена")]
        [DisplayFormat(DataFormatString="n2")]
        public decimal? PriceBuy { get; set; }

        [DisplayName("Цена")]
        [DisplayFormat(DataFormatString = "n2")]
        public decimal? PriceSales { get; set; }

        [DisplayName("Штрих-код")]
        public string BarcodeEan { get; set; }

        [DisplayName("Единица измерение")]
        public string UnitName { get; set; }

        [DisplayName("Группа")]
        public string GroupName { get; set; }

        [DisplayName("Форма")]
        public string ProductForm { get; set; }

        [DisplayName("Страна")]
        public string Country { get; set; }

        [DisplayName("Категория")]
        public string Category { get; set; }

        [DisplayName("МНН")]
        public string InternationalName { get; set; }

        [DisplayName("Бренд")]
        public string Brand { get; set; }

        [DisplayName("Фармокологическое действие")]
        public string PharmachologicEffect { get; set; }

        [DisplayName("Тип рецепта")]
        public string ReceiptType { get; set; }

        [DisplayName("Поставщик")]
        public string SupplierName { get; set; }

        [DisplayName("Режим температ. хранения")]
        public string SavingTemperature { get; set; }

        [DisplayName("Способ применения")]
        public string UsingType { get; set; }

        [DisplayName("Остаток")]
        public decimal UnitRest { get; set; }

        [DisplayName("Деленных")]
        public decimal? PieceUnitRest
        {
            get { return _pieceUnitRest; }
            set
            {
                // Zero is stored as null, so a batch with no divided pieces shows an empty cell
                // instead of 0; for example, assigning 0 reads back null and assigning 2.5 reads
                // back 2.5.
                if (value == 0 || value == null) _pieceUnitRest = null;
                else
                    _pieceUnitRest = value;
            }
        }

        private decimal? _pieceUnitRest;
        
        public Guid ProductUnitInfoGuid { get; set; }

        public Guid PieceProductUnitInfoGuid { get; set; }

        [DisplayName("Единица измерение деленных")]
        public string PieceUnitName { get; set; }

        [DisplayName("Цена скидки")]
        public decimal? PriceSalesDiscount { get; set; }

        [DisplayName("Наценка")]
        [DisplayFormat(DataFormatString = "n2")]
        public decimal? PriceSalesExtraCharge
        {
            get
            {
                // Computes the markup percentage over the buy price on every read; it is never
                // stored, so it follows PriceBuy and PriceSales automatically.
                const int balance = 1;
                const int balanceMultiply = 100;
                // A zero or null buy price returns null before the division, which avoids a
                // divide-by-zero exception.
                if (PriceBuy == 0 || PriceBuy == null) return null;
                // Lifted decimal arithmetic makes the result null when PriceSales is null, and the
                // next line returns null in that case; for example, PriceBuy 80 and PriceSales 100
                // give 100 / 80 - 1 = 0.25.
                decimal? extraChargeSubtraction = (PriceSales / (PriceBuy)) - balance;
                if (extraChargeSubtraction == null) return null;
                // Scales the ratio to a percentage, so the 0.25 above becomes 25.
                decimal extraCharge = extraChargeSubtraction.Value * balanceMultiply;
                return extraCharge;
            }
        }

        [DisplayName("НДС")]
        public bool IsVatIncludedOnSales { get; set; }
        [DisplayName("Код поставщика")]
        public string ConsignorSapCode { get; set; }

        [DisplayName("Дата прихода")]
        public DateTime DocumentDate { get; set; }

        [DisplayName("Подписано")]
        public DateTime SignedDate { get; set; }

        [DisplayName("Цена деленных")]
        [DisplayFormat(DataFormatString = "n2")]
        public decimal? PiecePriceSales { get; set; }

        [DisplayName("Место хранения")]
        public string StorageLocation { get; set; }

        [DisplayName("Быстрый продукт")]
        public bool QuickProduct { get; set; }

        [DisplayName("Подтверждено")]
        public decimal? Confirmed { get; set; }

        [DisplayName("СуммаБруттоПоставка")]
        public decimal? AmountGrossDelivery { get; set; }
    }
}
