/*
 * Request body for the receipts.check call; the constructor presets id and method, leaving params
 * for the caller to fill.
 */
using System.ComponentModel.DataAnnotations;

namespace PaymeLibrary.RequestModels
{
    public class ReceiptsChekRequestModel
    {
        public ReceiptsChekRequestModel()
        {
            id = 123;
            method = "receipts.check";
        }
        [Required]
        public int id { get; set; }
        public string method { get; set; }
        public ReceiptsChekParamsModel @params { get; set; }
    }

    /// <summary>
    /// Carries the id of the receipt to check; Required marks it for DataAnnotations validation.
    /// </summary>
    public class ReceiptsChekParamsModel
    {
        [Required]
        public string id { get; set; }
    }
}
