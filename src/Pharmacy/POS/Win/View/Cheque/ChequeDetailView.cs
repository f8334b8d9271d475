/*
 * Shows one sales or return cheque as a read-only grid of line items and drives its lifecycle:
 * adding, editing and deleting lines, applying a retail promotion, and handing off to the payment
 * dialogs. The form owns a ChequeDetailViewModel whose Items list feeds the grid through the
 * binding sources, and every change is followed by raising RequesUpdateChequeItem with the product
 * batch so listeners can refresh. The CloseWithoutConfirm flag governs closing: while it is false,
 * closing asks the user and deletes the cheque, so each successful payment, and a logout, sets it
 * before calling Close. Grid column layout and row font size persist between sessions, to an XML
 * file beside the executable and through AppSettings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.Win.Models;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.Manager.RetailIncentive;
using Pharmacy.POS.Win.View.Cheque.OflinePayment;
using DevExpress.XtraGrid.Columns;
using System.IO;
using DevExpress.Utils;
using System.Net.Http;
using DevExpress.XtraBars.Docking2010.Customization;

namespace Pharmacy.POS.Win.View.Cheque
{
    public partial class ChequeDetailView : BaseForm
    {
        /// <summary>
        /// Signature of the notification raised after a line for the given product batch is added,
        /// updated or deleted.
        /// </summary>
        public delegate void UpdateChequeItem(Guid productBatchGuid);
        public event UpdateChequeItem RequesUpdateChequeItem;

        #region VARIABLE

        /// <summary>
        /// Backing model for the form; the grid binds to its Items through viewModelBindingSource
        /// and itemsBindingSource, and its Model holds the cheque header read by the payment and
        /// styling code.
        /// </summary>
        internal ChequeDetailViewModel viewModel;
        /// <summary>
        /// Created lazily by the add methods on first use and then reused; each call reloads it
        /// with LoadProductBatchInfo before its Model is read, so the stored batch info is never
        /// relied on between calls.
        /// </summary>
        ChequeItemDetailViewModel chequeItemViewModel;
        /// <summary>
        /// When true, FormClosing skips the confirm-and-delete prompt; set by successful payments
        /// and logout.
        /// </summary>
        private bool _closeWithoutConfirm = false;

        /// <summary>
        /// Initial value for the font size computation in barEditItem2_EditValueChanged.
        /// </summary>
        float restViewDefaultFontSize;
        /// <summary>
        /// Full path of the grid layout XML in the application startup folder, shared by every
        /// instance of this form.
        /// </summary>
        string fileName;

        #endregion

        #region CONSTRUCT AND INIT

        /// <summary>
        /// An empty DocumentChequeGuid starts a new cheque with the return flag, prescriptions and
        /// patient id; any other value opens that existing cheque with the given prescriptions.
        /// </summary>
        public ChequeDetailView(Guid DocumentChequeGuid, bool isReturn = false, List<PrescriptionResource> prescriptions = null, string patientId = null)
        {
            #region INIT

            restViewDefaultFontSize = 11.25f;
            fileName = Path.Combine(Application.StartupPath, $"{nameof(ChequeDetailView)}_rest_layout.xml");

            InitializeComponent();

            // The layout is restored before the Layout handler is attached, so applying the saved
            // layout does not immediately write the file back.
            RestoreRestGridLayout();
            chequeGridView.Layout += ChequeGridView_Layout;

            // Seeds the font track bar (range 8 to 25 in the designer) from the current row font;
            // a size below 3 is replaced by 8, the bar's minimum. The change handler is attached
            // afterwards so this seeding does not save a size.
            barEditItem2.EditValue = chequeGridView.Appearance.Row.Font.Size < 3 ? 8f : chequeGridView.Appearance.Row.Font.Size;
            barEditItem2.EditValueChanged += barEditItem2_EditValueChanged;

            // The view model is bound before loading so the grid picks up the items once they are
            // loaded.
            viewModel = new ChequeDetailViewModel(this);
            viewModelBindingSource.DataSource = viewModel;

            //Form Closed on log out
            PubSub.LogOutEventHandler += new PubSub.LogOut(PubSub_LogOutEventHandler);

            #endregion

            #region LOAD

            // Guid.Empty is the signal for a new cheque rather than a lookup key.
            if (DocumentChequeGuid == Guid.Empty)
            {
                viewModel.AddNew(isReturn, "", prescriptions, patientId);
            }
            else
            {
                viewModel.LoadModel(DocumentChequeGuid, prescriptions);
            }

            // Card payment is unavailable on a return cheque.
            ATMpaymentBarButtonItem.Enabled = !isReturn;

            #endregion

            // Reloads header and items after the initial AddNew or LoadModel, so the grid shows
            // the stored state.
            RefreshData();
        }

        /// <summary>
        /// Fires on every grid layout change (column moves, resizes), writing the full layout to
        /// fileName each time.
        /// </summary>
        private void ChequeGridView_Layout(object sender, EventArgs e)
        {
            SaveRestGridLayout();
        }

        /// <summary>
        /// On logout the form must close without asking, so the cheque is not deleted by the
        /// confirm path.
        /// </summary>
        private void PubSub_LogOutEventHandler()
        {
            CloseWithoutConfirm = true;
        }

        /// <summary>
        /// Queues the header load before the item load and passes both to LoadData from the base
        /// form; header first matches the order used elsewhere, where the model is read before its
        /// items.
        /// </summary>
        private void RefreshData()
        {
            List<Action> refreshData = new List<Action>();
            refreshData.Add(viewModel.LoadModel);
            refreshData.Add(viewModel.LoadItems);
            LoadData(refreshData);
        }

        /// <summary>
        /// Goes through the bar button so the same handler, with its guards and promotion check,
        /// runs as for a user click.
        /// </summary>
        internal void PaymentByCash()
        {
            cashPaymentBarButtonItem.PerformClick();
        }

        internal void PaymentByATM()
        {
            ATMpaymentBarButtonItem.PerformClick();
        }

        #endregion

        #region CANCEL DOCUMENT

        /// <summary>
        /// Returns true only when the user answers Yes and DeleteCheque completes; a No answer or
        /// an exception (logged as a warning) returns false, which keeps the form open.
        /// </summary>
        private bool CancelCheque()
        {
            try
            {
                if (XtraMessageBox.Show("Вы уверены что хотите закрыть чек ?", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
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

        /// <summary>
        /// Visibility of the preview button is recomputed from the organisation setting on each
        /// show, so a changed setting takes effect the next time the form appears.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (SessionManager.Organization.ShowTotalOnTmpCheque)
            {
                priviewCheckBarButtonItem.Visibility = BarItemVisibility.Always;
            }
            else
            {
                priviewCheckBarButtonItem.Visibility = BarItemVisibility.Never;
            }
            base.OnShown(e);
        }

        /// <summary>
        /// Deletes the focused line by its line guid, then notifies listeners with that line's
        /// batch guid; with no focused row nothing happens. Errors are logged, not shown.
        /// </summary>
        private void deleteItemBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var item = (DocumentCheckLineItem)chequeGridView.GetFocusedRow();

                if (item == null)
                {
                    return;
                }

                viewModel.Delete(item.DocumentCheckLineItemGuid);
                RequesUpdateSubs(item.ProductBatchGuid);
            }
            catch (Exception exception)
            {
                LoggerManager.Error(exception);
            }
        }

        private void CancelBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        #endregion

        #region ADD UPDATE ITEM

        /// <summary>
        /// Adds all remaining stock of a batch: full units when UnitOnly, loose pieces when
        /// PieceOnly. For label-tracked products each full unit is added as its own line of
        /// quantity 1 after a label scan, e.g. UnitRest 3 opens three scan dialogs and adds three
        /// lines; the whole piece rest goes in one line with a single scan. A refused scan when
        /// labels are required throws, is logged as a warning, and leaves lines already added in
        /// place.
        /// </summary>
        internal void AddItemAllQuantity(Guid productBatchGuid, bool UnitOnly, bool PieceOnly)
        {
            if (chequeItemViewModel == null) chequeItemViewModel = new ChequeItemDetailViewModel(this);

            try
            {
                chequeItemViewModel.LoadProductBatchInfo(productBatchGuid, null, null);
                ProductBatchInfo info = chequeItemViewModel.Model;

                if (info.ShouldScanProductLabel)
                {
                    // Nothing is added when the batch has no stock left, e.g. Rest 0.
                    if (info.Rest <= 0) return;

                    if (info.UnitRest > 0 && UnitOnly)
                    {
                        for (int i = 0; i < info.UnitRest; i++)
                        {
                            Pharmacy.POS.Win.View.ProductLabel.SingleProductLabelForm detail = new Pharmacy.POS.Win.View.ProductLabel.SingleProductLabelForm(true, "");
                            DialogResult result = detail.ShowDialog();
                            if (result != DialogResult.OK && AppSettings.ProductLabelIsRequired)
                            {
                                throw new Exception(@"НЕОБХОДИМО ОТСКАНИРОВАТЬ CONFIDENT МАРКИРОВКУ ДЛЯ КАЖДОЙ ЕДИНИЦЫ ТОВАРА");
                            }
                            viewModel.AddItem(productBatchGuid, info.ProductUnitInfoGuid, 1, detail.ProductLabel);
                        }
                    }

                    if (info.PieceUnitRest.GetValueOrDefault(0) > 0 && PieceOnly)
                    {
                        Pharmacy.POS.Win.View.ProductLabel.SingleProductLabelForm detail = new Pharmacy.POS.Win.View.ProductLabel.SingleProductLabelForm(false, "");
                        DialogResult result = detail.ShowDialog();
                        if (result != DialogResult.OK && AppSettings.ProductLabelIsRequired)
                        {
                            throw new Exception(@"НЕОБХОДИМО ОТСКАНИРОВАТЬ CONFIDENT МАРКИРОВКУ ДЛЯ КАЖДОЙ ЕДИНИЦЫ ТОВАРА");
                        }
                        viewModel.AddItem(productBatchGuid, info.PieceProductUnitInfoGuid, info.PieceUnitRest.GetValueOrDefault(0), detail.ProductLabel);
                    }
                }
                else
                {
                    // Same zero-stock exit for products that need no label.
                    if (info.Rest <= 0) return;

                    if (info.UnitRest > 0 && UnitOnly)
                    {
                        viewModel.AddItem(productBatchGuid, info.ProductUnitInfoGuid, info.UnitRest, "");
                    }

                    if (info.PieceUnitRest.GetValueOrDefault(0) > 0 && PieceOnly)
                    {
                        viewModel.AddItem(productBatchGuid, info.PieceProductUnitInfoGuid, info.PieceUnitRest.GetValueOrDefault(0), "");
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }

        /// <summary>
        /// Adds the whole Rest of the batch as one line in its main unit, with no label scan and no
        /// unit/piece split.
        /// </summary>
        internal void AddItemAllQuantity2(Guid productBatchGuid)
        {
            if (chequeItemViewModel == null) chequeItemViewModel = new ChequeItemDetailViewModel(this);

            try
            {
                chequeItemViewModel.LoadProductBatchInfo(productBatchGuid, null, null);
                ProductBatchInfo info = chequeItemViewModel.Model;

                if (info.Rest <= 0) return;
                viewModel.AddItem(productBatchGuid, info.ProductUnitInfoGuid, info.Rest, "");
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }

        /// <summary>
        /// Adds a line for an already scanned label; exceptions propagate to the caller instead of
        /// being logged here.
        /// </summary>
        internal void AddItem(Guid productBatchGuid, string productLabel2)
        {
            try
            {
                viewModel.AddProductLabelItem(productBatchGuid, productLabel2);
                RequesUpdateSubs(productBatchGuid);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens the item dialog for a batch; a cheque flagged by IsThisChequeDMEDCheque passes its
        /// cheque guid to the dialog. Lines are added inside the dialog's callback, and listeners
        /// are notified only after the dialog closes.
        /// </summary>
        internal void AddItem(Guid productBatchGuid)
        {
            ChequeItemDetailView detail;

            if (viewModel.IsThisChequeDMEDCheque()) {
                detail = new ChequeItemDetailView(productBatchGuid, null, viewModel.Model.DocumentCheckGuid);
            } else {
                detail = new ChequeItemDetailView(productBatchGuid);

            }

            detail.RequesAddUpdateChequeItem += (quantity, productUnitInfoGuid, pieceQuantity, pieceProductUnitInfoGuid) =>
            {
                // Copies the prescription chosen in the dialog onto the view model before any line
                // is added.
                viewModel.PrescriptionId = detail.PrescriptionId;
                if (chequeItemViewModel == null) chequeItemViewModel = new ChequeItemDetailViewModel(this);

                // Batch info is reloaded on each callback to learn whether this product needs
                // label scans.
                chequeItemViewModel.LoadProductBatchInfo(productBatchGuid, null, null);
                ProductBatchInfo info = chequeItemViewModel.Model;

                if (info.ShouldScanProductLabel)
                {
                    if (quantity != 0)
                    {
                        // One scan and one line per unit, each with quantity +1, or -1 on a
                        // return. If a scan is cancelled and labels are optional, the remaining
                        // count is added as one unlabelled line and the loop stops, e.g. quantity
                        // 3 cancelled at the second scan (i = 1) adds 2.
                        for (int i = 0; i < quantity; i++)
                        {
                            Pharmacy.POS.Win.View.ProductLabel.SingleProductLabelForm labelDetail = new Pharmacy.POS.Win.View.ProductLabel.SingleProductLabelForm(true, "");
                            DialogResult result = labelDetail.ShowDialog();
                            if (result != DialogResult.OK)
                            {
                                if (AppSettings.ProductLabelIsRequired)
                                {
                                    throw new Exception(@"НЕОБХОДИМО ОТСКАНИРОВАТЬ CONFIDENT МАРКИРОВКУ ДЛЯ КАЖДОЙ ЕДИНИЦЫ ТОВАРА");
                                }
                                viewModel.AddItem(productBatchGuid, productUnitInfoGuid, quantity - i, "");
                                break;
                            }
                            string productLabel = labelDetail.ProductLabel;
                            int val = viewModel.Model.IsReturn ? -1 : 1;
                            viewModel.AddItem(productBatchGuid, productUnitInfoGuid, val, productLabel);
                        }
                    }

                    if (pieceQuantity != 0)
                    {
                        // Loose pieces take a single scan for the whole piece quantity, negated on
                        // a return.
                        Pharmacy.POS.Win.View.ProductLabel.SingleProductLabelForm labelDetail = new Pharmacy.POS.Win.View.ProductLabel.SingleProductLabelForm(false, "");
                        DialogResult result = labelDetail.ShowDialog();
                        if (result != DialogResult.OK && AppSettings.ProductLabelIsRequired)
                        {
                            throw new Exception(@"НЕОБХОДИМО ОТСКАНИРОВАТЬ CONFIDENT МАРКИРОВКУ ДЛЯ КАЖДОЙ ЕДИНИЦЫ ТОВАРА");
                        }
                        string productLabel = labelDetail.ProductLabel;
                        if (viewModel.Model.IsReturn)
                        {
                            pieceQuantity = -1.0M * pieceQuantity;
                        }
                        viewModel.AddItem(productBatchGuid, pieceProductUnitInfoGuid, pieceQuantity, productLabel);
                    }

                    // Moves the binding position to the last row, e.g. 5 items gives Position 4,
                    // so the newest line gets focus.
                    if (viewModel.Items.Count > 0)
                    {
                        itemsBindingSource.Position = viewModel.Items.Count - 1;
                    }
                }
                else
                {
                    // Without labels each unit kind becomes one line, its quantity negated on a
                    // return, e.g. 2 becomes -2.
                    if (quantity != 0)
                    {
                        if (viewModel.Model.IsReturn)
                        {
                            quantity = -1.0M * quantity;
                        }
                        viewModel.AddItem(productBatchGuid, productUnitInfoGuid, quantity, "");
                    }
                    if (pieceQuantity != 0)
                    {
                        if (viewModel.Model.IsReturn)
                        {
                            pieceQuantity = -1.0M * pieceQuantity;
                        }
                        viewModel.AddItem(productBatchGuid, pieceProductUnitInfoGuid, pieceQuantity, "");
                    }


                    if (viewModel.Items.Count > 0)
                    {
                        itemsBindingSource.Position = viewModel.Items.Count - 1;
                    }
                }
            };


            detail.ShowDialog();
            RequesUpdateSubs(productBatchGuid);
        }

        /// <summary>
        /// Edits an existing line's quantity. The label and contract checks read the grid's focused
        /// row, not lineItemGuid, so callers pass the values of the focused row; a labelled line or
        /// a cheque flagged by IsThisChequeDMEDCheque can only be deleted, not edited.
        /// </summary>
        internal void UpdateItem(Guid lineItemGuid, Guid productbatchGuid)
        {
            DocumentCheckLineItem currentItem = (DocumentCheckLineItem)chequeGridView.GetFocusedRow();
            if (!String.IsNullOrEmpty(currentItem.ProductLabel))
            {
                XtraMessageBox.Show("товар с меткой нельзя редактировать, только удалять");
                return;
            }

            if(viewModel.IsThisChequeDMEDCheque()) {
                XtraMessageBox.Show("медикамент принадлежащий договору с ДМЕД нельзя редактировать, только удалять");
                return;
            }

            ChequeItemDetailView detail = new ChequeItemDetailView(productbatchGuid, lineItemGuid);
            // The dialog reports either a unit or a piece quantity; a non-zero unit quantity wins,
            // otherwise the piece quantity is written to the same line.
            detail.RequesAddUpdateChequeItem += (quantity, productUnitInfoGuid, pieceQuantity, pieceProductUnitInfoGuid) =>
            {
                if (quantity != 0)
                    viewModel.UpdateItem(lineItemGuid, quantity);
                else
                    viewModel.UpdateItem(lineItemGuid, pieceQuantity);
            };
            detail.ShowDialog();
            RequesUpdateSubs(productbatchGuid);
        }

        /// <summary>
        /// Null-conditional, so raising with no subscribers is a no-op.
        /// </summary>
        private void RequesUpdateSubs(Guid productBatchGuid)
        {
            RequesUpdateChequeItem?.Invoke(productBatchGuid);
        }

        #endregion

        #region OTHER FUNCTION

        private void RefreshBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Opens the edit dialog for the focused line; exceptions, including one from UpdateItem,
        /// are shown to the user in a message box.
        /// </summary>
        private void chequeGridView_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                var item = (DocumentCheckLineItem)chequeGridView.GetFocusedRow();

                if (item == null)
                {
                    return;
                }

                UpdateItem(item.DocumentCheckLineItemGuid, item.ProductBatchGuid);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// The two flags select the payment mode: cash is (false, true), card is (true, false) and
        /// mixed is (false, false).
        /// </summary>
        private void cashPaymentBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowPaymentForm(false, true);
        }

        private void ATMpaymentBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowPaymentForm(true, false);
        }

        private void mixPaymentBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowPaymentForm(false, false);
        }

        /// <summary>
        /// Reloads the cheque and throws if the number of lines changed, which aborts the payment
        /// in the caller's catch; e.g. 3 lines before and 4 after the reload stops payment so the
        /// cashier sees the updated list first. Only the count is compared.
        /// </summary>
        private void CheckForItemsChanged()
        {
            int oldQuantity = viewModel.Items.Count;
            RefreshData();
            int newQuantity = viewModel.Items.Count;
            if (oldQuantity != newQuantity)
            {
                throw new Exception("товары чека обновлены");
            }
        }

        /// <summary>
        /// Runs the guards, the promotion and the cashback lookup, then opens the cashback payment
        /// form when a cashback record exists, otherwise the plain payment form. OK from either
        /// form means paid, so the form closes without the delete prompt. Yes from the plain form
        /// re-queries cashback and, if one now exists, continues in the cashback form. Any
        /// exception is logged as a warning and the form stays open.
        /// </summary>
        private void ShowPaymentForm(bool atm, bool cash)
        {
            try
            {
                // Guards run before the retail incentive and the cashback lookup after it, so a
                // promotion applied below is reflected in cashBackModel.
                SessionManager.CanAppContiniuWorking();
                CheckForItemsChanged();

                ApplayRetailInsetive();
                CashBackDBModel cashBackModel = viewModel.GetCashBack((Guid)viewModel.Model.DocumentCheckGuid);

                if (cashBackModel != null)
                {
                    var PaymentCashBakFormWindow = new ChequePaymentCashBackForm((Guid)viewModel.Model.DocumentCheckGuid, cashBackModel, atm, cash, viewModel.Model.IsReturn);
                    if (PaymentCashBakFormWindow.ShowDialog() == DialogResult.OK)
                    {
                        CloseWithoutConfirm = true;
                        this.Close();
                    }
                }
                else
                {
                    var PaymentFormWindow = new ChequePaymentForm((Guid)viewModel.Model.DocumentCheckGuid, atm, cash, viewModel.Model.IsReturn);
                    var curentResult = PaymentFormWindow.ShowDialog();
                    if (curentResult == DialogResult.OK)
                    {
                        CloseWithoutConfirm = true;
                        this.Close();
                    }
                    else if (curentResult == DialogResult.Yes)
                    {
                        cashBackModel = viewModel.GetCashBack((Guid)viewModel.Model.DocumentCheckGuid);
                        if (cashBackModel != null)
                        {
                            var PaymentCashBakFormWindow = new ChequePaymentCashBackForm((Guid)viewModel.Model.DocumentCheckGuid, cashBackModel, atm, cash, viewModel.Model.IsReturn);
                            if (PaymentCashBakFormWindow.ShowDialog() == DialogResult.OK)
                            {
                                CloseWithoutConfirm = true;
                                this.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }

        /// <summary>
        /// Checks the promotion for this cheque; if it applies, shows its info, applies it and
        /// reloads the cheque so the grid and later totals reflect it. Failures are logged and
        /// swallowed, so payment continues without the promotion.
        /// </summary>
        private void ApplayRetailInsetive()
        {
            try
            {
                RetailIncentive2001Manager manager = new RetailIncentive2001Manager(viewModel.Model.DocumentCheckGuid);
                if (!manager.Check())
                {
                    return;
                }
                XtraMessageBox.Show(manager.Info);
                manager.Apply();
                RefreshData();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        /// <summary>
        /// Reloads the header together with its items before printing, so the printout uses current
        /// data.
        /// </summary>
        private void printChequeBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            viewModel.LoadModelWithItems();
            PrintManager.PrintCheque(viewModel.Model);
        }

        /// <summary>
        /// Must be set to true before any Close that follows a completed payment, otherwise
        /// FormClosing asks whether to delete the cheque.
        /// </summary>
        public bool CloseWithoutConfirm
        {
            get { return _closeWithoutConfirm; }

            set { _closeWithoutConfirm = value; }
        }
        #endregion

        #region EVENT

        /// <summary>
        /// Without the flag, closing is cancelled unless the user confirms and the cheque is
        /// deleted. With the flag, the layout handler is detached, so no further layout saves
        /// happen from this point. Exceptions are swallowed, so closing goes ahead.
        /// </summary>
        private void ChequeDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!CloseWithoutConfirm)
                {
                    e.Cancel = !CancelCheque();
                }
                else
                {
                    chequeGridView.Layout -= ChequeGridView_Layout;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Colours whole rows: a non-zero Score turns the row violet, then expiration, measured
        /// against the cheque's begin date rather than today, overrides the background for dates
        /// within 8 months. Expired or due that day is grey with white text, under 1 month pink,
        /// under 3 orange, under 6 and under 8 two light tints; e.g. an item expiring 2 months
        /// after the cheque date is orange. Rows without an expiration date keep the score
        /// colouring only.
        /// </summary>
        private void chequeGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView view = (GridView)sender;
            // Negative handles are group or special rows with no line item behind them.
            if (e.RowHandle < 0) return;

            DocumentCheckLineItem item = (DocumentCheckLineItem)view.GetRow(e.RowHandle);
            DateTime? expirationDate = item.ExpirationDate;
            DateTime date = this.viewModel.Model.BeginTime.Date;

            if (item.Score.GetValueOrDefault(0) != 0)
            {
                e.Appearance.BackColor = Color.Violet;
                e.Appearance.ForeColor = Color.Black;
            }

            if (!expirationDate.HasValue) {
                return;
            }

            // HighPriority lets this row appearance take precedence over the grid's even/odd row
            // appearances enabled in the designer.
            e.HighPriority = true;
            if (expirationDate <= date)
            {
                e.Appearance.BackColor = ColorTranslator.FromHtml("#A9A9A9");
                e.Appearance.ForeColor = Color.White;
            }
            else if (expirationDate < date.AddMonths(1))
            {
                e.Appearance.BackColor = Color.Pink;
            }
            else if (expirationDate < date.AddMonths(3))
            {
                e.Appearance.BackColor = Color.Orange;
            }
            else if (expirationDate < date.AddMonths(6))
            {
                e.Appearance.BackColor = ColorTranslator.FromHtml("#b9dccf");
            }
            else if (expirationDate < date.AddMonths(8))
            {
                e.Appearance.BackColor = ColorTranslator.FromHtml("#dfe5e6");
            }

        }

        /// <summary>
        /// Shows the preview only; the button is visible when the organisation setting allows it
        /// (see OnShown). Errors are logged.
        /// </summary>
        private void priviewCheckBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                viewModel.LoadModelWithItems();
                PrintManager.PrintPriviewCheque(viewModel.Model);
            }
            catch (Exception exc)
            {
                LoggerManager.Error(exc);
            }
        }

        /// <summary>
        /// The Delete key reuses the bar button, so it does nothing while that button is disabled.
        /// </summary>
        private void chequeGridView_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.deleteItemBarButtonItem.Enabled && e.KeyCode == Keys.Delete)
            {
                this.deleteItemBarButtonItem.PerformClick();
            }
        }

        private void checkForRetailInsetiveBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplayRetailInsetive();
        }

        /// <summary>
        /// Same flow as ShowPaymentForm, fixed to the card-style flags (true, false): cashback form
        /// when a cashback record exists, otherwise the plain form, whose Yes result re-queries
        /// cashback and may continue in the cashback form. The item-count check runs before the
        /// session check here.
        /// </summary>
        private void clickPassBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                CheckForItemsChanged();
                SessionManager.CanAppContiniuWorking();

                ApplayRetailInsetive();
                CashBackDBModel cashBackModel = viewModel.GetCashBack((Guid)viewModel.Model.DocumentCheckGuid);

                if (cashBackModel == null)
                {
                    var paymentWindow = new ClickPassChequePaymentForm((Guid)viewModel.Model.DocumentCheckGuid, true, false, viewModel.Model.IsReturn);
                    var paymentWindowResult = paymentWindow.ShowDialog();

                    if (paymentWindowResult == DialogResult.OK)
                    {
                        CloseWithoutConfirm = true;
                        this.Close();
                    }
                    else if (paymentWindowResult == DialogResult.Yes)
                    {
                        cashBackModel = viewModel.GetCashBack((Guid)viewModel.Model.DocumentCheckGuid);

                        if (cashBackModel != null)
                        {
                            var PaymentCashBakFormWindow = new ClickPassChequePaymentCashBackForm((Guid)viewModel.Model.DocumentCheckGuid, cashBackModel, true, false, viewModel.Model.IsReturn);
                            if (PaymentCashBakFormWindow.ShowDialog() == DialogResult.OK)
                            {
                                CloseWithoutConfirm = true;
                                this.Close();
                            }
                        }

                    }
                }
                else
                {
                    var PaymentCashBakFormWindow = new ClickPassChequePaymentCashBackForm((Guid)viewModel.Model.DocumentCheckGuid, cashBackModel, true, false, viewModel.Model.IsReturn);
                    if (PaymentCashBakFormWindow.ShowDialog() == DialogResult.OK)
                    {
                        CloseWithoutConfirm = true;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as clickPassBarButtonItem_ItemClick with this button's own payment and
        /// cashback forms and the same (true, false) flags.
        /// </summary>
        private void paymeGoBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                CheckForItemsChanged();
                SessionManager.CanAppContiniuWorking();

                // The promotion is applied before the cashback lookup, as on the ClickPass path.
                ApplayRetailInsetive();
                CashBackDBModel cashBackModel = viewModel.GetCashBack((Guid)viewModel.Model.DocumentCheckGuid);

                if (cashBackModel == null)
                {
                    var paymentWindow = new PaymeGoPaymentForm((Guid)viewModel.Model.DocumentCheckGuid, true, false, viewModel.Model.IsReturn);
                    var paymentWindowResult = paymentWindow.ShowDialog();

                    if (paymentWindowResult == DialogResult.OK)
                    {
                        CloseWithoutConfirm = true;
                        this.Close();
                    }
                    else if (paymentWindowResult == DialogResult.Yes)
                    {
                        cashBackModel = viewModel.GetCashBack((Guid)viewModel.Model.DocumentCheckGuid);

                        if (cashBackModel != null)
                        {
                            var PaymentCashBakFormWindow = new PaymeGoPaymentCashBackForm((Guid)viewModel.Model.DocumentCheckGuid, cashBackModel, true, false, viewModel.Model.IsReturn);
                            if (PaymentCashBakFormWindow.ShowDialog() == DialogResult.OK)
                            {
                                CloseWithoutConfirm = true;
                                this.Close();
                            }
                        }

                    }
                }
                else
                {
                    var PaymentCashBakFormWindow = new PaymeGoPaymentCashBackForm((Guid)viewModel.Model.DocumentCheckGuid, cashBackModel, true, false, viewModel.Model.IsReturn);
                    if (PaymentCashBakFormWindow.ShowDialog() == DialogResult.OK)
                    {
                        CloseWithoutConfirm = true;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the other two provider handlers, using this button's payment and cashback
        /// forms.
        /// </summary>
        private void uzumBankBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                CheckForItemsChanged();
                SessionManager.CanAppContiniuWorking();

                ApplayRetailInsetive();
                CashBackDBModel cashBackModel = viewModel.GetCashBack((Guid)viewModel.Model.DocumentCheckGuid);

                if (cashBackModel == null)
                {
                    var paymentWindow = new UzumBankPaymentForm((Guid)viewModel.Model.DocumentCheckGuid, true, false, viewModel.Model.IsReturn);
                    var paymentWindowResult = paymentWindow.ShowDialog();

                    if (paymentWindowResult == DialogResult.OK)
                    {
                        CloseWithoutConfirm = true;
                        this.Close();
                    }
                    else if (paymentWindowResult == DialogResult.Yes)
                    {
                        cashBackModel = viewModel.GetCashBack((Guid)viewModel.Model.DocumentCheckGuid);

                        if (cashBackModel != null)
                        {
                            var PaymentCashBakFormWindow = new UzumBankPaymentCashBackForm((Guid)viewModel.Model.DocumentCheckGuid, cashBackModel, true, false, viewModel.Model.IsReturn);
                            if (PaymentCashBakFormWindow.ShowDialog() == DialogResult.OK)
                            {
                                CloseWithoutConfirm = true;
                                this.Close();
                            }
                        }

                    }
                }
                else
                {
                    var PaymentCashBakFormWindow = new UzumBankPaymentCashBackForm((Guid)viewModel.Model.DocumentCheckGuid, cashBackModel, true, false, viewModel.Model.IsReturn);
                    if (PaymentCashBakFormWindow.ShowDialog() == DialogResult.OK)
                    {
                        CloseWithoutConfirm = true;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }


        #endregion

        /// <summary>
        /// Colours only the OFDScore cell of rows whose Score is above 0, e.g. Score 2 highlights
        /// the cell and Score 0 or null does not; RowStyle separately colours the whole row for any
        /// non-zero score.
        /// </summary>
        private void chequeGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = (GridView)sender;
            if (e.RowHandle < 0) return;

            DocumentCheckLineItem item = (DocumentCheckLineItem)view.GetRow(e.RowHandle);
            if (item == null) return;

            if (e.Column.FieldName == "OFDScore" && item.Score > 0)
            {
                e.Appearance.BackColor = Color.Violet;
                e.Appearance.ForeColor = Color.Black;
            }
        }

        private void barEditItem2_EditValueChanged(object sender, EventArgs e)
        {
            // The track bar value replaces the default size; Convert.ToInt32 turns the edit value
            // into a whole number, e.g. 12 stays 12.
            float fontSize = restViewDefaultFontSize;
            fontSize = Convert.ToInt32(barEditItem2.EditValue);
            // A new font keeps the current family and is applied to both the header and the rows
            // so they stay the same size.
            Font font = new Font(chequeGridView.Appearance.Row.Font.Name, fontSize);
            chequeGridView.Appearance.HeaderPanel.Font = font;
            chequeGridView.Appearance.Row.Font = font;

            try
            {
                // The size is persisted through AppSettings; a parse or save failure is logged and
                // the new font stays applied for this session.
                AppSettings.SaveChequeGridViewFontSize(float.Parse(barEditItem2.EditValue.ToString()));
            }
            catch (Exception exc)
            {
                LoggerManager.Error(exc);
            }
        }

        /// <summary>
        /// Writes the full layout, overwriting the file shared by all instances of this form.
        /// </summary>
        private void SaveRestGridLayout()
        {
            chequeGridView.SaveLayoutToXml(fileName, OptionsLayoutBase.FullLayout);
        }
        /// <summary>
        /// Without a saved file the designer layout stays as is.
        /// </summary>
        private void RestoreRestGridLayout()
        {
            if (File.Exists(fileName))
            {
                chequeGridView.RestoreLayoutFromXml(fileName, OptionsLayoutBase.FullLayout);
            }
        }

        /// <summary>
        /// Bound to F12 while hidden from the bar: scans a QR code and, when the dialog returns OK
        /// with a non-empty otp_date, checks it against this cheque through GrandCashManager; a
        /// non-null result opens the customer details form.
        /// </summary>
        private void barButtonItem1_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            GrandChashQRCodeScanningForm qrForm = new GrandChashQRCodeScanningForm();
            if (qrForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (!String.IsNullOrEmpty(qrForm.otp_date))
            {
                GrandCashManager grandCashManager = new GrandCashManager();
                var result = grandCashManager.CheckUserCode(qrForm.otp_date, viewModel.Model.DocumentCheckGuid);

                if (result != null)
                {
                    var CashBackUserDetailsFormWindow = new View.CashBack.CashBackUserDetailsForm(result);
                    CashBackUserDetailsFormWindow.ShowDialog();
                }
            }
        }
    }
}
