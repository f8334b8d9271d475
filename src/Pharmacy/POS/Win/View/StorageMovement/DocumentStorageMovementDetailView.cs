using System;

namespace Pharmacy.POS.Win.View.StorageMovement
{
    /// <summary>
    /// Tab of a movement of goods between two stores: lines are added from the source store's
    /// stock list, removed, and the movement is signed; a movement closed unsigned is deleted.
    /// </summary>
    public class DocumentStorageMovementDetailView : SignedDocumentDetailView
    {
        internal DocumentStorageMovementViewModel viewModel;

        public DocumentStorageMovementDetailView() : base(typeof(DocumentStorageMovementViewModel), "Складские перемещения")
        {
            viewModel = new DocumentStorageMovementViewModel(this);
            viewModelBindingSource.DataSource = viewModel;
        }

        public DocumentStorageMovementDetailView(Guid documentGuid) : this()
        {
            LoadExsisting(documentGuid);
        }

        internal void AddNew(Guid posFromStoreGuid, Guid posToStoreGuid)
        {
            viewModel.AddNew(posFromStoreGuid, posToStoreGuid);
            RefreshData();
        }

        internal void LoadExsisting(Guid documentGuid)
        {
            // The guid must be set before RefreshData, because LoadModel reads it.
            viewModel.Model.DocumentStorageMovementGuid = documentGuid;
            RefreshData();
        }

        protected override void LoadDocument()
        {
            viewModel.LoadModel();
            viewModel.LoadItems();
        }

        protected override string DocumentTitle => viewModel.Model == null ? null : "Перемещение: " + viewModel.Model.DisplayName;

        protected override Guid PosStoreFromGuid => viewModel.Model.PosStoreFromGuid;

        protected override int ItemCount => viewModel.Items.Count;

        // Packs and pieces differ by their unit only.
        protected override void AddLine(Guid productBatchGuid, Guid productUnitInfoGuid, decimal quantity, bool pieces) => viewModel.AddItem(productBatchGuid, productUnitInfoGuid, quantity);

        protected override Guid? DeleteLine(object row)
        {
            var lineItem = row as DocumentStorageMovementLineItem;
            if (lineItem == null)
                return null;
            viewModel.Delete(lineItem.DocumentStorageMovementLineItemGuid);
            return lineItem.ProductBatchGuid;
        }

        protected override void Sign() => viewModel.Sign();

        protected override void DeleteDocument() => viewModel.DeleteDocument();
    }
}
