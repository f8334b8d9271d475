/*
 * Holds one receipt line item; price is a whole integer while count is decimal, so fractional
 * quantities fit.
 */
namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsCreateResponceItem
    {
        public string title { get; set; }
        public int price { get; set; }
        public decimal count { get; set; }
        public string code { get; set; }
        public int units { get; set; }
        public int vat_percent { get; set; }
        public string package_code { get; set; }
    }
}
