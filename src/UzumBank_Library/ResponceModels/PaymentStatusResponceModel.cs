/*
 * Extends BaseResponce with a payment id, its status and the client's phone number.
 */
namespace UzumBank_Library.ResponceModels
{
    public class PaymentStatusResponceModel:BaseResponce
    {
        public string Payment_id { get;set; }
        public string Payment_status { get;set; }
        public string Client_phone_number { get; set; }

    }
}
