/*
 * Plain data holders for a fetched receipt, with no logic. ReceiptsGetReceipt nests a
 * ReceiptsGetMerchant, which nests a ReceiptsGetPayer, and holds a list of accounts. Every member
 * is a public get/set auto-property, so a serializer can fill them by name.
 */
namespace PaymeLibrary.ResponceModels
{
    using System.Collections.Generic;

    public class ReceiptsGetMerchant
    {
        public string _id { get; set; }
        public string name { get; set; }
        public string organization { get; set; }
        public string address { get; set; }
        public ReceiptsGetEpos epos { get; set; }
        public long date { get; set; }
        /// <summary>
        /// logo and terms are typed object, so any value can be stored there without a fixed shape.
        /// </summary>
        public object logo { get; set; }
        public string type { get; set; }
        public object terms { get; set; }
        public ReceiptsGetPayer payer { get; set; }
    }

    public class ReceiptsGetPayer
    {
        public string phone { get; set; }
    }


    public class ReceiptsGetReceipt
    {
        public string _id { get; set; }
        public long create_time { get; set; }
        public long pay_time { get; set; }
        public long cancel_time { get; set; }
        public int state { get; set; }
        public int type { get; set; }
        public bool external { get; set; }
        public int operation { get; set; }
        /// <summary>
        /// category, error, detail, card and meta are typed object and accept values of any shape.
        /// </summary>
        public object category { get; set; }
        public object error { get; set; }
        public string description { get; set; }
        public object detail { get; set; }
        public int amount { get; set; }
        public int commission { get; set; }
        /// <summary>
        /// Stays null unless assigned, since no initializer creates the list.
        /// </summary>
        public List<ReceiptsGetAccount> account { get; set; }
        public object card { get; set; }
        public ReceiptsGetMerchant merchant { get; set; }
        public object meta { get; set; }
    }
}
