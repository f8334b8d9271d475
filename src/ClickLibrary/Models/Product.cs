using System.ComponentModel.DataAnnotations;

namespace ClickLibrary.Models
{
    /// <summary>
    /// Модель продукта
    /// </summary>
    public class Product
    {
        /// <summary>
        /// Наименование товара - обязательно
        /// </summary>
        [StringLength(63)]
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// Баркод товара
        /// </summary>
        [StringLength(13)]
        public string Barcode { get; set; }
        /// <summary>
        /// Метки товара
        /// </summary>
        [StringLength(21)]
        [MaxLength(300)]
        public string[] Labels { get; set; }
        /// <summary>
        /// Идентификационный код товара
        /// </summary>
        [Required]
        [StringLength(17)]
        public string SPIC { get; set; }
        /// <summary>
        /// количество товара (Число * 1000)
        /// </summary>
        [Required]
        public long Units { get; set; }
        /// <summary>
        /// Код тары если есть( для банок и бутылок )
        /// </summary>
        [StringLength(20)]
        public string PackageCode { get; set; }
        /// <summary>
        /// цена тары
        /// </summary>
        public long GoodPrice { get; set; }
        /// <summary>
        /// цена единицы(W/o VAT)
        /// </summary>
        [Required]
        public long Price { get; set; }
        /// <summary>
        /// обшая сумма (без скидок)
        /// </summary>
        [Required]
        public long Amount { get; set; }
        /// <summary>
        /// сумма НДС (обшая)
        /// </summary>
        [Required]
        public long VAT { get; set; }
        /// <summary>
        /// процент НДС
        /// </summary>
        [Required]
        public byte VATPercent { get; set; }
        /// <summary>
        /// скидки
        /// </summary>
        public long Discount { get; set; }
        /// <summary>
        /// наценки
        /// </summary>
        public long Other { get; set; }
        /// <summary>
        /// для комиссионников
        /// </summary>
        [Required]
        public CommissionInfo CommissionInfo { get; set; }
    }         

}
