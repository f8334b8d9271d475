/*
 * Drives the cashier main window: it opens, restores and closes the document tabs for cheques,
 * receipts, returns, storage movements and insurance-policy cheques, and it keeps the stock
 * ("rest") grid beside them. Each new document view gets the same wiring: an item-update event, a
 * Disposed handler that hands focus back to the grid, the MDI parent and activation. The rest grid
 * is re-pointed and reloaded when a new document reports a different store. A raw-input hook
 * records whether the latest keystroke came from the configured barcode device, and the keyboard
 * handlers read that flag through `_inputFromBarcodeDevice` to ignore scanner Enter keys and
 * shortcuts. The grid layout is saved to and restored from the XML file at `fileName`.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View;
using Pharmacy.POS.Win.View.CashShift;
using Pharmacy.POS.Win.View.Cheque;
using Pharmacy.POS.Win.View.InsurancePolicy;
using Pharmacy.POS.Win.View.MoneyOperation;
using Pharmacy.POS.Win.View.ProductBatchRest;
using Pharmacy.POS.Win.View.ReturnToSupplierOrder;
using Pharmacy.POS.Win.View.StorageMovement;
using Pharmacy.POS.View.BarcodeReader;
using Pharmacy.POS.View.PosStore;
using Pharmacy.POS.View.StorageMovement;
using DevExpress.XtraGrid.Views.Grid;

namespace Pharmacy.POS.Win
{
    public partial class CasherMainForm : BaseForm
    {
        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowNotClosedDocs()
        {
            // Closes every open tab first, then reopens the unfinished documents from the view
            // model. The loop re-reads index 0 on each pass, so it depends on `Close` removing the
            // tab from `Documents`; otherwise the count never reaches zero. `CloseWithoutConfirm`
            // is set first so that no confirmation prompt stops the close.
            while (tabbedView1.Documents.Count != 0)
            {
                var doc = tabbedView1.Documents[0].Form as ChequeDetailView;

                doc.CloseWithoutConfirm = true;

                doc.Close();
                doc.Dispose();
            }

            // The four reopen passes run in this fixed order, so cheques are added as tabs before
            // returns, storage movements and insurance cheques.
            ShowNotClosedCheques();
            ShowNotClosedReturnToSupplierOrder();
            ShowNotClosedStoregeMovement();
            ShowNotClosedDocumentCheckByInsurancePolicy();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void ShowNotClosedCheques()
        {
            // Each unfinished cheque guid is handled in its own try, so a failure on one document
            // is logged as a warning and the loop goes on to the next.
            foreach (var item in viewModel.GetNotClosedCheques())
            {
                try
                {
                    if (DocumentIsOpened(item))
                        continue;

                    // Pauses 300 ms before each view is built, so N unfinished cheques add about
                    // N×0.3 s, on the calling thread, before the last tab appears.
                    Thread.Sleep(300);

                    // `Invoke` runs the view construction on the form's UI thread. When the caller
                    // is already on that thread, as from `OnShown`, the delegate runs at once.
                    Invoke(new Action(() =>
                    {
                        var detail = new ChequeDetailView(item);
                        // This is the same wiring every new document view gets in this class. Keep
                        // these handlers in step with the `AddNew…` methods below.
                        detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
                        detail.Disposed += Detail_Disposed;
                        detail.MdiParent = this;
                        detail.Show();
                        detail.Activate();

                        restGridControl.Focus();
                    }));
                }
                catch (Exception ex)
                {
                    LoggerManager.Warning(ex.Message);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShowNotClosedReturnToSupplierOrder()
        {
            // Same pattern as `ShowNotClosedCheques`, applied to unfinished return-to-supplier
            // orders.
            foreach (var item in viewModel.GetNotClosedReturnToSupplierOrders())
            {
                try
                {
                    // The check can match these orders because `DocumentIsOpened` compares
                    // `ReturnToSupplierOrderDetailView` guids.
                    if (DocumentIsOpened(item))
                        continue;

                    Thread.Sleep(300);

                    Invoke(new Action(() =>
                    {
                        var detail = new ReturnToSupplierOrderDetailView(item);
                        detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
                        detail.Disposed += Detail_Disposed;
                        detail.MdiParent = this;
                        detail.Show();
                        detail.Activate();

                        restGridControl.Focus();
                    }));
                }
                catch (Exception ex)
                {
                    LoggerManager.Warning(ex.Message);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShowNotClosedStoregeMovement()
        {
            // Same pattern as the cheque pass, applied to storage movement documents from
            // `GetNotClosedReturnStorageMovements`.
            foreach (var item in viewModel.GetNotClosedReturnStorageMovements())
            {
                try
                {
                    // `DocumentIsOpened` inspects only cheque and return-to-supplier views, so an
                    // open storage movement tab never counts as a match here.
                    if (DocumentIsOpened(item))
                        continue;

                    Thread.Sleep(300);

                    Invoke(new Action(() =>
                    {
                        var detail = new DocumentStorageMovementDetailView(item);
                        detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
                        detail.Disposed += Detail_Disposed;
                        detail.MdiParent = this;
                        detail.Show();
                        detail.Activate();

                        restGridControl.Focus();
                    }));
                }
                catch (Exception ex)
                {
                    LoggerManager.Warning(ex.Message);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShowNotClosedDocumentCheckByInsurancePolicy()
        {
            // Same pattern for insurance-policy cheques. `DocumentIsOpened` does not inspect
            // `ChequeByInsurancePolicyDetailView` either, so these items are not matched against
            // open tabs.
            foreach (var item in viewModel.GetNotClosedDocumentCheckByInsurancePolicy())
            {
                try
                {
                    if (DocumentIsOpened(item))
                        continue;

                    Thread.Sleep(300);

                    Invoke(new Action(() =>
                    {
                        var detail = new ChequeByInsurancePolicyDetailView(item);
                        detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
                        detail.Disposed += Detail_Disposed;
                        detail.MdiParent = this;
                        detail.Show();
                        detail.Activate();

                        restGridControl.Focus();
                    }));
                }
                catch (Exception ex)
                {
                    LoggerManager.Warning(ex.Message);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool DocumentIsOpened(Guid documentGuid)
        {
            foreach (var doc in tabbedView1.Documents)
            {
                var chequedetail = doc.Form as ChequeDetailView;
                if (chequedetail != null)
                {
                    if (chequedetail.viewModel.Model.DocumentCheckGuid == documentGuid)
                        return true;
                    // A cheque view has already been compared, so `continue` skips the
                    // return-to-supplier cast for this tab.
                    continue;
                }

                var _returnToSupplierOrderDetailView = doc.Form as ReturnToSupplierOrderDetailView;
                if (_returnToSupplierOrderDetailView != null)
                {
                    if (_returnToSupplierOrderDetailView.viewModel.Model.DocumentReturnToSupplierOrderGuid == documentGuid)
                        return true;
                }
            }

            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SaveRestGridLayout()
        {
            // Writes the full grid layout (columns, order, filters and options) over the file at
            // `fileName`. `RestoreRestGridLayout` reads it back, and `ResetRestGridLayout` deletes
            // it.
            restGridView.SaveLayoutToXml(fileName, OptionsLayoutBase.FullLayout);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void RestoreRestGridLayout()
        {
            // With no saved file, the grid keeps its current layout and only the multi-select
            // check below applies.
            if (System.IO.File.Exists(fileName))
            {
                restGridView.RestoreLayoutFromXml(fileName, OptionsLayoutBase.FullLayout);

                // After a restore, a column whose `View` is null was missing from the saved XML.
                // It is added back, shown and positioned, and the layout is saved at once so the
                // next restore already contains it.
                if (colIsBlocked.View == null)
                {
                    restGridView.Columns.Add(colIsBlocked);
                    colIsBlocked.Visible = true;
                    // The blocked flag goes to the very first visible position.
                    colIsBlocked.VisibleIndex = 0;

                    SaveRestGridLayout();
                }

                if (colAdditionalBarcode.View == null)
                {
                    restGridView.Columns.Add(colAdditionalBarcode);
                    colAdditionalBarcode.Visible = true;
                    // Positioned relative to a column that exists in the restored layout. For
                    // example, if `colBarcodeEan` is at visible index 3, the additional barcode
                    // lands at 4.
                    colAdditionalBarcode.VisibleIndex = colBarcodeEan.VisibleIndex + 1;

                    SaveRestGridLayout();
                }

                if (colRetailSalePrice.View == null)
                {
                    restGridView.Columns.Add(colRetailSalePrice);
                    colRetailSalePrice.Visible = true;
                    // Placed directly after the sales price column, by the same `VisibleIndex + 1`
                    // rule.
                    colRetailSalePrice.VisibleIndex = colPriceSales.VisibleIndex + 1;

                    SaveRestGridLayout();
                }

                if (colScore.View == null)
                {
                    restGridView.Columns.Add(colScore);
                    colScore.Visible = true;
                    // The score column is placed after the storage location column. The same score
                    // value drives the violet row colour in `restGridView_RowStyle`.
                    colScore.VisibleIndex = colStorageLocation.VisibleIndex + 1;

                    SaveRestGridLayout();
                }
            }

            // Runs whether or not a layout file exists. If multi-select is off, it is switched on
            // and saved, which also writes the layout file when none was there before.
            if (!restGridView.OptionsSelection.MultiSelect)
            {
                restGridView.OptionsSelection.MultiSelect = true;
                SaveRestGridLayout();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ResetRestGridLayout()
        {
            // Only removes the file. The grid on screen is not changed; the next call to
            // `RestoreRestGridLayout` finds no file and keeps the current layout.
            if (System.IO.File.Exists(fileName))
            {
                System.IO.File.Delete(fileName);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Default_StyleChanged(object sender, EventArgs e)
        {
            try
            {
                AppSettings.SaveAppSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName);
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }


        #region Events

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnShown(EventArgs e)
        {
            // The order matters: unfinished documents are reopened before the timer starts and
            // before raw input is hooked. An exception in any step skips the steps after it, logs
            // an error, and still lets `base.OnShown` run.
            try
            {
                ShowNotClosedDocs();
                PubSub_ScoreChangedEventHandler();
                timer1.Start();
                InitRawInput();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }

            base.OnShown(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ///<param name="prescriptions">Рецептурные рецепты для этого чека, если чек не на основе рецепта то NULL</param>
        internal void AddNewCheque(bool isReturn, List<PrescriptionResource> prescriptions = null, string patientId = null)
        {
            SessionManager.CanAppContiniuWorking();

            if (tabbedView1.Documents.Count > 7)
                return;

            foreach (var doc in tabbedView1.Documents)
            {
                if (doc.Form.GetType() == typeof(ReturnToSupplierOrderDetailView))
                    throw new Exception("Есть незакрытый заказ на возврат от покупателя");

                if (doc.Form.GetType() == typeof(ChequeByInsurancePolicyDetailView))
                    throw new Exception("Есть незакрытый Чек по страховой полиса");
            }

            // `Guid.Empty` asks the view for a new cheque, unlike the reopen paths, which pass a
            // stored guid.
            var detail = new ChequeDetailView(Guid.Empty, isReturn, prescriptions, patientId);

            // `SetCurrentPosStore` returns true when the store differs from the current one. The
            // rest grid is reloaded only then, so the stock shown belongs to the new cheque's main
            // store.
            if (viewModel.SetCurrentPosStore(detail.viewModel.MainStoreGuidStr))
                ReloadRest();

            detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
            detail.Disposed += Detail_Disposed;
            detail.MdiParent = this;
            detail.Show();
            detail.Activate();

            restGridControl.Focus();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void AddNewReceipt()
        {
            // Same guards as `AddNewCheque` apart from the seven-tab limit, plus a default-printer
            // check before the receipt view is created.
            SessionManager.CanAppContiniuWorking();

            PrinterManager.IsDefaultPrinterAvaiable();

            foreach (var doc in tabbedView1.Documents)
            {
                if (doc.Form.GetType() == typeof(ReturnToSupplierOrderDetailView))
                    throw new Exception("Есть незакрытый заказ на возврат от покупателя");

                if (doc.Form.GetType() == typeof(ChequeByInsurancePolicyDetailView))
                    throw new Exception("Есть незакрытый Чек по страховой полиса");
            }

            var detail = new ReceiptDetailView();

            if (viewModel.SetCurrentPosStore(detail.viewModel.MainStoreGuidStr))
                ReloadRest();

            detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
            detail.Disposed += Detail_Disposed;

            // Handlers run in the order they were added, so focus returns to the grid first. Then
            // a separate thread starts the external program from `AppSettings.CpPath` with
            // `ReceiptCpCommand`, so a slow process start does not block the UI thread.
            detail.Disposed += (o, e) =>
            {
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        ProcessStartInfo start = new ProcessStartInfo();
                        start.Arguments = AppSettings.ReceiptCpCommand;
                        start.FileName = AppSettings.CpPath;

                        Process.Start(start);
                    }
                    catch (Exception ex)
                    {
                        // This catch runs on the worker thread. A failed start is logged there and
                        // never reaches the form.
                        LoggerManager.Error(ex);
                    }
                });

                thread.Start();
            };

            detail.MdiParent = this;
            detail.Show();
            detail.Activate();

            restGridControl.Focus();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddNewDocumentCheckByInsurancePolicy()
        {
            // A cancelled parameters dialog leaves without creating a view. Unlike the cheque
            // path, this one makes no store switch and no rest reload.
            SessionManager.CanAppContiniuWorking();

            var paramsForm = new InsurancePolicyParametrsForm();

            if (paramsForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            var detail = new ChequeByInsurancePolicyDetailView();

            // The parameters the user entered in the dialog seed the new insurance cheque before
            // it is shown.
            detail.AddNew(paramsForm.Model);

            detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
            detail.Disposed += Detail_Disposed;
            detail.MdiParent = this;
            detail.Show();
            detail.Activate();

            restGridControl.Focus();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Detail_Disposed(object sender, EventArgs e)
        {
            try
            {
                restDockPanel.Select();
                restGridControl.Focus();
            }
            catch (Exception ex)
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddNewReturnOrderDocument()
        {
            SessionManager.CanAppContiniuWorking();

            var selectForm = new PosStoreSelectForm();

            if (selectForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            var detail = new ReturnToSupplierOrderDetailView();

            // The store and supplier code chosen in the dialog create the order. The view model is
            // then pointed at the order's own source store and supplier, and the rest grid is
            // always reloaded here, even when the store is unchanged.
            detail.AddNew(selectForm.PosStoreGuid, selectForm.SupplierSAPCode);

            viewModel.SetCurrentPosStore(detail.viewModel.Model.PosStoreFromGuid, detail.viewModel.Model.SupplierSapCode);
            ReloadRest();

            detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
            detail.Disposed += Detail_Disposed;
            detail.MdiParent = this;
            detail.Show();
            detail.Activate();

            restGridControl.Focus();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddNewStorageMovementDocument()
        {
            SessionManager.CanAppContiniuWorking();

            var selectForm = new StorageMovementPosStoreSelectForm();

            if (selectForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            var detail = new DocumentStorageMovementDetailView();

            // The movement is created from the source and target stores, but the rest grid follows
            // the source store and is reloaded only when `SetCurrentPosStore` reports a change.
            detail.AddNew(selectForm.PosFromStoreGuid, selectForm.PosToStoreGuid);

            if (viewModel.SetCurrentPosStore(detail.viewModel.Model.PosStoreFromGuid))
                ReloadRest();

            detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
            detail.Disposed += Detail_Disposed;
            detail.MdiParent = this;
            detail.Show();
            detail.Activate();

            restGridControl.Focus();
        }

        #endregion

        #region Events

        #region ItemClick


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addNewChequeBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // `FMVersion` 4 selects `OFDManager4` for the fiscal-storage availability check;
                // any other value uses `OFDManager`. When storage is unavailable, the thrown
                // message ends up only in the warning log, and no cheque is created.
                if (AppSettings.FMVersion == 4 ? OFDManager4.IsFMAviable() : OFDManager.IsFMAviable())
                    AddNewCheque(false);
                else
                    throw new Exception("Фискальный накопитель не доступен.\nЧек не создан.");
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void barButtonItem8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Same fiscal-storage gate as the cheque button, in front of `AddNewReceipt`. Its
                // exceptions, including the printer and open-tab checks, are logged as warnings.
                if (AppSettings.FMVersion == 4 ? OFDManager4.IsFMAviable() : OFDManager.IsFMAviable())
                    AddNewReceipt();
                else
                    throw new Exception("Фискальный накопитель не доступен.\nЧек не создан.");

            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Detail_RequesUpdateChequeItem(Guid productBatchGuid)
        {
            // Any document view raises this with a product batch guid when one of its items
            // changes, and the main view model reloads that batch's data.
            viewModel.LoadItem(productBatchGuid);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void currentCashSessionBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CashShiftDetailView cashShiftDetailView = new CashShiftDetailView();
            // Opened modally, so the main form stays blocked until the shift window is closed.
            cashShiftDetailView.ShowDialog();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void moneyOperationsBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MoneyOperationListView moneyOperationListView = new MoneyOperationListView();
            moneyOperationListView.ShowDialog();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void refreshBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReloadRest();
        }

        #endregion

        #region GridControl

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void restGridControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Numpad plus or Enter adds the selected rest row to the current document, unless the
            // latest raw keystroke came from the barcode scanner. Without this check, the Enter a
            // scanner sends after a code would also add the highlighted row.
            if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Return)
                if (!_inputFromBarcodeDevice)
                    AddItemToDocument();

            // Escape clears the search filter, so the full rest list shows again.
            if (e.KeyCode == Keys.Escape)
                searchControl1.ClearFilter();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void searchControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                // Down arrow empties the search box's dropdown items and moves focus into the
                // grid, so the cursor keys then move through rows.
                searchControl1.Properties.Items.Clear();

                restGridControl.Focus();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void restGridView_DoubleClick(object sender, EventArgs e)
        {
            AddItemToDocument();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void returnFromCustomerBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The `true` argument opens the cheque as a customer return. No fiscal-storage
                // check is made on this path, unlike the sale button.
                AddNewCheque(true);
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void chequesBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var listView = new ChequeListView();

            listView.ShowDialog();
        }

        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void horizontalBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Each layout button docks the rest panel and saves a flag: `Left` is saved as not
                // vertical, and `Right` as vertical.
                restDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
                AppSettings.SaveRestPanelIsVertical(false);
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void verticalBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                restDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
                AppSettings.SaveRestPanelIsVertical(true);
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void logoutBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Logout();
        }

        #endregion

        #region Timer

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private async void timer1_Tick(object sender, EventArgs e)
        {
            // Runs each time the timer ticks after `OnShown` starts it, and passes the configured
            // document lifetime to the view model's periodic load. As an `async void` handler, the
            // tick returns before the load finishes.
            await viewModel.LoadMinutesData(AppSettings.GetDocumentsLifeTime);
        }
        #endregion

        #region Rest_Grid

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void restGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            var view = (GridView)sender;

            // Negative row handles are group or other non-data rows, and they keep the default
            // style.
            if (e.RowHandle < 0)
                return;

            var row = (ProductBatchRestModel)view.GetRow(e.RowHandle);
            if (row == null)
                return;

            var sortDate = row.ExpirationDate;
            var today = DateTime.Today;

            // A nonzero score paints the row violet with black text, and a null score counts as 0.
            // An expiry match below replaces the back colour, but the black text stays unless the
            // row is expired.
            if ((row.Score ?? 0) != 0)
            {
                e.Appearance.BackColor = System.Drawing.Color.Violet;
                e.Appearance.ForeColor = System.Drawing.Color.Black;
            }

            // A row with no expiration date keeps only the score colouring, if it has one.
            if (sortDate == null) return;

            // Buckets are tested from the nearest date outward, so the first match wins. For
            // example, with an expiry 2 months ahead, the 1-month test fails and the 3-month test
            // paints the row orange; expiry today or earlier gets the red background with white
            // text; 8 months or more leaves the row unchanged.
            if (sortDate <= today) // просроченые товары
            {
                e.Appearance.BackColor = ColorTranslator.FromHtml("#D91E18");
                e.Appearance.ForeColor = Color.White;
            }
            else if (sortDate < today.AddMonths(1)) // срок годности менее одного месяца
                e.Appearance.BackColor = Color.Pink;

            else if (sortDate < today.AddMonths(3)) // срок годности менее 3 месяца
                e.Appearance.BackColor = Color.Orange;

            else if (sortDate < today.AddMonths(6)) // срок годности менее 6 месяцев
                e.Appearance.BackColor = ColorTranslator.FromHtml("#FFE4B5");

            else if (sortDate < today.AddMonths(8)) // срок годности менее 8 месяцев
                e.Appearance.BackColor = ColorTranslator.FromHtml("#d3d3d3");
        }

        #endregion

        #region InputDevice

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void barcodeBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Raw input is unhooked while the barcode definition dialog is open, then hooked
                // again with a fresh `RawInput` instance. This picks up any device name the dialog
                // saved for `Rawinput_KeyPressed` to compare against.
                BarcodeDefinderDetailView barcodeDefinderDetailView = new BarcodeDefinderDetailView();
                DisposeRawInput();
                barcodeDefinderDetailView.ShowDialog();
                InitRawInput();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitRawInput()
        {
            // Without a window handle, no raw-input listener is created and
            // `_inputFromBarcodeDevice` keeps its last value.
            if (Handle == IntPtr.Zero)
                return;

            rawinput = new RawInput_dll.RawInput(Handle);
            rawinput.KeyPressed += Rawinput_KeyPressed;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DisposeRawInput()
        {
            // Only detaches the key handler; the `rawinput` instance itself stays referenced until
            // `InitRawInput` replaces it.
            if (rawinput == null)
                return;
            else
                rawinput.KeyPressed -= Rawinput_KeyPressed;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Rawinput_KeyPressed(object sender, RawInput_dll.InputEventArg e)
        {
            // Sets the flag for every raw keystroke: true when its source device name equals the
            // configured barcode device, false for any other keyboard. The grid and form key
            // handlers read it to tell scanner input from typing.
            if (AppSettings.BarcodeDeviceName == e.KeyPressEvent.Source)
            {
                _inputFromBarcodeDevice = true;
                return;
            }

            _inputFromBarcodeDevice = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CasherMainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key from the scanner skips all shortcuts below, so scanned characters cannot
            // trigger F-key actions.
            if (_inputFromBarcodeDevice) return;

            if (e.KeyCode == Keys.F2)
                searchControl1.Focus();

            // F12 sells by e-prescription: the patient's prescriptions from DMED.
            if (e.KeyCode == Keys.F12)
                GetPrescriptions();

            if (e.KeyCode == Keys.F11)
            {
                // F11 and F9 pay the active cheque by card terminal or by cash. With no active
                // cheque document, the key does nothing.
                if (CurrentChequeDoc == null)
                    return;

                CurrentChequeDoc.PaymentByATM();
            }

            if (e.KeyCode == Keys.F9)
            {
                if (CurrentChequeDoc == null)
                    return;

                CurrentChequeDoc.PaymentByCash();
            }
        }
        #endregion

        #endregion
    }
}
