/*
 * Holds the header of one sales or return receipt for the point-of-sale UI. Display attributes
 * supply the Russian captions, and Browsable(false) hides key GUIDs from property grids.
 * DisplayName and DiscountPercent are the only computed members, both derived from the stored
 * fields. Line items, payments, per-channel payment totals and fiscal registration data are stored
 * as plain settable properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Pharmacy.POS.Win.View.InsurancePolicy;

namespace Pharmacy.POS.Win.View.Cheque
{
    [DisplayName("Позиция чека")]
    public class PreDocumentCheck
    {
        /// <summary>
        /// The setter is internal, so only code in the same assembly can assign the document type,
        /// while anyone can read it.
        /// </summary>
        public Pharmacy.POS.Common.BatchOperationDocType DocumentCheckType { get; internal set; }

        /// <summary>
        /// It is virtual, so a subclass can replace the label; it shares the "Номер чека" caption
        /// with DocumentNumber.
        /// </summary>
        [Display(Name = "Номер чека")]
        public virtual string DisplayName
        {
            // The label comes from IsReturn and DocumentNumber: number 42 with IsReturn true gives
            // "Возврат продажи №42", and with false gives "Продажа №42".
            get
            {
                if (!IsReturn)
                    return "Продажа №" + DocumentNumber.ToString();
                else
                    return "Возврат продажи №" + DocumentNumber.ToString();
            }
        }

        /// <summary>
        /// This is only the policy key; the loaded policy object, when present, is kept separately
        /// in InsurancePolicyModel.
        /// </summary>
        [Browsable(false)]
        public Guid? DocumentCheckInsurancePolicyGuid { get; set; }

        /// <summary>
        /// ToString ignores IsReturn and always uses the sale prefix, so use DisplayName wherever
        /// returns must be told apart.
        /// </summary>
        public override string ToString()
        {
            return "Продажа №" + DocumentNumber.ToString();
        }

        [Browsable(false)]
        public Guid DocumentCheckGuid { get; set; }
        public string ShopSapCode { get; set; }
        [Display(Name = "Дата")]
        public DateTime DocumentDate { get; set; }
        [Display(Name = "Касса")]
        public short CashNumber { get; set; }
        [Display(Name = "Смена")]
        public int ShiftNumber { get; set; }
        public Guid DocumentShiftGuid { get; set; }
        [Display(Name = "Номер чека")]
        public long DocumentNumber { get; set; }
        [Display(Name = "Индикатор возвратного чека")]
        public bool IsReturn { get; set; }
        [Display(Name = "Дата и время начала формирования чека")]
        public DateTime BeginTime { get; set; }
        [Display(Name = "Дата и время окончания формирования чека")]
        public DateTime? EndTime { get; set; }
        [Display(Name = "Имя кассира")]
        public string CashierName { get; set; }
        [Display(Name = "Индикатор готовности")]
        public bool IsReady { get; set; }
        [Display(Name = "Примечание")]
        public string Note { get; set; }
        [Display(Name = "Кол-во позиций")]
        public int ItemsCount { get; set; }
        [Display(Name = "Итого без учета скидки")]
        public decimal AmountSales { get; set; }
        [Display(Name = "Скидка")]
        public decimal DiscountSales { get; set; }
        [Display(Name = "Скидка (%)")]
        public decimal DiscountPercent
        {
            get
            {
                // Percent is taken against AmountSales (the undiscounted total), so
                // 100 discount on a 1000 amount shows 10. A zero amount yields 0 instead
                // of a divide-by-zero.
                return this.AmountSales != 0 ? (DiscountSales * 100) / AmountSales : 0;
            }
        }
        [Display(Name = "Итого себестоимость")]
        public decimal TotalCost { get; set; }
        [Display(Name = "Итого")]
        public decimal TotalSales { get; set; }
        /// <summary>
        /// Items is not initialized here and stays null until assigned, so callers must check it
        /// before enumerating.
        /// </summary>
        public List<DocumentCheckLineItem> Items { get; set; }
        [Display(Name = "Удален")]
        public bool isDeleted { get; set; }

        /// <summary>
        /// Each payment channel total is nullable, so a channel can carry no amount at all, which
        /// is distinct from an explicit 0.
        /// </summary>
        [Display(Name = "Наличный")]
        public decimal? TotalCash { get; set; }
        [Display(Name = "CLICK Pass")]
        public decimal? ClickPass { get; set; }
        [Display(Name = "Payme Go")]
        public decimal? PaymeGo { get; set; }
        [Display(Name = "Uzum")]
        public decimal? Uzum { get; set; }
        [Display(Name = "Терминал")]
        public decimal? TotalATM { get; set; }
        [Display(Name = "GoPharm online")]
        public decimal? GoPharmOnline { get; set; }
        [Display(Name = "GoPharm online(ATMOS)")]
        public decimal? GoPharmOnlineAtmos { get; set; }

        [Display(Name = "Сумма с НДС")]
        public decimal? TotalVatSales { get; set; }
        [Display(Name = "Сумма без НДС")]
        public decimal? TotalWithoutVatSales { get; set; }
        [Display(Name = "Открыто")]
        public bool IsOpen { get; set; }
        public InsurancePolicyModel InsurancePolicyModel { get; set; }
        /// <summary>
        /// From here down are fiscal receipt fields; only TerminalID and ReceiptSeq have captions
        /// for display.
        /// </summary>
        public Guid DocumentCheckOFDGUID { get; set; }
        [Display(Name = "Фискальный модуль")]
        public string TerminalID { get; set; }
        [Display(Name = "Номер фискального чека")]
        public int ReceiptSeq { get; set; }
        public DateTime DateTime { get; set; }
        public string FiscalSign { get; set; }
        public int AppletVersion { get; set; }
        public string QRCodeURL { get; set; }
        public string OFDCheckSum { get; set; }
        public bool Delayed { get; set; }

        /// <summary>
        /// Like Items, Payments starts as null and is filled only by whoever builds this object.
        /// </summary>
        public List<DocumentCheckPayment> Payments { get; set; }
    }
}
