/*
 * Cancel result: the inherited error fields plus a nullable numeric payment id and a status
 * string.
 */
namespace UzumBank_Library.ResponceModels
{
    public class CancelPaymentResponceModel : BaseResponce
    {
        public long? Payment_id { get; set; }
        public string Payment_status { get; set; }
    }
}
