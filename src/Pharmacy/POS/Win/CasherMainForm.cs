/*
 * The main cashier window: document tabs (cheques, pre-cheques, receipts, returns to supplier,
 * storage movements and insurance cheques) sit in a tabbed view beside a docked grid of product
 * batch rests. The constructor builds and binds the view model, subscribes to PubSub events, and
 * then runs its setup steps, most of them inside their own try/catch so a failing step is logged
 * and later steps still run. Items reach a document through AddItemToDocument, either from the
 * focused grid row or from a PubSub event. The tab properties pick the receiving document by the
 * exact type of the active tab's form. The bulk-add methods walk the selected rows on a background
 * task and pass each add back to the UI thread through Invoke.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars.Docking2010.Views.NoDocuments;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using Pharmacy.POS.Win.Common;
using Pharmacy.POS.Win.View.Cheque;
using Pharmacy.POS.Win.View.InsurancePolicy;
using Pharmacy.POS.Win.View.ProductBatchRest;
using Pharmacy.POS.Win.View.QuickProduct;
using Pharmacy.POS.Win.View.ReturnToSupplierOrder;
using Pharmacy.POS.Win.View.StorageMovement;
using RawInput_dll;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View;

namespace Pharmacy.POS.Win
{
    [SuppressMessage("ReSharper", "LocalizableElement")]
    public partial class CasherMainForm : BaseForm
    {
        #region Configuration

        private MainFormViewModel viewModel;
        private QuickProductDetailView quickProductForm;
        private DMEDManager dmedManager;
        /// <summary>
        /// Base font size for the rest grid, set to 11.25 in the constructor. The slider value in
        /// barEditItem1 is added to it, so the slider holds an offset rather than an absolute size.
        /// </summary>
        private readonly float restViewDefaultFontSize;
        /// <summary>
        /// Built in the constructor as productbatchrestdata.json inside the application's startup
        /// folder.
        /// </summary>
        private readonly string fileName;
        bool checkCanUserContinueWork;
        private string _barcode;
        /// <summary>
        /// While true, both bulk-add methods return at once and add nothing.
        /// </summary>
        private bool _inputFromBarcodeDevice;
        private RawInput rawinput;
        /// <summary>
        /// A label waiting to go out with the next added item. AddItemToDocument passes it only to
        /// a cheque or pre-cheque tab and then resets it to empty, so each label goes with exactly
        /// one item.
        /// </summary>
        private string productLabel;
        /// <summary>
        /// Filled elsewhere; the constructor only starts it empty.
        /// </summary>
        private List<string> _notifications;
        private int _currentNotification;
        private List<PrescriptionResource> _pendingPrescriptions;
        private string _pendingText;
        private bool _isSyncing;
        #endregion

        #region Controls

        /// <summary>
        /// The constructor reads and sets the controls below only after InitializeComponent has
        /// run.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BarManager barManager1;
        private Bar bar2;
        private Bar bar3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarSubItem barSubItem1;
        private BarButtonItem addNewChequeBarButtonItem;
        private BarButtonItem barButtonItem2;
        private BarDockingMenuItem barDockingMenuItem1;
        private DocumentManager documentManager1;
        private TabbedView tabbedView1;
        private NoDocumentsView noDocumentsView1;
        private DockManager dockManager1;
        private DockPanel restDockPanel;
        private ControlContainer dockPanel1_Container;
        private BarSubItem barSubItem2;
        private BarButtonItem barButtonItem4;
        private BarButtonItem moneyOperationsBarButtonItem;
        private BarButtonItem barButtonItem1;
        private BarSubItem barSubItem3;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonItem5;
        private BarSubItem barSubItem4;
        private BarStaticItem userInfoBarStaticItem;
        private BarStaticItem barStaticItem2;
        private BarButtonItem currentCashSessionBarButtonItem;
        private BarHeaderItem barHeaderItem1;
        private BarButtonItem barButtonItem7;
        private LayoutControl layoutControl1;
        private LayoutControlGroup Root;
        private BindingSource itemsBindingSource;
        private BindingSource viewModelBindingSource;
        private Bar bar1;
        private BarButtonItem refreshBarButtonItem;
        private StandaloneBarDockControl standaloneBarDockControl1;
        private LayoutControlItem layoutControlItem2;
        private SearchControl searchControl1;
        private LayoutControlItem layoutControlItem3;
        private GridControl restGridControl;
        private GridView restGridView;
        private GridColumn colProductBatchCode;
        private GridColumn colProductBatchSapCode;
        private GridColumn colProductName;
        private GridColumn colFactoryName;
        private GridColumn colQuantityActual;
        private GridColumn colRest;
        private GridColumn colSeries;
        private GridColumn colExpirationDate;
        private GridColumn colPriceBuy;
        private GridColumn colPriceSales;
        private GridColumn colBarcodeEan;
        private GridColumn colUnitName;
        private GridColumn colGroupName;
        private GridColumn colProductForm;
        private GridColumn colCountry;
        private GridColumn colCategory;
        private GridColumn colInternationalName;
        private GridColumn colBrand;
        private GridColumn colPharmachologicEffect;
        private GridColumn colReceiptType;
        private GridColumn colSupplierName;
        private GridColumn colSavingTemperature;
        private GridColumn colUsingType;
        private LayoutControlItem layoutControlItem1;
        private RepositoryItemZoomTrackBar repositoryItemZoomTrackBar1;
        private SkinDropDownButtonItem skinDropDownButtonItem1;
        private BarButtonItem returnFromCustomerBarButtonItem;
        private GridColumn colPieceUnitName;
        private GridColumn colPieceUnitRest;
        private GridColumn colUnitRest;
        private GridColumn colPriceSalesDiscount;
        private BarButtonItem chequesBarButtonItem;
        private BarSubItem barSubItem5;
        private BarSubItem barSubItem6;
        private BarButtonItem horizontalBarButtonItem;
        private BarButtonItem verticalBarButtonItem;
        private BarButtonItem logoutBarButtonItem;
        /// <summary>
        /// Logout stops this timer before it closes the form.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private BarEditItem barEditItem1;
        private RepositoryItemZoomTrackBar repositoryItemZoomTrackBar2;
        private BarSubItem barSubItem7;
        private BarButtonItem barcodeBarButtonItem;
        private BarButtonItem barButtonItem3;
        private BarButtonItem returnToSupplierOrderBarButtonItem;
        private GridColumn colIsVatIncludedOnSales;
        private BarButtonItem keyMapBarButtonItem;
        private BarButtonItem productDetalizationBarButtonItem;
        private GridColumn colConsignorSapCode;
        private GridColumn colDocumentDate;
        private GridColumn colSignedDate;
        private BarStaticItem loginInfoBarStaticItem;
        private GridColumn colPiecePriceSales;
        private BarButtonItem importFromXlsxBarButtonItem;
        private GridColumn colStorageLocation;
        private BarButtonItem ProductInfoBarButtonItem;
        private BarButtonItem saveLayoutBarButtonItem;
        private BarSubItem barSubItem8;
        private BarButtonItem resetRestGridViewBarButtonItem;
        private GridColumn colQuickProduct;
        private BarButtonItem storeMovementBarButtonItem;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private BarLinkContainerItem addItemToChegueBarLinkContainerItem;
        private BarButtonItem addAllQuantityBarButtonItem;
        private BarButtonItem addToDocumentBarButtonItem;
        private GridColumn colIsBlocked;
        private BarButtonItem addAllQuantity2BarButtonItem;
        private BarButtonItem addAllQuantityUnitOnlyBarButtonItem;
        private BarButtonItem addAllQuantityPieceOnlyBarButtonItem;
        private BindingSource bindingSource1;
        private BarButtonItem quickProduct2BarButtonItem;
        private BarButtonItem orderBarButtonItem;
        private BarButtonItem userScoreBarButtonItem;
        private BarButtonItem newChequeByInsurancePolicyBarButtonItem;
        private BarButtonItem chequesInsurancePoliceBarButtonItemBarButtonItem;
        private GridColumn colAdditionalBarcode;
        private BarButtonItem analogBarButtonItem;
        private BarButtonItem CashShiftReportBarButtonItem;
        private BarButtonItem OpenCashBoxButtonItem;
        private BarButtonItem licenseInformationFormBarButtonItem;
        private BarButtonItem LicenseInfoBarButtonItem;
        private BarButtonItem productScoreBarButtonItem;
        private StandaloneBarDockControl standaloneBarDockControl2;
        private MarqueeLabel NotificationShowMarqueeLabel;
        private System.Windows.Forms.Timer notificationTimerTimer;
        private BarSubItem barSubItem9;
        private BarButtonItem clickPASSSettingsBarButtonItem;
        private BarButtonItem paymeGoSettingsBarButtonItem;
        private BarButtonItem uzumBankSettingsBarButtonItem;
        private GridColumn colShouldScanProductLabel;
        private BarButtonItem importFromXlsxProductLabelBarButtonItem;
        private BarButtonItem cheques2BarButtonItem;
        private RepositoryItemSearchControl repositoryItemSearchControl1;
        private MarqueeLabel notClosedDocumentMarqueeLabel;
        private GridColumn colRetailSalePrice;
        private BarSubItem barSubItem10;
        private BarButtonItem shoAllRestBarButtonItem;
        private BarButtonItem referentPriceProbllemBarButtonItem;
        private BarButtonItem barButtonItem8;
        private GridColumn colScore;
        private BarButtonItem productMarkingBarButtonItem;
        private BarButtonItem barButtonItem9;
        private BarButtonItem barButtonItem10;
        private GridColumn colScoreCalculateType;
        private GridColumn colPlanQnt;
        private BarButtonItem searchByFilialBarButtonItem;
        private System.Windows.Forms.Timer ofd4Sinx;
        #endregion

        #region InternalFunctions

        public CasherMainForm()
        {
            // Default row and header font size. Slider offsets are added to it, e.g. an offset of
            // 2 gives 13.25.
            restViewDefaultFontSize = 11.25f;
            fileName = Path.Combine(Application.StartupPath, "productbatchrestdata.json");
            _barcode = string.Empty;
            productLabel = string.Empty;
            _notifications = new List<string>();
            _pendingText = string.Empty;
            // Must run before any of the control or caption lines below, which read and write
            // designer-created controls.
            InitializeComponent();
            // Appends the organization's SapCode to the window title. This reads
            // SessionManager.Organization before GetCurrentOrganization is called further down.
            Text += SessionManager.Organization.SapCode;

            loginInfoBarStaticItem.Caption = SessionManager.CurrentUser.UserName;
            userInfoBarStaticItem.Caption = SessionManager.CurrentUser.UserName;


            // The view model receives this form and becomes the data source of
            // viewModelBindingSource, so bound controls read from it.
            viewModel = new MainFormViewModel(this);
            viewModelBindingSource.DataSource = viewModel;

            // Paired with UnSubscribePubSub, which Logout calls. Handlers are attached here before
            // any setup step runs, so events can already arrive during construction.
            SubscribePubSub();

            // The quick product view shares this form's view model instead of creating its own.
            quickProductForm = new QuickProductDetailView(viewModel);

            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;
            NotificationShowMarqueeLabel.ShowEndedHandler += NotificationShowMarqueeLabel_ShowEndedHandler;
            // Both marquee labels report through ShowEndedHandler when their display finishes.
            notClosedDocumentMarqueeLabel.ShowEndedHandler += NotClosedDocumentMarqueeLabel_ShowEndedHandler;

            // The organization checks below read SessionManager.Organization after this call.
            SessionManager.GetCurrentOrganization();

            // Store-type organizations get two things from one condition: product labels become
            // required in AppSettings, and the search-by-filial button is shown.
            AppSettings.ProductLabelIsRequired = SessionManager.Organization.OranizationType == (int)OrganizationType.Store;
            searchByFilialBarButtonItem.Visibility = SessionManager.Organization.OranizationType == (int)OrganizationType.Store
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            // Each setup step below has its own try/catch, so an exception is logged and
            // construction goes on to the next step instead of failing the form.
            try
            {
                viewModel.LoadItems();
            }
            catch (Exception e)
            {
                LoggerManager.Error(e);
            }

            try
            {
                // The update service and RestPanelInit share one try, so an exception from the
                // update service also skips the rest panel setup. RestPanelInit also catches its
                // own errors.
                AppUpdateManager.RunUpdateService();
                RestPanelInit();
            }
            catch (Exception e)
            {
                LoggerManager.Error(e);
            }

            try
            {
                InitMenu();
            }
            catch (Exception e)
            {
                LoggerManager.Error(e);
            }

            try
            {
                AppMinimumRequirementManager.AddLog();
            }
            catch (Exception e)
            {
                LoggerManager.Error(e);
            }

            try
            {
                RestoreRestGridLayout();
            }
            catch (Exception e)
            {
                LoggerManager.Error(e);
            }

            try
            {
                // If this constructor throws, dmedManager stays null. The next step then throws on
                // the null reference, and that exception is logged by its own catch.
                dmedManager = new DMEDManager();
            }
            catch (Exception e)
            {
                LoggerManager.Error(e);
            }

            try
            {
                // Prescriptions is left at whatever it held before if loading throws.
                Prescriptions = dmedManager.LoadLocalPrescriptions();
            }
            catch (Exception e)
            {
                LoggerManager.Error(e);
            }
        }

        /// <summary>
        /// Each handler attached here must also be removed in UnSubscribePubSub. When adding an
        /// event, keep the two lists in step.
        /// </summary>
        private void SubscribePubSub()
        {
            PubSub.LoadDocumentChequeEventHandler += PubSub_LoadDocumentChequeEventHandler;
            PubSub.AddItemToChequeEventHandler += PubSub_AddItemToChequeEventHandler;
            PubSub.ScoreChangedEventHandler += PubSub_ScoreChangedEventHandler;
            PubSub.SearchFromRestEventHandler += PubSub_SearchFromRestEventHandler;
        }

        /// <summary>
        /// Text sent from elsewhere in the application becomes the search filter of the rest grid's
        /// search control.
        /// </summary>
        private void PubSub_SearchFromRestEventHandler(string SearchText)
        {
            searchControl1.SetFilter(SearchText);
        }

        private void UnSubscribePubSub()
        {
            PubSub.LoadDocumentChequeEventHandler -= PubSub_LoadDocumentChequeEventHandler;
            PubSub.AddItemToChequeEventHandler -= PubSub_AddItemToChequeEventHandler;
            PubSub.ScoreChangedEventHandler -= PubSub_ScoreChangedEventHandler;
            PubSub.SearchFromRestEventHandler -= PubSub_SearchFromRestEventHandler;
        }

        /// <summary>
        /// Fetches the score again on each change. A null score is shown as 0. The button becomes
        /// visible on the first successful call and is never hidden here.
        /// </summary>
        private void PubSub_ScoreChangedEventHandler()
        {
            try
            {
                var currentUserScore = SessionManager.GetUserScore();
                userScoreBarButtonItem.Visibility = BarItemVisibility.Always;
                // The caption format comes from the resources; the single placeholder receives the
                // score.
                userScoreBarButtonItem.Caption = string.Format(Properties.Resources.UserScore_CurrentUserScore_Текущий_балл__0_, currentUserScore.GetValueOrDefault(0));
            }
            catch (Exception e)
            {
                LoggerManager.Error(e);
            }
        }

        /// <summary>
        /// Items published through PubSub take the same path as a manual add, including the use of
        /// any pending productLabel.
        /// </summary>
        private void PubSub_AddItemToChequeEventHandler(ProductBatchRestModel item)
        {
            AddItemToDocument(item);
        }

        /// <summary>
        /// Each menu item is shown only when both the current user and the organization allow it.
        /// The Excel import setting alone switches three items together.
        /// </summary>
        private void InitMenu()
        {
            returnFromCustomerBarButtonItem.Visibility = SessionManager.CurrentUser.CanReturnFromCustomer && SessionManager.Organization.CanReturnFromCustomer
                 ? BarItemVisibility.Always
                 : BarItemVisibility.Never;


            if (AppSettings.ImportChequeFromMSExcel)
            {
                importFromXlsxBarButtonItem.Visibility = BarItemVisibility.Always;
                importFromXlsxProductLabelBarButtonItem.Visibility = BarItemVisibility.Always;
                cheques2BarButtonItem.Visibility = BarItemVisibility.Always;
            }
            else
            {
                importFromXlsxBarButtonItem.Visibility = BarItemVisibility.Never;
                importFromXlsxProductLabelBarButtonItem.Visibility = BarItemVisibility.Never;
                cheques2BarButtonItem.Visibility = BarItemVisibility.Never;
            }

            returnToSupplierOrderBarButtonItem.Visibility = SessionManager.CurrentUser.CanReturnToSupplier && SessionManager.Organization.CanReturnToSupplier
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            if (SessionManager.CurrentUser.CanStorageMovement && SessionManager.Organization.CanStorageMovement)
            {
                storeMovementBarButtonItem.Visibility = BarItemVisibility.Always;
            }
            else
            {
                storeMovementBarButtonItem.Visibility = BarItemVisibility.Never;
            }
        }

        private void RestPanelInit()
        {
            try
            {


                // A stored size above 10 resets the slider offset to 0, which means the default
                // 11.25. For example, a stored 3 gives a slider of 3 and a font of 14.25, while a
                // stored 12 gives 0 and 11.25. The stored value is the slider offset, as saved in
                // barEditItem1_EditValueChanged.
                barEditItem1.EditValue = AppSettings.RestGridViewFontSize > 10 ? 0 : AppSettings.RestGridViewFontSize;

                // Vertical layout docks the rest panel on the left; otherwise it docks along the
                // bottom.
                if (AppSettings.RestPanelIsVertical)
                {
                    restDockPanel.Dock = DockingStyle.Left;
                }
                else
                {
                    restDockPanel.Dock = DockingStyle.Bottom;
                }
            }
            catch (Exception e)
            {
                LoggerManager.Error(e);
            }
        }

        private void barEditItem1_EditValueChanged(object sender, EventArgs e)
        {
            // The new size is the default plus the slider value rounded to an int, e.g. 11.25 + 2
            // = 13.25. Header and rows get the same Font object, keeping the row font's family
            // name.
            var newSize = restViewDefaultFontSize;
            newSize += Convert.ToInt32(barEditItem1.EditValue);
            var newFont = new Font(restGridView.Appearance.Row.Font.Name, newSize);
            restGridView.Appearance.HeaderPanel.Font = newFont;
            restGridView.Appearance.Row.Font = newFont;
            try
            {
                // Saves the slider offset, not the resulting size. With a null EditValue,
                // Convert.ToInt32 gives 0 but ToString throws here, so the font still changes and
                // the catch logs the failure.
                AppSettings.SaveRestGridViewFontSize(float.Parse(barEditItem1.EditValue.ToString()));
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        /// <summary>
        /// The document Guid is not used; any load event just refreshes the display of documents
        /// that are not closed.
        /// </summary>
        private void PubSub_LoadDocumentChequeEventHandler(Guid documentGuid)
        {
            try
            {
                ShowNotClosedDocs();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }


        /// <summary>
        /// Returns the active tab only when its form is exactly a ChequeDetailView; a subclass or
        /// any other form gives null. The properties below follow the same rule for their own
        /// types.
        /// </summary>
        public ChequeDetailView CurrentChequeDoc
        {

            get
            {
                if (tabbedView1.ActiveDocument == null ||
                    tabbedView1.ActiveDocument.Form.GetType() != typeof(ChequeDetailView))
                    return null;
                return tabbedView1.ActiveDocument.Form as ChequeDetailView;
            }
        }

        public PreChequeDetailView CurrentPreChequeDoc
        {
            get
            {
                if (tabbedView1.ActiveDocument == null ||
                    tabbedView1.ActiveDocument.Form.GetType() != typeof(PreChequeDetailView))
                    return null;
                return tabbedView1.ActiveDocument.Form as PreChequeDetailView;
            }
        }

        public ReceiptDetailView CurrentReceiptDoc
        {
            get
            {
                if (tabbedView1.ActiveDocument == null ||
                    tabbedView1.ActiveDocument.Form.GetType() != typeof(ReceiptDetailView))
                    return null;
                return tabbedView1.ActiveDocument.Form as ReceiptDetailView;
            }
        }

        public ReturnToSupplierOrderDetailView CurrentReturnToSupplierOrderDetailView
        {
            get
            {
                if (tabbedView1.ActiveDocument == null ||
                    tabbedView1.ActiveDocument.Form.GetType() != typeof(ReturnToSupplierOrderDetailView))
                    return null;
                return tabbedView1.ActiveDocument.Form as ReturnToSupplierOrderDetailView;
            }
        }

        public DocumentStorageMovementDetailView CurrentDocumentStorageMovementDetailView
        {
            get
            {
                if (tabbedView1.ActiveDocument == null ||
                    tabbedView1.ActiveDocument.Form.GetType() != typeof(DocumentStorageMovementDetailView))
                    return null;
                return tabbedView1.ActiveDocument.Form as DocumentStorageMovementDetailView;
            }
        }
        public ChequeByInsurancePolicyDetailView DocumentCheckInsurancePolicyDetailView
        {
            get
            {
                if (tabbedView1.ActiveDocument == null ||
                    tabbedView1.ActiveDocument.Form.GetType() != typeof(ChequeByInsurancePolicyDetailView))
                    return null;
                return tabbedView1.ActiveDocument.Form as ChequeByInsurancePolicyDetailView;
            }
        }

        /// <summary>
        /// Adds one batch to whichever document tab is active, checking cheque, return to supplier,
        /// storage movement, insurance cheque, receipt and pre-cheque in that order. With no argument it uses
        /// the focused grid row. With no tabs open it creates a new cheque first.
        /// </summary>
        private void AddItemToDocument(ProductBatchRestModel s = null)
        {
            try
            {
                // If no row is focused, s stays null and the ProductBatchGuid access in the chosen
                // branch throws. The catch below logs that as a warning.
                if (s == null)
                    s = (ProductBatchRestModel)restGridView.GetFocusedRow();

                // With no tabs open, a new cheque is created first, so the item then lands in that
                // cheque.
                if (tabbedView1.Documents.Count == 0)
                    AddNewCheque(false);

                if (CurrentChequeDoc != null)
                {
                    // An empty productLabel means no label is pending. Otherwise the label goes
                    // with this item and is cleared so it does not stick to the next one.
                    if (productLabel == string.Empty)
                    {
                        CurrentChequeDoc.AddItem(s.ProductBatchGuid);
                    }
                    else
                    {
                        CurrentChequeDoc.AddItem(s.ProductBatchGuid, productLabel);
                        productLabel = string.Empty;
                    }
                }
                else if (CurrentReturnToSupplierOrderDetailView != null)
                    CurrentReturnToSupplierOrderDetailView.AddItem(s.ProductBatchGuid);
                else if (CurrentDocumentStorageMovementDetailView != null)
                    CurrentDocumentStorageMovementDetailView.AddItem(s.ProductBatchGuid);
                else if (DocumentCheckInsurancePolicyDetailView != null)
                    DocumentCheckInsurancePolicyDetailView.AddItem(s.ProductBatchGuid);
                else if (CurrentReceiptDoc != null)
                    CurrentReceiptDoc.AddItem(s.ProductBatchGuid);
                else if (CurrentPreChequeDoc != null)
                {
                    if (productLabel == string.Empty)
                        CurrentPreChequeDoc.AddItem(s.ProductBatchGuid);
                    else
                    {
                        CurrentPreChequeDoc.AddItem(s.ProductBatchGuid, productLabel);
                        productLabel = string.Empty;
                    }
                }
                // Ends any incremental search in the rest grid, so the next typed keys start a new
                // search.
                restGridView.StopIncrementalSearch();
            }
            catch (Exception ex)
            {
                // The pending label is dropped on failure, so a label for an item that failed does
                // not attach to a later item.
                productLabel = string.Empty;
                LoggerManager.Warning(ex.Message);
            }
        }

        /// <summary>
        /// UnitOnly and PieceOnly are passed only to cheque and pre-cheque tabs.
        /// Return-to-supplier, storage movement and insurance tabs get a plain AddItem, and a
        /// receipt tab receives nothing. Pre-cheque is checked second here, unlike in
        /// AddItemToDocument.
        /// </summary>
        private void AddItemAllQuantityToDocument(bool UnitOnly, bool PieceOnly)
        {
            if (_inputFromBarcodeDevice)
            {
                return;
            }

            // The selection is read on the UI thread before the task starts. The form is disabled
            // until the task re-enables it through Invoke.
            var selectedRows = restGridView.GetSelectedRows();
            ShowLoadingPanel();
            Enabled = false;
            Task.Factory.StartNew(() =>
            {
                // Set inside the Invoke delegate on the first failure. Invoke waits for the
                // delegate to finish, so the loop sees the flag on the next row and skips all
                // remaining rows.
                bool Return = false;
                foreach (var selectedRow in selectedRows)
                {
                    ProductBatchRestModel item = (ProductBatchRestModel)restGridView.GetRow(selectedRow);
                    if (item == null || Return)
                    {
                        continue;
                    }

                    _ = restGridView.Invoke(new Action(() =>
                        {
                            try
                            {
                                if (tabbedView1.Documents.Count == 0)
                                    AddNewCheque(false);

                                if (CurrentChequeDoc != null)
                                {
                                    CurrentChequeDoc.AddItemAllQuantity(item.ProductBatchGuid, UnitOnly, PieceOnly);
                                }
                                else if (CurrentPreChequeDoc != null)
                                    CurrentPreChequeDoc.AddItemAllQuantity(item.ProductBatchGuid, UnitOnly, PieceOnly);
                                else if (CurrentReturnToSupplierOrderDetailView != null)
                                    CurrentReturnToSupplierOrderDetailView.AddItem(item.ProductBatchGuid);
                                else if (CurrentDocumentStorageMovementDetailView != null)
                                    CurrentDocumentStorageMovementDetailView.AddItem(item.ProductBatchGuid);
                                else if (DocumentCheckInsurancePolicyDetailView != null)
                                    DocumentCheckInsurancePolicyDetailView.AddItem(item.ProductBatchGuid);
                            }
                            catch (Exception ex)
                            {
                                // Each failing row shows its own error box, and a summary box
                                // follows after the loop.
                                LoggerManager.ShowErrorBox(ex);
                                Return = true;
                            }

                        }));
                }
                // Re-enabling and ending the search go back through Invoke because this code runs
                // on the background task.
                restGridView.Invoke(new Action(() => { Enabled = true; restGridView.StopIncrementalSearch(); }));
                if (Return)
                    LoggerManager.ShowErrorBox(Properties.Resources.CasherMainForm_AddItemAllQuantityToDocument_Указанное_количество_не_удалось_добавит_в_чек);
                HideLoadingPanel();
            });
            // Runs right after the task starts, without waiting for it; the task calls
            // StopIncrementalSearch again when it finishes.
            restGridView.StopIncrementalSearch();
        }


        /// <summary>
        /// Same flow as AddItemAllQuantityToDocument, but it calls AddItemAllQuantity2 and has no
        /// stop flag. Every failing row shows its own error box and the loop goes on, with no
        /// summary box at the end.
        /// </summary>
        private void AddItemAllQuantityToDocument2()
        {
            if (_inputFromBarcodeDevice)
            {
                return;
            }

            var selectedRows = restGridView.GetSelectedRows();

            ShowLoadingPanel();
            Enabled = false;
            _ = Task.Factory.StartNew(() =>
                {
                    foreach (var selectedRow in selectedRows)
                    {
                        ProductBatchRestModel item = (ProductBatchRestModel)restGridView.GetRow(selectedRow);
                        if (item == null)
                        {
                            continue;
                        }

                        _ = restGridView.Invoke(new Action(() =>
                        {
                            try
                            {
                                if (tabbedView1.Documents.Count == 0)
                                    AddNewCheque(false);

                                if (CurrentChequeDoc != null)
                                {
                                    CurrentChequeDoc.AddItemAllQuantity2(item.ProductBatchGuid);
                                }
                                else if (CurrentPreChequeDoc != null)
                                    CurrentPreChequeDoc.AddItemAllQuantity2(item.ProductBatchGuid);
                                else if (CurrentReturnToSupplierOrderDetailView != null)
                                    CurrentReturnToSupplierOrderDetailView.AddItem(item.ProductBatchGuid);
                                else if (CurrentDocumentStorageMovementDetailView != null)
                                    CurrentDocumentStorageMovementDetailView.AddItem(item.ProductBatchGuid);
                                else if (DocumentCheckInsurancePolicyDetailView != null)
                                    DocumentCheckInsurancePolicyDetailView.AddItem(item.ProductBatchGuid);
                            }
                            catch (Exception ex)
                            {
                                LoggerManager.ShowErrorBox(ex);
                            }

                        }));
                    }
                    // Here the loading panel is hidden before the form is re-enabled, the reverse
                    // of the order in the other bulk-add method.
                    HideLoadingPanel();
                    _ = restGridView.Invoke(new Action(() => { Enabled = true; restGridView.StopIncrementalSearch(); }));
                });
            restGridView.StopIncrementalSearch();
        }

        /// <summary>
        /// Sets Program.IsRestarting and hides the form before Close, so the flag is already true
        /// while closing runs. The form unsubscribes from PubSub so it gets no more events after it
        /// closes.
        /// </summary>
        private void Logout()
        {
            try
            {
                ShowLoadingPanel();
                Program.IsRestarting = true;
                Visible = false;
                timer1.Stop();
                // The logout event is raised while this form's own PubSub handlers are still
                // attached; they are removed on the next line.
                PubSub.LogOutEvent();
                UnSubscribePubSub();
                Close();
            }
            catch (Exception e)
            {
                LoggerManager.Error(e);
            }
        }

        /// <summary>
        /// Hands viewModel.LoadItems to LoadData as a delegate, whereas the constructor calls
        /// LoadItems directly inside its own try/catch.
        /// </summary>
        private void ReloadRest()
        {
            LoadData(viewModel.LoadItems);
        }


        #endregion

    }
}
