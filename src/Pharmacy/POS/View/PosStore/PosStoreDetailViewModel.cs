/*
 * Loads point-of-sale stores and the suppliers for a given SAP code through Dapper queries held in
 * PosStoreCommand, and raises property-change notifications so views bound to Items or Suppliers
 * refresh.
 */
using Dapper;
using Pharmacy.POS.Win.View;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;

namespace Pharmacy.POS.View.PosStore
{
    public class PosStoreDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Both lists start empty, so bindings see an empty list, not null, before anything is
        /// loaded.
        /// </summary>
        public PosStoreDetailViewModel() : base()
        {
            Items = new List<PosStoreModel>();
            Suppliers = new List<Supplier>();
        }

        public List<PosStoreModel> Items { get; set; }

        public List<Supplier> Suppliers { get; set; }

        public void LoadStores()
        {
            using (SqlConnection sqlCon = base.GetConnection())
            {
                // Items is replaced by a new list rather than filled in place, so code holding the
                // old list reference keeps the old rows.
                Items = sqlCon.Query<PosStoreModel>(PosStoreCommand.GetStores).ToList();
                RaisePropertyChanged("Items");
            }
        }

        internal void LoadSuppliers(string s)
        {
            using (SqlConnection sqlCon = base.GetConnection())
            {
                // The argument is bound as the query's @sapCode parameter, and only the suppliers
                // that query returns replace the list.
                Suppliers = sqlCon.Query<Supplier>(PosStoreCommand.GetSuppliers, new { sapCode = s }).ToList();
                RaisePropertyChanged("Suppliers");
            }
        }
    }

    public class PosStoreModel
    {
        public System.Guid StoreGuid { get; set; }

        /// <summary>
        /// SapCode is an int here, while Supplier keeps its SAP code as a string.
        /// </summary>
        [DisplayName("САП код")]
        public int SapCode { get; set; }

        [DisplayName("Наименование")]
        public string Name { get; set; }
    }

    public class Supplier
    {
        [DisplayName("САП код")]
        public string ConsignorSapCode { get; set; }

        [DisplayName("Наименование")]
        public string ConsignorName { get; set; }
    }
}
