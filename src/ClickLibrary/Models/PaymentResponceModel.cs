namespace ClickLibrary.Models
{
    /// <summary>
    /// Ответ на создание платежа
    /// </summary>
    public class PaymentResponceModel : BaseResponce
    {            
        /// <summary>
        /// Уникальный ID транзакции
        /// </summary>
        public long? payment_id { get; set; }
        /// <summary>
        /// Статус платежа
        /// </summary>
        public int? payment_status { get; set; }
        /// <summary>
        /// Надо ли отправлять запрос на подтверждения после проведения операции по карте ?
        /// </summary>
        public bool confirm_mode { get; set; }
        /// <summary>
        /// Замаскированный номер карты для отображения на экране кассы.
        /// </summary>
        public string card_number { get; set; }
        /// <summary>
        /// Номер телефона клиента
        /// </summary>
        public string phone_number { get; set; }
    }

}
