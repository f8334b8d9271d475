namespace ClickLibrary.Models
{
    /// <summary>
    /// POST шаблон для отправки фискального чека
    /// </summary>
    public class SendingFiscalCheckRequestModel
    {
        /// <summary>
        /// Идентификатор сервиса
        /// </summary>
        public int service_id { get; set; }
        /// <summary>
        /// Id-номер платежа в офд
        /// </summary>
        public long payment_id { get; set; }
        /// <summary>
        /// Qr код ссылки
        /// </summary>
        public string qrcode { get; set; }
    }

}
