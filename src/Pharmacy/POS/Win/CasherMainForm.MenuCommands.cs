/*
 * Handles the cashier main window's scanner input, menu commands, device-change messages and
 * scrolling notices. Scanner key presses build up in _barcode until Enter. The code is then
 * trimmed, looked up through viewModel, and the matching rest-grid row is focused and added to the
 * document. Most menu handlers open a modal dialog inside a try/catch that logs through
 * LoggerManager, and the two document-creating commands refuse to run while tabbedView1 has open
 * documents. The notice handlers share _notifications and _currentNotification: the timer reloads
 * the list, and each finished marquee pass moves the index forward.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Pharmacy.POS.View.CashReports;
using Pharmacy.POS.Win.View.ProductOrder;
using Pharmacy.POS.Win.Common;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View.Auth;
using Pharmacy.POS.Win.View.Cheque;
using Pharmacy.POS.Win.View.InsurancePolicy;
using Pharmacy.POS.Win.View.ProductBatchRest;
using Pharmacy.POS.Win.View.QuickProduct;
using Pharmacy.POS.Win.View.StorageMovement;
using Pharmacy.POS.Win.View.User;
using RawInput_dll;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Pharmacy.POS.Win
{
    public partial class CasherMainForm : View.BaseForm
    {

        #region Product Label FormUtill
        /// <summary>
        /// Decides whether scanned text has the label layout. The text must not be blank or digits
        /// only, and once character 29 separators are removed it must have at least 31 characters,
        /// with "01" at index 0–1 and "21" at index 16–17. For example, "01" + "04601234567890" +
        /// "21" + "AB3XYZ0123456" is 31 characters with "21" at 16–17, so it passes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsProductLabel(string inputQR)
        {
            // Null, empty or whitespace text is never a label, and returning here keeps the regex
            // and indexing below from seeing null.
            if (string.IsNullOrWhiteSpace(inputQR))
            {
                return false;
            }
            // Text made only of digits is treated as a plain barcode, so a label must contain at
            // least one non-digit character.
            if (Regex.IsMatch(inputQR, @"^\d*$"))
            {
                return false;
            }
            // The separators are removed from the local copy only, because strings are immutable.
            // The caller's string keeps them, and GetLabelValue tests that unstripped string.
            if (inputQR.Contains((char)29))
            {
                inputQR = inputQR.Replace(((char)29).ToString(), string.Empty);
            }

            // Length is tested first, so indexes 16 and 17 are only read when the text is long
            // enough.
            return inputQR.Length >= 31 && inputQR[0] == '0' && inputQR[1] == '1' && inputQR[16] == '2' && inputQR[17] == '1';
        }

        /// <summary>
        /// Returns the first 31 characters when the same position test as IsProductLabel passes,
        /// and otherwise returns the text unchanged. It removes no separators, and the caller must
        /// pass a non-null string because Length is read at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetLabelValue(string inputQR)
        {
            if (inputQR.Length >= 31 && inputQR[0] == '0' && inputQR[1] == '1' && inputQR[16] == '2' && inputQR[17] == '1')
            {
                return inputQR.Substring(0, 31);
            }
            return inputQR;
        }


        #endregion
        /// <summary>
        /// Collects scanner keystrokes into _barcode and acts on the whole code when Enter arrives.
        /// Keystrokes not flagged as scanner input clear the buffer, so a partial scan never mixes
        /// with typed text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CasherMainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_inputFromBarcodeDevice)
            {
                // The English layout is set on every scanner keystroke and restored only at Enter,
                // so scanned characters arrive in one layout however the cashier's keyboard is
                // set.
                KeyboardLayoutHelper.SetEnglishLayout();
                restGridView.Focus();
                // Marking the key handled stops scanned characters from also being typed into the
                // focused control.
                e.Handled = true;

                if (e.KeyChar != (char)Keys.Enter)
                {
                    _barcode = _barcode + e.KeyChar.ToString();
                    return;
                }

                if (e.KeyChar == (char)Keys.Enter)
                {
                    // The layout is restored before the lookup, so the message box and search
                    // filter below run under the cashier's own layout.
                    KeyboardLayoutHelper.RestorePreviousLayout();
                    // Codes longer than 16 characters starting with "009", and product labels
                    // ("01", the GTIN, "21", the serial), are reduced to the 13 characters at index
                    // 3–15 for the product lookup; for "0090123456789012…" the lookup uses
                    // "0123456789012".
                    if (_barcode.Length > 16 && (_barcode.StartsWith("009") || IsProductLabel(_barcode)))
                    {
                        // The full 31-character label is kept in productLabel before the cut,
                        // because after the substring _barcode no longer holds the serial part.
                        if (IsProductLabel(_barcode))
                        {
                            productLabel = GetLabelValue(_barcode);
                        }
                        // The length test above guarantees at least 17 characters, so Substring(3,
                        // 13) cannot run past the end. For the label "0104601234567890 21…", it
                        // yields "4601234567890".
                        _barcode = _barcode.Substring(3, 13);
                    }

                    var t = viewModel.FindeItemByBarcode(_barcode); // 0-info failed 1- one row found 2-  too many rows found
                    // With exactly one match the row must still be located in the grid. If neither
                    // column finds it, nothing is added and no message is shown.
                    if (t == 1)
                    {
                        // The match is looked up first by BarcodeEan and then by Series, because the
                        // lookup can succeed on either column.
                        int i = restGridView.LocateByValue("BarcodeEan", _barcode);
                        if (i < 0)
                        {
                            i = restGridView.LocateByValue("Series", _barcode);
                        }
                        if (i > -1)
                        {
                            // The scanned row is focused first, so it is the grid's current row
                            // when AddItemToDocument(null) runs, the same call the add-to-document
                            // menu command makes.
                            restGridView.FocusedRowHandle = i;

                            AddItemToDocument(null);
                        }
                    }

                    // Several matches leave the choice to the cashier by filtering the grid's
                    // search control on the code.
                    if (t > 1)
                    {
                        restGridView.Focus();
                        searchControl1.SetFilter(_barcode);
                    }

                    // With no match, the unknown code is shown in the message and any earlier
                    // search filter is cleared.
                    if (t == 0)
                    {
                        XtraMessageBox.Show(string.Format("Штрих-код найден не был [{0}]", _barcode), "Информация", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        searchControl1.ClearFilter();
                    }
                    // The buffer is emptied after every Enter whatever the outcome, so the next
                    // scan starts fresh.
                    _barcode = string.Empty;
                }
            }
            else
            {
                _barcode = string.Empty;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CasherMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CasherMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The window handle is released once the form has closed.
            DestroyHandle();
        }


        /// <summary>
        /// After confirmation, clears the stored scanner device name and persists the setting, so
        /// the remembered scanner choice is dropped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void resetBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var m = XtraMessageBox.Show("Вы действительно хотите сбросить работу со сканером?", "Продать товар", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (m == DialogResult.Yes)
            {
                AppSettings.BarcodeDeviceName = string.Empty;
                AppSettings.SaveBarcodeSettings();
            }
        }

        /// <summary>
        /// Creates a return-to-supplier document only when no document tabs are open; otherwise the
        /// cashier is told to close them first. Exceptions are logged and not rethrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void returnToSupplierOrderBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (tabbedView1.Documents.Count == 0)
                {
                    AddNewReturnOrderDocument();
                }
                else
                {
                    MessageBox.Show("Перед созданием, закройте предыдущие документы", "Продать товар", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void keyMapBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var v = new ShortCutKeysDetailView();
            v.ShowDialog();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void productDetalizationBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var v = new BatchOperationReportView();
                v.ShowDialog();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            Logout();
        }

        /// <summary>
        /// Builds cheques from a spreadsheet after a session check, a limit dialog and a file
        /// dialog. Cancelling either dialog returns from inside the try, which also skips the
        /// refresh calls at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void importFromXlsxBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Any return value of this session check is not examined. An exception from it
                // skips the import and is only logged.
                SessionManager.CanAppContiniuWorking();
                CheckTotalLimitDetailView form = new CheckTotalLimitDetailView();
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                OpenFileDialog openFileDialog = new OpenFileDialog();
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                ChequeImportSetting setting = new ChequeImportSetting { XlsxFileFullName = openFileDialog.FileName, CheckTotalLimit = form.LimitAmount };
                // Each rule ties a price range to a quantity range, and higher prices get smaller
                // quantities. Adjacent ranges share their bounds, so a price of exactly 1000 is
                // both the end of the first range and the start of the second, and which rule wins
                // depends on ChequeManager's comparisons. The same table is built in the
                // product-label import handler, so a change must be made in both.
                setting.Rules.Add(new ChequImportRule { PriceFrom = 1, PriceTo = 1000, QuantityMax = 500, QuantityMin = 400 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 1000, PriceTo = 5000, QuantityMax = 200, QuantityMin = 100 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 5000, PriceTo = 20000, QuantityMax = 100, QuantityMin = 50 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 20000, PriceTo = 50000, QuantityMax = 30, QuantityMin = 20 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 50000, PriceTo = 100000, QuantityMax = 20, QuantityMin = 10 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 100000, PriceTo = 500000, QuantityMax = 10, QuantityMin = 5 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 500000, PriceTo = 1000000, QuantityMax = 5, QuantityMin = 3 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 1000000, PriceTo = 100000000, QuantityMax = 1, QuantityMin = 1 });





                ChequeManager cheke = new ChequeManager(setting);
                // Cheque creation is called directly on the UI thread, so the window waits until
                // it finishes.
                cheke.CreateCheques();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
            // These refreshes run after a completed import and after a logged exception, but not
            // after the early cancel returns.
            ShowNotClosedCheques();
            ReloadRest();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProductInfoBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Reads the focused batch, reloads it by its guid, then reads the focused row
                // again. The dialog then gets the grid's current object after the reload, and a
                // row that vanished during the reload ends the command.
                var item = (ProductBatchRestModel)restGridView.GetFocusedRow();
                if (item == null) return;
                viewModel.LoadItem(item.ProductBatchGuid);
                item = (ProductBatchRestModel)restGridView.GetFocusedRow();
                if (item == null) return;
                ProductBatchInfoDetailView frm = new ProductBatchInfoDetailView(item);
                // Only an OK result saves the edited item, and the batch is reloaded afterwards so
                // the grid shows the saved values.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    viewModel.SaveProductInfo(item);
                    viewModel.LoadItem(item.ProductBatchGuid);
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void saveLayoutBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                SaveRestGridLayout();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void resetRestGridViewBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Declining leaves everything as it was. Accepting resets the grid layout,
                // publishes the logout event and clicks the logout button, which forces the
                // sign-in the message warns about.
                if (XtraMessageBox.Show("Вы действительно хотите сбросить настройки остальной таблицы, после чего, вам будет необходимо переавторизоваться?", "Сброс настроек таблицы", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
                ResetRestGridLayout();
                PubSub.LogOutEvent();
                logoutBarButtonItem.PerformClick();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }


        /// <summary>
        /// Uses the same rule as the return-to-supplier command: a storage movement document is
        /// created only when no document tabs are open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void storeMovementBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (tabbedView1.Documents.Count == 0)
                {
                    AddNewStorageMovementDocument();
                }
                else
                {
                    MessageBox.Show("Перед созданием, закройте предыдущие документы", "Продать товар", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }


        /// <summary>
        /// The three whole-quantity handlers pass (true, true), (true, false) and (false, true).
        /// What each flag means is decided inside AddItemAllQuantityToDocument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addAllQuantityBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddItemAllQuantityToDocument(true, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addToDocumentBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddItemToDocument(null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void quickProductBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        /// <summary>
        /// This variant runs only after AuthenticateForm closes with OK; any other result does
        /// nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addAllQuantity2BarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            AuthenticateForm v = new AuthenticateForm();
            if (v.ShowDialog() == DialogResult.OK)
            {
                AddItemAllQuantityToDocument2();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addAllQuantityUnitOnlyBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddItemAllQuantityToDocument(true, false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addAllQuantityPieceOnlyBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddItemAllQuantityToDocument(false, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void quickProduct2BarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The same quickProductForm instance is shown modally on each click instead of a new
            // form.
            quickProductForm.ShowDialog();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void orderBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ProductOrderDetailView ProductOrderForm = new ProductOrderDetailView();
                ProductOrderForm.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void userScoreBarButtonItem_ItemPress(object sender, ItemClickEventArgs e)
        {
            try
            {
                View.Score.CurrentUserScoreDetailView frm = new View.Score.CurrentUserScoreDetailView();
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void newChequeByInsurancePolicyBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                AddNewDocumentCheckByInsurancePolicy();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void chequesInsurancePoliceBarButtonItemBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ChequeInsurancePolicyListView ChequeInsurancePolicyForm = new ChequeInsurancePolicyListView();
            ChequeInsurancePolicyForm.ShowDialog();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void analogBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The analog view is built from viewModel.Items, the current rest list, rather than
            // loading its own data.
            Pharmacy.POS.View.ProductAnalog.ProductAnalogView frm = new Pharmacy.POS.View.ProductAnalog.ProductAnalogView(viewModel.Items);
            frm.ShowDialog();
        }
        /// <summary>
        /// Lets the base form handle every message first. On WM_DEVICECHANGE (0x0219) it checks the
        /// fiscal module's status, using OFDManager4 when FMVersion is 4 and OFDManager otherwise.
        /// A successful check enables the form; any exception hides it, stops timer1, publishes the
        /// logout event and closes the form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message msg)
        {
            base.WndProc(ref msg);
            if (msg.Msg == 0x0219)
            {
                try
                {
                    if (AppSettings.FMVersion == 4)
                    {
                        OFDManager4.CheckFMStat();
                    }
                    else
                    {
                        OFDManager.CheckFMStat();
                    }
                    Enabled = true;
                }
                catch (Exception)
                {
                    // A fixed message is logged whatever exception occurred; the exception object
                    // itself is not logged.
                    LoggerManager.Error("Количество логинов в кассовом аппарате закончилось, Очистите данные с ТШД");
                    // The form is hidden and timer1 stopped before the logout event and Close, so
                    // neither the window nor the timer stays active during shutdown.
                    Visible = false;
                    timer1.Stop();
                    PubSub.LogOutEvent();

                    Close();
                }
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CashShiftReportBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShiftReportForm CashShiftReportForm = new ShiftReportForm();
            CashShiftReportForm.ShowDialog();

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenCashBoxButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Print is called directly, with no dialog or confirmation.
            View.CashBox.OpenCashBoxPrint OpenCashBox = new View.CashBox.OpenCashBoxPrint();
            OpenCashBox.Print();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LicenseInfoBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var frm = new View.LicenseInformation.LicenseInformationDetailView();
            frm.ShowDialog();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void productScoreBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            View.Score.ProductScoreDetailView ProductScoreForm = new View.Score.ProductScoreDetailView();
            ProductScoreForm.ShowDialog();
        }



        /// <summary>
        /// Runs when the marquee ends a pass and moves to the next notice. With three notices the
        /// index goes 0, 1, 2; the third pass then makes it 3, so the label is hidden and the index
        /// reset to 0 until the next refresh shows it again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NotificationShowMarqueeLabel_ShowEndedHandler()
        {
            _currentNotification++;
            if (_notifications.Count > _currentNotification)
            {
                NotificationShowMarqueeLabel.Text = _notifications[_currentNotification];
                return;
            }

            NotificationShowMarqueeLabel.Visible = false;
            _currentNotification = 0;
        }

        /// <summary>
        /// Refreshes both marquee labels. The not-closed-documents text is shown or hidden first,
        /// then the notice list is replaced and a background fetch is started, passing this form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowNotificationIfExists()
        {
            try
            {
                string notEndedNotification = viewModel.GetNotEndedDocuemntsNotification();
                if (!string.IsNullOrEmpty(notEndedNotification))
                {
                    notClosedDocumentMarqueeLabel.Visible = true;
                    notClosedDocumentMarqueeLabel.Text = notEndedNotification;
                }
                else
                {
                    notClosedDocumentMarqueeLabel.Visible = false;
                }

                // The list is replaced on every refresh while _currentNotification is left as it
                // is, which is why the index is checked against the new count below.
                _notifications = viewModel.NextNotificationList();
                try
                {
                    // The fetch runs on a thread-pool task. The surrounding catch only covers
                    // starting the task, not exceptions thrown inside it.
                    Task.Factory.StartNew(() =>
                    {
                        GetInfoMessagesFromSoliqUz(this);
                    });
                }
                catch { }


                if (_notifications.Count > 0)
                {
                    NotificationShowMarqueeLabel.Visible = true;
                    // The index is kept from earlier runs, so a reload resumes in the middle; a notice
                    // past the reloaded list (fetched notices join it later) scrolls on as it is.
                    if (_currentNotification < _notifications.Count)
                        NotificationShowMarqueeLabel.Text = _notifications[_currentNotification];
                }
                else
                {
                    // An empty list hides the label and resets the index, so the next non-empty
                    // list starts at its first notice.
                    NotificationShowMarqueeLabel.Visible = false;
                    _currentNotification = 0;
                }

            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }
        /// <summary>
        /// Each finished pass of the not-closed-documents marquee queries the text again, so the
        /// label stays current or hides once no such documents remain.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NotClosedDocumentMarqueeLabel_ShowEndedHandler()
        {
            ShowDocNotificationIfExists();
        }

        /// <summary>
        /// Repeats only the first step of ShowNotificationIfExists, refreshing the
        /// not-closed-documents label without touching the notice list or starting a fetch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowDocNotificationIfExists()
        {
            try
            {
                string notEndedNotification = viewModel.GetNotEndedDocuemntsNotification();
                if (!string.IsNullOrEmpty(notEndedNotification))
                {
                    notClosedDocumentMarqueeLabel.Visible = true;
                    notClosedDocumentMarqueeLabel.Text = notEndedNotification;
                }
                else
                {
                    notClosedDocumentMarqueeLabel.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        /// <summary>
        /// Each tick runs the full refresh, including a new background fetch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void notificationTimerTimer_Tick(object sender, EventArgs e)
        {
            ShowNotificationIfExists();
        }

        /// <summary>
        /// This handler and the two after it open payment settings forms modally and only log any
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void clickPASSSettingsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var f = new View.Cheque.OnlinePayment.ClickPassPayment.ClickPassSettingsForm();
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void paymeGoSettingsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var f = new View.Cheque.OnlinePayment.PaymeGOPayment.PaymeGoSettingsForm();
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void uzumBankSettingsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var f = new View.Cheque.OnlinePayment.UzumBankPayment.UzumBankSettingsForm();
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }
        /// <summary>
        /// Works like the plain spreadsheet import but calls CreateCheques3, shows a loading panel
        /// and does not call ShowNotClosedCheques. The cancel returns still skip ReloadRest.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void importFromXlsxProductLabelBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                SessionManager.CanAppContiniuWorking();
                CheckTotalLimitDetailView form = new CheckTotalLimitDetailView();
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                OpenFileDialog openFileDialog = new OpenFileDialog();
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The panel is shown only after both dialogs are accepted, so cancelling never
                // leaves it open. It is closed after the try whether the import succeeds or fails.
                ShowLoadingPanel();

                ChequeImportSetting setting = new ChequeImportSetting { XlsxFileFullName = openFileDialog.FileName, CheckTotalLimit = form.LimitAmount };
                // Uses the same price-to-quantity table as the other import, including its shared
                // range bounds.
                setting.Rules.Add(new ChequImportRule { PriceFrom = 1, PriceTo = 1000, QuantityMax = 500, QuantityMin = 400 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 1000, PriceTo = 5000, QuantityMax = 200, QuantityMin = 100 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 5000, PriceTo = 20000, QuantityMax = 100, QuantityMin = 50 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 20000, PriceTo = 50000, QuantityMax = 30, QuantityMin = 20 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 50000, PriceTo = 100000, QuantityMax = 20, QuantityMin = 10 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 100000, PriceTo = 500000, QuantityMax = 10, QuantityMin = 5 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 500000, PriceTo = 1000000, QuantityMax = 5, QuantityMin = 3 });
                setting.Rules.Add(new ChequImportRule { PriceFrom = 1000000, PriceTo = 100000000, QuantityMax = 1, QuantityMin = 1 });
                ChequeManager cheke = new ChequeManager(setting);
                cheke.CreateCheques3();
            }
            catch (Exception ex)
            {
                CloseLoadingPanel();
                LoggerManager.Error(ex);
            }
            CloseLoadingPanel();
            ReloadRest();
        }
        /// <summary>
        /// Opens the cheque list with payments modally and logs any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cheques2BarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ChequeWithPaymentListView frm = new ChequeWithPaymentListView();
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }
    }
}
