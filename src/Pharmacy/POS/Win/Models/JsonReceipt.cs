/*
 * Property-only shapes of a receipt: time string, cash and card amounts, type and operation codes,
 * location, items, and extra and refund details.
 */
using System.Collections.Generic;

namespace Pharmacy.POS.Win.Models
{
    public class JsonReceipt
    {
        public string Time { get; set; }
        /// <summary>
        /// Whole-number amounts, so values with fractions have to be scaled to integers before
        /// assignment.
        /// </summary>
        public long ReceivedCash { get; set; }
        public long ReceivedCard { get; set; }
        /// <summary>
        /// Byte codes whose meanings this class does not define.
        /// </summary>
        public byte Type { get; set; }
        public byte Operation { get; set; }
        public Location Location { get; set; }
        public List<Item> Items { get; set; }
        public ExtraInfo ExtraInfo { get; set; }
        public RefundInfo RefundInfo { get; set; }
    }

    public class Location
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class CommissionInfo
    {
        public string TIN { get; set; }
        public string PINFL { get; set; }
    }
}
