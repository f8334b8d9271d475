/*
 * Edits one return-to-supplier order in the database through Dapper, keeping the current header in
 * Model and the document's rows in Items. A session either creates a header with AddNew or loads
 * one with LoadModel, then changes rows with AddItem and Delete, and finally signs or deletes the
 * document. Each step opens its own connection and calls a named database command, most of them
 * keyed by the header's guid. Row changes update Items in place and raise a change notice for it,
 * and header loads do the same for Model. Model.Items and Items are separate lists until
 * LoadModelWithItems joins them.
 */
using Dapper;
using Pharmacy.POS.Common;
using Pharmacy.POS.Win.Global;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.POS.Win.View.ReturnToSupplierOrder
{
    public class ReturnToSupplierOrderViewModel : BaseViewModel
    {
        private List<DocumentReturnToSupplierOrderLineItem> _Items;
        private DocumentReturnToSupplierOrder _Model;

        /// <summary>
        /// The optional synchronizer goes to the base class. The constructor leaves a blank header
        /// and an empty row list, so bindings never see null before a load.
        /// </summary>
        public ReturnToSupplierOrderViewModel(System.ComponentModel.ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
            Model = new DocumentReturnToSupplierOrder();
            Items = new List<DocumentReturnToSupplierOrderLineItem>();
        }

        public List<DocumentReturnToSupplierOrderLineItem> Items { get => _Items; set => _Items = value; }
        public DocumentReturnToSupplierOrder Model { get => _Model; set => _Model = value; }

        /// <summary>
        /// Добавить позицию в документ
        /// </summary>
        public Guid AddItem(Guid productBatchGuid, Guid productUnitInfoGuid, decimal quantity)
        {
            // Checked before any database work starts, as AddNew also does.
            SessionManager.CanAppContiniuWorking();
            // This guid is sent as the batch operation id, and it is the value the method returns
            // to the caller.
            Guid lineItemGuid = Guid.NewGuid();
            using (var con = GetConnection())
            {
                // The command receives the batch, unit, quantity, user, operation type, document
                // guid and organization type, and returns the guid of the row to show. If the
                // command returns nothing, FirstOrDefault yields Guid.Empty.
                Guid res = con.Query<Guid>(@"ReturnToSupplierOrder_COMMAND_AddLineItem",
                    new { BatchOperationGuid = lineItemGuid, ProductBatchGuid = productBatchGuid, ProductUnitInfoGuid = productUnitInfoGuid, UserName = SessionManager.CurrentUser.UserName, Quantity = quantity, BatchOperationType = BatchOperationDocType.ReturnToSupplierOrder, DocumentReturnToSupplierOrderGuid = Model.DocumentReturnToSupplierOrderGuid, OrganizationTypeId = SessionManager.Organization.OranizationType }
                ).FirstOrDefault();
                // Pulls the fresh row into Items, either appending it or replacing an existing row
                // that has the same guid.
                LoadItem(res);
                return lineItemGuid;
            }
        }
        /// <summary>
        /// Удалить документ
        /// </summary>
        internal void DeleteDocument()
        {
            using (var con = GetConnection())
            {
                // Removes the whole document on the server under the current user's name; the
                // local Model and Items are left as they are.
                var res = con.Query<int>(@"ReturnToSupplierOrder_COMMAND_DeleteOnClose"
                        , new { Model.DocumentReturnToSupplierOrderGuid, UserName = SessionManager.CurrentUser.UserName }
                    ).FirstOrDefault();
            }
        }
        /// <summary>
        /// Удалить строку из документа
        /// </summary>
        public void Delete(Guid lineItemGuid)
        {
            using (var con = GetConnection())
            {
                con.Query(@"ReturnToSupplierOrder_COMMAND_RemoveLineItem"
                        , new { Model.DocumentReturnToSupplierOrderGuid, DocumentReturnToSupplierOrderLineItemGuid = lineItemGuid, UserName = SessionManager.CurrentUser.UserName }
                    );
            }
            // The server row is removed first and the matching local row second. If no local row
            // matches, FirstOrDefault yields null, and Remove(null) changes nothing unless the
            // list holds a null entry.
            var targetItemForDelete = Items.FirstOrDefault(f => f.DocumentReturnToSupplierOrderLineItemGuid == lineItemGuid);
            Items.Remove(targetItemForDelete);

            this.RaisePropertyChanged(nameof(Items));
        }
        /// <summary>
        /// Загрузить строки документа
        /// </summary>
        public void LoadItems()
        {
            using (var con = GetConnection())
            {
                // Clears and refills the same list object instead of replacing it, so anything
                // holding a reference to Items, such as Model.Items after LoadModelWithItems, sees
                // the new rows.
                this.Items.Clear();
                // The whole Model is passed as the parameter object, so the command takes its
                // values from Model's properties. Model must therefore be loaded or created first.
                this.Items.AddRange(con.Query<DocumentReturnToSupplierOrderLineItem>(@"ReturnToSupplierOrder_QUERY_SelectFullItemsByDocument"
                                , Model
                                )
                    );
                this.RaisePropertyChanged(nameof(Items));
            }
        }
        /// <summary>
        /// Загрузить строку документа
        /// </summary>
        public void LoadItem(Guid lineItemGuid)
        {
            using (var con = GetConnection())
            {
                var item = con.Query<DocumentReturnToSupplierOrderLineItem>(@"ReturnToSupplierOrder_QUERY_SelectFullLineItemByGuid"
                                , new { DocumentReturnToSupplierOrderLineItemGuid = lineItemGuid }
                                ).FirstOrDefault();
                // Rows are matched by line guid. A row that is already present is replaced at the
                // same position, so a row at index 2 stays at index 2, while a new row is appended
                // at the end.
                var foundItem = Items.FirstOrDefault(f => f.DocumentReturnToSupplierOrderLineItemGuid == lineItemGuid);
                if (foundItem == null)
                {
                    Items.Add(item);
                }
                else
                {
                    int index = Items.IndexOf(foundItem);
                    Items.Remove(foundItem);
                    Items.Insert(index, item);
                }
                this.RaisePropertyChanged(nameof(Items));
            }
        }
        /// <summary>
        /// Загрузить документ
        /// </summary>
        public void LoadModel(Guid documentGuid)
        {
            using (var con = GetConnection())
            {
                // Model is assigned before the null check, so when the command finds nothing, the
                // exception leaves Model set to null.
                Model = con.Query<DocumentReturnToSupplierOrder>("ReturnToSupplierOrder_QUERY_SelectFullModelByGuid"
                    , new { DocumentReturnToSupplierOrderGuid = documentGuid }).FirstOrDefault();
                if (Model == null)
                {
                    throw new Exception("Не найден документ");
                }
                this.RaisePropertyChanged(nameof(Model));
            }
        }

        /// <summary>
        /// Перезагрузить модель
        /// </summary>
        public void LoadModel()
        {
            // Reloads by the current header's guid, so Model must not be null here.
            LoadModel(Model.DocumentReturnToSupplierOrderGuid);
        }
        /// <summary>
        /// Перезагрузить модель вместе со строками
        /// </summary>
        public void LoadModelWithItems()
        {
            // The header is reloaded before the rows because LoadItems takes its parameters from
            // Model. Afterwards Model.Items points to the same list as Items.
            LoadModel();
            LoadItems();
            Model.Items = Items;
        }
        /// <summary>
        /// Создать новый документ
        /// </summary>
        public void AddNew(Guid posStoreGuid, string supplierSAPCode)
        {
            SessionManager.CanAppContiniuWorking();
            using (var con = GetConnection())
            {
                // Builds a draft header locally: the date comes from the database server's clock
                // cut to midnight, the current user becomes the cashier, and it gets a fresh guid,
                // a zero number, zero totals and an unsigned state.
                Model = new DocumentReturnToSupplierOrder();
                Model.DocumentDate = SessionManager.DbServerDateTime().Date;
                Model.CashierName = SessionManager.CurrentUser.UserName;
                Model.DocumentReturnToSupplierOrderGuid = Guid.NewGuid();

                Model.DocumentNumber = 0L;
                Model.TotalCost = 0m;
                Model.TotalSales = 0m;
                Model.IsSigned = false;
                Model.PosStoreFromGuid = posStoreGuid;
                Model.ShopSapCode = SessionManager.Organization.SapCode;
                Model.SupplierSapCode = supplierSAPCode;



                // The draft's properties are sent as parameters, and Model is replaced by the row
                // the command returns, so the header then holds what the server returned, not the
                // draft. If no row comes back, Model becomes null.
                Model = con.Query<DocumentReturnToSupplierOrder>(@"ReturnToSupplierOrder_Command_AddNewDocument"
                        , Model
                    ).FirstOrDefault();
                this.RaisePropertyChanged(nameof(Model));
            }
        }

        /// <summary>
        /// Подписать документ
        /// </summary>
        internal void Sign()
        {
            using (var con = GetConnection())
            {
                // Marks the document signed on the server for the current user. Model is not
                // reloaded here, so a caller that needs the new signing state must call LoadModel.
                var updatedCount = con.Query<int>(@"ReturnToSupplierOrder_COMMAND_DocumentSign"
                        , new { Model.DocumentReturnToSupplierOrderGuid, UserName = SessionManager.CurrentUser.UserName }
                    );
            }
        }
        /// <summary>
        /// Вспомогательная таблица для заполнения юнита в строке документа 
        /// </summary>
        private class ProducttUnitInfo
        {
            public decimal UnitNumerator { get; set; }
            public decimal UnitDenominator { get; set; }
        }
    }
}
