/*
 * Loads every row of the CompareRestWithImportData table into a list, then copies confirmed and
 * gross delivery amounts from imported rows onto the loaded rows with the same batch code.
 * LoadItems has to run before CompareItemsWithImportedData, because matching only searches rows
 * already loaded. The comparison edits those rows in place and does not call RaisePropertyChanged
 * itself.
 */
using Dapper;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json;
using System.Data.Common;
using OFD;

namespace Pharmacy.POS.Win.View.Cheque
{
    public class CompareRestWithImportDataDetailViewModel : BaseViewModel
    {
        private List<CompareRestWithImportData> _items;

        public CompareRestWithImportDataDetailViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {

        }

        public List<CompareRestWithImportData> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        /// <summary>
        /// Refills the existing list in place instead of assigning a new one, so anything holding
        /// that list reference sees the new rows; the "Items" notification follows the refill.
        /// </summary>
        public void LoadItems()
        {
            using (SqlConnection con = GetConnection())
            {
                Items.Clear();
                Items.AddRange(con.Query<CompareRestWithImportData>("SELECT * FROM [dbo].[CompareRestWithImportData]").ToList());
                RaisePropertyChanged("Items");
            }
        }

        public void CompareItemsWithImportedData(List<ImportData> importDataItems)
        {
            foreach (var importData in importDataItems)
            {
                // Only the first row with the same batch code is updated. Duplicate import rows
                // land on that same row again, and the later one wins.
                var compareRestWithImportDataDetail = Items.FirstOrDefault(f => f.ProductBatchSapCode == importData.ProductBatchSapCode);

                // Import rows whose batch code matches no loaded row are ignored, and a null value
                // in the import still overwrites the loaded value.
                if (compareRestWithImportDataDetail != null)
                {
                    compareRestWithImportDataDetail.Confirmed = importData.Confirmed;
                    compareRestWithImportDataDetail.AmountGrossDelivery = importData.AmountGrossDelivery;
                }
            }
        }
    }
}
