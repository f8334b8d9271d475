/*
 * Loads a product list and the stock movements of one chosen product from SQL Server through
 * Dapper, and works out a running balance for the report. LoadProducts refills Products.
 * LoadOperations takes a product guid and the DateFrom–DateTill window, refills Operations, then
 * adds up each row's net movement into Rest, in the order the rows come back. Both methods clear
 * and refill the same list objects and then raise PropertyChanged, so a view bound to them sees
 * the new contents. Product and BatchOperationReportModel are row shapes that Dapper fills by
 * matching column names to property names.
 */
using Dapper;
using Pharmacy.POS.Common;
using Pharmacy.POS.Win.View;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Pharmacy.POS.View.CashReports
{
    /// <summary>
    /// ViwModelю для BYN-4251
    /// </summary>
    internal class BatchOperationReportViewModel : BaseViewModel
    {
        private List<Product> products;
        private List<BatchOperationReportModel> operations;
        private DateTime dateFrom;
        private DateTime dateTill;
        /// <summary>
        /// Список товаров
        /// </summary>
        public List<Product> Products { get => products; set => products = value; }
        /// <summary>
        /// Список операций над товаром
        /// </summary>
        public List<BatchOperationReportModel> Operations { get => operations; set => operations = value; }
        /// <summary>
        /// Дата с
        /// </summary>
        public DateTime DateFrom { get => dateFrom; set => dateFrom = value; }
        /// <summary>
        /// Дата по
        /// </summary>
        public DateTime DateTill { get => dateTill; set => dateTill = value; }
        /// <summary>
        /// Конструктор
        /// </summary>
        public BatchOperationReportViewModel(ISynchronizeInvoke SynchronizeInvoke = null
) : base(SynchronizeInvoke)
        {
            // The default window covers the last 30 days: DateFrom is midnight 30 days before
            // today, and DateTill is today's midnight.
            DateFrom = DateTime.Today.Date.AddDays(-30);
            DateTill = DateTime.Today;
            Operations = new List<BatchOperationReportModel>();
            Products = new List<Product>();
        }
        /// <summary>
        /// Загрузка товаров
        /// </summary>
        internal void LoadProducts()
        {
            using (SqlConnection connection = GetConnection())
            {
                // The list is cleared, not replaced, so the Products reference stays the same for
                // bindings, and loading again does not duplicate rows.
                Products.Clear();
                Products.AddRange(connection.
                        Query<Product>(SqlSP.Report_GetBatchOperationReportProducts).
                        ToList());
            }
            // Raised after the connection is disposed; since the list reference did not change,
            // this event is what tells the view that its contents did.
            RaisePropertyChanged(nameof(Products));
        }
        /// <summary>
        /// Загрузка операций над выбранным товаром в диапозоне дат
        /// </summary>
        internal void LoadOperations(Guid productGuid)
        {
            using (SqlConnection connection = GetConnection())
            {
                // If the query throws, the list has already been cleared and stays empty.
                Operations.Clear();
                // DateTill is moved to the last millisecond of its day so the whole final day is
                // included, for example DateTill on the 10th becomes the 10th at 23:59:59.999.
                // DateFrom is passed unchanged as a lower bound.
                Operations.AddRange(connection.
                    Query<BatchOperationReportModel>(SqlSP.Report_GetOperationsByProductGuid,
                    new
                    {
                        DateFrom = DateFrom,
                        DateTill = DateTill.Date.AddDays(1).AddMilliseconds(-1),
                        ProductGuid = productGuid
                    }).ToList());
            }
            // Guards the first-row access below when the query returns no rows.
            if (Operations.Count > 0)
            {
                // The balance starts from zero, so the first row's Rest is just its own net
                // movement.
                Operations[0].Rest = Operations[0].AfterInOut;
                for (int i = 1; i < Operations.Count; i++)
                {
                    // Running total: rows with In 10, Out 3 and In 5 have AfterInOut values of 10,
                    // -3 and 5, which give Rest values of 10, 7 and 12. Nothing is sorted here, so
                    // the totals follow whatever row order the query returns.
                    Operations[i].Rest = Operations[i].AfterInOut + Operations[i - 1].Rest;
                }
            }
            // Raised only once, after Rest has been filled on every row.
            RaisePropertyChanged(nameof(Operations));
        }
    }
    /// <summary>
    /// Модель товара
    /// </summary>
    internal class Product
    {
        private string productName;
        private string factoryName;
        private Guid productGuid;
        /// <summary>
        /// Наименование
        /// </summary>
        [Display(Name = "Наименование")]
        public string ProductName { get => productName; set => productName = value; }
        /// <summary>
        /// Производитель
        /// </summary>
        [Display(Name = "Производитель")]
        public string FactoryName { get => factoryName; set => factoryName = value; }

        /// <summary>
        /// Has no Display attribute, unlike the two name columns above it.
        /// </summary>
        public Guid ProductGuid { get => productGuid; set => productGuid = value; }
    }
    /// <summary>
    /// Модель записи отчета о движении товаров (BYN-4251)
    /// </summary>
    internal class BatchOperationReportModel
    {
        private int rowNumber;
        private Guid batchOperationGuid;
        /// <summary>
        /// Null when a row has no incoming quantity; AfterInOut counts null as zero.
        /// </summary>
        private decimal? quantityIn;
        private decimal? quantityOut;
        /// <summary>
        /// Whatever value the query supplies here, LoadOperations overwrites it with the running
        /// total.
        /// </summary>
        private decimal rest;
        private Guid productBatchGuid;
        private string productBatchCode;
        private DateTime addDateTime;
        private DateTime? activateDateTime;
        private Guid documentId;
        private BatchOperationDocType documentType;
        private bool isActive;
        private Guid posStoreGuid;
        private string storeName;
        private DateTime? expirationDate;
        private string series;
        private string documentNumber;
        private string unitInfo;
        private decimal? price;

        /// <summary>
        /// Номер строки
        /// </summary>
        public int RowNumber { get => rowNumber; set => rowNumber = value; }

        /// <summary>
        /// Marks BatchOperationGuid as the key that identifies each operation row.
        /// </summary>
        [Key]
        public Guid BatchOperationGuid { get => batchOperationGuid; set => batchOperationGuid = value; }
        /// <summary>
        /// Кол-во внесения
        /// </summary>
        [Display(Name = "Внесения")]
        public decimal? QuantityIn { get => quantityIn; set => quantityIn = value; }
        /// <summary>
        /// Кол-во изятия
        /// </summary>
        [Display(Name = "Изятия")]
        public decimal? QuantityOut { get => quantityOut; set => quantityOut = value; }
        /// <summary>
        /// После изменения (внесения - изьятые)
        /// </summary>
        [Browsable(false)]
        public decimal AfterInOut => (QuantityIn ?? 0) - (QuantityOut ?? 0);
        /// <summary>
        /// Остаток
        /// </summary>
        [Display(Name = "Остаток")]
        public decimal Rest { get => rest; set => rest = value; }
        /// <summary>
        /// Browsable(false) keeps this identifier out of columns generated from the properties, as
        /// it does for DocumentId and PosStoreGuid.
        /// </summary>
        [Browsable(false)]
        public Guid ProductBatchGuid { get => productBatchGuid; set => productBatchGuid = value; }
        /// <summary>
        /// Код партии
        /// </summary>
        [Display(Name = "Код партии")]
        public string ProductBatchCode { get => productBatchCode; set => productBatchCode = value; }
        /// <summary>
        /// Дата и время добавления
        /// </summary>
        [Display(Name = "Добавлен")]
        public DateTime AddDateTime { get => addDateTime; set => addDateTime = value; }
        /// <summary>
        /// Дата и время активации\подписания документа
        /// </summary>
        [Display(Name = "Подписан")]
        public DateTime? ActivateDateTime { get => activateDateTime; set => activateDateTime = value; }
        [Browsable(false)]
        public Guid DocumentId { get => documentId; set => documentId = value; }
        /// <summary>
        /// Тип документа
        /// </summary>
        [Display(Name = "Тип документа")]
        public BatchOperationDocType DocumentType { get => documentType; set => documentType = value; }
        /// <summary>
        /// Активный\Неактивный
        /// </summary>
        [Display(Name = "Активный")]
        public bool IsActive { get => isActive; set => isActive = value; }
        [Browsable(false)]
        public Guid PosStoreGuid { get => posStoreGuid; set => posStoreGuid = value; }
        /// <summary>
        /// Имя склада
        /// </summary>
        [Display(Name = "Склад")]
        public string StoreName { get => storeName; set => storeName = value; }
        /// <summary>
        /// Срок годности
        /// </summary>
        [Display(Name = "Срока годности")]
        public DateTime? ExpirationDate { get => expirationDate; set => expirationDate = value; }
        /// <summary>
        /// Серия
        /// </summary>
        [Display(Name = "Серия")]
        public string Series { get => series; set => series = value; }
        /// <summary>
        /// Номер документа
        /// </summary>
        [Display(Name = "Номер документа")]
        public string DocumentNumber { get => documentNumber; set => documentNumber = value; }
        /// <summary>
        /// Единица измерения делимых
        /// </summary>
        [Display(Name = "Единица измерение деленных")]
        public string UnitInfo { get => unitInfo; set => unitInfo = value; }
        /// <summary>
        /// цена
        /// </summary>
        [Display(Name = "Цена")]
        public decimal? Price { get => price; set => price = value; }
    }
}
