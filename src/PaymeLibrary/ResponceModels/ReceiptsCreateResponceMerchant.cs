/*
 * Describes the merchant on a receipt, nesting a ReceiptsCreateResponceEpos value under epos.
 */
namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsCreateResponceMerchant
    {
        public string _id { get; set; }
        public string name { get; set; }
        public string organization { get; set; }
        public string address { get; set; }
        public string business_id { get; set; }
        public ReceiptsCreateResponceEpos epos { get; set; }
        /// <summary>
        /// Stored as long, so it can hold values beyond the int range.
        /// </summary>
        public long date { get; set; }
        /// <summary>
        /// Typed object, as is terms, so callers must cast or inspect it before use.
        /// </summary>
        public object logo { get; set; }
        public string type { get; set; }
        public object terms { get; set; }
    }
}
