namespace ClickLibrary.Models
{
    public class CancelPaymentResponceModel : BaseResponce
    {
        /// <summary>
        /// Идентификатор транзакции, полученный в ответ на вызов метода PaymentWithOTPV2
        /// </summary>
        public long? payment_id { get; set; }
    }
}
