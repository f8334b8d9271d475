using DevExpress.XtraBars;
using System;

namespace Pharmacy.POS.Win.View.Cheque
{
    /// <summary>
    /// Tab of a cheque by accounting-marking code: its lines are made from the batches added from
    /// the stock list and kept by ReceiptDetailViewModel; the pre-cheque prints them.
    /// </summary>
    public class ReceiptDetailView : DocumentLinesDetailView
    {
        internal ReceiptDetailViewModel viewModel;

        public ReceiptDetailView()
        {
            printBarButtonItem = NewBarButtonItem("printBarButtonItem", "Пред. чек", 1, printBarButtonItem_ItemClick);
            InitializeComponent(typeof(ReceiptDetailViewModel), "Чек по коду уч. маркировки", "Закрыть", false, new LinkPersistInfo(printBarButtonItem));
            itemsGridView.DoubleClick += itemsGridView_DoubleClick;
            viewModel = new ReceiptDetailViewModel(this);
            viewModelBindingSource.DataSource = viewModel;
            viewModel.AddNew();
        }

        protected override int ItemCount => viewModel.Items.Count;

        /// <summary>
        /// Packs and pieces each become a line, pieces counted by the view model's zero-quantity
        /// rule.
        /// </summary>
        protected override void AddLine(Guid productBatchGuid, Guid productUnitInfoGuid, decimal quantity, bool pieces)
        {
            if (pieces)
                viewModel.AddItem(productBatchGuid, productUnitInfoGuid, 0, quantity);
            else
                viewModel.AddItem(productBatchGuid, productUnitInfoGuid, quantity, 0);
        }

        /// <summary>
        /// A non-zero pack quantity takes precedence; the piece quantity is used only when the pack
        /// quantity is zero.
        /// </summary>
        internal void UpdateItem(Guid lineItemGuid, Guid productBatchGuid)
        {
            var itemDetailView = new ChequeItemDetailView(productBatchGuid);
            itemDetailView.RequesAddUpdateChequeItem += (quantity, productUnitInfoGuid, pieceQuantity, pieceProductUnitInfoGuid) =>
            {
                viewModel.UpdateItem(lineItemGuid, quantity != 0 ? quantity : pieceQuantity);
            };
            itemDetailView.ShowDialog();
            RequesUpdateSubs(productBatchGuid);
        }

        private void itemsGridView_DoubleClick(object sender, EventArgs e)
        {
            var lineItem = itemsGridView.GetFocusedRow() as DocumentCheckLineItem;
            if (lineItem == null)
                return;
            UpdateItem(lineItem.DocumentCheckLineItemGuid, lineItem.ProductBatchGuid);
        }

        protected override Guid? DeleteLine(object row)
        {
            var lineItem = row as DocumentCheckLineItem;
            if (lineItem == null)
                return null;
            viewModel.Delete(lineItem.DocumentCheckLineItemGuid);
            return lineItem.ProductBatchGuid;
        }

        private void printBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                viewModel.LoadModelWithItems();
                PrintManager.PrintPriviewCheque(viewModel.Model);
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        private BarButtonItem printBarButtonItem;
    }
}
