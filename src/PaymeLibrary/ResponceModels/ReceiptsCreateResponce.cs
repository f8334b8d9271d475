/*
 * Models a JSON-RPC style reply to receipt creation. The envelope carries a version string, a
 * request id, a Result that wraps the created receipt, and an Error with message, code and data.
 * Nested classes describe account entries, the detail block with discount, shipping and items, and
 * epos merchant and terminal identifiers.
 */
using System.Collections.Generic;

namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsCreateResponceModel
    {
        public string Jsonrpc { get; set; }
        public int Id { get; set; }
        public ReceiptsCreateResponceResult Result { get; set; }
        /// <summary>
        /// Error has its own slot beside Result, so a caller checks it to tell a failed call from
        /// one that returned a receipt.
        /// </summary>
        public ReceiptsCreateResponceError Error { get; set; }
    }

    public class ReceiptsCreateResponceError
    {
        public string message { get; set; }
        public int code { get; set; }
        public string data { get; set; }
    }

    public class ReceiptsCreateResponceResult
    {
        public ReceiptsCreateResponceReceipt Receipt { get; set; }
    }
    public class ReceiptsCreateResponceAccount
    {
        public string name { get; set; }
        public string title { get; set; }
        public string value { get; set; }
        public bool main { get; set; }
    }

    public class ReceiptsCreateResponceDetail
    {
        public ReceiptsCreateResponceDiscount discount { get; set; }
        public ReceiptsCreateResponceShipping shipping { get; set; }
        public List<ReceiptsCreateResponceItem> items { get; set; }
    }

    public class ReceiptsCreateResponceDiscount
    {
        public string title { get; set; }
        public int price { get; set; }
    }

    public class ReceiptsCreateResponceEpos
    {
        public string merchantId { get; set; }
        public string terminalId { get; set; }
    }
}
