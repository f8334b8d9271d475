namespace ClickLibrary.Models
{
    /// <summary>
    /// Модель для получения статуса транзакции
    /// </summary>
    public class PaymentStatusResponceModel : BaseResponce
    {
        /// <summary>
        /// Уникальный ID транзакции
        /// </summary>
        public long? payment_id { get; set; }
        /// <summary>
        /// Статус транзакции
        /// </summary>
        public int? payment_status { get; set; }
    }

}
