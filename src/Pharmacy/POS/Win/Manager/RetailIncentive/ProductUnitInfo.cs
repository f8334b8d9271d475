/*
 * Holds a product key, a key for one of its unit records, and a unit ratio split into a numerator
 * and a denominator, all as plain mutable fields. The class keeps no relation between these values
 * and checks none of them.
 */
using System;
using System.Runtime.CompilerServices;

namespace Pharmacy.POS.Win.Manager.RetailIncentive
{
    /// <summary>
    /// Declared with no access modifier, so it is internal and usable only within its own assembly.
    /// </summary>
    class ProductUnitInfo
    {
        private Guid productGuid;
        private Guid productUnitInfoGuid;
        /// <summary>
        /// Keeping the two parts as separate decimals lets a ratio such as 1 over 3 stay exact,
        /// whereas 1m / 3m gives 0.3333333333333333333333333333; a denominator of 0 is stored as
        /// given.
        /// </summary>
        private decimal unitNumerator;
        private decimal unitDenominator;
        public Guid ProductGuid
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
        public Guid ProductUnitInfoGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return productUnitInfoGuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                productUnitInfoGuid = value;
            }
        }
        public decimal UnitNumerator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return unitNumerator;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                unitNumerator = value;
            }
        }
        public decimal UnitDenominator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return unitDenominator;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                unitDenominator = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProductUnitInfo()
        {
        }
    }
}
