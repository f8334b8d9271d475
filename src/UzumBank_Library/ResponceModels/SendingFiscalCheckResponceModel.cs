/*
 * Extends BaseResponce with a payment id and payment status, both strings.
 */
namespace UzumBank_Library.ResponceModels
{
    public class SendingFiscalCheckResponceModel : BaseResponce
    {
        public string Payment_id { get; set; }
        public string Payment_status { get; set; }
    }
}
