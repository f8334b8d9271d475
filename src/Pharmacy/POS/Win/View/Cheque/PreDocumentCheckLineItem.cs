/*
 * Holds one receipt line as a plain property bag for binding to grids. Browsable(false) hides key
 * and audit fields from TypeDescriptor-driven views, and Display and DisplayFormat supply captions
 * and formatting. Every property except DiscountPercent is a plain auto-property with no
 * validation. DiscountPercent is computed on each read from AmountDiscount and AmountSales.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace Pharmacy.POS.Win.View.Cheque
{
	[DisplayName("Позиция чека")]
	public class PreDocumentCheckLineItem
	{
		[Browsable(false)]
		public DateTime? CreatedOn { get; set; }

		public DateTime? ModifiedOn { get; set; }

		public string CreatedBy { get; set; }

		public string ModifiedBy { get; set; }

		public bool IsSynced { get; set; }

		[Browsable(false)]
		public Guid DocumentCheckLineItemGuid { get; set; }

		[Browsable(false)]
		public Guid DocumentCheckGuid { get; set; }

		/// <summary>
		/// N0 renders the number with group separators and no decimal places, so 1234 shows as
		/// 1,234 under an English culture.
		/// </summary>
		[Display(Name = "Номер")]
		[DisplayFormat(DataFormatString = "N0")]
		public int OrderNumber { get; set; }

		[Display(Name = "Товар")]
		public string ProductDisplayName { get; set; }

		public string ProductDisplayNameForCheque { get; set; }

		[Browsable(false)]
		public Guid ProductGuid { get; set; }

		[Display(Name = "Производитель")]
		public string ProductFactoryDisplayName { get; set; }

		[Display(Name = "Номер партии SAP")]
		public string ProductBatchSapCode { get; set; }

		[Browsable(false)]
		public Guid ProductBatchGuid { get; set; }

		[Browsable(false)]
		public string ProductBatchCode { get; set; }

		/// <summary>
		/// Quantity is decimal, so fractional amounts such as 0.5 of a unit can be stored.
		/// </summary>
		[Display(Name = "Кол-во")]
		public decimal Quantity { get; set; }

		[Display(Name = "Единица измерения")]
		public string ProductUnit { get; set; }

		[Display(Name = "SAP код единица измерения")]
		public string ProductUnitSapCode { get; set; }

		[Browsable(false)]
		public Guid ProductUnitGuid { get; set; }

		[Display(Name = "Серия")]
		public string Series { get; set; }

		[Display(Name = "Срок годности")]
		public DateTime? ExpirationDate { get; set; }

		[Display(Name = "Цена")]
		public decimal PriceSales { get; set; }

		[Display(Name = "Цена скидки")]
		public decimal PriceDiscount { get; set; }

		[Display(Name = "Цена себестоимости")]
		public decimal PriceCost { get; set; }

		[Display(Name = "Итого без учета НДС")]
		public decimal AmountSalesVat { get; set; }

		[Display(Name = "Итого без учета скидки")]
		public decimal AmountSales { get; set; }

		[Display(Name = "Скидка проданного количества")]
		public decimal AmountDiscount { get; set; }

		[Display(Name = "Скидка (%)")]
		public decimal DiscountPercent
		{
			// Worked example: AmountDiscount 15 and AmountSales 150 give 10, meaning 10% of the
			// line before discount. Returns 0 whenever AmountSales is zero.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The guard is needed because decimal division by zero throws
				// DivideByZeroException rather than yielding infinity.
				if (AmountSales != 0m)
				{
					// Multiplying first puts the result in percent units; AmountDiscount 1 and
					// AmountSales 3 give 33.33 recurring, rounded to decimal's precision.
					return AmountDiscount * 100m / AmountSales;
				}
				return 0m;
			}
		}

		[Display(Name = "Себестоимость проданного количества")]
		public decimal TotalCost { get; set; }

		[Display(Name = "Итого")]
		public decimal TotalSales { get; set; }

		/// <summary>
		/// Nullable, so a line without a score stays distinct from a score of zero.
		/// </summary>
		[Display(Name = "Балл")]
		public decimal? Score { get; set; }

		[Display(Name = "Штрих-код")]
		public string ProductBarcode { get; set; }

		[Display(Name = "Штрих-код ОФД")]
		public string ProductBarcodeOFD { get; set; }

		[Display(Name = "ИКПУ")]
		public string ProductClassCodeOFD { get; set; }

		[Display(Name = "Маркировка")]
		public string ProductLabel { get; set; }

		[Display(Name = "Единица измерения tasnif")]
		public string TasnifPackageCode { get; set; }

		[Display(Name = "Единица измерения tasnif")]
		public string TasnifPackageCodeName { get; set; }
	}
}
