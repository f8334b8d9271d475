/*
 * Backs the pharmacy till's stock list for one store. LoadItems fills Items with batches that
 * still have stock, filtered by store and optionally by consignor, then copies product scores onto
 * the matching rows. LoadItem and LoadMinutesData refresh single rows in place. Other members list
 * the current user's open documents, build notification text from the database, save product unit
 * details, and fetch messages for the till's terminal from a configured HTTP endpoint. Changes to
 * Items and PosStoreName are announced through RaisePropertyChanged so bound views refresh.
 */
using Dapper;
using Pharmacy.POS.Win.Common;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View.Score;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Pharmacy.POS.Win.View.ProductBatchRest
{
    /// <summary>
    /// The Items list is kept as one instance and refilled by LoadItems and LoadItem, so a view
    /// bound to it sees the new rows after the change notification. ShowProblemWhitReferentPrice is
    /// the exception and swaps in a new list.
    /// </summary>
    public class MainFormViewModel : BaseViewModel, IListViewModel<ProductBatchRestModel>
    {
        public List<ProductBatchRestModel> Items { get; set; }
        public Guid PosStoreGuid { get; set; }
        public string PosStoreName { get; set; }
        public string ConsignorSapCode { get; set; }
        /// <summary>
        /// Whether the stock panel is shown; the main window binds its dock panel to it.
        /// </summary>
        public DevExpress.XtraBars.Docking.DockVisibility ItemsVisibility { get; set; } = DevExpress.XtraBars.Docking.DockVisibility.Visible;
        /// <summary>
        /// Holds the product scores that LoadItems loads. LoadItem reuses whatever scores the last
        /// load left here and does not fetch them again.
        /// </summary>
        private ScoreViewModel scoreViewModel;
        private HttpClient soliqUzClientHttpClient;
        public MainFormViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
            this.Items = new List<ProductBatchRestModel>();
            this.soliqUzClientHttpClient = new HttpClient();

            // The till starts on the store that the base class gives as MainStoreGuidStr, until
            // SetCurrentPosStore changes it.
            this.PosStoreGuid = MainStoreGuidStr;
            this.scoreViewModel = new ScoreViewModel();
        }

        /// <summary>
        /// Returns false when both the store and the consignor are unchanged, so the caller can
        /// skip a reload. The check uses plain equality, so going from null to "" counts as a
        /// change and returns true.
        /// </summary>
        public bool SetCurrentPosStore(Guid posStoreGuid, string consignorSapCode = null)
        {
            if (this.PosStoreGuid == posStoreGuid &&
                this.ConsignorSapCode == consignorSapCode)
            {
                return false;
            }

            this.PosStoreGuid = posStoreGuid;
            this.ConsignorSapCode = consignorSapCode;

            return true;
        }

        public void Delete() 
        {
        }

        public void LoadItems()
        {
            using (SqlConnection connection = this.GetConnection())
            {
                // An empty code becomes null, which turns the SQL consignor filter off. A code of
                // spaces, such as "  ", stays non-null and RTRIMs to '', so the query then only
                // matches rows whose ConsignorSapCode is ''.
                string consignorSapCode =
                    String.IsNullOrEmpty(this.ConsignorSapCode)
                    ? null
                    : this.ConsignorSapCode;

                this.Items.Clear();
                List<ProductBatchRestModel> items = connection.Query<ProductBatchRestModel>(@"
SELECT *
FROM [dbo].[view_ProductBatchInfo]
WHERE POSStoreGuid = @posStoreGuid
  AND Rest > 0
  AND (RTRIM(@consignorSapCode) IS NULL OR ConsignorSapCode = RTRIM(@consignorSapCode))
ORDER BY StorageLocation, ProductName
", new { posStoreGuid = PosStoreGuid, consignorSapCode = consignorSapCode }).ToList();
                this.Items.AddRange(items);
                scoreViewModel.LoadProductScores();

                // Only rows that have no Score yet are assigned, so for each row the first
                // matching score entry in ProductScores wins. An entry with a batch code applies
                // only to the row with that exact batch SAP code (trimmed). An entry without a
                // batch code applies to every still-unscored row with the same product and
                // factory.
                foreach (var item in scoreViewModel.ProductScores)
                {
                    foreach (var f in Items.Where(f => f.ProductName == item.ProductName && f.FactoryName == item.FactoryName && !f.Score.HasValue).ToList())
                    {
                        if (!string.IsNullOrEmpty(item.ProductBatchCode))
                        {
                            if (f.ProductBatchSapCode == item.ProductBatchCode.Trim())
                            {
                                f.Score = item.ScoreValue;
                                f.PlanQnt = item.PlanQnt;
                                f.ScoreCalculateType = item.ScoreCalculateType;
                            }
                        }
                        else
                        {
                            f.Score = item.ScoreValue;
                            f.PlanQnt = item.PlanQnt;
                            f.ScoreCalculateType = item.ScoreCalculateType;
                        }
                    }
                }
                this.RaisePropertyChanged(nameof(Items));

                // The store name comes from a separate query. It is null when no Stores row has
                // this guid.
                this.PosStoreName = connection.Query<string>(@"
                    SELECT 
                        STORE_NAME
                    FROM Stores
                    WHERE RowGuid = @posStoreGuid
                    ",
                    new { posStoreGuid = this.PosStoreGuid }).FirstOrDefault();
                this.RaisePropertyChanged(nameof(this.PosStoreName));
            }
        }

        /// <summary>
        /// Keeps only rows whose sale price is above a positive retail price. A missing PriceSales
        /// counts as 0, so those rows drop out. Because this replaces Items, the next LoadItems
        /// fills the new, filtered list.
        /// </summary>
        public void ShowProblemWhitReferentPrice()
        {
            this.Items = this.Items.Where(w => w.PriceSales.GetValueOrDefault() > w.RetailSalePrice && w.RetailSalePrice > 0).ToList();
            this.RaisePropertyChanged(nameof(Items));
        }

        /// <summary>
        /// Each GetNotClosed method returns the row guids of one document table that were created
        /// by the logged-in user and still have Closed = 0. An empty list means nothing is open.
        /// </summary>
        public List<Guid> GetNotClosedCheques()
        {
            using (SqlConnection connection = this.GetConnection())
            {
                return connection.Query<Guid>(@"
                    SELECT 
                        RowGuid
                    FROM SalesOrders
                    WHERE CREATE_BY = @createUser
                      AND Closed = 0
                    ",
                    new { createUser = SessionManager.CurrentUser.UserName }).ToList();
            }
        }

        public List<Guid> GetNotClosedReturnToSupplierOrders()
        {
            using (SqlConnection connection = this.GetConnection())
            {
                return connection.Query<Guid>(@"
                    SELECT 
                        RowGuid
                    FROM SupplierReturnDocs
                    WHERE CREATE_BY = @createUser
                      AND Closed = 0
                    ",
                    new { createUser = SessionManager.CurrentUser.UserName }).ToList();
            }
        }

        public List<Guid> GetNotClosedReturnStorageMovements()
        {
            using (SqlConnection connection = this.GetConnection())
            {
                return connection.Query<Guid>(@"
                    SELECT 
                        RowGuid
                    FROM [StockOperations]
                    WHERE CREATE_BY = @createUser
                      AND Closed = 0
                      AND StockOperationType = 43
                    ",
                    new { createUser = SessionManager.CurrentUser.UserName }).ToList();
            }
        }

        /// <summary>
        /// Joins every unfinished message title into one string, with "   * " before each title. If
        /// there are no titles, the result is an empty string.
        /// </summary>
        internal string NextNotification()
        {
            var title = "";
            using (SqlConnection connection = this.GetConnection())
            {
                var notificationList = connection.Query<string>(@"
                    SELECT 
                        Title
                    FROM [MobileMessages]
                    WHERE IsMessageDone = '0' and  Title like '%562%'
                    ",
                    null).ToList();
                // Add extra gap between notifications and put * point 
                StringBuilder notificationWtByGap = new StringBuilder();
                foreach (var notification in notificationList)
                {
                    notificationWtByGap.Append("   * " + notification);
                }
                title = notificationWtByGap.ToString();
            }
            return title;
        }

        internal List<string> NextNotificationList()
        {
            List<string> notificationList = new List<string>();
            using (SqlConnection connection = this.GetConnection())
            {
                notificationList = connection.Query<string>(@"
                    SELECT 
                        Title
                    FROM [MobileMessages]
                    WHERE IsMessageDone = '0' and  Title like '%562%'
                    ",
                    null).ToList();
            }
            // Titles longer than 500 characters are cut into 500-character pieces, for example
            // 1200 characters become pieces of 500, 500 and 200. A title of exactly 500 characters
            // stays as one piece, and an empty title gives one empty piece.
            int splitSymbolCount = 500;
            List<string> spiltedNotificationList = new List<string>();
            foreach (var notif in notificationList)
            {
                var currentNotif = notif;
                while (currentNotif.Length > splitSymbolCount)
                {
                    var subStr = currentNotif.Substring(0, splitSymbolCount);
                    spiltedNotificationList.Add(subStr);
                    currentNotif = currentNotif.Remove(0, splitSymbolCount);
                }
                spiltedNotificationList.Add(currentNotif);
            }
            return spiltedNotificationList;
        }

        internal List<Guid> GetNotClosedDocumentCheckByInsurancePolicy()
        {
            using (SqlConnection connection = this.GetConnection())
            {
                return connection.Query<Guid>(@"
                    SELECT 
                        RowGuid
                    FROM DocumentCheckByInsurancePolicy
                    WHERE CREATE_BY = @createUser
                      AND Closed = 0
                    ",
                    new { createUser = SessionManager.CurrentUser.UserName }).ToList();
            }
        }

        /// <summary>
        /// Reloads one batch for the current store. If the batch no longer has stock (Rest is 0),
        /// the method returns and any existing row for it stays in Items unchanged.
        /// </summary>
        internal void LoadItem(Guid productBatchGuid)
        {
            using (var connection = this.GetConnection())
            {
                var item = connection.Query<ProductBatchRestModel>(@"
SELECT *
FROM [dbo].[view_ProductBatchInfo]
WHERE POSStoreGuid = @posStoreGuid
  AND ProductBatchGuid = @productBatchGuid
  AND Rest > 0
",
                    new { posStoreGuid = this.PosStoreGuid, productBatchGuid = productBatchGuid }).FirstOrDefault();
                if (item == null)
                    return;

                ProductBatchRestModel o = this.Items.FirstOrDefault(f => f.ProductBatchGuid == productBatchGuid);
                if (o == null)
                    this.Items.Add(item);
                else
                {
                    // The fresh row replaces the old one at the same index, so the row keeps its
                    // place in the list. A batch not yet in the list is added at the end instead
                    // of in the SQL sort order.
                    var oldIndex = Items.IndexOf(o);
                    this.Items.Remove(o);
                    this.Items.Insert(oldIndex, item);
                }

                // Only Score is set here, not PlanQnt or ScoreCalculateType. An entry matching the
                // batch code sets the score and ends the loop. An entry without a batch code sets
                // the score, but a later matching entry can still overwrite it.
                foreach (var f in this.scoreViewModel.ProductScores.Where(f => f.ProductName == item.ProductName && f.FactoryName == item.FactoryName).ToList())
                {

                    if (!string.IsNullOrEmpty(f.ProductBatchCode))
                    {
                        if (item.ProductBatchSapCode == f.ProductBatchCode.Trim())
                        {
                            item.Score = f.ScoreValue;
                            break;
                        }
                    }
                    else
                    {
                        item.Score = f.ScoreValue;
                    }
                }
                this.RaisePropertyChanged(nameof(Items));
            }
        }

        /// <summary>
        /// Reloads the rows of the batches whose stock moved in the store during the last given
        /// minutes, so the list follows what other tills sold or received.
        /// </summary>
        public Task LoadMinutesData(int minutes)
        {
            // Finds every batch that had stock-operation lines created in this store since now
            // minus the given minutes, then reloads each one through LoadItem. The work runs
            // synchronously, and the returned task is already complete.
            List<Guid> batches;
            using (var connection = this.GetConnection())
            {
                batches = connection.Query<Guid>(@"
SELECT DISTINCT i.ProductBatchGuid
FROM [dbo].[StockOperationInfos] i
JOIN [dbo].[StockOperations] o ON o.RowGuid = i.StockOperationGuid
WHERE o.STORE_ID = @posStoreGuid AND i.CreatedOn >= @since",
                    new { posStoreGuid = this.PosStoreGuid, since = DateTime.Now.AddMinutes(-minutes) }).ToList();
            }
            foreach (Guid batch in batches)
                LoadItem(batch);
            return Task.CompletedTask;
        }

        internal int FindeItemByBarcode(string barcode)
        {
            int _FocusedRowHandle = -1;
            // Returns the number of rows whose main or additional barcode equals the argument.
            // Zero means no match.
            _FocusedRowHandle = this.Items.Where(w => w.BarcodeEan == barcode || w.AdditionalBarcode == barcode).Count();
            return _FocusedRowHandle;
        }

        /// <summary>
        /// Writes only the storage location, quick-product flag and additional barcode to the
        /// ProductUnitInfos row of the model. Items is not reloaded afterwards.
        /// </summary>
        internal void SaveProductInfo(ProductBatchRestModel s)
        {
            using (var connection = this.GetConnection())
            {
                connection.Execute(@"
                        update [ProductUnitInfos]
	                       set StorageLocation        = @storageLocation, 
                               QuickProduct = @quickProduct, 
                               AdditionalBarcode       = @additionalBarcode 
                        where RowGuid                  = @productUnitInfoGuid
                    ",
                    new
                    {
                        storageLocation = s.StorageLocation,
                        productUnitInfoGuid = s.ProductUnitInfoGuid,
                        quickProduct = s.QuickProduct,
                        additionalBarcode = s.AdditionalBarcode
                    });
            }
        }
        /// <summary>
        /// Lists check documents that have no end time and are not deleted, oldest first. Returns
        /// an empty string when there are none; otherwise it returns the header text followed by
        /// each entry with the marker sequence written before it.
        /// </summary>
        internal string GetNotEndedDocuemntsNotification()
        {
            var title = "";
            using (SqlConnection connection = this.GetConnection())
            {
                var notificationMessages = connection.Query<string>(@"
                    SELECT CONCAT(N'Chek № ', DocumentNumber, N', ', CashierName, N', ', CAST(BeginTime AS date))
                    FROM [dbo].[DocumentCheck]
                    WHERE EndTime IS NULL AND isDeleted = 0
                    ORDER BY BeginTime
                ",
                    null).ToList();
                if (notificationMessages.Count == 0)
                {
                    return string.Empty;
                }
                StringBuilder notificationMessagesBuilder = new StringBuilder();
                notificationMessagesBuilder.Append("Tizimdagi uzilgan xujjatlar : ₩0₩0");
                foreach (var notification in notificationMessages)
                {
                    notificationMessagesBuilder.Append("₩0₩0₩0   " + notification);
                }
                title = notificationMessagesBuilder.ToString();
            }
            return title;
        }

        public List<string> GetInfoMessagesFromSoliqUz()
        {
            // Rebuilding the client, including the Language header, happens only when the field is
            // null.
            if (soliqUzClientHttpClient is null)
            {
                soliqUzClientHttpClient = new HttpClient();
                soliqUzClientHttpClient.DefaultRequestHeaders.Clear();
                soliqUzClientHttpClient.DefaultRequestHeaders.Add("Language", "ru");
            }
            // Blocks on the local shift service to get the terminal ID. The request URL is the
            // SoliqMessagesUrl app setting plus size=0 and that terminal ID.
            string terminalId = ShiftManagerFactory.Create("http://localhost:8088").GetCurrentShiftInfo().Result.TerminalID;
            SoliqMessagesRespose response = soliqUzClientHttpClient.Get<SoliqMessagesRespose>(System.Configuration.ConfigurationManager.AppSettings["SoliqMessagesUrl"] + "?size=0&terminal_id=" + terminalId);
            // Returns the messageUz text of each entry. If data is null or empty, an empty list is
            // returned.
            if (response.data != null && response.data.Count > 0)
            {
                return response.data.Select(s => s.messageUz).ToList();
            }
            return new List<string>();
        }
    }

    /// <summary>
    /// The shape of the response that GetInfoMessagesFromSoliqUz reads. Only data and the messageUz
    /// of each entry are used in this code.
    /// </summary>
    public class SoliqMessagesRespose
    {
        public bool success { get; set; }
        public int recordsTotal { get; set; }
        public List<SoliqMessageData> data { get; set; }
        public int code { get; set; }
        public string message { get; set; }
    }

    public class SoliqMessageData
    {
        public string terminalId { get; set; }
        public string messageUz { get; set; }
    }
}
