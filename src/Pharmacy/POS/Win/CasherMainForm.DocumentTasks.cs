/*
 * Runs the main form's background jobs and opens its document tabs. A timer tick starts a fiscal
 * module sync, and the _isSyncing flag keeps runs from overlapping. The permission check and the
 * notification fetch run on pool threads, and UI changes go back to the UI thread through Invoke.
 * The DMED flow either reuses locally saved prescriptions or fetches them after a QR scan and
 * saves them, then opens a cheque and the prescription dialog. Selected stock rows are added to
 * whichever detail view is current, and the Open methods load a document, may switch the store,
 * and show it as an MDI child.
 */
using System;
using System.Collections.Generic;
using System.Deployment.Application;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Baracode.Updater;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraGrid.Views.Base;
using Newtonsoft.Json;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View.DMED;
using Pharmacy.POS.Win.View.Cheque;
using Pharmacy.POS.Win.View.InsurancePolicy;
using Pharmacy.POS.Win.View.ReturnToSupplierOrder;
using Pharmacy.POS.Win.View.StorageMovement;


namespace Pharmacy.POS.Win
{
    public partial class CasherMainForm : View.BaseForm
    {
        #region IsSyncing

        /// <summary>
        /// Prescriptions of the current DMED flow, set either from local storage or from the server
        /// in GetPrescriptions.
        /// </summary>
        public List<PrescriptionResource> Prescriptions { get; set; }
        /// <summary>
        /// Patient of the loaded prescriptions, taken from the scan result or from the first saved
        /// prescription.
        /// </summary>
        public string PatientId { get; set; }

        /// <summary>
        /// Starts one fiscal module sync on a pool thread, called from timer2_Tick. It returns at
        /// once unless FMVersion is 4 and while an earlier run still has _isSyncing set, so ticks
        /// that arrive during a slow sync are dropped rather than queued.
        /// </summary>
        private async void _frm_ChangedPrescriptions()
        {
            if (AppSettings.FMVersion != 4 || _isSyncing)
                return;

            try
            {
                // Set before the await and cleared in finally, so a failed run does not block
                // later ticks.
                _isSyncing = true;

                await Task.Run(new Action(SyncFiscalModule));
            }
            finally
            {
                _isSyncing = false;
            }
        }

        /// <summary>
        /// Runs four sync steps in a fixed order: drive state, full receipts, receipts, then
        /// Z-reports. Each step is wrapped separately in TryExecute with its own label.
        /// </summary>
        private void SyncFiscalModule()
        {
            // A new client is built for every sync run.
            OFDServiceSimCard4 oFDService = new OFDServiceSimCard4("http://localhost:8088");

            TryExecute(() => { oFDService.SyncFiscalDriveState(); }, "SyncFiscalDriveState");
            TryExecute(() => { oFDService.SyncFullReceipts(10); }, "SyncFullReceipts");
            TryExecute(() => { oFDService.SyncReceipts(10); }, "SyncReceipts");
            TryExecute(() => { oFDService.SyncZReports(10); }, "SyncZReports");
        }

        #endregion

        #region Check Can User Continue Work
        /// <summary>
        /// The checkCanUserContinueWork flag blocks re-entry, so a call made while a check is
        /// running returns at once. The flag is cleared in finally, so a failed check still lets
        /// the next one run, and failures are only logged as warnings.
        /// </summary>
        private async void GetRequestPermission(CasherMainForm parentForm)
        {
            if (checkCanUserContinueWork == true)
            {
                return;
            }

            checkCanUserContinueWork = true;


            // The check runs off the UI thread; the Enabled change and Logout inside it are
            // passed back to the UI thread.
            try
            {
                await Task.Factory.StartNew(CheckCanUserContinueWork);
            }
            catch (Exception exc)
            {
                LoggerManager.Warning(exc.Message);
            }
            finally
            {
                checkCanUserContinueWork = false;
            }
        }

        /// <summary>
        /// When SessionManager says the user may not continue, the form is disabled and the user is
        /// logged out. Invoke runs both on the UI thread and blocks this pool thread until they
        /// finish.
        /// </summary>
        private void CheckCanUserContinueWork()
        {
            if (!SessionManager.CanUserContinuWork())
            {

                Invoke(new MethodInvoker(
                    () =>
                    {
                        this.Enabled = false;
                        Logout();
                    }
                    )
                );
            }
        }

        #endregion

        #region Notifications

        /// <summary>
        /// Fetches info messages on a pool thread and appends them to _notifications.
        /// </summary>
        private async void GetInfoMessagesFromSoliqUz(CasherMainForm parentForm)
        {
            try
            {
                await Task.Factory.StartNew(CheckInfoMessages);
            }
            catch (Exception exc)
            {
                // Only logged: this runs on a pool thread at every reload, and its caller ignores
                // a failure.
                LoggerManager.Info(exc.Message);
            }
        }

        private void CheckInfoMessages()
        {
            // A null result would throw on Count, and the caller logs that at Info level.
            var messages = viewModel.GetInfoMessagesFromSoliqUz();

            if (messages.Count > 0)
            {
                _notifications.AddRange(messages);
            }

        }

        #endregion

        private void tabbedView1_ControllerActivated(object sender, BaseDocumentEventArgs e)
        {
        }

        /// <summary>
        /// The DMED flow. It returns silently when CanAppContiniuWorking gives null or too many
        /// tabs are open. If a return-to-supplier or insurance-policy document is open, it throws a
        /// message asking to close it, and the catch below only logs that message. Locally saved
        /// prescriptions are reused; otherwise the QR scanner supplies a patient id and safe code
        /// for a server fetch.
        /// </summary>
        private async void GetPrescriptions()
        {
            try
            {
                dmedManager.LoadSettings();

                if (SessionManager.CanAppContiniuWorking() == null)
                    return;

                // Example: with 8 tabs, 8 > 7 and the method returns without any message; with 7
                // tabs it goes on.
                if (tabbedView1.Documents.Count > 7)
                    return;
                foreach (BaseDocument doc in tabbedView1.Documents)
                {
                    if (doc.Form.GetType() == typeof(ReturnToSupplierOrderDetailView))
                    {
                        throw new Exception("Для того чтобы создать документ DMED необходимо закрыть документ возврат поставщику");
                    }

                    if (doc.Form.GetType() == typeof(ChequeByInsurancePolicyDetailView))
                    {
                        throw new Exception("Для того чтобы создать документ DMED необходимо закрыть документ продажи по страхового полиса");
                    }
                }

                // A null result means nothing is saved locally, so the scanner path runs. A
                // non-null list, even an empty one, takes the else branch.
                Prescriptions = dmedManager.LoadLocalPrescriptions();

                if (Prescriptions == null)
                {
                    var frm = new DmedQRCodeScanner();

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        Prescriptions = await dmedManager.GetPrescriptionsAsync(frm.PrescriptionInfo.PatientId, frm.PrescriptionInfo.SafeCode);
                        PatientId = frm.PrescriptionInfo.PatientId;

                        // A null or empty server answer ends the flow silently: nothing is saved
                        // and no cheque is created.
                        if (Prescriptions != null && Prescriptions.Count > 0)
                        {
                            // The patient id is stamped on each prescription before saving, so the
                            // else branch can later read it from the first saved prescription.
                            foreach (var pr in Prescriptions)
                            {
                                pr.PatientId = PatientId;
                            }

                            dmedManager.SavePrescriptions(Prescriptions);

                            // The prescriptions are already saved when this check fails, so the
                            // next call finds them locally and goes straight to the detail view.
                            if (!OFDManager.IsFMAviable())
                            {
                                throw new Exception("Ошибка фискального модуля, создание DMED-чека невозможно"); //Fiscal Module error, DMED Cheque creation unavailable
                            }
                            // The cheque is created before the modal DMED view opens, and focus
                            // returns to the stock grid once that view closes.
                            AddNewCheque(false, Prescriptions, frm.PrescriptionInfo.PatientId);
                            DMEDDetailView view = new DMEDDetailView(Prescriptions, frm.PrescriptionInfo.PatientId);
                            view.ShowDialog();
                            restGridControl.Focus();
                        }
                    }
                    frm = null;
                }
                else
                {
                    // An empty saved list leaves PatientId at its earlier value.
                    PrescriptionResource firstRes = Prescriptions.FirstOrDefault();

                    if(firstRes != null)
                        PatientId = firstRes.PatientId;
                   
                    // This branch opens the DMED view for the saved prescriptions but creates no
                    // cheque.
                    if (!OFDManager.IsFMAviable())
                    {
                        throw new Exception("Ошибка фискального модуля, создание DMED-чека невозможно");
                    }
                    DMEDDetailView view = new DMEDDetailView(Prescriptions, PatientId);
                    view.ShowDialog();
                    restGridControl.Focus();
                }

            }
            catch (Exception exc)
            {
                LoggerManager.Warning(exc.Message);
            }
        }


        /// <summary>
        /// Adds every selected stock row to the current document in full quantity, passing the
        /// UnitOnly and PieceOnly flags through. For each row the target is the first non-null view
        /// among cheque, return-to-supplier, storage movement and insurance policy, checked in that
        /// order. With none of them open, the rows are skipped. The form stays disabled until the
        /// Invoke below re-enables it and reloads stock.
        /// </summary>
        private async void GetRestSelectedItem(bool UnitOnly = false, bool PieceOnly = false)
        {
            // Row handles are read on the UI thread before the pool thread starts.
            var selectedRows = restGridView.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
            {
                return;
            }
            // Disabling the form keeps the user from changing the selection or the document while
            // rows are added.
            this.Enabled = false;
            ReloadChequeControls();
            BeginLoadingPanel();
            await Task.Run(() =>
            {
                try
                {
                    foreach (int i in selectedRows)
                    {
                        var row = (Pharmacy.POS.Win.View.ProductBatchRest.ProductBatchRestModel)restGridView.GetRow(i);
                        if (CurrentChequeDoc != null)
                        {
                            CurrentChequeDoc.AddItemAllQuantity(row.ProductBatchGuid, UnitOnly, PieceOnly);
                        }
                        else if (CurrentReturnToSupplierOrderDetailView != null)
                        {
                            CurrentReturnToSupplierOrderDetailView.AddItemAllQuantity(row.ProductBatchGuid, UnitOnly, PieceOnly);
                        }
                        else if (CurrentDocumentStorageMovementDetailView != null)
                        {
                            CurrentDocumentStorageMovementDetailView.AddItemAllQuantity(row.ProductBatchGuid, UnitOnly, PieceOnly);
                        }
                        else if (DocumentCheckInsurancePolicyDetailView != null)
                        {
                            DocumentCheckInsurancePolicyDetailView.AddItemAllQuantity(row.ProductBatchGuid, UnitOnly, PieceOnly);
                        }
                    }
                }
                catch (Exception exc)
                {
                    // An exception stops the remaining rows, but the code after the catch still
                    // re-enables the form and reloads stock.
                    CloseLoadingPanel();
                    LoggerManager.Warning(exc.Message);
                }
                Invoke(new MethodInvoker(
                    () =>
                    {
                        this.Enabled = true;
                        ReloadRest();
                    }
                    )
                );
                CloseLoadingPanel();
            });

        }

        /// <summary>
        /// Same flow as GetRestSelectedItem, but it calls AddItemAllQuantity2 on the target view
        /// and passes no quantity flags.
        /// </summary>
        private async void GetRestSelectedItem2()
        {
            var selectedRows = restGridView.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
            {
                return;
            }
            this.Enabled = false;
            ReloadChequeControls();
            BeginLoadingPanel();
            await Task.Run(() =>
            {
                try
                {
                    foreach (int i in selectedRows)
                    {
                        var row = (Pharmacy.POS.Win.View.ProductBatchRest.ProductBatchRestModel)restGridView.GetRow(i);
                        if (CurrentChequeDoc != null)
                        {
                            CurrentChequeDoc.AddItemAllQuantity2(row.ProductBatchGuid);
                        }
                        else if (CurrentReturnToSupplierOrderDetailView != null)
                        {
                            CurrentReturnToSupplierOrderDetailView.AddItemAllQuantity2(row.ProductBatchGuid);
                        }
                        else if (CurrentDocumentStorageMovementDetailView != null)
                        {
                            CurrentDocumentStorageMovementDetailView.AddItemAllQuantity2(row.ProductBatchGuid);
                        }
                        else if (DocumentCheckInsurancePolicyDetailView != null)
                        {
                            DocumentCheckInsurancePolicyDetailView.AddItemAllQuantity2(row.ProductBatchGuid);
                        }
                    }
                }
                catch (Exception exc)
                {
                    CloseLoadingPanel();
                    LoggerManager.Warning(exc.Message);
                }
                Invoke(new MethodInvoker(
                    () =>
                    {
                        this.Enabled = true;
                        ReloadRest();
                    }
                    )
                );
                CloseLoadingPanel();
            });

        }

        /// <summary>
        /// F8: a new cheque by defect act, made as a pre-cheque in its own tab; like F7, only while
        /// the fiscal drive can take receipts.
        /// </summary>
        private void barButtonItem9_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // FMVersion 4 checks availability through OFDManager4, and other versions through
                // OFDManager. If the check fails, the message is only logged and no tab opens.
                if (!(AppSettings.FMVersion == 4 ? OFDManager4.IsFMAviable() : OFDManager.IsFMAviable()))
                    throw new Exception("Фискальный накопитель не доступен.\nЧек не создан.");
                SessionManager.CanAppContiniuWorking();
                PreChequeDetailView detail = new PreChequeDetailView(Guid.Empty);
                // The pre-cheque view reports its state through the same handler that sets the
                // window title.
                detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
                detail.MdiParent = this;
                detail.Show();
                detail.Activate();
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }

        /// <summary>
        /// Every five minutes (ofd4Sinx) the fiscal module is synchronised with the operator.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            _frm_ChangedPrescriptions();
        }

        /// <summary>
        /// Repaints the active document, so it shows its lines before the window is disabled for a
        /// long add.
        /// </summary>
        private void ReloadChequeControls()
        {
            // The null-conditional operators mean nothing happens when there is no active tab or
            // the tab has no form.
            tabbedView1.ActiveDocument?.Form?.Refresh();
        }

        /// <summary>
        /// Shows the state a document reports in the window's title.
        /// </summary>
        private void UpdateLabelStateName(string stateName)
        {
            Text = stateName;
        }

        /// <summary>
        /// True once a cheque has been opened from the cheque list.
        /// </summary>
        private bool IsOpenChequeEvent { get; set; }

        /// <summary>
        /// Closes the open cheque tabs, so the cheque opened next is the only one.
        /// </summary>
        private Task CloseOtherCheques()
        {
            // ToList copies the forms first, so closing one cannot change the sequence being
            // enumerated. Tabs that are not cheques stay open. The work is synchronous; the
            // completed Task only lets OpenCheque await it.
            foreach (var cheque in tabbedView1.Documents.Select(d => d.Form).OfType<ChequeDetailView>().ToList())
            {
                cheque.Close();
            }
            return Task.CompletedTask;
        }

        #region Cheque

        /// <summary>
        /// Each overload of this handler matches one detail view's event signature. All of them
        /// pass only the state name to the title and ignore the other arguments.
        /// </summary>
        void Detail_RequesUpdateChequeItem(string stateName, string stateBackColor)
        {
            UpdateLabelStateName(stateName);
        }

        /// <summary>
        /// Opens a saved cheque as the only cheque tab, and keeps the form disabled while the other
        /// cheques close and the new view is built.
        /// </summary>
        public async void OpenCheque(Guid item)
        {
            this.Enabled = false;
            IsOpenChequeEvent = true;
            await CloseOtherCheques();
            ChequeDetailView detail;
            // DMED cheques are built with an empty prescription list, which selects the
            // constructor overload for them.
            if (dmedManager.IsThisChequeDMEDCheque(item))
            {
                detail = new ChequeDetailView(item, false, new List<PrescriptionResource>());
            }
            else
            {
                detail = new ChequeDetailView(item, false);
            }
            // Stock is reloaded only when SetCurrentPosStore returns true for the cheque's main
            // store.
            if (viewModel.SetCurrentPosStore(detail.viewModel.MainStoreGuidStr))
            {
                ReloadRest();
            }
            detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
            detail.MdiParent = this;
            detail.Show();
            this.Enabled = true;

        }

        #endregion

        #region ReturnToSupplierOrder

        public async void OpenReTurnToSupplierOrder(Guid item)
        {
            ReturnToSupplierOrderDetailView detail = new ReturnToSupplierOrderDetailView();
            detail.LoadExsisting(item);
            // Unlike the cheque path, the store is set together with the supplier code, and stock
            // is reloaded whatever SetCurrentPosStore returns.
            viewModel.SetCurrentPosStore(detail.viewModel.Model.PosStoreFromGuid, detail.viewModel.Model.SupplierSapCode);
            ReloadRest();
            detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
            detail.MdiParent = this;
            detail.Show();
        }



        void Detail_RequesUpdateChequeItem(string stateName)
        {
            UpdateLabelStateName(stateName);
        }

        #endregion

        #region DocumentStorageMovement

        public async void OpenDocumentStorageMovement(Guid item)
        {
            DocumentStorageMovementDetailView detail = new DocumentStorageMovementDetailView();
            detail.LoadExsisting(item);
            // Stock is reloaded only when SetCurrentPosStore returns true for the document's
            // source store.
            if (viewModel.SetCurrentPosStore(detail.viewModel.Model.PosStoreFromGuid))
            {
                ReloadRest();
            }
            detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
            detail.MdiParent = this;
            detail.Show();
        }


        void Detail_RequesUpdateChequeItem(string stateName, int alertStatus)
        {
            UpdateLabelStateName(stateName);
        }

        #endregion

        #region DocumentInsurancePolicy

        public async void OpenDocumentCheckInsurancePolicyDetailView(Guid item)
        {
            // For insurance-policy documents the current store is not changed and stock is not
            // reloaded.
            ChequeByInsurancePolicyDetailView detail = new ChequeByInsurancePolicyDetailView();
            detail.LoadExsisting(item);
            detail.RequesUpdateChequeItem += Detail_RequesUpdateChequeItem;
            detail.MdiParent = this;
            detail.Show();
        }

        void Detail_RequesUpdateChequeItem(int responseStatus, string stateName)
        {
            UpdateLabelStateName(stateName);
        }


        #endregion
    }
}
