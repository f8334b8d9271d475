using System;

namespace Pharmacy.POS.Win.Manager.Documents
{
    /// <summary>
    /// Summary of one shift from a fiscal module, keeping sale and refund figures separately, each
    /// split into card and cash amounts. DisplayName supplies column captions in bound grids and
    /// property views. Browsable(false) hides the ID and the two computed totals.
    /// </summary>
    public class DocumentShiftOFD
    {
        /// <summary>
        /// ID
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Guid DocumentShiftOFDGuid { get; set; }

        /// <summary>
        /// ФМ номер
        /// </summary>
        [System.ComponentModel.DisplayName("ФМ номер")]
        public string TerminalID { get; set; }

        /// <summary>
        /// Номер смены
        /// </summary>
        [System.ComponentModel.DisplayName("№")]
        public int Number { get; set; }

        /// <summary>
        /// Количество Z-Отчетов
        /// </summary>
        [System.ComponentModel.DisplayName("Количество Z-Отчетов")]
        public int Count { get; set; }

        /// <summary>
        /// Время открытия смены
        /// </summary>
        [System.ComponentModel.DisplayName("Время открытия")]
        public DateTime? OpenTimeDateTime { get; set; }

        /// <summary>
        /// Время закрытия смены
        /// </summary>
        [System.ComponentModel.DisplayName("Время закрытия")]
        public DateTime? CloseTimeDateTime { get; set; }

        /// <summary>
        /// Номер первого чека
        /// </summary>
        [System.ComponentModel.DisplayName("№ первого чека")]
        public string FirstReceiptSeq { get; set; }

        /// <summary>
        /// Номер последнего  чека
        /// </summary>
        [System.ComponentModel.DisplayName("№ последнего чека")]
        public string LastReceiptSeq { get; set; }

        /// <summary>
        /// НДС входит в стоимость (Возврат)
        /// </summary>
        [System.ComponentModel.DisplayName("НДС (Возврат)")]
        public decimal TotalRefundVAT { get; set; }

        /// <summary>
        /// Безналичный расчет (Возврат)
        /// </summary>
        [System.ComponentModel.DisplayName("(Возврат) По карте")]
        public decimal TotalRefundCard { get; set; }

        /// <summary>
        /// Наличный расчет (Возврат)
        /// </summary>
        [System.ComponentModel.DisplayName("(Возврат) За наличные")]
        public decimal TotalRefundCash { get; set; }

        /// <summary>
        /// Количество чеков (Возврат)
        /// </summary>
        [System.ComponentModel.DisplayName("(Возврат) Кол-во чеков")]
        public decimal TotalRefundCount { get; set; }

        /// <summary>
        /// НДС входит в стоимость (Продажа)
        /// </summary>
        [System.ComponentModel.DisplayName("(Продажа) НДС")]
        public decimal TotalSaleVAT { get; set; }

        /// <summary>
        /// Безналичный расчет (Продажа)
        /// </summary>
        [System.ComponentModel.DisplayName("(Продажа) По карте")]
        public decimal TotalSaleCard { get; set; }

        /// <summary>
        /// Наличный расчет (Продажа)
        /// </summary>
        [System.ComponentModel.DisplayName("(Продажа) За наличные")]
        public decimal TotalSaleCash { get; set; }

        /// <summary>
        /// Количество чеков (Продажа)
        /// </summary>
        [System.ComponentModel.DisplayName("(Продажа) Кол-во чеков")]
        public decimal TotalSaleCount { get; set; }

        /// <summary>
        /// Версия аплета
        /// </summary>
        [System.ComponentModel.DisplayName("Версия аплета")]
        public string AppletVersion { get; set; }

        /// <summary>
        /// Сумма продаж
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public decimal TotalSales
        {
            // Card plus cash only; VAT is not added. For example, 150.00 cash and 250.50 card give
            // 400.50. Nothing is stored, so the total always follows the two fields.
            get { return this.TotalSaleCash + this.TotalSaleCard; }
        }

        /// <summary>
        /// Сумма возвратов
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public decimal TotalRefound
        {
            // Same rule for refunds: 20.00 cash and 5.00 card give 25.00. Count and VAT fields
            // take no part in it.
            get { return this.TotalRefundCash + this.TotalRefundCard; }
        }
    }
}
