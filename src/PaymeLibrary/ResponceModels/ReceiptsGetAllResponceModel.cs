/*
 * Wraps a JSON-RPC response whose result is a list of ReceiptsGetAllResult entries.
 */
using System.Collections.Generic;

namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsGetAllResponceModel
    {
        public string jsonrpc { get; set; }
        public int id { get; set; }
        public List<ReceiptsGetAllResult> result { get; set; }
    }
}
