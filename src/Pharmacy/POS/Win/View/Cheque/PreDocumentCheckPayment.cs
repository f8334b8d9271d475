/*
 * Describes one receipt payment; PaymentTypeString is derived on read from PaymentType, which
 * alone stores the kind.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace Pharmacy.POS.Win.View.Cheque
{
	public class PreDocumentCheckPayment
	{
		[Display(Name = "Тип оплати")]
		public string PaymentTypeString
		{
			// No setter, so bindings can read this text but cannot change it.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return EnumHelper.ToDescription(PaymentType);
			}
		}

		public DocumentCheckPaymentType PaymentType { get; set; }

		[Display(Name = "Сумма")]
		public decimal Amount { get; set; }

		[Display(Name = "Дата и время")]
		public DateTime CreatedOn { get; set; }
	}
}
