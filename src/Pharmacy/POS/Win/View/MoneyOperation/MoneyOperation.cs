/*
 * Describes one money operation row, which Dapper fills from the list query by matching column
 * names to property names, so renaming a property breaks that mapping unless the query's column is
 * renamed too. Display attributes give the Russian captions, and DisplayFormat strings control
 * rendering: "d" is the short date, "G" is the date with long time, and "n2" is a number with two
 * decimals.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.POS.Win.View.MoneyOperation
{
    public class MoneyOperation
    {
        public Guid MoneyOperationGuid { get; set; }
        [Display(Name = "САП код аптеки")]
        public string ShopSapCode { get; set; }
        [DisplayFormat(DataFormatString = "d"), Display(Name = "Дата операции")]
        public DateTime SignedDate { get; set; }
        [Display(Name = "Номер кассы")]
        public short CashNumber { get; set; }
        [Display(Name = "Номер смены")]
        public int ShiftNumber { get; set; }
        [Display(Name = "Смена")]
        public Guid DocumentShiftId { get; set; }
        [Display(Name = "Номер операции")]
        public long OperationNumber { get; set; }
        [Display(Name = "Дата и время начала"), DisplayFormat(DataFormatString = "G")]
        public DateTime BeginTime { get; set; }
        [Display(Name = "Дата и время окончания"), DisplayFormat(DataFormatString = "G")]
        public DateTime EndTime { get; set; }
        [Display(Name = "Имя кассира")]
        public string CashierName { get; set; }
        [Display(Name = "Тип операции")]
        public MoneyOperationType OperationType { get; set; }
        /// <summary>
        /// With "n2", an amount of 1234.5 appears as 1,234.50 under a culture that uses a comma
        /// group separator and a period decimal point.
        /// </summary>
        [Display(Name = "Сумма"), DisplayFormat(DataFormatString = "n2")]
        public decimal Amount { get; set; }
        [Display(Name = "Примечание")]
        public string Note { get; set; }
    }
}
