/*
 * Holds one flat record of a retail incentive offer. It carries identifiers for the offer and its
 * get-side product group and product, product name and codes, event and offer type and status
 * codes, validity dates, price, discount and quantity-bound values, and a unit code and name. It
 * is a plain data type made only of auto-properties, with no logic or validation of its own.
 */
namespace Pharmacy.POS.Win.Manager.RetailIncentive
{
    using System;

    /// <summary>
    /// The values are not checked against each other. For example, nothing ties DiscountPercent to
    /// DiscountAmount or keeps the lower quantity bound below the upper one.
    /// </summary>
    public class RetailIncentive2001ModelGet
    {
        /// <summary>
        /// This property and RetailIncentiveOfferGuid are non-nullable, so an unset value reads as
        /// Guid.Empty rather than null, while the GUIDs after them are nullable.
        /// </summary>
        public Guid MyPrRetailIncentiveGuidoperty
        {
            get;
            set;
        }

        public Guid RetailIncentiveOfferGuid
        {
            get;
            set;
        }

        public Guid? RetailIncentiveOfferGetGuid
        {
            get;
            set;
        }

        public Guid? RetailIncentiveOfferGetProductGroupGuid
        {
            get;
            set;
        }

        public Guid? RetailIncentiveOfferGetProductGroupProductGuid
        {
            get;
            set;
        }

        /// <summary>
        /// RowNumber is a plain int and reads 0 when it has not been set.
        /// </summary>
        public int RowNumber
        {
            get;
            set;
        }

        public Guid? ProductGuid
        {
            get;
            set;
        }

        public string ProductName
        {
            get;
            set;
        }

        public string ProductSapCode
        {
            get;
            set;
        }

        public string RetailEventID
        {
            get;
            set;
        }

        public int? TypeCode
        {
            get;
            set;
        }

        public int? RetailEventTypeCode
        {
            get;
            set;
        }

        public string PlanningCurrencyCode
        {
            get;
            set;
        }

        public DateTime? StartDate
        {
            get;
            set;
        }

        public DateTime? EndDate
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string RetailIncetiveOfferId
        {
            get;
            set;
        }

        public string AlternativeRetailIncentiveOfferID
        {
            get;
            set;
        }

        public int? CategoryCode
        {
            get;
            set;
        }

        public int? TargetTypeCode
        {
            get;
            set;
        }

        public int? ActivationStatusCode
        {
            get;
            set;
        }

        public int? GrantingMaximumNumberValue
        {
            get;
            set;
        }

        public string AndOrBusinessRuleExpressionTypeCode
        {
            get;
            set;
        }

        public int? GroupRetailIncentiveOfferDiscountTypeCode
        {
            get;
            set;
        }

        /// <summary>
        /// PriceAmount is a non-nullable decimal and reads 0 when unset, so a zero price cannot be
        /// told apart from a missing one, unlike the nullable GroupPriceAmount.
        /// </summary>
        public decimal PriceAmount
        {
            get;
            set;
        }

        public string RetailIncentiveOfferConditionCode
        {
            get;
            set;
        }

        public decimal? DiscountPercent
        {
            get;
            set;
        }

        public int? IntervalBoundaryTypeCode
        {
            get;
            set;
        }

        /// <summary>
        /// The lower and upper granted-quantity bounds are separate nullable values, so either can
        /// be null while the other is set.
        /// </summary>
        public decimal? GrantedQuantityLowerBoundaryDecimalValue
        {
            get;
            set;
        }

        public decimal? GrantedQuantityUpperBoundaryDecimalValue
        {
            get;
            set;
        }

        public decimal? GroupDiscountPercent
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the nearby nullable code fields, this one is a non-nullable int, so it reads 0
        /// when no value was set.
        /// </summary>
        public int GroupRetailIncentiveOfferConditionCode
        {
            get;
            set;
        }

        public decimal? SalesPriceBaseQuantity
        {
            get;
            set;
        }

        public decimal? DiscountAmount
        {
            get;
            set;
        }

        public decimal? GroupPriceAmount
        {
            get;
            set;
        }

        public string InternalID
        {
            get;
            set;
        }

        public string StandardID
        {
            get;
            set;
        }

        public string UnitCode
        {
            get;
            set;
        }

        public string UnitName
        {
            get;
            set;
        }
    }
}
