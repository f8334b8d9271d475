/*
 * Shapes for a JSON-RPC style reply to a receipt payment: ReceiptsPayResponceModel carries the
 * protocol version, request id, a result and an Error, next to small account, card and terminal
 * records.
 */
namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsPayResponceModel
    {
        public string jsonrpc { get; set; }
        /// <summary>
        /// Typed object so either a numeric or a string id can be held.
        /// </summary>
        public object id { get; set; }
        public ReceiptsPayResponceResult result { get; set; }
        public Error error { get; set; }
    }

    public class Error
    {
        public string message { get; set; }
        public int code { get; set; }
        public string data { get; set; }
        public string origin { get; set; }
    }

    public class ReceiptsPayResponceAccount
    {
        public string name { get; set; }
        public string title { get; set; }
        public string value { get; set; }
    }

    public class ReceiptsPayCard
    {
        public string number { get; set; }
        public string expire { get; set; }
    }

    public class ReceiptsPayResponceEpos
    {
        public string merchantId { get; set; }
        public string terminalId { get; set; }
    }
}
