using System;

namespace Pharmacy.POS.Win.View.Score
{
    /// <summary>
    /// Класс, представляющий балы
    /// </summary>
    public class ProductScoreSvod
    {
        /// <summary>
        /// Ид товара
        /// </summary>
        public Guid ProductGuid { get; set; }

        /// <summary>
        /// Наименование товара
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Наименование товара")]
        public string ProductName { get; set; }

        /// <summary>
        /// Имя производителя
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Производитель")]
        public string FactoryName { get; set; }

        /// <summary>
        /// Код партии
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Номер партии")]
        public string ProductBatchCode { get; set; }

        /// <summary>
        /// Ид партии
        /// </summary>
        public Guid? ProductBatchGuid { get; set; }

        /// <summary>
        /// Дата начала акции
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Дата с")]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Дата окончания акции
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "по")]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Значение баллов
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Балл за упк.")]
        public decimal? ScoreValue { get; set; }

        /// <summary>
        /// План упак для на контроль полноты исполнения плана
        /// </summary>
        [System.ComponentModel.DisplayName("План упк.")]
        public decimal? PlanQnt { get; set; }

        /// <summary>
        /// Итоговое начисление баллов
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Балл")]
        public decimal? CalculatedScore { get; set; }

        /// <summary>
        /// Кол-во упак, проданных в период с DateFrom по DateTo
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Продажа упк.")]
        public decimal? SaleQnt { get; set; }

        /// <summary>
        /// Схема начисления баллов
        /// </summary>
        [System.ComponentModel.DisplayName("Схема начисления баллов")]
        public ScoreCalculateTypeEnum? ScoreCalculateType { get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ProductScoreSvod()
        {
            // A new row starts with the RetroNoPlan scheme (by total sale), so the scheme column is never empty
            // for a freshly built row. The property stays nullable, and a caller that assigns null
            // afterwards will get an empty value. Code that reads this value should still handle
            // null, since the default only applies at construction. Object initializers run after
            // this constructor, so a scheme given in an initializer replaces this default.
            ScoreCalculateType = ScoreCalculateTypeEnum.RetroNoPlan;
        }
    }
}
