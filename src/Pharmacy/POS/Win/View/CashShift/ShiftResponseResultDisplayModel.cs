using System;

namespace Pharmacy.POS.Win.View.CashShift
{
    /// <summary>
    /// Display form of an operator shift report. Money fields hold currency units already divided
    /// by 100 by ZReportExtension.
    /// </summary>
    public class ShiftResponseResultDisplayModel
    {
        /// <summary>
        /// Номер сбора
        /// </summary>
        public string TerminalID { get; set; }

        /// <summary>
        /// Номер смены
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Количество чеков в смене
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// Дата/время открытия
        /// </summary>
        public DateTime? OpenTimeDateTime { get; set; }

        /// <summary>
        /// Дата/время закрытия
        /// </summary>
        public DateTime? CloseTimeDateTime { get; set; }

        /// <summary>
        /// Номер первого чека
        /// </summary>
        public string FirstReceiptSeq { get; set; }

        /// <summary>
        /// Номер последнего чека
        /// </summary>
        public string LastReceiptSeq { get; set; }

        /// <summary>
        /// Итого возвратов кассой от чека НДС
        /// </summary>
        public decimal TotalRefundVAT { get; internal set; }

        /// <summary>
        /// Итого возвратов кассой «безнал»
        /// </summary>
        public decimal TotalRefundCard { get; set; }

        /// <summary>
        /// Итого возвратов кассой «нал»
        /// </summary>
        public decimal TotalRefundCash { get; set; }

        /// <summary>
        /// Всего возвратов
        /// </summary>
        public decimal TotalRefundCount { get; set; }


        /// <summary>
        /// Refund total over both payment kinds; VAT is part of these amounts and is not added
        /// again. E.g. cash 10.00 plus card 5.50 gives 15.50.
        /// </summary>
        public decimal TotalRefound
        {
            get
            {
                return TotalRefundCash + TotalRefundCard;
            }
        }
         
        /// <summary>
        /// Итого продажи кассой от чека НДС
        /// </summary>
        public decimal TotalSaleVAT { get; set; }

        /// <summary>
        /// Итого продажи кассой «безнал»
        /// </summary>
        public decimal TotalSaleCard { get; set; }

        /// <summary>
        /// Итого продажи кассой «нал»
        /// </summary>
        public decimal TotalSaleCash { get; set; }

        /// <summary>
        /// Всего продаж
        /// </summary>
        public decimal TotalSaleCount { get; set; }

        /// <summary>
        /// Всего продаж
        /// </summary>
        public decimal TotalSales
        {
            // Sale total over cash and card; the count and VAT fields take no part in it.
            get
            {
                return TotalSaleCash + TotalSaleCard;
            }
        }

        /// <summary>
        /// Copied unchanged from the operator response.
        /// </summary>
        public string AppletVersion
        {
            get;
            set;
        }
    }
}
