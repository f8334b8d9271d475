namespace PaymeLibrary.ResponceModels
{
    /// <summary>
    /// ÐžÑ‚Ð²ÐµÑ‚Ð½Ð°Ñ Ñ‡Ð°ÑÑ‚ÑŒ Ð¿Ñ€Ð¾Ð²ÐµÑ€ÐºÐ¸ Ñ‡ÐµÐºÐ°
    /// </summary>
    public class ReceiptsChekResponceModel
    {
        /// <summary>
        /// Envelope of the receipt check reply: JSON-RPC version, request id, then the result.
        /// </summary>
        public string jsonrpc { get; set; }
        public int id { get; set; }
        public ReceiptsChekResult result { get; set; }
    }
}
