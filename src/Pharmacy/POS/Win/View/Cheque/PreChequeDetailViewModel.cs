/*
 * Keeps one sales cheque and its line items in memory and in step with the database through stored
 * procedures called with Dapper. Each method opens its own connection from GetConnection inside a
 * using block. Model holds the cheque header and Items holds its lines. AddNew or LoadModel sets
 * Model, and the line operations pass Model.DocumentCheckGuid, so one of those two should run
 * first. Line changes are written to the database first, and then LoadItem re-reads the touched
 * line into Items; Delete instead removes the line from the list itself. Changes are announced
 * through RaisePropertyChanged so bound views refresh.
 */
namespace Pharmacy.POS.Win.View.Cheque
{
    using System.Linq;
    using System.Windows.Documents;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Security.Policy;
    using Dapper;
    using Pharmacy.POS.Common;

    public class PreChequeDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Lines of the current cheque in display order. LoadItem replaces a line in place, so
        /// order is kept across updates.
        /// </summary>
        public List<DocumentCheckLineItem> Items { get; set; }

        /// <summary>
        /// Header of the current cheque. LoadModel and AddNew replace the whole object rather than
        /// editing it, so keep no reference to an older Model across those calls.
        /// </summary>
        public DocumentCheck Model { get; set; }

        /// <summary>
        /// Model and Items start as empty, non-null objects, so bindings and list operations work
        /// before any cheque is loaded.
        /// </summary>
        public PreChequeDetailViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
            this.Model = new DocumentCheck();
            this.Items = new List<DocumentCheckLineItem>();
        }

        public void UpdateItem(Guid lineItemGuid, decimal quantity)
        {
            using (SqlConnection connection = this.GetConnection())
            {
                // The database stores the new quantity, and LoadItem then re-reads that line so
                // the entry in Items matches what the database now holds.
                connection.Query("UpdateCheckLineItemQuantityById", new
                {
                    DocumentCheckLineItemGUID = lineItemGuid,
                    Quantity = quantity,
                    UserName = SessionManager.CurrentUser.UserName,
                    DocumentCheckGUID = this.Model.DocumentCheckGuid
                });

                this.LoadItem(lineItemGuid);
            }
        }

        public Guid AddItem(Guid productBatchGuid, Guid productUnitInfoGuid, decimal quantity, string productLabel = null)
        {
            // The shift returned by the session check is not needed here; AddNew uses the same
            // call and keeps its result.
            SessionManager.CanAppContiniuWorking();

            // The line's key is generated here, so the method can re-read the new line and return
            // its key without waiting for the database to assign one.
            Guid documentLineGuid = Guid.NewGuid();

            using (SqlConnection connection = this.GetConnection())
            {
                // The sign of the quantity follows the cheque type, not the caller. With a
                // quantity of 3 or -3, a return cheque stores -3 and a sale stores 3.
                decimal fixQuantity = (this.Model.IsReturn ? (Math.Abs(quantity)) * -1 : (Math.Abs(quantity)));

                // A null label gives a null length, so the comparison is false and null is passed
                // on. A 45-character label is cut to its first 40 characters.
                if (productLabel?.Length > 40)
                {
                    productLabel = productLabel.Substring(0, 40);
                }

                connection.Execute("AddCheckLineItem", new
                {
                    DocumentCheckLineItemGUID = documentLineGuid,
                    ProductBatchGUID = productBatchGuid,
                    ProductUnitGUID = productUnitInfoGuid,
                    UserName = SessionManager.CurrentUser.UserName,
                    Quantity = fixQuantity,
                    TypeOperation = this.Model.IsReturn ? BatchOperationDocType.ChequeReturn : BatchOperationDocType.ChequeSale,
                    DocumentCheckGuid = this.Model.DocumentCheckGuid,
                    ShopType = SessionManager.Organization.OranizationType,
                    ProductLabel = productLabel,
                    Comment = ""
                });

                // The new line is not in Items yet, so LoadItem appends it at the end of the list.
                this.LoadItem(documentLineGuid);

                return documentLineGuid;
            }
        }

        internal void DeleteCheque()
        {
            using (var connection = GetConnection())
            {
                // Only the cheque header is deleted here. Items and Model are left unchanged, and
                // no change is raised.
                var result = connection.Query<int>("DeleteCheck", new
                {
                    DocumentCheckGuid = Model.DocumentCheckGuid,
                    UserName = SessionManager.CurrentUser.UserName
                }).FirstOrDefault();
            }
        }

        public void Delete(Guid lineItemGuid)
        {

            using (SqlConnection connection = this.GetConnection())
            {
                connection.Query("DeleteCheckLineItem", new
                {
                    DocumentCheckGUID = this.Model.DocumentCheckGuid,
                    DocumentCheckLineItemGUID = lineItemGuid,
                    UserName = SessionManager.CurrentUser.UserName,
                });
            }

            // If the key is not in Items, model is null and List.Remove finds nothing to remove,
            // so only the database row is affected.
            DocumentCheckLineItem model = this.Items.FirstOrDefault(f => f.DocumentCheckLineItemGuid == lineItemGuid);

            this.Items.Remove(model);

            this.RaisePropertyChanged(nameof(this.Items));
        }

        public void DeleteWithItems()
        {

            // The cheque and its lines are reloaded first, so the loop below deletes the lines the
            // database holds now, not a stale in-memory list.
            this.LoadModelWithItems();

            using (SqlConnection connection = this.GetConnection())
            {
                connection.Open();

                // The line deletes, the payment deletes and the header delete all share this
                // transaction, so they take effect together only when Commit runs.
                SqlTransaction transaction = connection.BeginTransaction();

                foreach (var item in Items)
                {
                    connection.Query("DeleteCheckLineItem", new
                    {
                        DocumentCheckGUID = this.Model.DocumentCheckGuid,
                        DocumentCheckLineItemGUID = item.DocumentCheckLineItemGuid,
                        UserName = SessionManager.CurrentUser.UserName,
                    }, transaction);

                    // Payments are removed per line, keyed by the line's key, before the cheque
                    // header itself is deleted.
                    connection.Execute("DeleteCheckPayments", new
                    {
                        DocumentCheckLineItemGUID = item.DocumentCheckLineItemGuid
                    }, transaction);
                }

                connection.Query("DeleteCheck", new
                {
                    DocumentCheckGuid = Model.DocumentCheckGuid,
                    UserName = SessionManager.CurrentUser.UserName
                }, transaction);

                // Items is not cleared after the commit, so the list still holds the deleted lines
                // when the change is raised.
                transaction.Commit();

                this.RaisePropertyChanged(nameof(this.Items));
            }
        }

        public void LoadItems()
        {
            using (SqlConnection connection = this.GetConnection())
            {
                // The list is cleared and refilled rather than replaced, so anything holding a
                // reference to Items, such as Model.Items, sees the new contents.
                this.Items.Clear();

                // Only the guid is passed: Dapper refuses Model itself as a procedure's parameters
                // (InsurancePolicyModel and the lists can't be parameter values).
                this.Items.AddRange(connection.Query<DocumentCheckLineItem>("GetCheckLineItems", new { this.Model.DocumentCheckGuid }));

                this.RaisePropertyChanged(nameof(this.Items));
            }
        }

        public void LoadItem(Guid chequeLineItemGuid)
        {
            using (SqlConnection connection = this.GetConnection())
            {
                var item = connection.Query<DocumentCheckLineItem>("GetCheckLineItem",
                    new
                    {
                        ProductBatchGuid = chequeLineItemGuid
                    }).FirstOrDefault();

                // Lines are matched on DocumentCheckLineItemGuid to decide between appending and
                // replacing.
                var currentItem = this.Items.FirstOrDefault(f => f.DocumentCheckLineItemGuid == chequeLineItemGuid);

                if (currentItem == null)
                {
                    this.Items.Add(item);
                }
                else
                {
                    // Replacing at the same index keeps the order. A line at index 2 is removed
                    // and the fresh copy is inserted back at index 2.
                    int insertPosition = this.Items.IndexOf(currentItem);

                    this.Items.Remove(currentItem);

                    this.Items.Insert(insertPosition, item);
                }

                this.RaisePropertyChanged(nameof(this.Items));
            }
        }

        public void LoadModelOld(Guid documentCheckGuid)
        {
            using (SqlConnection connection = this.GetConnection())
            {
                // Loads only the header through GetDocumentCheck, and sets no payments.
                this.Model = connection.Query<DocumentCheck>("GetDocumentCheck",
                    new
                    {
                        DocumentCheckGuid = documentCheckGuid
                    }).FirstOrDefault();

                // A missing cheque throws, but Model has already been set to null by the
                // assignment above.
                if (this.Model == null)
                {
                    throw new Exception("چک فروش یافت نشد");
                }

                this.RaisePropertyChanged(nameof(this.Model));
            }
        }

        public void LoadModel(Guid documentCheckGuid)
        {
            using (SqlConnection connection = this.GetConnection())
            {
                // Loads the header, and then attaches its payments from a second query on the same
                // connection.
                this.Model = connection.Query<DocumentCheck>("GetDocumentCheckWithGl",
                    new
                    {
                        DocumentCheckGuid = documentCheckGuid
                    }).FirstOrDefault();

                if (this.Model == null)
                {
                    throw new Exception("چک فروش یافت نشد");
                }

                this.Model.Payments = connection.Query<DocumentCheckPayment>("GetCheckPayments",
                    new
                    {
                        DocumentCheckGuid = this.Model.DocumentCheckGuid
                    }).ToList();


                this.RaisePropertyChanged(nameof(this.Model));
            }
        }

        public void LoadModel()
        {
            // Reloads the cheque that is already current, for example to re-read its status from
            // the database.
            this.LoadModel(this.Model.DocumentCheckGuid);
        }

        public void LoadModelWithItems()
        {
            // The model is loaded first because LoadModel replaces Model, and Items must be
            // attached to the new object.
            this.LoadModel();
            this.LoadItems();

            // Model.Items is given the same list instance as Items, so later changes to Items also
            // show through Model.Items.
            this.Model.Items = this.Items;
        }

        public void AddNew(bool isReturn, string note = "")
        {
            DocumentShift shift = SessionManager.CanAppContiniuWorking();

            using (SqlConnection connection = this.GetConnection())
            {
                // A new local header is built, but only the fields listed in the procedure call
                // are sent. The zeroed amount and total fields never reach the database.
                this.Model = new DocumentCheck();

                this.Model.AmountSales = decimal.Zero;
                this.Model.BeginTime = DateTime.Now;
                this.Model.CashierName = SessionManager.CurrentUser.UserName;
                this.Model.CashNumber = SessionManager.CashNumber;
                this.Model.DiscountSales = decimal.Zero;
                this.Model.DocumentCheckGuid = Guid.NewGuid();
                // The shift key and shift number come from the shift returned by the session check
                // above.
                this.Model.DocumentShiftGuid = shift.DocumentShiftGuid;
                this.Model.ShiftNumber = shift.DocumentNumber;
                this.Model.IsReturn = isReturn;
                this.Model.ShopSapCode = SessionManager.Organization.SapCode;
                this.Model.TotalCost = decimal.Zero;
                this.Model.TotalSales = decimal.Zero;
                this.Model.Note = note;

                // Model is replaced by the row that AddDocumentCheck returns. If the procedure
                // returns no row, Model becomes null.
                this.Model = connection.Query<DocumentCheck>("AddDocumentCheck", new { this.Model.DocumentCheckGuid, this.Model.BeginTime, this.Model.CashierName, this.Model.CashNumber, this.Model.DocumentShiftGuid, this.Model.ShiftNumber, this.Model.IsReturn, this.Model.ShopSapCode, this.Model.Note }).FirstOrDefault();

                this.RaisePropertyChanged(nameof(this.Model));
            }
        }


        internal void AddProductLabelItem(Guid productBatchGuid, string productLabel2)
        {
            using (var connection = this.GetConnection())
            {
                // The product unit for the batch is looked up in the database named in the
                // application settings.
                var productUnitInfo = connection.Query<ProductBatchInfo>("GetProductBatchInfo", new
                {
                    ProductBatchGuid = productBatchGuid,
                    DbName = Common.Properties.Settings.Default.DbName
                }).FirstOrDefault();

                // Adds one unit of the batch with the given label, using the same sign and
                // truncation rules as AddItem.
                this.AddItem(productBatchGuid, productUnitInfo.ProductUnitInfoGuid, Decimal.One, productLabel2);
            }
        }

        public void Delayed()
        {
            using (var connection = this.GetConnection())
            {
                // Sends only the cheque key, with no user name, and does not reload Model
                // afterwards.
                connection.Query("CheckDelayed", new
                {
                    DocumentCheckGuid = this.Model.DocumentCheckGuid,
                });
            }
        }

        public void UnDelay()
        {

            // The header is reloaded so the Delayed check below uses the database's current value,
            // not a cached one.
            this.LoadModel();

            if (!this.Model.Delayed)
            {
                throw new Exception("وضعیت سند در حالت معوقه نیست");
            }

            using (var connection = this.GetConnection())
            {
                // Clears the delayed state for the cheque and records the current user.
                connection.Query("CheckUnDelayed", new
                {
                    DocumentCheckGuid = this.Model.DocumentCheckGuid,
                    UserName = SessionManager.CurrentUser.UserName
                });
            }
        }

        private class ProductInfoForMxi
        {
            public string SapCode { get; set; }
            public string Name { get; set; }
            public string ProductClassCodeOFD { get; set; }
        }
    }
}
