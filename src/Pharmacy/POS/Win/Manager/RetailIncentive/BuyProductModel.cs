/*
 * Holds a product key and a decimal quantity as a plain mutable pair with no validation, each
 * accessor only reading or writing its backing field.
 */
using System;
using System.Runtime.CompilerServices;

namespace Pharmacy.POS.Win.Manager.RetailIncentive
{
    public class BuyProductModel
    {
        private Guid productGuid;
        private decimal quantityDecimal;
        public Guid ProductGuid {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return productGuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                productGuid = value;
            }
        }

        public decimal QuantityDecimal {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return quantityDecimal;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                quantityDecimal = value;
            }
        }

        /// <summary>
        /// The empty constructor leaves ProductGuid as Guid.Empty and QuantityDecimal as 0 until
        /// they are set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuyProductModel()
        {
        }
    }
}
