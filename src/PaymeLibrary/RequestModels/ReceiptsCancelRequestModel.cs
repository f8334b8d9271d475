/*
 * Request body for the receipts.cancel call; the constructor fills id and method, so the caller
 * only supplies params holding the receipt id.
 */
using System.ComponentModel.DataAnnotations;

namespace PaymeLibrary.RequestModels
{
    public class ReceiptsCancelRequestModel
    {
        public ReceiptsCancelRequestModel()
        {
            id = 123;
            method = "receipts.cancel";
        }
        [Required]
        public int id { get; set; }
        public string method { get; set; }
        /// <summary>
        /// The @ prefix lets the property use the C# keyword params as its name.
        /// </summary>
        public ReceiptsCancelParamsModel @params { get; set; }
    }

    public class ReceiptsCancelParamsModel
    {
        [Required]
        public string id { get; set; }
    }
}
