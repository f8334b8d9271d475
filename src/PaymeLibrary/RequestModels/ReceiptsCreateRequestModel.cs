/*
 * Request body for the receipts.create call, with id and method preset by the constructor.
 */
using System.ComponentModel.DataAnnotations;

namespace PaymeLibrary.RequestModels
{
    public class ReceiptsCreateRequestModel
    {
        public ReceiptsCreateRequestModel()
        {
            // Unlike the cancel and check models, the default request id here is 4.
            id = 4;
            method = "receipts.create";
        }
        [Required]
        public int id { get; set; }
        public string method { get; set; }
        public ReceiptsCreateParamsModel @params { get; set; }
    }
}
