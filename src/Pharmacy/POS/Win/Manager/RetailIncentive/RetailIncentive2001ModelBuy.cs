/*
 * Carries one row of a retail incentive offer's buy side as a flat, mutable record. It holds the
 * keys that chain the incentive card, offer, buy item, product group and group product, together
 * with the product's identity and name. It also holds offer header data such as the event, dates,
 * codes and description, plus the requirement thresholds, the discount settings, and the unit and
 * buy quantity. Each property reads or writes only its own backing field, with no validation,
 * conversion or notification, so whoever fills the object keeps related values consistent. Every
 * accessor and the constructor are marked NoInlining, which stops the JIT from inlining them, so
 * each property access stays a real method call.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.Manager.RetailIncentive
{
    public class RetailIncentive2001ModelBuy
    {
        /// <summary>
        /// The two top-level keys are plain Guid values, so an object that was never filled in
        /// reports Guid.Empty for them rather than null, unlike the nullable keys that follow.
        /// </summary>
        private Guid retailIncentiveGuid;
        private Guid retailIncentiveOfferGuid;
        /// <summary>
        /// The buy item, product group and group product keys are nullable and set independently;
        /// nothing here requires a group product key to come with a group key, so a row may carry
        /// any combination of them.
        /// </summary>
        private Nullable<Guid> retailIncentiveOfferBuyGuid;
        private Nullable<Guid> retailIncentiveOfferBuyProductGroupGuid;
        private Nullable<Guid> retailIncentiveOfferBuyProductGroupProductGuid;
        /// <summary>
        /// Defaults to 0 and is never assigned by the class itself, so rows are ordered only if the
        /// caller numbers them.
        /// </summary>
        private int rowNumber;
        /// <summary>
        /// Nullable here, while BuyProductModel.ProductGuid is a plain Guid; copying across needs a
        /// null check, and GetValueOrDefault turns a missing product into Guid.Empty.
        /// </summary>
        private Nullable<Guid> productGuid;
        /// <summary>
        /// String fields start as null, not as an empty string, so a read before assignment yields
        /// null.
        /// </summary>
        private string productSapCode;
        private string productName;
        private string retailEventID;
        /// <summary>
        /// The numeric codes are nullable ints, so an absent code (null) stays distinct from a code
        /// of 0; this class does not interpret any of them.
        /// </summary>
        private Nullable<int> typeCode;
        private Nullable<int> retailEventTypeCode;
        private string planningCurrencyCode;
        /// <summary>
        /// Start and end dates are stored as given, with their DateTimeKind unchanged and no check
        /// that the start precedes the end.
        /// </summary>
        private Nullable<DateTime> startDate;
        private Nullable<DateTime> endDate;
        private string description;
        private string retailIncetiveOfferId;
        private string alternativeRetailIncentiveOfferID;
        private Nullable<int> categoryCode;
        private Nullable<int> targetTypeCode;
        private Nullable<int> activationStatusCode;
        private Nullable<int> grantingMaximumNumberValue;
        /// <summary>
        /// Unlike the other codes this one is held as text, so values such as "01" and "1" remain
        /// different.
        /// </summary>
        private string andOrBusinessRuleExpressionTypeCode;
        /// <summary>
        /// Amounts and quantities are nullable decimals, and C# lifts arithmetic over them:
        /// RequirementMinimumAmount + 5 gives null, not 5, while the amount is unset.
        /// </summary>
        private Nullable<decimal> requirementMinimumAmount;
        private Nullable<decimal> requirementQuantityDecimalValue;
        private string retailBonusBuyProductSelectionConditionCode;
        private Nullable<int> retailIncentiveOfferDiscountTypeCode;
        private Nullable<decimal> discountPercent;
        private Nullable<decimal> salesPriceBaseQuantity;
        private Nullable<decimal> discountAmount;
        private Nullable<decimal> priceAmount;
        private Nullable<decimal> groupRequirementMinimumAmount;
        private string internalID;
        private string standardID;
        private string unitCode;
        private string unitName;
        /// <summary>
        /// Lifted comparisons between nullable quantities such as BuyQuantity and
        /// RequirementQuantityDecimalValue return false when either side is null: 3 &gt;= null and
        /// null &gt;= 2 are both false, so a null never satisfies such a comparison.
        /// </summary>
        private Nullable<decimal> buyQuantity;
        /// <summary>
        ///Perakende Özendirme Kartı referans alanı.
        ///</summary>
        public Guid RetailIncentiveGuid
        {
            // Because of NoInlining, each read and write stays a separate call that shows up in
            // stack traces and profilers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Guid is a struct, so the getter hands back a copy; changing the returned value
                // cannot alter the stored key.
                return retailIncentiveGuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The setter only stores the value and raises no event, so anything showing this
                // row has to read the property again to see the change.
                retailIncentiveGuid = value;
            }
        }
        /// <summary>
        ///Perakende Özendirme Teklifi referans alanı.
        ///</summary>
        public Guid RetailIncentiveOfferGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return retailIncentiveOfferGuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Changing the offer key leaves RetailIncentiveGuid and the nullable keys
                // untouched, so they keep their old values unless they are set too.
                retailIncentiveOfferGuid = value;
            }
        }
        /// <summary>
        ///Perakende Özendirme Teklifi Alış kalemi referans alanı.
        ///</summary>
        public Nullable<Guid> RetailIncentiveOfferBuyGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return retailIncentiveOfferBuyGuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning null clears the buy item key; reading it back then gives a value whose
                // HasValue is false.
                retailIncentiveOfferBuyGuid = value;
            }
        }
        /// <summary>
        ///Perakende Özendirme Teklifi Alış Ürün Grubu referans alanı.
        ///</summary>
        public Nullable<Guid> RetailIncentiveOfferBuyProductGroupGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return retailIncentiveOfferBuyProductGroupGuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                retailIncentiveOfferBuyProductGroupGuid = value;
            }
        }
        /// <summary>
        ///Perakende Özendirme Teklifi Alış Ürün Grubu Ürünü referans alanı.
        ///</summary>
        public Nullable<Guid> RetailIncentiveOfferBuyProductGroupProductGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null until set; reading Value on that result throws
                // InvalidOperationException, so HasValue is the check to make first.
                return retailIncentiveOfferBuyProductGroupProductGuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                retailIncentiveOfferBuyProductGroupProductGuid = value;
            }
        }
        /// <summary>
        ///Liste satır sırası.
        ///</summary>
        public int RowNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return rowNumber;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any int is accepted, including 0, negatives and numbers already used by other
                // rows.
                rowNumber = value;
            }
        }
        /// <summary>
        ///Ürün referans alanı.
        ///</summary>
        public Nullable<Guid> ProductGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return productGuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                productGuid = value;
            }
        }
        /// <summary>
        ///Ürün STA kodu.
        ///</summary>
        public string ProductSapCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Strings are immutable, so returning the stored reference does not let a caller
                // change the product code held here.
                return productSapCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                productSapCode = value;
            }
        }
        /// <summary>
        ///Ürün adı.
        ///</summary>
        public string ProductName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return productName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Name and code are stored separately; setting ProductName neither checks nor
                // updates ProductSapCode or ProductGuid.
                productName = value;
            }
        }
        /// <summary>
        ///Perakende Özendirme olay Id.
        ///</summary>
        public string RetailEventID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The event id is text kept apart from RetailEventTypeCode, and the two are not
                // checked against each other.
                return retailEventID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                retailEventID = value;
            }
        }
        /// <summary>
        ///Tip kodu.
        ///</summary>
        public Nullable<int> TypeCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return typeCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                typeCode = value;
            }
        }
        /// <summary>
        ///Perakende Özendirme Olay Tip Kodu.
        ///</summary>
        public Nullable<int> RetailEventTypeCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return retailEventTypeCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                retailEventTypeCode = value;
            }
        }
        /// <summary>
        ///Para birim planlama kodu.
        ///</summary>
        public string PlanningCurrencyCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return planningCurrencyCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The currency code is stored with no trimming or case folding, so "eur" and "EUR"
                // remain different values.
                planningCurrencyCode = value;
            }
        }
        /// <summary>
        ///Özendirme başlangıç tarihi.
        ///</summary>
        public Nullable<DateTime> StartDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return startDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only null means no date; assigning DateTime.MinValue stores a real date that
                // HasValue reports as present.
                startDate = value;
            }
        }
        /// <summary>
        ///Özendirme Bitiş Tarihi.
        ///</summary>
        public Nullable<DateTime> EndDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return endDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // An EndDate earlier than StartDate, for example one day before it, is accepted
                // without complaint.
                endDate = value;
            }
        }
        /// <summary>
        ///Açıklama.
        ///</summary>
        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return description;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null, empty or text of any length is stored unchanged.
                description = value;
            }
        }
        /// <summary>
        ///Özendirme Teklifi Id.
        ///</summary>
        public string RetailIncetiveOfferId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return retailIncetiveOfferId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The offer id and AlternativeRetailIncentiveOfferID are set independently and may
                // hold the same text.
                retailIncetiveOfferId = value;
            }
        }
        /// <summary>
        ///Alternatif Perakende Özendirme Teklifi Id.
        ///</summary>
        public string AlternativeRetailIncentiveOfferID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return alternativeRetailIncentiveOfferID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                alternativeRetailIncentiveOfferID = value;
            }
        }
        /// <summary>
        ///Kategori kodu.
        ///</summary>
        public Nullable<int> CategoryCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return categoryCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Category and target type codes get no range check; any int, or null, is kept.
                categoryCode = value;
            }
        }
        /// <summary>
        ///Hedef Tip Kodu.
        ///</summary>
        public Nullable<int> TargetTypeCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return targetTypeCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                targetTypeCode = value;
            }
        }
        /// <summary>
        ///Aktive Statü Kodu.
        ///</summary>
        public Nullable<int> ActivationStatusCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return activationStatusCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The activation status only stores a code; it does not change how any other
                // property here behaves.
                activationStatusCode = value;
            }
        }
        /// <summary>
        ///Maksimum Onay Sayısı Değeri.
        ///</summary>
        public Nullable<int> GrantingMaximumNumberValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return grantingMaximumNumberValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // No bound is applied, so 0 or a negative number of grants is stored as given, and
                // null keeps "no value" apart from 0.
                grantingMaximumNumberValue = value;
            }
        }
        /// <summary>
        ///Ve/Veya İş Kuralı ifade tip kodu.
        ///</summary>
        public string AndOrBusinessRuleExpressionTypeCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return andOrBusinessRuleExpressionTypeCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                andOrBusinessRuleExpressionTypeCode = value;
            }
        }
        /// <summary>
        ///Gereksinim minimum tutar.
        ///</summary>
        public Nullable<decimal> RequirementMinimumAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return requirementMinimumAmount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // RequirementMinimumAmount and GroupRequirementMinimumAmount are separate fields;
                // neither is derived from or checked against the other.
                requirementMinimumAmount = value;
            }
        }
        /// <summary>
        ///Gereklilik miktarı ondalık değer.
        ///</summary>
        public Nullable<decimal> RequirementQuantityDecimalValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return requirementQuantityDecimalValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Decimal keeps the scale it was given: 2m and 2.000m compare equal but print as
                // "2" and "2.000".
                requirementQuantityDecimalValue = value;
            }
        }
        /// <summary>
        ///Perakende Bonus Alış Ürün Seçim Koşul Kodu.
        ///</summary>
        public string RetailBonusBuyProductSelectionConditionCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return retailBonusBuyProductSelectionConditionCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The selection condition code is plain text and is not interpreted here.
                retailBonusBuyProductSelectionConditionCode = value;
            }
        }
        /// <summary>
        ///Perakende Özendirme Teklifi İndirim Tip Kodu.
        ///</summary>
        public Nullable<int> RetailIncentiveOfferDiscountTypeCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return retailIncentiveOfferDiscountTypeCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The discount type code is stored apart from DiscountPercent and DiscountAmount,
                // so a row may carry a type together with both, either or neither of them.
                retailIncentiveOfferDiscountTypeCode = value;
            }
        }
        /// <summary>
        ///İndirim yüzdesi.
        ///</summary>
        public Nullable<decimal> DiscountPercent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return discountPercent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any decimal is kept, including negatives or values above 100, and no scaling
                // takes place between a fraction such as 0.1 and a percentage such as 10.
                discountPercent = value;
            }
        }
        /// <summary>
        ///Satış fiyati baz miktarı.
        ///</summary>
        public Nullable<decimal> SalesPriceBaseQuantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return salesPriceBaseQuantity;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Zero and negative base quantities are stored as given.
                salesPriceBaseQuantity = value;
            }
        }
        /// <summary>
        ///İndirim miktarı.
        ///</summary>
        public Nullable<decimal> DiscountAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return discountAmount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // DiscountAmount is not derived from PriceAmount and DiscountPercent; setting any
                // of the three leaves the others unchanged.
                discountAmount = value;
            }
        }
        /// <summary>
        ///Tutar fiyatı.
        ///</summary>
        public Nullable<decimal> PriceAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return priceAmount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The decimal keeps its scale, so a price of 10.50m prints as "10.50", not "10.5".
                priceAmount = value;
            }
        }
        /// <summary>
        ///Malzeme Grubu provizyon minimum tutarı.
        ///</summary>
        public Nullable<decimal> GroupRequirementMinimumAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return groupRequirementMinimumAmount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                groupRequirementMinimumAmount = value;
            }
        }
        /// <summary>
        ///İç ID'si.
        ///</summary>
        public string InternalID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return internalID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // InternalID and StandardID are independent strings; neither is derived from
                // ProductSapCode or from each other.
                internalID = value;
            }
        }
        /// <summary>
        ///Standart ID'si.
        ///</summary>
        public string StandardID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return standardID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                standardID = value;
            }
        }
        /// <summary>
        ///Provizyon Birim kodu.
        ///</summary>
        public string UnitCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return unitCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting UnitCode does not update UnitName, nor the reverse, so a matching code
                // and name pair has to be set together.
                unitCode = value;
            }
        }
        /// <summary>
        ///Provizyon Birim Adı.
        ///</summary>
        public string UnitName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return unitName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                unitName = value;
            }
        }
        public Nullable<decimal> BuyQuantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return buyQuantity;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any decimal, including 0 or a negative value, is stored with no rounding to a
                // whole number or to the unit.
                buyQuantity = value;
            }
        }
        /// <summary>
        /// The empty constructor leaves the defaults: both top-level Guid keys are Guid.Empty,
        /// RowNumber is 0, and every nullable and string property is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RetailIncentive2001ModelBuy()
        {
        }
    }
}
