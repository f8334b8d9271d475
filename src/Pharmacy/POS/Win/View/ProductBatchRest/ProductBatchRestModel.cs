/*
 * Holds one product batch stock record as a flat bag of fields, with no logic beyond two
 * properties. Most public properties are plain wrappers over a private field. Component-model
 * attributes steer how attribute-aware binding or grid controls show each property: DisplayName
 * sets the caption, DisplayFormat sets the numeric format, and Browsable(false) hides identifiers.
 * Only PieceUnitRest changes its input, turning zero into null. PriceSalesExtraCharge is computed
 * on every read from PriceSales and PriceBuy, so it tracks changes to either price with no stored
 * state.
 */
namespace Pharmacy.POS.Win.View.ProductBatchRest
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using Pharmacy.POS.Win.View.Score;

    /// <summary>
    /// Each instance stands alone, with no shared or static state. All members can be set in any
    /// order, apart from ProductGuid, whose setter is internal.
    /// </summary>
    public class ProductBatchRestModel
    {
        private Guid posStoreGuid;
        private Guid productBatchGuid;
        private string productBatchCode;
        private string productBatchSapCode;
        private string productName;
        private string factoryName;
        private decimal quantityActual;
        private decimal rest;
        private string series;
        private DateTime? expirationDate;
        private decimal? priceBuy;
        private decimal? priceSales;
        private string barcodeEan;
        private string unitName;
        private string groupName;
        private string productForm;
        private string country;
        private string category;
        private string internationalName;
        private string brand;
        private string pharmachologicEffect;
        private string receiptType;
        private string supplierName;
        private string savingTemperature;
        private string usingType;
        private decimal unitRest;
        private decimal? pieceUnitRest;
        private Guid productUnitInfoGuid;
        private Guid pieceProductUnitInfoGuid;
        private string pieceUnitName;
        private decimal? priceSalesDiscount;
        private bool isVatIncludedOnSales;
        private string consignorSapCode;
        private DateTime documentDate;
        private DateTime signedDate;
        private decimal? piecePriceSales;
        private string storageLocation;
        private bool quickProduct;
        private bool? isBlocked;
        private string additionalBarcode;
        private Guid? productGuid;
        private string productClassCodeOFD;
        private bool shouldScanProductLabel;
        private decimal retailSalePrice;
        /// <summary>
        /// The nullable fields let a record carry "no value" apart from zero. This matters for the
        /// computed markup, which passes null through instead of inventing a number.
        /// </summary>
        private decimal? score;
        private decimal? planQnt;
        private ScoreCalculateTypeEnum? scoreCalculateType;

        /// <summary>
        /// Browsable(false) keeps this key out of attribute-driven views while leaving it readable
        /// and writable in code.
        /// </summary>
        [Browsable(false)]
        public Guid POSStoreGuid { get => posStoreGuid; set => posStoreGuid = value; }

        [Browsable(false)]
        public Guid ProductBatchGuid { get => productBatchGuid; set => productBatchGuid = value; }

        [DisplayName("Код партии")]
        public string ProductBatchCode { get => productBatchCode; set => productBatchCode = value; }

        [DisplayName("SAP код")]
        public string ProductBatchSapCode { get => productBatchSapCode; set => productBatchSapCode = value; }

        [DisplayName("Наименование")]
        public string ProductName { get => productName; set => productName = value; }

        [DisplayName("Производитель")]
        public string FactoryName { get => factoryName; set => factoryName = value; }

        /// <summary>
        /// The standard "n3" format shows three decimal places with group separators, so a quantity
        /// of 1234.5 would display as 1,234.500 in a control that honours DisplayFormat.
        /// </summary>
        [DisplayName("Количество прихода"), DisplayFormat(DataFormatString = "n3")]
        public decimal QuantityActual { get => quantityActual; set => quantityActual = value; }

        [DisplayName("Остаток всего"), DisplayFormat(DataFormatString = "n3")]
        public decimal Rest { get => rest; set => rest = value; }

        [DisplayName("Серия")]
        public string Series { get => series; set => series = value; }

        [DisplayName("Cрок годности")]
        public DateTime? ExpirationDate { get => expirationDate; set => expirationDate = value; }

        [DisplayName("Покупная цена"), DisplayFormat(DataFormatString = "n2")]
        public decimal? PriceBuy { get => priceBuy; set => priceBuy = value; }

        /// <summary>
        /// The setter stores the value as given and does no checks. A negative or null price goes
        /// straight into the PriceSalesExtraCharge calculation.
        /// </summary>
        [DisplayName("Цена"), DisplayFormat(DataFormatString = "n2")]
        public decimal? PriceSales
        {
            get => priceSales; set
            {
                priceSales = value;
            }
        }

        [DisplayName("Штрих-код")]
        public string BarcodeEan
        {
            get => barcodeEan;
            set => barcodeEan = value;
        }

        [DisplayName("Единица измерение")]
        public string UnitName { get => unitName; set => unitName = value; }

        [DisplayName("Группа")]
        public string GroupName { get => groupName; set => groupName = value; }

        [DisplayName("Форма")]
        public string ProductForm { get => productForm; set => productForm = value; }

        [DisplayName("Страна")]
        public string Country { get => country; set => country = value; }

        [DisplayName("Категория")]
        public string Category { get => category; set => category = value; }

        [DisplayName("МНН")]
        public string InternationalName { get => internationalName; set => internationalName = value; }

        [DisplayName("Бренд")]
        public string Brand { get => brand; set => brand = value; }

        [DisplayName("Фармокологическое действие")]
        public string PharmachologicEffect { get => pharmachologicEffect; set => pharmachologicEffect = value; }

        [DisplayName("Тип рецепта")]
        public string ReceiptType { get => receiptType; set => receiptType = value; }

        [DisplayName("Поставщик")]
        public string SupplierName { get => supplierName; set => supplierName = value; }

        [DisplayName("Режим температ. хранения")]
        public string SavingTemperature { get => savingTemperature; set => savingTemperature = value; }

        [DisplayName("Способ применения")]
        public string UsingType { get => usingType; set => usingType = value; }

        [DisplayName("Остаток")]
        public decimal UnitRest { get => unitRest; set => unitRest = value; }

        /// <summary>
        /// Zero is stored as null, so a reader never sees 0 here. Setting 0 and then reading gives
        /// null, while setting 2.5 reads back 2.5. Code that checks for a piece rest must test for
        /// null rather than for zero.
        /// </summary>
        [DisplayName("Деленных")]
        public decimal? PieceUnitRest { get => pieceUnitRest; set => pieceUnitRest = (value == 0) ? null : value; }

        /// <summary>
        /// These two identifiers have neither DisplayName nor Browsable(false), so attribute-driven
        /// views show them under their property names.
        /// </summary>
        public Guid ProductUnitInfoGuid { get => productUnitInfoGuid; set => productUnitInfoGuid = value; }
        public Guid PieceProductUnitInfoGuid { get => pieceProductUnitInfoGuid; set => pieceProductUnitInfoGuid = value; }

        [DisplayName("Единица измерение деленных")]
        public string PieceUnitName { get => pieceUnitName; set => pieceUnitName = value; }

        [DisplayName("Цена скидки")]
        public decimal? PriceSalesDiscount { get => priceSalesDiscount; set => priceSalesDiscount = value; }

        /// <summary>
        /// There is no setter. The value is recalculated on each read, so it always follows the
        /// current PriceSales and PriceBuy.
        /// </summary>
        [DisplayName("Наценка"), DisplayFormat(DataFormatString = "n2")]
        public decimal? PriceSalesExtraCharge
        {
            get
            {
                // This guards the division. A zero purchase price returns null instead of throwing
                // DivideByZeroException. A null PriceBuy fails this test, because null == 0 is
                // false, and then gives null through the lifted arithmetic below.
                if (this.PriceBuy == 0)
                    return null;
                // The markup is a percentage over the purchase price. For example, PriceSales 125
                // and PriceBuy 100 give (125 / 100 - 1) * 100 = 25. A sale price below cost, such
                // as 80 over 100, gives -20. If either price is null, the result is null.
                var value = (this.PriceSales / this.PriceBuy - 1) * 100;
                return value;
            }
        }

        [DisplayName("НДС")]
        public bool IsVatIncludedOnSales { get => isVatIncludedOnSales; set => isVatIncludedOnSales = value; }

        [DisplayName("Код поставщика")]
        public string ConsignorSapCode { get => consignorSapCode; set => consignorSapCode = value; }

        [DisplayName("Дата прихода")]
        public DateTime DocumentDate { get => documentDate; set => documentDate = value; }

        [DisplayName("Подписано")]
        public DateTime SignedDate { get => signedDate; set => signedDate = value; }

        [DisplayName("Цена деленных"), DisplayFormat(DataFormatString = "n2")]
        public decimal? PiecePriceSales
        {
            get => piecePriceSales; set
            {
                piecePriceSales = value;
            }
        }

        [DisplayName("Место хранения")]
        public string StorageLocation { get => storageLocation; set => storageLocation = value; }
        [DisplayName("Быстрый продукт")]
        public bool QuickProduct { get => quickProduct; set => quickProduct = value; }
        [DisplayName("Блокирован")]
        public bool? IsBlocked { get => isBlocked; set => isBlocked = value; }
        [DisplayName("Дополнительный штрих-код")]
        public string AdditionalBarcode { get => additionalBarcode; set => additionalBarcode = value; }

        /// <summary>
        /// Because the setter is internal, only code in the same assembly can assign this key.
        /// Outside callers can only read it.
        /// </summary>
        [Browsable(false)]
        public Guid? ProductGuid { get => productGuid; internal set => productGuid = value; }

        [DisplayName("ИКПУ")]
        public string ProductClassCodeOFD { get => productClassCodeOFD; set => productClassCodeOFD = value; }

        [DisplayName("Мркировка")]
        public bool ShouldScanProductLabel { get => shouldScanProductLabel; set => shouldScanProductLabel = value; }

        /// <summary>
        /// Unlike the other prices, this one is non-nullable, so an unset record reads 0 rather
        /// than null.
        /// </summary>
        [DisplayName("Референтная цена")]
        public decimal RetailSalePrice { get => retailSalePrice; set => retailSalePrice = value; }

        [DisplayName("Балл")]
        public decimal? Score { get => score; set => score = value; }

        /// <summary>
        /// This is nullable like Score, so "no plan" stays apart from a plan of zero.
        /// </summary>
        [DisplayName("План упк.")]
        public decimal? PlanQnt { get => planQnt; set => planQnt = value; }

        /// <summary>
        /// This holds a nullable value of the enum from the Score namespace. Null means no scheme
        /// is set on the record.
        /// </summary>
        [DisplayName("Схема начисления баллов")]
        public ScoreCalculateTypeEnum? ScoreCalculateType { get => scoreCalculateType; set => scoreCalculateType = value; }
    }
}
