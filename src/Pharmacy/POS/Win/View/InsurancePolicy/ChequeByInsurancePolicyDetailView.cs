/*
 * Edits the line items of one invoice (a cheque) that is tied to an insurance policy, shown in a
 * read-only grid bound to ChequeByInsurancePolicyDetailViewModel through three chained binding
 * sources. Items come in through AddItem, AddItemAllQuantity and AddItemAllQuantity2, which look
 * up the product batch in a lazily created ChequeItemDetailViewModel and, for label-scanned
 * batches, ask for one product label per unit before calling viewModel.AddItem. Every add, update
 * or delete from the dialogs, the grid or the toolbar ends by raising RequesUpdateChequeItem with
 * the batch guid, so a subscriber can refresh its view of that batch. Closing the form asks for
 * confirmation and deletes the cheque on Yes, unless signing or a logout has set
 * closeWithoutConfirm first.
 */
using DevExpress.Utils;
using Pharmacy.POS.Win.View.Cheque;
using Pharmacy.POS.Win.View.ProductLabel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.View.InsurancePolicy
{
    public partial class ChequeByInsurancePolicyDetailView : BaseForm
    {
        /// <summary>
        /// Created in the constructor with this form as its owner, and set as the data source of
        /// viewModelBindingSource, so the Items and Model binding sources resolve against this
        /// instance.
        /// </summary>
        internal ChequeByInsurancePolicyDetailViewModel viewModel;
        /// <summary>
        /// Created on first use and shared by the three add methods; each use calls
        /// LoadProductBatchInfo again, so its Model always describes the batch loaded last.
        /// </summary>
        private ChequeItemDetailViewModel chequeItemViewModel;
        /// <summary>
        /// Set by the logout notice and by a successful sign; when true, FormClosing lets the form
        /// close without the delete prompt in CancelCheque.
        /// </summary>
        private bool closeWithoutConfirm;

        /// <summary>
        /// InitializeComponent must run first because the binding sources are created there.
        /// Setting viewModelBindingSource to the instance replaces the design-time type, and the
        /// dependent sources (DataMember "Items" and "Model") then follow the live object.
        /// </summary>
        public ChequeByInsurancePolicyDetailView()
        {
            InitializeComponent();
            viewModel = new ChequeByInsurancePolicyDetailViewModel(this);
            viewModelBindingSource.DataSource = viewModel;
            BindModel(modelBindingSource, viewModel, () => viewModel.Model);
            PubSub.LogOutEventHandler += PubSub_LogOutEventHandler;
        }

        /// <summary>
        /// Chains to the parameterless constructor so that the bindings exist before the existing
        /// cheque is loaded.
        /// </summary>
        public ChequeByInsurancePolicyDetailView(Guid DocumentCheckGuid) : this()
        {
            LoadExsisting(DocumentCheckGuid);
        }

        /// <summary>
        /// Only the guid is set on the model; the data itself is read by the LoadModel and
        /// LoadItems actions in RefreshData.
        /// </summary>
        internal void LoadExsisting(Guid DocumentCheckGuid)
        {
            viewModel.Model.DocumentCheckGuid = DocumentCheckGuid;
            RefreshData();
        }

        internal void AddNew(InsurancePolicyModel insurancePolicyModel)
        {
            viewModel.AddNew(insurancePolicyModel);
        }

        private void PubSub_LogOutEventHandler()
        {
            closeWithoutConfirm = true;
        }

        /// <summary>
        /// LoadModel is queued before LoadItems, and the list is handed to LoadData from the base
        /// form.
        /// </summary>
        private void RefreshData()
        {
            var actions = new List<Action>();
            actions.Add(viewModel.LoadModel);
            actions.Add(viewModel.LoadItems);
            LoadData(actions);
        }

        /// <summary>
        /// Raises the ItemClick of the hidden cash payment item, so whatever handler is attached to
        /// it runs as if the item had been clicked.
        /// </summary>
        internal void PaymentByCash()
        {
            cashPaymentBarButtonItem.PerformClick();
        }

        internal void PaymentByATM()
        {
            ATMpaymentBarButtonItem.PerformClick();
        }

        /// <summary>
        /// Returns true only when the user answers Yes and DeleteCheque completes. A No answer, or
        /// an exception (logged as a warning), returns false, which makes FormClosing cancel the
        /// close.
        /// </summary>
        private bool CancelCheque()
        {
            try
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("آیا مطمئن هستید که می خواهید این فاکتور را باز گردانی کنید؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    viewModel.DeleteCheque();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }

            return false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        private void deleteItemBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The as-cast gives null when no row is focused, so the method then does nothing.
                var lineItem = chequeGridView.GetFocusedRow() as DocumentCheckLineItem;
                if (lineItem == null)
                {
                    return;
                }

                viewModel.Delete(lineItem.DocumentCheckLineItemGuid);
                // Subscribers are told which product batch changed, using the guid read from the
                // row before it was deleted.
                RequesUpdateSubs(lineItem.ProductBatchGuid);
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        private void CancelBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
           Close();
        }

        private void RefreshBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Adds whatever is still left of a batch to the cheque, in whole units and/or pieces
        /// depending on the two flags. Both parts of each condition are evaluated because of the
        /// non-short-circuit &amp;, but a part is added only when both are true. Exceptions are
        /// logged as warnings and not rethrown.
        /// </summary>
        internal void AddItemAllQuantity(Guid productBatchGuid, bool UnitOnly, bool PieceOnly)
        {
            if (chequeItemViewModel == null)
            {
                chequeItemViewModel = new ChequeItemDetailViewModel(this);
            }

            try
            {
                chequeItemViewModel.LoadProductBatchInfo(productBatchGuid);
                var model = chequeItemViewModel.Model;

                if (model.ShouldScanProductLabel)
                {

                    if (model.Rest <= 0)
                        return;

                    if (model.UnitRest > 0 & UnitOnly)
                    {
                        // Label-scanned batches get one line per unit with quantity 1, each with
                        // its own label; for example, UnitRest 3 opens three label dialogs and
                        // adds three lines.
                        for (int i = 0; i < model.UnitRest; i++)
                        {
                            SingleProductLabelForm form = new SingleProductLabelForm(true);
                            if (form.ShowDialog() != DialogResult.OK)
                            {
                                // A dismissed dialog throws only when labels are required;
                                // otherwise the line is still added with whatever the form holds
                                // as ProductLabel.
                                if (AppSettings.ProductLabelIsRequired)
                                    throw new Exception("پروردگار اطلاعات الزامی روی برچسب محصول می باشد");
                            }
                            viewModel.AddItem(productBatchGuid, model.ProductUnitInfoGuid, 1, form.ProductLabel);
                        }
                    }

                    if (model.PieceUnitRest > 0 & PieceOnly)
                    {
                        SingleProductLabelForm form = new SingleProductLabelForm(false);
                        if (form.ShowDialog() != DialogResult.OK)
                        {
                            if (AppSettings.ProductLabelIsRequired)
                                throw new Exception("پروردگار اطلاعات الزامی روی برچسب محصول می باشد");
                        }
                        // Pieces share one label dialog and are added as a single line with the
                        // whole PieceUnitRest.
                        viewModel.AddItem(productBatchGuid, model.PieceProductUnitInfoGuid, model.PieceUnitRest.Value, form.ProductLabel);
                    }

                }
                else
                {
                    if (model.Rest <= 0)
                        return;

                    if (model.UnitRest > 0 & UnitOnly)
                    {
                        viewModel.AddItem(productBatchGuid, model.ProductUnitInfoGuid, model.UnitRest, "");
                    }

                    if (model.PieceUnitRest > 0 & PieceOnly)
                    {
                        viewModel.AddItem(productBatchGuid, model.PieceProductUnitInfoGuid, model.PieceUnitRest.Value, "");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }

        }

        /// <summary>
        /// Adds the full remaining quantity (Rest) of the batch as one unlabelled line in the main
        /// unit, and ignores the label and piece settings.
        /// </summary>
        internal void AddItemAllQuantity2(Guid productBatchGuid)
        {
            if (chequeItemViewModel == null)
            {
                chequeItemViewModel = new ChequeItemDetailViewModel(this);
            }

            try
            {
                chequeItemViewModel.LoadProductBatchInfo(productBatchGuid);
                var model = chequeItemViewModel.Model;

                if (model.Rest <= 0)
                    return;

                viewModel.AddItem(productBatchGuid, model.ProductUnitInfoGuid, model.Rest, "");
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }

        /// <summary>
        /// Opens the item dialog, and its RequesAddUpdateChequeItem handler does the actual adding.
        /// RequesUpdateSubs runs after ShowDialog returns, whether or not anything was added.
        /// </summary>
        internal void AddItem(Guid productBatchGuid)
        {
            var itemDetailView = new ChequeItemDetailView(productBatchGuid);
            itemDetailView.RequesAddUpdateChequeItem += (decimal quantity, Guid productUnitInfoGuid, decimal pieceQuantity, Guid pieceProductUnitInfoGuid) =>
            {
                if (chequeItemViewModel == null)
                {
                    chequeItemViewModel = new ChequeItemDetailViewModel(this);
                }
                chequeItemViewModel.LoadProductBatchInfo(productBatchGuid);
                var productBatchInfo = chequeItemViewModel.Model;
                Guid newAddedItemGuid = Guid.Empty;
                Guid pieceNewAddedItemGuid = Guid.Empty;
                var unitAddedItemGuids = new List<Guid>();
                try
                {
                    if (productBatchInfo.ShouldScanProductLabel)
                    {
                        if (quantity != 0)
                        {
                            // One labelled line is added per unit. The sign follows IsReturn, so
                            // return cheques get -1 per line.
                            for (int i = 0; i < quantity; i++)
                            {
                                var form = new SingleProductLabelForm(true);
                                if (form.ShowDialog() != DialogResult.OK)
                                {
                                    if (AppSettings.ProductLabelIsRequired)
                                        throw new Exception("پروردگار اطلاعات الزامی روی برچسب محصول می باشد");

                                    // When labels are optional and a dialog is dismissed, the rest
                                    // of the quantity becomes one unlabelled line and the loop
                                    // stops. Example: quantity 5, dismissed at i = 2, gives two
                                    // labelled lines of 1 and one line of 3 (or -3 on a return).
                                    newAddedItemGuid = viewModel.AddItem(productBatchGuid, productUnitInfoGuid, (viewModel.Model.IsReturn ? -1 : 1) * (quantity - i), "");
                                    break;
                                }

                                var label = form.ProductLabel;
                                var q = (viewModel.Model.IsReturn ? -1 : 1);
                                newAddedItemGuid = viewModel.AddItem(productBatchGuid, productUnitInfoGuid, q, label);
                                unitAddedItemGuids.Add(newAddedItemGuid);
                            }
                        }

                        if (pieceQuantity != 0)
                        {
                            var form = new SingleProductLabelForm(false);
                            if (form.ShowDialog() != DialogResult.OK)
                            {
                                if (AppSettings.ProductLabelIsRequired)
                                    throw new Exception("پروردگار اطلاعات الزامی روی برچسب محصول می باشد");
                            }
                            var label = form.ProductLabel;
                            if (viewModel.Model.IsReturn)
                            {
                                pieceQuantity = (-1.0m) * pieceQuantity;
                            }
                            pieceNewAddedItemGuid = viewModel.AddItem(productBatchGuid, pieceProductUnitInfoGuid, pieceQuantity, label);
                        }

                        if (viewModel.Items.Count > 0)
                        {
                            // Moves the grid focus to the last row in the item list after the add.
                            this.itemsBindingSource.Position = (viewModel.Items.Count - 1);
                        }
                    }
                    else
                    {
                        if (quantity != 0)
                        {
                            if (viewModel.Model.IsReturn)
                            {
                                quantity = (-1.0m) * quantity;
                            }
                            newAddedItemGuid = viewModel.AddItem(productBatchGuid, productUnitInfoGuid, quantity, "");
                        }

                        if (pieceQuantity != 0)
                        {
                            if (viewModel.Model.IsReturn)
                            {
                                pieceQuantity = (-1.0m) * pieceQuantity;
                            }
                            pieceNewAddedItemGuid = viewModel.AddItem(productBatchGuid, pieceProductUnitInfoGuid, pieceQuantity, "");
                        }

                        if (viewModel.Items.Count > 0)
                        {
                            this.itemsBindingSource.Position = (viewModel.Items.Count - 1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On failure, this removes the lines whose guids were recorded in this call.
                    // Every labelled unit line added by the per-unit loop is removed as well.
                    foreach (var addedGuid in unitAddedItemGuids)
                    {
                        // The unlabelled remainder line and the last labelled line are both held
                        // in newAddedItemGuid. Skipping that guid here leaves it to the single
                        // delete below, so no line is deleted twice.
                        if (addedGuid != newAddedItemGuid)
                            viewModel.Delete(addedGuid);
                    }

                    if (newAddedItemGuid != Guid.Empty)
                    {
                        viewModel.Delete(newAddedItemGuid);
                    }

                    if (pieceNewAddedItemGuid != Guid.Empty)
                    {
                        viewModel.Delete(pieceNewAddedItemGuid);
                    }

                    // The exception is raised again from inside the dialog's event handler, after
                    // the rollback above.
                    throw ex;
                }
            };
            itemDetailView.ShowDialog();
            RequesUpdateSubs(productBatchGuid);
        }

        /// <summary>
        /// Only the existing line is changed: its quantity becomes quantity if that is non-zero,
        /// and pieceQuantity otherwise. Unlike AddItem, no sign is applied here for returns.
        /// </summary>
        internal void UpdateItem(Guid lineItemGuid, Guid productbatchGuid)
        {
            var itemDetailView = new ChequeItemDetailView(productbatchGuid, lineItemGuid);
            itemDetailView.RequesAddUpdateChequeItem += (decimal quantity, Guid productUnitInfoGuid, decimal pieceQuantity, Guid pieceProductUnitInfoGuid) =>
            {
                if (quantity != 0)
                {
                    viewModel.UpdateItem(lineItemGuid, quantity);
                }
                else
                {
                    viewModel.UpdateItem(lineItemGuid, pieceQuantity);
                }
            };
            itemDetailView.ShowDialog();
            RequesUpdateSubs(productbatchGuid);
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void RequesUpdateSubs(Guid productBatchGuid)
        {
            if (RequesUpdateChequeItem != null)
                RequesUpdateChequeItem(productBatchGuid);
        }

        private void chequeGridView_DoubleClick(object sender, EventArgs e)
        {
            var lineItem = chequeGridView.GetFocusedRow() as DocumentCheckLineItem;
            if (lineItem == null)
            {
                return;
            }

            UpdateItem(lineItem.DocumentCheckLineItemGuid, lineItem.ProductBatchGuid);
        }

        /// <summary>
        /// Reloads the model together with its items before handing it to PrintManager, so the
        /// printout reflects the reloaded data.
        /// </summary>
        private void printChequeBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            viewModel.LoadModelWithItems();
            PrintManager.PrintCheque(viewModel.Model);
        }

        private void ChequeDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close path except logout and a successful sign goes through the delete prompt.
            // Answering No keeps the form open.
            if (!closeWithoutConfirm)
                e.Cancel = !CancelCheque();
        }

        /// <summary>
        /// Colours each data row by how soon its expiration date comes, measured from the cheque's
        /// BeginTime date. Checks run from nearest to farthest and the first match wins. Example:
        /// an expiry two months after BeginTime fails the "under 1 month" check and matches "under
        /// 3 months", so the row turns orange.
        /// </summary>
        private void chequeGridView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            // Negative handles are not data rows, so there is no line item to read.
            if (e.RowHandle < 0)
                return;

            var row = view.GetRow(e.RowHandle);
            var item = (DocumentCheckLineItem)row;
            var expirationDate = item.ExpirationDate;
            var toDate = viewModel.Model.BeginTime.Date;
            // Rows without an expiration date keep the default style.
            if (!expirationDate.HasValue) return;


            // HighPriority is set for every dated row, so the colours below take precedence over
            // the view's even and odd row appearances.
            e.HighPriority = true;
            // Items that expire on or before the cheque date get a fixed HTML background colour
            // and white text.
            if (expirationDate <= toDate)
            {
                e.Appearance.BackColor = ColorTranslator.FromHtml("#aa0404");
                e.Appearance.ForeColor = Color.White;
                return;
            }


            if (expirationDate < toDate.AddMonths(1))
            {
                e.Appearance.BackColor = Color.Pink;
                return;
            }

            if (expirationDate < toDate.AddMonths(3))
            {
                e.Appearance.BackColor = Color.Orange;
                return;
            }

            if (expirationDate < toDate.AddMonths(6))
            {
                e.Appearance.BackColor = ColorTranslator.FromHtml("#baed91");
                return;
            }

            // Expiry dates that are 8 months or more past BeginTime get no colour change.
            if (expirationDate < toDate.AddMonths(8))
            {
                e.Appearance.BackColor = ColorTranslator.FromHtml("#F4F7F5");
                return;
            }
        }

        private void priviewCheckBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                viewModel.LoadModelWithItems();
                PrintManager.PrintCheque(viewModel.Model);
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        private void chequeGridView_KeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key works only while the delete toolbar item is enabled, so disabling
            // that item also blocks the shortcut.
            if (deleteItemBarButtonItem.Enabled && e.KeyCode == Keys.Delete)
            {
                deleteItemBarButtonItem.PerformClick();
            }
        }

        private void activateBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("آیا مطمئن هستید که می خواهید این فاکتور را فعال نمائید؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // closeWithoutConfirm is set only after Sign returns, so the Close that
                    // follows skips the delete prompt. If Sign throws, the exception is logged as
                    // a warning and the form stays open.
                    viewModel.Sign();
                    closeWithoutConfirm = true;
                    Close();
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }
    }
}
