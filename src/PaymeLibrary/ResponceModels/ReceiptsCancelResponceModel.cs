/*
 * Shapes used to deserialize a cancel reply: an envelope carrying jsonrpc, id and result, plus
 * account, epos and merchant types that mirror the nested JSON objects.
 */
namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsCancelResponceModel
    {
        public string jsonrpc { get; set; }
        public int id { get; set; }
        public ReceiptsCancelResult result { get; set; }
    }

    public class ReceiptsCancelAccount
    {
        public string name { get; set; }
        public string title { get; set; }
        public string value { get; set; }
    }

    public class ReceiptsCancelEpos
    {
        public string merchantId { get; set; }
        public string terminalId { get; set; }
    }

    public class ReceiptsCancelMerchant
    {
        public string _id { get; set; }
        public string name { get; set; }
        public string organization { get; set; }
        public string address { get; set; }
        public ReceiptsCancelEpos epos { get; set; }
        public long date { get; set; }
        /// <summary>
        /// Typed as object so that any JSON shape, including null, deserializes without error.
        /// </summary>
        public object logo { get; set; }
        public string type { get; set; }
        public object terms { get; set; }
    }

}
