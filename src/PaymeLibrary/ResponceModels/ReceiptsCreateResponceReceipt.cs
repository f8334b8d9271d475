/*
 * Models a created receipt, grouping its detail, account list, merchant and meta objects with
 * numeric timing, state and money fields.
 */
using System.Collections.Generic;

namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsCreateResponceReceipt
    {
        public string _id { get; set; }
        public long create_time { get; set; }
        /// <summary>
        /// create_time is long while pay_time and cancel_time are int, so those two cannot hold
        /// values past the int range.
        /// </summary>
        public int pay_time { get; set; }
        public int cancel_time { get; set; }
        public int state { get; set; }
        public int type { get; set; }
        public bool external { get; set; }
        public int operation { get; set; }
        /// <summary>
        /// Untyped object fields such as this one need casting before use.
        /// </summary>
        public object category { get; set; }
        public object error { get; set; }
        public string description { get; set; }
        public ReceiptsCreateResponceDetail detail { get; set; }
        public int amount { get; set; }
        public int currency { get; set; }
        public int commission { get; set; }
        public List<ReceiptsCreateResponceAccount> account { get; set; }
        public object card { get; set; }
        public ReceiptsCreateResponceMerchant merchant { get; set; }
        public ReceiptsCreateResponceMeta meta { get; set; }
        public object processing_id { get; set; }
    }
}
