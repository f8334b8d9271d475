/*
 * Holds one payment on a cheque: its type, amount and time, plus a read-only caption text for the
 * type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Pharmacy.POS.Win.View.Cheque
{
    public class DocumentCheckPayment
    {
        /// <summary>
        /// Recomputed from PaymentType on each read.
        /// </summary>
        [Display(Name = "Тип оплати")] public string PaymentTypeString => EnumHelper.ToDescription(PaymentType);

        public DocumentCheckPaymentType PaymentType { get; set; }

        [Display(Name = "Сумма")] public decimal Amount { get; set; }

        [Display(Name = "Дата и время")] public DateTime CreatedOn { get; set; }
    }
}
