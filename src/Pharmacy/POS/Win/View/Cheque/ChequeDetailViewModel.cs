/*
 * Manages one sales or return receipt (a DocumentCheck) and its line items through Dapper calls on
 * EndPoints queries. Model holds the receipt header and Items holds its lines. Both must be filled
 * by AddNew or LoadModel before any item call, because every query is keyed by
 * Model.DocumentCheckGuid. Most edits first run the Unmounted check and refuse to write to a
 * receipt it reports. When the receipt is a DMED receipt, DMEDManager is called alongside each add
 * or delete so the prescription records follow the receipt lines. Items is patched in place after
 * each change, and listeners are told through RaisePropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Pharmacy.POS.Common;
using Pharmacy.POS.Win.Models;
using Pharmacy.POS.Win.Utils;
using Constants = Pharmacy.POS.Common.Constants;
using Pharmacy.POS.Win.Manager;

namespace Pharmacy.POS.Win.View.Cheque {
    public class ChequeDetailViewModel : BaseViewModel {
        /// <summary>
        /// In-memory copy of the receipt lines. LoadItems refills it, while LoadItem and Delete
        /// patch single rows. LoadModelWithItems assigns this same list instance to Model.Items.
        /// </summary>
        public List<DocumentCheckLineItem> Items { get; set; }
        /// <summary>
        /// Replaced wholesale by AddNew, LoadModel and LoadModelOld, so any unsaved in-memory
        /// fields on the previous instance are lost.
        /// </summary>
        public DocumentCheck Model { get; set; }

        public DMEDManager dMEDManager { get; set; }
        /// <summary>
        /// Only read by AddItem, which passes it to DMEDManager; callers must set it before adding
        /// lines to a DMED receipt.
        /// </summary>
        public int PrescriptionId { get; set; }


        /// <summary>
        /// AddNew always overwrites this, but LoadModel fills it only while it is still null. A
        /// non-null value makes LoadModel mark the loaded receipt as DMED.
        /// </summary>
        private List<PrescriptionResource> prescriptions;

        public ChequeDetailViewModel(
            ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke) {
            Model = new DocumentCheck();
            Items = new List<DocumentCheckLineItem>();
            dMEDManager= new DMEDManager();
         }

        /// <summary>
        /// Quantity is sent exactly as given, without the sign handling that AddItem applies. The
        /// row is then re-read so Items shows the stored values.
        /// </summary>
        public void UpdateItem(Guid lineItemGuid, decimal quantity) {
            using (var conn = GetConnection()) {
                // Any non-null scalar from the Unmounted query means the receipt can no longer be
                // changed, so the method throws before writing anything.
                var documentIsMounted = conn.ExecuteScalar<int?>(EndPoints.Unmounted,
                    new {@DocumentGuid = Model.DocumentCheckGuid});
                if (documentIsMounted.HasValue) throw new Exception("این فاکتور قبلا بسته شده است.");


                conn.Query(EndPoints.DocumentChequeLineItemUpdateQuantity, new {
                    DocumentLineItemGuid = lineItemGuid,
                    Quantity = quantity,
                    Author = SessionManager.CurrentUser.UserName,
                    DocumentCheckGuid = Model.DocumentCheckGuid
                });
                LoadItem(lineItemGuid);
            }
        }



        public Guid AddItem(Guid productBatchGuid, Guid productUnitInfoGuid, decimal quantity, string productLabel) {
            SessionManager.CanAppContiniuWorking();
            var lineItemGuid = Guid.NewGuid();
            using (var conn = GetConnection()) {
                // Return receipts store negative quantities and sales store positive ones,
                // whatever sign is passed in. For example, 3 becomes -3 on a return, and -3
                // becomes 3 on a sale.
                var q = Model.IsReturn ? Math.Abs(quantity) * -1 : Math.Abs(quantity);
                // Labels are cut to their first 40 characters; a 55-character label keeps only
                // characters 0 to 39. A null label passes through, since the null-conditional
                // comparison is false.
                if (productLabel?.Length > 40) {
                    productLabel = productLabel.Substring(0, 40);
                }

                // The DMED check runs before the open-receipt check and before the insert, so a
                // rejection from it throws with nothing written. DMEDManager receives the caller's
                // quantity, not the sign-adjusted q.
                if (dMEDManager.IsThisChequeDMEDCheque(Model.DocumentCheckGuid)) {

                    dMEDManager.CheckIssuePrescription(Model.DocumentCheckGuid, PrescriptionId, productBatchGuid, productUnitInfoGuid, quantity, productLabel);


                }

                var documentIsMounted = conn.ExecuteScalar<int?>(EndPoints.Unmounted,
                    new {@DocumentGuid = Model.DocumentCheckGuid});
                if (documentIsMounted.HasValue) throw new Exception("این فاکتور قبلا بسته شده است.");

                conn.Execute(EndPoints.DocumentChequeLineItemAdd, new {
                    DocumentLineItemGuid = lineItemGuid,
                    ProductBatchGuid = productBatchGuid,
                    ProductUnitInfoGuid = productUnitInfoGuid,
                    Author = SessionManager.CurrentUser.UserName,
                    Quantity = q,
                    DocumentTypeId = Model.IsReturn ? BatchOperationDocType.ChequeReturn : BatchOperationDocType.ChequeSale,
                    DocumentCheckGuid = Model.DocumentCheckGuid,
                    OrganizationType = SessionManager.Organization.OranizationType,
                    ProductLabel= productLabel,
                    Discount = ""
                });

                // Runs only after the receipt line exists, and reuses the same lineItemGuid so the
                // DMED record and the receipt line share one key.
                if (dMEDManager.IsThisChequeDMEDCheque(Model.DocumentCheckGuid)) {

                    dMEDManager.SaveOrUpdateDMEDLineItem(PrescriptionId, Model.DocumentCheckGuid, lineItemGuid,productBatchGuid,productUnitInfoGuid, quantity,productLabel);

                }
                // Re-reading the inserted row brings any values computed by the database into
                // Items.
                LoadItem(lineItemGuid);
                return lineItemGuid;

            }

           
        }

        /// <summary>
        /// Deletes the whole receipt header through the DocumentChequeDelete query. It does not
        /// touch Items or raise change notifications.
        /// </summary>
        internal void DeleteCheque() {

            using (var conn = GetConnection()) {

            

                var documentIsMounted = conn.ExecuteScalar<int?>(EndPoints.Unmounted,
                    new {@DocumentGuid = Model.DocumentCheckGuid});
                if (documentIsMounted.HasValue) throw new Exception("این فاکتور قبلا بسته شده است.");

                // Prescription data is removed only once the receipt is known to be open, so a
                // closed receipt keeps it.
                if (dMEDManager.IsThisChequeDMEDCheque(Model.DocumentCheckGuid))  {

                    dMEDManager.DeleteCheque(Model.DocumentCheckGuid);
                }


                // The integer result of the query is read but not used.
                conn.Query<int>(EndPoints.DocumentChequeDelete,
                    new {DocumentCheckGuid = Model.DocumentCheckGuid, Author = SessionManager.CurrentUser.UserName})
                    .FirstOrDefault();

              


            }
        }

        /// <summary>
        /// Removes one line from the database, then from Items directly instead of reloading. If
        /// the guid is not in Items, the Remove call returns false and the list is unchanged.
        /// </summary>
        public void Delete(Guid lineItemGuid) {
            using (var conn = GetConnection()) {
                var documentIsMounted = conn.ExecuteScalar<int?>(EndPoints.Unmounted,
                    new {@DocumentGuid = Model.DocumentCheckGuid});
                if (documentIsMounted.HasValue) throw new Exception("این فاکتور قبلا بسته شده است.");

                // Prescription line data is removed only once the receipt is known to be open.
                if (dMEDManager.IsThisChequeDMEDCheque(Model.DocumentCheckGuid))  {

                    dMEDManager.RemoveLineItem(lineItemGuid);
                }
                

                conn.Query(EndPoints.DocumentChequeLineItemDelete, new {
                    DocumentCheckGuid = Model.DocumentCheckGuid,
                    DocumentCheckLineItemGuid = lineItemGuid,
                    Author = SessionManager.CurrentUser.UserName
                });
            }

            var item = Items.FirstOrDefault(f => f.DocumentCheckLineItemGuid == lineItemGuid);
            Items.Remove(item);

            RaisePropertyChanged("Items");
        }

        /// <summary>
        /// Reloads the header and lines first, so the loop deletes what the database currently
        /// holds rather than a stale Items list.
        /// </summary>
        public void DeleteWithItems() {

            LoadModelWithItems();


            using (var conn = GetConnection()) {



                // BeginTransaction needs an open connection, whereas the other methods leave
                // opening to Dapper.
                conn.Open();
                var documentIsMounted = conn.ExecuteScalar<int?>(EndPoints.Unmounted,
                    new {@DocumentGuid = Model.DocumentCheckGuid});
                if (documentIsMounted.HasValue) throw new Exception("این فاکتور قبلا بسته شده است.");

                // All line, movement and header deletes share this transaction and become visible
                // only at Commit. If one throws, the transaction is disposed uncommitted along
                // with the connection and its work is rolled back.
                SqlTransaction transaction = conn.BeginTransaction();

                foreach (var item in Items) {
                    conn.Query(EndPoints.DocumentChequeLineItemDelete, new {
                        DocumentCheckGuid = Model.DocumentCheckGuid,
                        DocumentCheckLineItemGuid = item.DocumentCheckLineItemGuid,
                        Author = SessionManager.CurrentUser.UserName
                    }, transaction);

                    // Product movements are keyed by the line guid as their source document, so
                    // each line's stock movements go with it.
                    conn.Execute(EndPoints.ProductMovementDelete,
                        new { SourceDocumentGuid = item.DocumentCheckLineItemGuid },
                        transaction);

                }

                conn.Query(EndPoints.DocumentChequeDelete,
                    new { DocumentCheckGuid = Model.DocumentCheckGuid, Author = SessionManager.CurrentUser.UserName },
                    transaction);

                transaction.Commit();
                RaisePropertyChanged("Items");

            }


        }

        /// <summary>
        /// Model is passed as the parameter object, so Dapper binds the query parameters from its
        /// matching property names. Clear and AddRange keep the same list instance, so Model.Items
        /// stays linked to it.
        /// </summary>
        public void LoadItems() {
            using (var conn = GetConnection()) {
                Items.Clear();
                Items.AddRange(conn.Query<DocumentCheckLineItem>(EndPoints.DocumentChequeLineItemSelectByDocumentCheckGuid, Model));
                RaisePropertyChanged("Items");
            }
        }

        /// <summary>
        /// Replaces an existing row at its own index to keep the line order, or appends the row
        /// when it is new.
        /// </summary>
        public void LoadItem(Guid chequeLineItemGuid) {
            using (var conn = GetConnection()) {
                var item = conn.Query<DocumentCheckLineItem>(EndPoints.DocumentChequeLineItemSelectByGuid,
                    new { ChequeLineItemGuid = chequeLineItemGuid }).FirstOrDefault();
                var foundItem = Items.FirstOrDefault(f => f.DocumentCheckLineItemGuid == chequeLineItemGuid);
                if (foundItem == null)
                    Items.Add(item);
                else {
                    var indx = Items.IndexOf(foundItem);
                    Items.Remove(foundItem);
                    Items.Insert(indx, item);
                }

                RaisePropertyChanged("Items");
            }
        }

        public bool IsThisChequeDMEDCheque() {
            return dMEDManager.IsThisChequeDMEDCheque(Model.DocumentCheckGuid);

        }

        /// <summary>
        /// Uses the DocumentChequeSelectByGuid query. Unlike LoadModel, it loads no payments and
        /// never sets IsDMED.
        /// </summary>
        public void LoadModelOld(Guid documentCheckGuid) {
            using (var conn = GetConnection()) {
                Model = conn.Query<DocumentCheck>(EndPoints.DocumentChequeSelectByGuid,
                    new {DocumentCheckGuid = documentCheckGuid}).FirstOrDefault();
                if (Model == null) throw new Exception("چنین فاکتوری وجود ندارد یا حذف شده است.");
                RaisePropertyChanged("Model");

            }
        }


        /// <summary>
        /// Loads the header and then its payments into Model.Payments. Items and Model.Items are
        /// left as they were.
        /// </summary>
        public void LoadModel(Guid documentCheckGuid, List<PrescriptionResource> prescriptions = null) {
            if (this.prescriptions == null)
                this.prescriptions = prescriptions;
            using (var conn = GetConnection()) {

                Model = conn.Query<DocumentCheck>(EndPoints.DocumentChequeSelectByGuidVer2,
                    new {DocumentCheckGuid = documentCheckGuid}).FirstOrDefault();
                if (Model == null) throw new Exception("چنین فاکتوری وجود ندارد یا حذف شده است.");
                Model.Payments = conn.Query<DocumentCheckPayment>(EndPoints.DocumentChequePaymentSelectByDocumentCheckGuid,
                    new {DocumentCheckGuid = Model.DocumentCheckGuid}).ToList();

                // IsDMED is only ever set to true here, never cleared.
                if (this.prescriptions != null) {
                    Model.IsDMED = true;
                  
                }
                RaisePropertyChanged("Model");

            }
        }

        /// <summary>
        /// Re-reads the current receipt by its own guid, which requires Model to already hold a
        /// loaded or inserted receipt.
        /// </summary>
        public void LoadModel() {
            LoadModel(Model.DocumentCheckGuid);
        }
        public void LoadModelWithItems() {
            LoadModel();
            LoadItems();
            Model.Items = Items;
        }

        /// <summary>
        /// Creates and inserts a new empty receipt for the current shift. When prescriptions are
        /// given, it also creates one DMED record per prescription.
        /// </summary>
        public void AddNew(bool isReturn, string note = "", List<PrescriptionResource> prescriptions = null, string patientId = null) {
            this.prescriptions = prescriptions;
            // The returned shift supplies the shift guid and shift number stamped on the receipt.
            var currentShift = SessionManager.CanAppContiniuWorking();

            // The unclosed-DMED check runs before any insert, so a failure leaves no new receipt
            // behind.
            if (prescriptions != null && prescriptions.Count > 0) {
               
                // chech if there is another unclosed check
                dMEDManager.CheckUnclosedDMEDCheues();
            }

            using (var conn = GetConnection()) {

         

                Model = new DocumentCheck();
                if (prescriptions != null && prescriptions.Count > 0) {
                    Model.IsDMED = true;
                  
                }
                Model.AmountSales = 0;
                Model.BeginTime = DateTime.Now;
                Model.CashierName = SessionManager.CurrentUser.UserName;
                Model.CashNumber = SessionManager.CashNumber;
                Model.DiscountSales = 0;
                Model.DocumentCheckGuid = Guid.NewGuid();
                Model.DocumentShiftGuid = currentShift.DocumentShiftGuid;
                Model.ShiftNumber = currentShift.DocumentNumber;
                Model.IsReturn = isReturn;
                Model.ShopSapCode = SessionManager.Organization.SapCode;
                Model.TotalCost = 0;
                Model.TotalSales = 0;
                Model.Note = note;
                
                // Model is replaced by the row the insert query returns, so later steps use the
                // values as stored.
                Model = conn.Query<DocumentCheck>(EndPoints.DocumentChequeInsert, Model).FirstOrDefault();

                if (prescriptions != null && prescriptions.Count > 0) {

                    // Set again because the returned row replaced the object that was flagged
                    // before the insert.
                    Model.IsDMED = true;
                    foreach (var item in prescriptions) {

                        // Passes the appointment's remaining_count when the prescription has a
                        // drug_appointment, and null otherwise.
                        if (item.drug_appointment!=null) {
                        dMEDManager.AddNewCheque(item.Id, patientId, Model.DocumentCheckGuid, item.drug_appointment.remaining_count);

                        } else {
                        dMEDManager.AddNewCheque(item.Id, patientId ,Model.DocumentCheckGuid, null);

                        }

                 
                             
                             
                    }

              
                }


                RaisePropertyChanged("Model");

            }
        }

        /// <summary>
        /// Works on the guid argument rather than on Model. It yields the default value when the
        /// query returns no row.
        /// </summary>
        internal CashBackDBModel GetCashBack(Guid documentCheckGuid) {
            using (var conn = GetConnection()) {
                return conn.Query<CashBackDBModel>(EndPoints.DocumentCheckPaymentGetCashBack,
                        new { DocumentCheckGuid = documentCheckGuid })
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Looks up the batch's unit info with a fixed LabelStatus filter, then adds one unit
        /// through AddItem. AddItem turns that into -1 on return receipts.
        /// </summary>
        internal void AddProductLabelItem(Guid productBatchGuid, string productLabel2) {
           
            using (var conn = GetConnection()) {
                var productBatchInfo = conn.Query<ProductBatchInfo>(EndPoints.ProductBatchInfoSelectByProductBatch, new {ProductBatchGuid = productBatchGuid,LabelStatus = "کالا"})
                    .FirstOrDefault();

                AddItem(productBatchGuid, productBatchInfo.ProductUnitInfoGuid, 1, productLabel2);
            }
        }

        /// <summary>
        /// Sends the delay request with no open-receipt check and no reload of Model.
        /// </summary>
        public void Delayed() {
            using (var conn = GetConnection()) {
                conn.Query(EndPoints.ChequeDelayed, new {
                    DocumentCheckGuid = Model.DocumentCheckGuid
                });
            }
        }

        /// <summary>
        /// Reloads the receipt first so the Delayed flag reflects the database, and throws if the
        /// receipt is not delayed.
        /// </summary>
        public void UnDelay() {
            LoadModel();
            if (!Model.Delayed) {
                throw new Exception("این فاکتور در حالت نمایش نیست به همین دلیل قابل برگشت نیست.");
            }
            using (var conn = GetConnection()) {
                conn.Query(EndPoints.ChequeUndelay, new {
                    DocumentCheckGuid = Model.DocumentCheckGuid,Author= SessionManager.CurrentUser.UserName
                });
            }
        }



        private class ProductInfoForMxi {

            public string SapCode { get; set; }
            public string Name { get; set; }
            public string ProductClassCodeOFD { get; set; }
        }


    }
}
