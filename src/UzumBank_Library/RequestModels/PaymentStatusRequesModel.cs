/*
 * Request body naming a service by numeric id and a payment by string id.
 */
namespace UzumBank_Library.RequestModels
{
    public class PaymentStatusRequesModel
    {
        public long service_id { get; set; }
        public string payment_id { get; set; }
    }
}
