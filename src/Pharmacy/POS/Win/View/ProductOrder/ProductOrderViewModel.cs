/*
 * Holds the state for product orders: a single Model being entered, plus a list of Items loaded
 * for a date range that defaults to three days before today through today. AddNew validates Model
 * and inserts it into the ProductOrder table, and LoadItems refills Items from that table by
 * CreatedOn. LoadMatches looks up a product name by code for autocomplete. Each method opens its
 * own connection from GetConnection and disposes it, and AddNew and LoadItems raise
 * property-changed notifications so bound views refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using Dapper;

namespace Pharmacy.POS.Win.View.ProductOrder
{
    public class ProductOrderViewModel : BaseViewModel
    {
        public ProductOrderViewModel(
            ISynchronizeInvoke SynchronizeInvoke = null
        ) : base(SynchronizeInvoke)
        {
            Model = new ProductOrderModel();
            Items = new List<ProductOrderModel>();
            DateFrom = DateTime.Today.AddDays(-3);
            DateTo = DateTime.Today;
        }

        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        public List<ProductOrderModel> Items { get; set; }

        public ProductOrderModel Model { get; set; }

        public void AddNew()
        {
            if (String.IsNullOrEmpty(Model.Name))
            {
                throw new Exception("Продуктът не може да бъде празен !");
            }
            using (var connection = GetConnection())
            {
                Model.CreatedBy = SessionManager.CurrentUser.UserName;
                Model.BusinessPartnerSapCode = SessionManager.Organization.SapCode;
                Model.ProductOrderGuid = Guid.NewGuid();
                // Text such as "Name | 123", the shape LoadMatches produces, is split into Name
                // "Name" and SapCode "123". Text without a pipe is stored unchanged as Name.
                var matches = Model.Name.Split('|');
                if (matches.Length > 1)
                {
                    Model.Name = matches[0].Trim();
                    Model.SapCode = matches[1].Trim();
                }
                connection.Query(@"
                    INSERT INTO [ProductOrder] ([ProductOrderGuid],[BusinessPartnerSapCode],[Name],[Quantity],[CreatedBy],[BatchNumber],[SapCode]) 
                    VALUES (@ProductOrderGuid,@BusinessPartnerSapCode, @Name, @Quantity, @CreatedBy,@BatchNumber, @SapCode)
                    " , Model)
                .FirstOrDefault();
                RaisePropertyChanged("Model");
            }
        }

        public void LoadItems()
        {
            using (var connection = GetConnection())
            {
                Items.Clear();
                Items.AddRange(connection.Query<ProductOrderModel>(@"
                    SELECT po.* 
                    FROM [ProductOrder] po
                    WHERE 
                      po.[CreatedOn] >= @d1 AND po.[CreatedOn] <= @d2 
                    ORDER BY po.[CreatedOn] DESC, po.[ProductOrderId] DESC", new { d1 = DateFrom.Date, d2 = DateTo.Date.AddDays(1).AddMilliseconds(-1)}));
            }
            RaisePropertyChanged("Items");
        }

        public string[] LoadMatches(string f)
        {
            if (string.IsNullOrEmpty(f))
            {
                throw new Exception("Послеванто форматирането трябва да съдържа поне 3 наблени символа !");
            }
            using (var connection = GetConnection())
            {
                // Yields one row: the matching product name or an empty string, then " | " and the
                // code. An unknown code therefore gives " | " followed by the code.
                return connection.Query<string>(@"SELECT (isnull((SELECT TOP 1 Name FROM [Product] WHERE Code = @f),'') + ' | ' + @f) AS ProductName", new { f }).ToArray();
            }
        }
    }
}
