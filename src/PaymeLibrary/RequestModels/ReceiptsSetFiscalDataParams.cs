/*
 * Request parameters with a required receipt id and the fiscal data set on that receipt.
 */
using System.ComponentModel.DataAnnotations;






namespace PaymeLibrary.RequestModels

{
    public class ReceiptsSetFiscalDataParams

    {

        [Required]

        public string id { get; set; }

        public ReceiptsSetFiscalDataRequestFiscalData fiscal_data { get; set; }

    }

}
