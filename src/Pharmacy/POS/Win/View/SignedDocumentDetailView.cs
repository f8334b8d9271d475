using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Pharmacy.POS.Win.View.Cheque;
using System;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.View
{
    /// <summary>
    /// Tab of a store document that takes goods out of a store: lines are added from the stock
    /// list, removed, and the document is signed; a document closed unsigned is deleted.
    /// </summary>
    public abstract class SignedDocumentDetailView : DocumentLinesDetailView
    {
        private readonly string caption;
        private ChequeItemDetailViewModel chequeItemViewModel;
        public bool CloseWithoutConfirm { get; set; }

        /// <summary>
        /// The caption is the form's first text and the title of its questions.
        /// </summary>
        protected SignedDocumentDetailView(Type viewModelType, string caption)
        {
            this.caption = caption;
            signBarButtonItem = NewBarButtonItem("signBarButtonItem", "Подписать", 1, signBarButtonItem_ItemClick);
            refreshBarButtonItem = NewBarButtonItem("refreshBarButtonItem", "Обновить", 2, refreshBarButtonItem_ItemClick);
            InitializeComponent(viewModelType, caption, "Отмена", true, new LinkPersistInfo(signBarButtonItem), new LinkPersistInfo(refreshBarButtonItem, true));
            FormClosing += SignedDocumentDetailView_FormClosing;
            // After logout the form closes without the question.
            PubSub.LogOutEventHandler += PubSub_LogOutEventHandler;
        }

        /// <summary>
        /// Loads the document and its lines.
        /// </summary>
        protected abstract void LoadDocument();

        /// <summary>
        /// The tab's text; null while no document is loaded.
        /// </summary>
        protected abstract string DocumentTitle { get; }

        protected abstract Guid PosStoreFromGuid { get; }

        protected abstract void Sign();

        protected abstract void DeleteDocument();

        private void PubSub_LogOutEventHandler()
        {
            CloseWithoutConfirm = true;
        }

        protected void RefreshData()
        {
            LoadData(LoadDocument);
            string title = DocumentTitle;
            if (title != null)
                Text = title;
        }

        /// <summary>
        /// Adds the batch's whole rest in the source store: the packs when UnitOnly is set, the
        /// pieces when PieceOnly is set.
        /// </summary>
        internal void AddItemAllQuantity(Guid productBatchGuid, bool UnitOnly, bool PieceOnly)
        {
            AddRest(productBatchGuid, model =>
            {
                if (model.UnitRest > 0 && UnitOnly)
                    AddLine(productBatchGuid, model.ProductUnitInfoGuid, model.UnitRest, false);
                if (model.PieceUnitRest > 0 && PieceOnly)
                    AddLine(productBatchGuid, model.PieceProductUnitInfoGuid, model.PieceUnitRest.Value, true);
            });
        }

        /// <summary>
        /// Adds the batch's whole rest in the source store under its main unit.
        /// </summary>
        internal void AddItemAllQuantity2(Guid productBatchGuid)
        {
            AddRest(productBatchGuid, model => AddLine(productBatchGuid, model.ProductUnitInfoGuid, model.Rest, false));
        }

        /// <summary>
        /// Loads the batch's rest in the source store and adds lines of it; a batch without rest
        /// adds nothing and is not reported.
        /// </summary>
        private void AddRest(Guid productBatchGuid, Action<ProductBatchInfo> addLines)
        {
            if (chequeItemViewModel == null)
                chequeItemViewModel = new ChequeItemDetailViewModel(this);
            try
            {
                chequeItemViewModel.LoadProductBatchInfo(productBatchGuid, PosStoreFromGuid);
                var model = chequeItemViewModel.Model;
                if (model.Rest <= 0)
                    return;
                addLines(model);
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
            RequesUpdateSubs(productBatchGuid);
        }

        private void refreshBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshData();
        }

        private void signBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (XtraMessageBox.Show("Подписать документ?", caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                Sign();
                // A signed document is kept, so closing it must not offer to delete it.
                CloseWithoutConfirm = true;
                Close();
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }

        /// <summary>
        /// Closing a document not signed deletes it once the cashier agrees; answering No, or a
        /// failure while deleting, keeps the tab open.
        /// </summary>
        private void SignedDocumentDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CloseWithoutConfirm)
                return;
            try
            {
                if (XtraMessageBox.Show("Вы уверены что хотите закрыть документ ?", caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DeleteDocument();
                    return;
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
            e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                PubSub.LogOutEventHandler -= PubSub_LogOutEventHandler;
            base.Dispose(disposing);
        }

        private BarButtonItem signBarButtonItem;
        private BarButtonItem refreshBarButtonItem;
    }
}
