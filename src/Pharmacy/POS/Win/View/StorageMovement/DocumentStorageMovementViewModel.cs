using Dapper;
using Pharmacy.POS.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.POS.Win.View.StorageMovement
{
    /// <summary>
    /// Holds one movement between stores and its lines; every change goes through a database
    /// procedure, and the in-memory Items list is then brought in line with the result.
    /// </summary>
    internal class DocumentStorageMovementViewModel : BaseViewModel
    {
        public DocumentStorageMovementViewModel(System.ComponentModel.ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
            Model = new DocumentStorageMovement();
            Items = new List<DocumentStorageMovementLineItem>();
        }

        public List<DocumentStorageMovementLineItem> Items { get; set; }
        public DocumentStorageMovement Model { get; set; }

        /// <summary>
        /// Добавить позицию в документ
        /// </summary>
        public Guid AddItem(Guid productBatchGuid, Guid productUnitInfoGuid, decimal quantity)
        {
            SessionManager.CanAppContiniuWorking();
            Guid lineItemGuid = Guid.NewGuid();
            using (var con = GetConnection())
            {
                Guid res = con.Query<Guid>(@"DocumentStorageMovement_COMMAND_AddLineItem",
                    new { BatchOperationGuid = lineItemGuid, ProductBatchGuid = productBatchGuid, ProductUnitInfoGuid = productUnitInfoGuid, UserName = SessionManager.CurrentUser.UserName, Quantity = quantity, BatchOperationType = BatchOperationDocType.StorageMovement, DocumentStorageMovementGuid = Model.DocumentStorageMovementGuid }
                ).FirstOrDefault();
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
                con.Query<int>(@"DocumentStorageMovement_COMMAND_DeleteOnClose"
                        , new { Model.DocumentStorageMovementGuid, UserName = SessionManager.CurrentUser.UserName }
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
                con.Query(@"DocumentStorageMovement_COMMAND_RemoveLineItem"
                        , new { Model.DocumentStorageMovementGuid, DocumentStorageMovementLineItemGuid = lineItemGuid, UserName = SessionManager.CurrentUser.UserName }
                    );
            }
            Items.Remove(Items.FirstOrDefault(f => f.DocumentStorageMovementLineItemGuid == lineItemGuid));
            RaisePropertyChanged(nameof(Items));
        }

        /// <summary>
        /// Загрузить строки документа
        /// </summary>
        public void LoadItems()
        {
            using (var con = GetConnection())
            {
                Items.Clear();
                Items.AddRange(con.Query<DocumentStorageMovementLineItem>(@"DocumentStorageMovement_QUERY_SelectFullItemsByDocument"
                                , new { Model.DocumentStorageMovementGuid }));
                RaisePropertyChanged(nameof(Items));
            }
        }

        /// <summary>
        /// Загрузить строку документа
        /// </summary>
        public void LoadItem(Guid lineItemGuid)
        {
            using (var con = GetConnection())
            {
                var item = con.Query<DocumentStorageMovementLineItem>(@"DocumentStorageMovement_QUERY_SelectFullLineItemByGuid"
                                , new { DocumentStorageMovementLineItemGuid = lineItemGuid }).FirstOrDefault();
                var foundItem = Items.FirstOrDefault(f => f.DocumentStorageMovementLineItemGuid == lineItemGuid);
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
                RaisePropertyChanged(nameof(Items));
            }
        }

        /// <summary>
        /// Загрузить документ
        /// </summary>
        public void LoadModel(Guid documentGuid)
        {
            using (var con = GetConnection())
            {
                Model = con.Query<DocumentStorageMovement>("DocumentStorageMovement_QUERY_SelectFullModelByGuid"
                    , new { DocumentStorageMovementGuid = documentGuid }).FirstOrDefault();
                if (Model == null)
                {
                    throw new Exception("Не найден документ");
                }
                RaisePropertyChanged(nameof(Model));
            }
        }

        /// <summary>
        /// Перезагрузить модель
        /// </summary>
        public void LoadModel()
        {
            LoadModel(Model.DocumentStorageMovementGuid);
        }

        /// <summary>
        /// Создать новый документ
        /// </summary>
        public void AddNew(Guid posFromStoreGuid, Guid posToStoreGuid)
        {
            SessionManager.CanAppContiniuWorking();
            using (var con = GetConnection())
            {
                Model = new DocumentStorageMovement();
                Model.DocumentDate = SessionManager.DbServerDateTime().Date;
                Model.CashierName = SessionManager.CurrentUser.UserName;
                Model.DocumentStorageMovementGuid = Guid.NewGuid();
                Model.PosStoreFromGuid = posFromStoreGuid;
                Model.PosStoreToGuid = posToStoreGuid;
                Model.ShopSapCode = SessionManager.Organization.SapCode;
                Model = con.Query<DocumentStorageMovement>(@"DocumentStorageMovement_Command_AddNewDocument"
                        , new { Model.DocumentStorageMovementGuid, Model.ShopSapCode, Model.DocumentDate, Model.PosStoreFromGuid, Model.PosStoreToGuid, Model.CashierName }
                    ).FirstOrDefault();
                RaisePropertyChanged(nameof(Model));
            }
        }

        /// <summary>
        /// Подписать документ
        /// </summary>
        internal void Sign()
        {
            using (var con = GetConnection())
            {
                con.Query<int>(@"DocumentStorageMovement_COMMAND_DocumentSign"
                        , new { Model.DocumentStorageMovementGuid, UserName = SessionManager.CurrentUser.UserName }
                    );
            }
        }
    }
}
