/*
 * Data shapes for reading receipt responses: a receipt nests its merchant, payer, card and account
 * entries, and a result object wraps the receipt. The file also holds the response to setting
 * fiscal data, which pairs the jsonrpc and id fields with a result carrying only a success flag.
 */
using System.Collections.Generic;

namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsPayResponceMerchant
    {
        public string _id { get; set; }
        public string name { get; set; }
        public string organization { get; set; }
        public string address { get; set; }
        public ReceiptsPayResponceEpos epos { get; set; }
        public long date { get; set; }
        /// <summary>
        /// logo and terms are typed object, so they can hold any value without a fixed structure.
        /// </summary>
        public object logo { get; set; }
        public string type { get; set; }
        public object terms { get; set; }
    }
    public class ReceiptsPayPayer
    {
        public string phone { get; set; }
    }
    public class ReceiptsPayResponceReceipt
    {
        public string _id { get; set; }
        public long create_time { get; set; }
        public long pay_time { get; set; }
        public int cancel_time { get; set; }
        public int state { get; set; }
        public int type { get; set; }
        public bool external { get; set; }
        public int operation { get; set; }
        public object category { get; set; }
        public object error { get; set; }
        public string description { get; set; }
        public object detail { get; set; }
        public int amount { get; set; }
        public int commission { get; set; }
        public List<ReceiptsPayResponceAccount> account { get; set; }
        public ReceiptsPayCard card { get; set; }
        public ReceiptsPayResponceMerchant merchant { get; set; }
        public ReceiptsPayPayer payer { get; set; }
        public object meta { get; set; }
    }

    /// <summary>
    /// Wraps the receipt so that it sits under a receipt member inside the result.
    /// </summary>
    public class ReceiptsPayResponceResult
    {
        public ReceiptsPayResponceReceipt receipt { get; set; }
    }

    public class ReceiptsSetFiscalDataResponceModel
    {
        public string jsonrpc { get; set; }
        public int id { get; set; }
        public ReceiptsSetFiscalDataResult result { get; set; }
    }
    public class ReceiptsSetFiscalDataResult
    {
        /// <summary>
        /// This is the result's only member; no other detail of the outcome is modelled.
        /// </summary>
        public bool success { get; set; }
    }
}
