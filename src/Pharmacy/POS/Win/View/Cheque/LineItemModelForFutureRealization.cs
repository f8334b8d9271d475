/*
 * Mutable data holder linking a line item to batch and unit identifiers, with quantities.
 */
using System;

namespace Pharmacy.POS.Win.View.Cheque
{
    public class LineItemModelForFutureRealization
    {
        /// <summary>
        /// A field, not a property, and visible only inside this assembly.
        /// </summary>
        internal decimal pieceQuantity;

        public Guid LineItemGuid { get; set; }
        public Guid productBatchGuid { get; set; }
        public Guid productUnitInfoGuid { get; set; }
        public decimal quantity { get; set; }
    }
}
