/*
 * Adds payment id and payment status strings to BaseResponce fields.
 */
namespace UzumBank_Library.ResponceModels
{
    public class SendFiskalDataWithoutBearerResponce:BaseResponce
    {
        public string Payment_id { get;set; }
        public string Payment_status { get;set; }
    }
}
