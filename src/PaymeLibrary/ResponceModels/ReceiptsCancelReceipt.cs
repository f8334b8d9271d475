/*
 * Plain data shape of a cancelled receipt from a cancel call. Property names are lowercase to
 * mirror the response's keys. Times are 64-bit integers, while amount and commission are 32-bit.
 * Accounts and merchant nest as their own types.
 */
using PaymeLibrary.ResponceModels;
using System;
using System.Collections.Generic;

namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsCancelReceipt
    {
        public string _id { get; set; }
        public Int64 create_time { get; set; }
        public Int64 pay_time { get; set; }
        /// <summary>
        /// Like create_time and pay_time this is a 64-bit integer, so millisecond timestamps
        /// deserialize.
        /// </summary>
        public Int64 cancel_time { get; set; }
        public int state { get; set; }
        public int type { get; set; }
        public bool external { get; set; }
        public int operation { get; set; }
        /// <summary>
        /// Typed as object, so category, error, detail, card and meta can each take any JSON value,
        /// including null, without a fixed model.
        /// </summary>
        public object category { get; set; }
        public object error { get; set; }
        public string description { get; set; }
        public object detail { get; set; }
        public int amount { get; set; }
        public int commission { get; set; }
        public List<ReceiptsCancelAccount> account { get; set; }
        public object card { get; set; }
        public ReceiptsCancelMerchant merchant { get; set; }
        public object meta { get; set; }
    }
}
