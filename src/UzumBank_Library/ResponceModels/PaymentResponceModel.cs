/*
 * Payment result: the inherited error fields plus string payment id, status and client phone
 * number.
 */
namespace UzumBank_Library.ResponceModels
{
    public class PaymentResponceModel : BaseResponce
    {
        public string Payment_id { get; set; }
        public string Payment_status { get; set; }
        public string Client_phone_number { get; set; }
    }
}
