using Pharmacy.POS.Common;
using Pharmacy.POS.Win.View.InsurancePolicy;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.POS.Win.View.Cheque
{
    /// <summary>
    /// Позиция чека
    /// </summary>
    [DisplayName("Позиция чека")]
    public class DocumentCheck
    {
        /// <summary>
        /// Тип чека(Обычный, ДМП, Возврат, Частичный возврат)
        /// </summary>
        public Pharmacy.POS.Common.BatchOperationDocType DocumentCheckType { get; internal set; }

        /// <summary>
        /// Отображать в списке
        /// </summary>
        [Display(Name = "Номер чека")]
        public virtual string DisplayName
        {
            // The checks run in a fixed order. A non-return receipt with DocumentNumber 0 is
            // labelled new before anything else, so a DMED receipt without a number still reads as
            // new. A return receipt with number 0 falls through and gets the return label with
            // "0". If IsReturn and IsDMED are both set, the DMED prefix wins and the return prefix
            // never appears. Reordering these branches changes which label such receipts get.
            get
            {
                // если документ еще не был записан в БД, DisplayName равен "Новая операция"
                if (!IsReturn && DocumentNumber == 0)
                    return "Новая операция";

                // если документ записан в БД и он ДМП, то помечаем его
                if (IsDMED)
                    return "ДМП-" + DocumentNumber.ToString();

                // если документ записан в БД и он НЕ (ДМП) и НЕ (ВОЗВРАТ), то показываем как есть
                if (!IsReturn && !IsDMED)
                    return "№ " + DocumentNumber.ToString();

                // если документ записан в БД и он = ВОЗВРАТ, то добавляем префикс ВОЗВРАТ
                return "Возврат чека № " + DocumentNumber.ToString();
            }
        }


        /// <summary>
        /// Ссылка на объект страхового полиса
        /// </summary>
        [Browsable(false)]
        public Guid? DocumentCheckInsurancePolicyGuid { get; set; }

        /// <summary>
        /// Перегрузка ToString()
        /// </summary>
        public override string ToString()
        {
            // если документ записан в БД и он ДМП, то помечаем его
            if (IsDMED)
                return "ДМП-" + DocumentNumber.ToString();

            // Unlike DisplayName, ToString has no new or return case. A receipt with number 0
            // prints as "№ 0", and a return prints the same as a sale. Code that needs those
            // markers must read DisplayName.
            return "№ " + DocumentNumber.ToString();
        }

        /// <summary>
        /// Ссылка на текущую позицию чека
        /// </summary>
        [Browsable(false)]
        public Guid DocumentCheckGuid { get; set; }

        /// <summary>
        /// Код филиала в SAP
        /// </summary>
        public string ShopSapCode { get; set; }

        /// <summary>
        /// Дата документа
        /// </summary>
        [Display(Name = "Дата")]
        public DateTime DocumentDate { get; set; }

        /// <summary>
        /// Номер кассы
        /// </summary>
        [Display(Name = "Касса")]
        public Int16 CashNumber { get; set; }

        /// <summary>
        /// Номер смены
        /// </summary>
        [Display(Name = "Смена")]
        public Int32 ShiftNumber { get; set; }

        /// <summary>
        /// Ссылка на документ смена (текущее открытая)
        /// </summary>
        public Guid DocumentShiftGuid { get; set; }

        /// <summary>
        /// Номер документа (его уникальность гарантируется сервером)
        /// </summary>
        [Display(Name = "Номер чека")]
        public Int64 DocumentNumber { get; set; }

        /// <summary>
        /// Индикатор возвратного чека
        /// </summary>
        [Display(Name = "Индикатор возвратного чека")]
        public bool IsReturn { get; set; }

        /// <summary>
        /// Индикатор чека ДМП
        /// </summary>
        public bool IsDMED { get; set; }

        /// <summary>
        /// Дата и время начала формирования чека
        /// </summary>
        [Display(Name = "Дата и время начала формирования чека")]
        public DateTime BeginTime { get; set; }
        /// <summary>
        /// Дата и время окончания формирования чека
        /// </summary>
        [Display(Name = "Дата и время окончания формирования чека")]
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Имя кассира
        /// </summary>
        [Display(Name = "Имя кассира")]
        public string CashierName { get; set; }

        /// <summary>
        /// Индикатор готовности
        /// </summary>
        [Display(Name = "Индикатор готовности")]
        public bool IsReady { get; set; }

        /// <summary>
        /// Примечание
        /// </summary>
        [Display(Name = "Примечание")]
        public string Note { get; set; }

        /// <summary>
        /// Количество позиций
        /// </summary>
        [Display(Name = "Кол-во позиций")]
        public int ItemsCount { get; set; }

        /// <summary>
        /// Общая сумма продажы
        /// </summary>
        [Display(Name = "Итого без учета скидки")]
        public decimal AmountSales { get; set; }

        /// <summary>
        /// Общая сумма скидки
        /// </summary>
        [Display(Name = "Скидка")]
        public decimal DiscountSales { get; set; }

        /// <summary>
        /// Общий процент скидки
        /// </summary>
        [Display(Name = "Скидка (%)")]
        public decimal DiscountPercent
        {
            // Worked example: AmountSales 200, DiscountSales 50 gives 25. The percent is taken
            // against AmountSales, the total before discount. When AmountSales is zero the
            // property returns 0 instead of dividing, so an empty receipt never throws
            // DivideByZeroException.
            get { return (AmountSales != 0) ? (DiscountSales * 100 / AmountSales) : 0; }
        }
        /// <summary>
        /// Общая сумма себестоимость
        /// </summary>
        [Display(Name = "Итого себестоимость")]
        public decimal TotalCost { get; set; }

        /// <summary>
        /// Общая сумма
        /// </summary>
        [Display(Name = "Итого")]
        public decimal TotalSales { get; set; }

        /// <summary>
        /// Список позиций чека
        /// </summary>
        public List<DocumentCheckLineItem> Items { get; set; }

        /// <summary>
        /// Удален
        /// </summary>
        [Display(Name = "Удален")]
        public bool isDeleted { get; set; }

        /// <summary>
        /// Сумма наличностью
        /// </summary>
        [Display(Name = "Наличный")]
        public decimal? TotalCash { get; set; }

        /// <summary>
        /// Сумма с Click Pass
        /// </summary>
        [Display(Name = "CLICK Pass")]
        public decimal? ClickPass { get; set; }

        /// <summary>
        /// Сумма с Payme Go
        /// </summary>
        [Display(Name = "Payme Go")]
        public decimal? PaymeGo { get; set; }

        /// <summary>
        /// Сумма с Uzum
        /// </summary>
        [Display(Name = "Uzum")]
        public decimal? Uzum { get; set; }

        /// <summary>
        /// Сумма используя терминал
        /// </summary>
        [Display(Name = "Терминал")]
        public decimal? TotalATM { get; set; }

        /// <summary>
        /// Сумма используя GoPharmOnline
        /// </summary>
        [Display(Name = "GoPharm online")]
        public decimal? GoPharmOnline { get; set; }

        /// <summary>
        /// Сумма используя GoPharmOnline ATMOS
        /// </summary>
        [Display(Name = "GoPharm online(ATMOS)")]
        public decimal? GoPharmOnlineAtmos { get; set; }

        /// <summary>
        /// Сумма с НДС
        /// </summary>
        [Display(Name = "Сумма с НДС")]
        public decimal? TotalVatSales { get; set; }

        /// <summary>
        /// Сумма без НДС
        /// </summary>
        [Display(Name = "Сумма без НДС")]
        public decimal? TotalWithoutVatSales { get; set; }

        /// <summary>
        /// Чек Открыт
        /// </summary>
        [Display(Name = "Открыто")]
        public bool IsOpen { get; set; }

        /// <summary>
        /// Сведения о страховании текущего чека
        /// </summary>
        public InsurancePolicyModel InsurancePolicyModel { get; set; }

        /// <summary>
        /// Ссылка на ОФД чек с кодом активации
        /// </summary>
        public Guid DocumentCheckOFDGUID { get; set; }

        /// <summary>
        /// Фискальный модуль
        /// </summary>
        [Display(Name = "Фискальный модуль")]
        public string TerminalID { get; set; }

        /// <summary>
        /// Номер фискального чека
        /// </summary>
        [Display(Name = "Номер фискального чека")]
        public int ReceiptSeq { get; set; }

        /// <summary>
        /// Дата фискализации
        /// </summary>
        public DateTime DateTime { get; set; }

        /// <summary>
        /// Фискальный признак документа
        /// </summary>
        public string FiscalSign { get; set; }

        /// <summary>
        /// Версия аплета
        /// </summary>
        public int AppletVersion { get; set; }

        /// <summary>
        /// QRCode Фискализированного документа
        /// </summary>
        public string QRCodeURL { get; set; }

        /// <summary>
        /// Контрольная сумма фискального чека
        /// </summary>
        public string OFDCheckSum { get; set; }

        /// <summary>
        /// Delayed is a plain flag with no logic in this class. Any meaning it carries comes from
        /// the code that sets and reads it.
        /// </summary>
        public bool Delayed { get; set; }

        /// <summary>
        /// Типы и суммы платежей
        /// </summary>
        public List<DocumentCheckPayment> Payments { get; set; }

        /// <summary>
        /// The constructor sets nothing. Items, Payments and InsurancePolicyModel therefore start
        /// as null, and callers must assign them before enumerating or dereferencing them.
        /// </summary>
        public DocumentCheck()
        {
            
        }
    }
}
