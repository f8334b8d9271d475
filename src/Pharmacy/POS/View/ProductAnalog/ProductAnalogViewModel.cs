/*
 * Loads the current clip-enabled product catalogue and, for a product name or code, narrows the
 * stock rows in Rest down to analog products. LoadOperations reads Rest, so Rest must be set
 * before it is called.
 */
using Dapper;
using Pharmacy.POS.View.CashReports;
using Pharmacy.POS.Win.View;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;

namespace Pharmacy.POS.View.ProductAnalog
{
    class ProductAnalogViewModel : BaseViewModel
    {
        public List<Product> Products { get; set; }
        public List<Win.View.ProductBatchRest.ProductBatchRestModel> Analogs { get; set; }
        public List<Win.View.ProductBatchRest.ProductBatchRestModel> Rest { get; set; }

        /// <summary>
        /// The optional ISynchronizeInvoke is handed to the base class unchanged. Rest is left null
        /// here.
        /// </summary>
        public ProductAnalogViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
            Analogs = new List<Win.View.ProductBatchRest.ProductBatchRestModel>();
            Products = new List<Product>();
        }

        internal void LoadProducts()
        {
            using (SqlConnection sqlCon = GetConnection())
            {
                // Only rows that are not deletion-marked, have a clip and are current are
                // returned, newest ApprovalDate first. Because of the LEFT JOIN, a product with no
                // matching tax-history row is still returned, with a null Nds.
                var products = sqlCon.Query<Product>(@" SELECT 
                                                    CatalogID [ProductID]                
                                                    ,Code
                                                    ,p.[Name]
                                                    ,ProducerID [ProducerID]                                     
                                                    ,p.Ean13 BarCode
                                                    ,p.PackageSize
                                                    ,p.HasClip
                                                    ,ApprovalDate
                                                    ,pc.TaxPercentValue Nds    
                                                   FROM ProductCatalog p
                                                   LEFT JOIN ProductTaxTypeHistory pc 
														on P.VAT = pc.ProductTaxTypeGuid
                                                   WHERE DeletionMark != 1 and HasClip = 1 and IsActual = 1 order by p.ApprovalDate DESC").ToList();

                // Products is cleared and refilled in place, so it stays the same list object
                // across reloads.
                Products.Clear();
                Products.AddRange(products);
            }

            this.RaisePropertyChanged("Products");
        }

        internal void LoadOperations(string productName)
        {
            using (SqlConnection sqlCon = GetConnection())
            {
                // The SQL matches two kinds of name, always excluding the input name itself. The
                // first kind is a non-empty name that contains the input in a LIKE on its binary
                // cast. The second kind is a name whose nonzero Code equals the input. For
                // example, the input "123" also returns the names of products with Code 123.
                List<string> productNames = sqlCon.Query<string>(@"select distinct Name from ProductCatalog 
									where (Name != '' and Name != @productName and CAST(Name AS VARBINARY(MAX)) LIKE '%' + @productName + '%') or (Name != @productName and Code != 0 and Code = @productName)", new { productName }).ToList();

                // A row in Rest is kept only if its ProductName exactly equals one of the returned
                // names. Each row is checked against the whole name list.
                var analogs = this.Rest.Where(p => productNames.Exists(a => a.Equals(p.ProductName))).ToList();
                this.Analogs.Clear();
                this.Analogs.AddRange(analogs);

                this.RaisePropertyChanged("Analogs");
            }
        }
    }
}
