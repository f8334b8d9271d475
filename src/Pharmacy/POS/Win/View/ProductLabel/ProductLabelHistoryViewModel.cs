using Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Pharmacy.POS.Win.View.ProductLabel
{
    /// <summary>
    /// History of one marking label: its receipt with the batch, then every cheque line that sold or
    /// returned it, oldest first.
    /// </summary>
    public class ProductLabelHistoryViewModel : BaseViewModel
    {
        public ProductLabelHistoryViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
            Items = new List<ProductLabelHistory>();
        }

        public List<ProductLabelHistory> Items { get; set; }

        public void LoadItems(string productLabel)
        {
            // A label is known by its first 31 characters without the scanner's group separators
            // (char 29), as the main window keeps it on a cheque line.
            productLabel = productLabel.Replace(((char)29).ToString(), string.Empty);
            if (productLabel.Length > 31)
                productLabel = productLabel.Substring(0, 31);
            using (var connection = GetConnection())
            {
                Items = connection.Query<ProductLabelHistory>(@"
                    SELECT l.CreatedOn AS OperationDate, N'Поступление' AS Operation, p.ProductName, b.ProductBatchCode, b.Series,
                           NULL AS DocumentNumber, NULL AS CashierName, l.ProductLabel
                    FROM [DocumentInboundDeliveryLineItemProductLabel] l
                    JOIN [ProductBatch] b ON b.ProductBatchGuid = l.ProductBatchGuid
                    JOIN [Product] p ON p.ProductGuid = b.ProductGuid
                    WHERE LEFT(l.ProductLabel, 31) = @productLabel
                    UNION ALL
                    SELECT ISNULL(c.EndTime, c.BeginTime), CASE WHEN c.IsReturn = 1 THEN N'Возврат' ELSE N'Продажа' END, p.ProductName, b.ProductBatchCode, b.Series,
                           c.DocumentNumber, c.CashierName, li.ProductLabel
                    FROM [DocumentCheckLineItem] li
                    JOIN [DocumentCheck] c ON c.DocumentCheckGuid = li.DocumentCheckGuid
                    JOIN [ProductBatch] b ON b.ProductBatchGuid = li.ProductBatchGuid
                    JOIN [Product] p ON p.ProductGuid = b.ProductGuid
                    WHERE LEFT(li.ProductLabel, 31) = @productLabel
                    ORDER BY OperationDate", new { productLabel }).ToList();
            }
            RaisePropertyChanged(nameof(Items));
        }
    }

    public class ProductLabelHistory
    {
        [DisplayName("Дата")]
        public DateTime? OperationDate { get; set; }

        [DisplayName("Операция")]
        public string Operation { get; set; }

        [DisplayName("Наименование товара")]
        public string ProductName { get; set; }

        [DisplayName("Партия")]
        public string ProductBatchCode { get; set; }

        [DisplayName("Серия")]
        public string Series { get; set; }

        [DisplayName("Номер чека")]
        public long? DocumentNumber { get; set; }

        [DisplayName("Кассир")]
        public string CashierName { get; set; }

        [DisplayName("Код маркировки")]
        public string ProductLabel { get; set; }
    }
}
