using System.ComponentModel.DataAnnotations;

namespace ClickLibrary.Models
{
    /// <summary>
    /// Шаблон для фискализации проданных товаров
    /// </summary>
    public class FiscalizationGoodsRequestModel
    {
        /// <summary>
        /// Идентификатор сервиса
        /// </summary>
        public int service_id { get; set; }
        /// <summary>
        /// Id-номер платежа
        /// </summary>
        public long payment_id { get; set; }
        /// <summary>
        /// Список товаров
        /// </summary>
        [Required]
        public Product[] items { get; set; }
        /// <summary>
        /// Получено электронными деньгами
        /// </summary>
        public int received_ecash { get; set; }
        /// <summary>
        /// Получено наличными
        /// </summary>
        public int received_cash { get; set; }
        /// <summary>
        /// Получено картой
        /// </summary>
        public int received_card { get; set; }
    }

}
