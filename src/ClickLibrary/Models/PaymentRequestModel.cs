using System;
using System.ComponentModel.DataAnnotations;

namespace ClickLibrary.Models
{
    /// <summary>
    /// POST шаблон для создания платежа
    /// </summary>
    public class PaymentRequestModel
    {
        /// <summary>
        /// Идентификатор сервиса
        /// </summary>
        [Required]
        public int service_id { get; set; }
        /// <summary>
        /// Одноразовый пароль
        /// </summary>
        [Required]
        public string otp_data { get; set; }
        /// <summary>
        /// Сумма платежа
        /// </summary>
        [Required]
        public Decimal amount { get; set; }
        /// <summary>
        /// Номер кассы
        /// </summary>
        public string cashbox_code { get; set; }
        /// <summary>
        /// ID Транзакции
        /// </summary>
        public string transaction_id { get; set; }
    }

}
