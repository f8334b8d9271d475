using Pharmacy.POS.Win.View.Cheque;
using System;

namespace Pharmacy.POS.Win.View.ReturnToSupplierOrder
{
    /// <summary>
    /// Tab of an order to return goods to a supplier: lines are added from the stock list, removed,
    /// and the order is signed; an order closed unsigned is deleted.
    /// </summary>
    public class ReturnToSupplierOrderDetailView : SignedDocumentDetailView
    {
        internal ReturnToSupplierOrderViewModel viewModel;

        public ReturnToSupplierOrderDetailView() : base(typeof(ReturnToSupplierOrderViewModel), "Обмен поставщику")
        {
            viewModel = new ReturnToSupplierOrderViewModel(this);
            viewModelBindingSource.DataSource = viewModel;
        }

        public ReturnToSupplierOrderDetailView(Guid documentGuid) : this()
        {
            LoadExsisting(documentGuid);
        }

        internal void AddNew(Guid posStoreGuid, string supplierSapCode)
        {
            viewModel.AddNew(posStoreGuid, supplierSapCode);
            RefreshData();
        }

        internal void LoadExsisting(Guid documentGuid)
        {
            // The guid must be set before RefreshData, because LoadModel reads it.
            viewModel.Model.DocumentReturnToSupplierOrderGuid = documentGuid;
            RefreshData();
        }

        protected override void LoadDocument()
        {
            viewModel.LoadModel();
            viewModel.LoadItems();
        }

        protected override string DocumentTitle => viewModel.Model == null ? null : "Обмен поставщику: " + viewModel.Model.DisplayName + " (" + viewModel.Model.PosStoreFrom + ", " + viewModel.Model.SupplierSapCode + ")";

        protected override Guid PosStoreFromGuid => viewModel.Model.PosStoreFromGuid;

        protected override int ItemCount => viewModel.Items.Count;

        protected override ChequeItemDetailView NewItemDetailView(Guid productBatchGuid) => new ChequeItemDetailView(productBatchGuid, null, null, true);

        // Packs and pieces differ by their unit only.
        protected override void AddLine(Guid productBatchGuid, Guid productUnitInfoGuid, decimal quantity, bool pieces) => viewModel.AddItem(productBatchGuid, productUnitInfoGuid, quantity);

        protected override Guid? DeleteLine(object row)
        {
            var lineItem = row as DocumentReturnToSupplierOrderLineItem;
            if (lineItem == null)
                return null;
            viewModel.Delete(lineItem.DocumentReturnToSupplierOrderLineItemGuid);
            return lineItem.ProductBatchGuid;
        }

        protected override void Sign() => viewModel.Sign();

        protected override void DeleteDocument() => viewModel.DeleteDocument();
    }
}
