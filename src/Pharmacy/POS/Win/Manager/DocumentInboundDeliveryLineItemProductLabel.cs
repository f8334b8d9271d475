/*
 * A property-only record linking a product label string to an inbound delivery line item and a
 * check line item by Guid keys, with created and modified times and author strings.
 */
using System;

namespace Pharmacy.POS.Win.Manager
{
    public class DocumentInboundDeliveryLineItemProductLabel
    {
        public DocumentInboundDeliveryLineItemProductLabel()
        {
        }

        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
        public Guid DocumentInboundDeliveryLineItemProductLabelGuid { get; set; }
        public Guid DocumentInboundDeliveryLineItemGuid { get; set; }
        public string ProductLabel { get; set; }
        public Guid DocumentCheckLineItemGuid { get; set; }
    }
}
