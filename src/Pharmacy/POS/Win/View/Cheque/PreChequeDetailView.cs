/*
 * Hosts the pre-cheque editing window: a toolbar and a read-only grid of line items, both bound
 * through viewModelBindingSource to a PreChequeDetailViewModel. Items enter through the AddItem
 * overloads, AddItemAllQuantity and AddItemAllQuantity2. These read batch stock through a
 * ChequeItemDetailViewModel created on first use, then pass quantities to the view model. Batches
 * flagged ShouldScanProductLabel prompt for labels through SingleProductLabelForm. Editing,
 * deleting and previewing act on the focused grid row, and rows are coloured by how near their
 * expiration date is to the cheque's BeginTime. Closing asks for confirmation and deletes the
 * cheque unless CloseWithoutConfirm is set, which a logout event does.
 */
using DevExpress.XtraEditors;
using Pharmacy.POS.Win.View.ProductLabel;
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace Pharmacy.POS.Win.View.Cheque
{
    public class PreChequeDetailView : BaseForm
    {
        /// <summary>
        /// Handler signature for the RequesUpdateChequeItem event; the batch guid identifies which
        /// product batch the request concerns.
        /// </summary>
        public delegate void UpdateChequeItem(Guid productBatchGuid);
        /// <summary>
        /// Owns the cheque Model and its Items collection, which the grid shows through
        /// itemsBindingSource.
        /// </summary>
        internal PreChequeDetailViewModel viewModel;
        /// <summary>
        /// Shared by every add method, so each call reloads batch info into the same Model before
        /// reading Rest, UnitRest and PieceUnitRest.
        /// </summary>
        private ChequeItemDetailViewModel chequeItemViewModel;
        /// <summary>
        /// When true, FormClosing lets the form close without the prompt and without deleting the
        /// cheque.
        /// </summary>
        public bool CloseWithoutConfirm { get; set; }
        /// <summary>
        /// Backing field for RequesUpdateChequeItem; null until a handler is added.
        /// </summary>
        private UpdateChequeItem updateChequeItem;
        /// <summary>
        /// Custom accessors fold subscribers into updateChequeItem with Delegate.Combine and take
        /// them out with Delegate.Remove.
        /// </summary>
        public event UpdateChequeItem RequesUpdateChequeItem
        {
            add
            {
                this.updateChequeItem = (UpdateChequeItem)Delegate.Combine(this.updateChequeItem, value);
            }
            remove
            {
                this.updateChequeItem = (UpdateChequeItem)Delegate.Remove(this.updateChequeItem, value);
            }
        }
        /// <summary>
        /// InitializeComponent must run first because it creates the binding sources the following
        /// lines assign. The model is created or loaded before LoadData fetches items, so the items
        /// belong to that model.
        /// </summary>
        public PreChequeDetailView( Guid DocumentChequeGuid, bool isReturn = false)
        {
            
            InitializeComponent();
            this.viewModel = new PreChequeDetailViewModel(this);
            this.viewModelBindingSource.DataSource = viewModel;
            // Feeds modelBindingSource, from which the form's Text and Tag bindings read
            // DisplayName.
            BindModel(modelBindingSource, viewModel, () => viewModel.Model);
            // Subscribes to a static event; the handler only raises CloseWithoutConfirm, so a
            // later close skips the prompt.
            PubSub.LogOutEventHandler += PubSub_LogOutEventHandler;

            // An empty guid creates a new receipt, while any other value loads an existing one.
            if (DocumentChequeGuid == Guid.Empty)
                this.viewModel.AddNew(isReturn);
            else
                this.viewModel.LoadModel(DocumentChequeGuid);
            LoadData(this.viewModel.LoadItems);
        }

        private void PubSub_LogOutEventHandler()
        {
            CloseWithoutConfirm = true;
        }
        /// <summary>
        /// Returns true only when the user answers Yes and DeleteCheque does not throw. A No
        /// answer, or an exception (logged as a warning with its message only), returns false,
        /// which FormClosing turns into a cancelled close.
        /// </summary>
        private bool CancelCheque()
        {
            try
            {
                if (XtraMessageBox.Show("Ushbu chekni yopmoqchimisiz?", "Savol", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    this.viewModel.DeleteCheque();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
                return false;
            }
            return false;
        }
        /// <summary>
        /// Removes the focused row's line item by its guid. With no focused row nothing happens;
        /// errors are logged rather than shown.
        /// </summary>
        private void deleteItemBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var item = (DocumentCheckLineItem)this.chequeGridView.GetFocusedRow();
                if (item == null)
                    return;
                this.viewModel.Delete(item.DocumentCheckLineItemGuid);

            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }
        private void CancelBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Adds the batch's whole remaining stock. UnitOnly and PieceOnly choose whether whole
        /// units, pieces or both are added. Nothing is added when Rest is zero or less.
        /// </summary>
        internal void AddItemAllQuantity(Guid productBatchGuid, bool UnitOnly, bool PieceOnly)
        {
            if (this.chequeItemViewModel == null)
                this.chequeItemViewModel = new ChequeItemDetailViewModel(this);
            try
            {
                this.chequeItemViewModel.LoadProductBatchInfo(productBatchGuid);
                var isd = this.chequeItemViewModel.Model;
                if (isd.ShouldScanProductLabel)
                {
                    // Labelled path: every whole unit needs its own label dialog, and each
                    // accepted label adds a line of quantity 1.
                    if (isd.Rest <= 0)
                        return;
                    if (isd.UnitRest > 0 && UnitOnly)
                    {
                        for (int i = 0; i < isd.UnitRest; i++)
                        {
                            var form = new SingleProductLabelForm(isGreenProductLabel: true);
                            if (form.ShowDialog() != DialogResult.OK)
                            {
                                // When a dialog is cancelled and labels are optional, the rest is
                                // added unlabelled in one line. Example: UnitRest 5 with a cancel
                                // at i = 2 gives two labelled lines of 1 plus one line of 3. When
                                // labels are required, the exception reaches the outer catch and
                                // lines already added stay.
                                if (AppSettings.ProductLabelIsRequired)
                                    throw new Exception("Iltimos bu dori vositasi uchun yashil belgi kiriting");
                                else this.viewModel.AddItem(productBatchGuid, isd.ProductUnitInfoGuid, isd.UnitRest - i);
                                break;
                            }
                            this.viewModel.AddItem(productBatchGuid, isd.ProductUnitInfoGuid, 1, form.ProductLabel);
                        }
                    }
                    // Pieces share one dialog for the whole piece quantity. After a cancel with
                    // labels optional, the line is still added with form2.ProductLabel.
                    if ((isd.PieceUnitRest ?? 0) > 0 && PieceOnly)
                    {
                        var form2 = new SingleProductLabelForm(false);
                        if (form2.ShowDialog() != DialogResult.OK && AppSettings.ProductLabelIsRequired)
                            throw new Exception("Iltimos bu dori vositasi uchun yashil belgi kiriting");

                        this.viewModel.AddItem(productBatchGuid, isd.PieceProductUnitInfoGuid, isd.PieceUnitRest.GetValueOrDefault(), form2.ProductLabel);
                    }
                }
                else
                {
                    // Unlabelled path: at most two lines are added, one for UnitRest and one for
                    // PieceUnitRest, each under its own unit guid.
                    if (isd.Rest <= 0)
                        return;
                    if (isd.UnitRest > 0 && UnitOnly)
                        this.viewModel.AddItem(productBatchGuid, isd.ProductUnitInfoGuid, isd.UnitRest);

                    if ((isd.PieceUnitRest ?? 0) > 0 && PieceOnly)
                        this.viewModel.AddItem(productBatchGuid, isd.PieceProductUnitInfoGuid, isd.PieceUnitRest.GetValueOrDefault());
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }

        }

        /// <summary>
        /// Adds all of Rest as a single line under ProductUnitInfoGuid, with no label prompts and
        /// no unit or piece split; errors are logged as warnings.
        /// </summary>
        internal void AddItemAllQuantity2(Guid productBatchGuid)
        {
            if (this.chequeItemViewModel == null)
                this.chequeItemViewModel = new ChequeItemDetailViewModel(this);
            try
            {

                this.chequeItemViewModel.LoadProductBatchInfo(productBatchGuid);
                var isd = this.chequeItemViewModel.Model;

                if (isd.Rest <= 0)
                    return;

                this.viewModel.AddItem(productBatchGuid, isd.ProductUnitInfoGuid, isd.Rest);

            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }

        }
        /// <summary>
        /// Hands an already scanned label straight to the view model; any exception is passed on to
        /// the caller.
        /// </summary>
        internal void AddItem(Guid productBatchGuid, string productLabel2)
        {
            try
            {
                this.viewModel.AddProductLabelItem(productBatchGuid, productLabel2);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Opens ChequeItemDetailView modally. Its callback receives a whole-unit quantity and a
        /// piece quantity, each with its own unit guid, and reloads batch info before adding. On a
        /// return cheque, quantities are negated, so a piece quantity of 3 becomes -3.
        /// </summary>
        internal void AddItem(Guid productBatchGuid)
        {
            var f = new ChequeItemDetailView(productBatchGuid, null, null);
            f.RequesAddUpdateChequeItem += (quantity, productUnitInfoGuid, pieceQuantity, pieceProductUnitInfoGuid) =>
            {

                if (this.chequeItemViewModel == null)
                    this.chequeItemViewModel = new ChequeItemDetailViewModel(this);
                this.chequeItemViewModel.LoadProductBatchInfo(productBatchGuid);
                var isd = this.chequeItemViewModel.Model;
                if (isd.ShouldScanProductLabel)
                {
                    try
                    {
                        if (quantity != 0)
                        {
                            for (int i = 0; i < quantity; i++)
                            {
                                var form = new SingleProductLabelForm(isGreenProductLabel: true);
                                if (form.ShowDialog() != DialogResult.OK)
                                {
                                    if (AppSettings.ProductLabelIsRequired)
                                        throw new Exception("Iltimos bu dori vositasi uchun yashil belgi kiriting");
                                    else this.viewModel.AddItem(productBatchGuid, productUnitInfoGuid, quantity - i);
                                    break;
                                }
                                var productLabel = form.ProductLabel;
                                // Each labelled unit is added separately as +1 on a sale or -1 on
                                // a return.
                                var val2 = (this.viewModel.Model.IsReturn) ? -1 : 1;
                                this.viewModel.AddItem(productBatchGuid, productUnitInfoGuid, val2, productLabel);
                            }
                        }

                        if (pieceQuantity != 0)
                        {
                            var form2 = new SingleProductLabelForm(false);
                            if (form2.ShowDialog() != DialogResult.OK && AppSettings.ProductLabelIsRequired)
                                throw new Exception("Iltimos bu dori vositasi uchun yashil belgi kiriting");

                            var productLabel2 = form2.ProductLabel;
                            if (this.viewModel.Model.IsReturn)
                                pieceQuantity = (decimal)-1 * pieceQuantity;
                            this.viewModel.AddItem(productBatchGuid, pieceProductUnitInfoGuid, pieceQuantity, productLabel2);
                        }
                        // Moves the binding position to the last item so the newest line is
                        // focused; guarded because Position on an empty list is meaningless.
                        if (this.viewModel.Items.Count > 0)
                            this.itemsBindingSource.Position = this.viewModel.Items.Count - 1;

                    }
                    catch (Exception ex)
                    {
                        // Exceptions leave the callback and surface in ChequeItemDetailView, which
                        // raised the event.
                        throw ex;
                    }
                }
                else
                {
                    try
                    {
                        if (quantity != 0)
                        {
                            if (this.viewModel.Model.IsReturn)
                                quantity = (decimal)-1 * quantity;
                            this.viewModel.AddItem(productBatchGuid, productUnitInfoGuid, quantity);
                        }

                        if (pieceQuantity != 0)
                        {
                            if (this.viewModel.Model.IsReturn)
                                pieceQuantity = (decimal)-1 * pieceQuantity;
                            this.viewModel.AddItem(productBatchGuid, pieceProductUnitInfoGuid, pieceQuantity);
                        }
                        if (this.viewModel.Items.Count > 0)
                            this.itemsBindingSource.Position = this.viewModel.Items.Count - 1;

                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            };
            f.ShowDialog();
        }
        /// <summary>
        /// Reopens the item editor for an existing line. Only one quantity is applied: the
        /// whole-unit quantity if nonzero, otherwise the piece quantity. The unit guids passed to
        /// the callback are not used here.
        /// </summary>
        internal void UpdateItem(Guid lineItemGuid, Guid productbatchGuid)
        {
            var f = new ChequeItemDetailView(productbatchGuid, lineItemGuid);
            f.RequesAddUpdateChequeItem += (quantity, productUnitInfoGuid,  pieceQuantity, pieceProductUnitInfoGuid) =>
            {
                if (quantity != 0)
                {
                    this.viewModel.UpdateItem(lineItemGuid, quantity);
                }
                else
                {
                    this.viewModel.UpdateItem(lineItemGuid, pieceQuantity);
                }
            };
            f.ShowDialog();
        }

        /// <summary>
        /// Opens the editor for the focused line; does nothing when no row is focused.
        /// </summary>
        private void chequeGridView_DoubleClick(object sender, EventArgs e)
        {
            var item = (DocumentCheckLineItem)this.chequeGridView.GetFocusedRow();
            if (item == null)
                return;
            this.UpdateItem(item.DocumentCheckLineItemGuid, item.ProductBatchGuid);
        }

        /// <summary>
        /// The close goes ahead only when CancelCheque returns true. Any exception is swallowed,
        /// leaving e.Cancel as it was.
        /// </summary>
        private void ChequeDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!CloseWithoutConfirm)
                    e.Cancel = !CancelCheque();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Colours each row by its ExpirationDate relative to BeginTime's date. Negative row
        /// handles are skipped, and rows without a date keep the default look.
        /// </summary>
        private void chequeGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView View = sender as GridView;
            if (e.RowHandle < 0) return;
            var row = (DocumentCheckLineItem)View.GetRow(e.RowHandle);
            var d = row.ExpirationDate;
            // Only the date part of BeginTime is used, so comparisons are by calendar day.
            var t = viewModel.Model.BeginTime;
            var tDate = t.Date;
            if (!d.HasValue)
                return;

            e.HighPriority = true;
            // Bands are checked from nearest to farthest and the first match wins. On or before
            // the day is red with white text. Examples: an expiry 20 days after BeginTime is pink,
            // 2 months after is orange, 5 months after is yellow, 7 months after is light green,
            // and 9 months after keeps the default colours.
            if (d <= tDate)
            {
                e.Appearance.BackColor = System.Drawing.ColorTranslator.FromHtml("#FF0000");
                e.Appearance.ForeColor = System.Drawing.Color.White;
                return;
            }
            if (d < tDate.AddMonths(1))
            {
                e.Appearance.BackColor = System.Drawing.Color.Pink;
                return;
            }

            if (d < tDate.AddMonths(3))
            {
                e.Appearance.BackColor = System.Drawing.Color.Orange;
                return;
            }

            if (d < tDate.AddMonths(6))
            {
                e.Appearance.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFF00");
                return;
            }
            if (d < tDate.AddMonths(8))
            {
                e.Appearance.BackColor = System.Drawing.ColorTranslator.FromHtml("#90EE90");
                return;
            }


        }

        /// <summary>
        /// Reloads the model together with its items, then passes the model to PrintManager for a
        /// pre-cheque preview; failures are logged.
        /// </summary>
        private void priviewCheckBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.viewModel.LoadModelWithItems();
                PrintManager.PrintPriviewCheque(this.viewModel.Model);
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        /// <summary>
        /// The Delete key goes through the toolbar button, so the button's Enabled state also
        /// controls keyboard deletion.
        /// </summary>
        private void chequeGridView_KeyUp(object sender, KeyEventArgs e)
        {
            if (deleteItemBarButtonItem.Enabled && e.KeyCode == Keys.Delete)
                this.deleteItemBarButtonItem.PerformClick();
        }

        /// <summary>
        /// Disposing the components container also disposes the bar manager and binding sources
        /// registered with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binding chain: viewModelBindingSource feeds itemsBindingSource (Items) for the grid and
        /// modelBindingSource (Model) for the form title. The grid is read-only, so quantities
        /// change only through the dialogs. Footer summaries count product names and sum
        /// AmountSales, AmountDiscount and TotalSales.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreChequeDetailView));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.CancelBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mixPaymentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.cashPaymentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ATMpaymentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.clickPassBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.paymeGoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.uzumBankBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteItemBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.priviewCheckBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.itemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.viewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.chequeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOrderNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceSales = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeries = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductFactoryDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmountSales = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmountDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalSales = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpirationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductClassCodeOFD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductLabel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.modelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chequeGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.cashPaymentBarButtonItem,
            this.deleteItemBarButtonItem,
            this.CancelBarButtonItem,
            this.ATMpaymentBarButtonItem,
            this.mixPaymentBarButtonItem,
            this.priviewCheckBarButtonItem,
            this.clickPassBarButtonItem,
            this.paymeGoBarButtonItem,
            this.uzumBankBarButtonItem});
            this.barManager1.MaxItemId = 14;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.CancelBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.deleteItemBarButtonItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.priviewCheckBarButtonItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.OnlyMenu;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.DrawSizeGrip = true;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // CancelBarButtonItem
            // 
            this.CancelBarButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.CancelBarButtonItem.Caption = "Cancel";
            this.CancelBarButtonItem.Id = 3;
            this.CancelBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("CancelBarButtonItem.ImageOptions.Image")));
            this.CancelBarButtonItem.Name = "CancelBarButtonItem";
            this.CancelBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.CancelBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CancelBarButtonItem_ItemClick);
            // 
            // mixPaymentBarButtonItem
            // 
            this.mixPaymentBarButtonItem.Caption = "Mixed";
            this.mixPaymentBarButtonItem.Id = 6;
            this.mixPaymentBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mixPaymentBarButtonItem.ImageOptions.Image")));
            this.mixPaymentBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mixPaymentBarButtonItem.ImageOptions.LargeImage")));
            this.mixPaymentBarButtonItem.Name = "mixPaymentBarButtonItem";
            // 
            // cashPaymentBarButtonItem
            // 
            this.cashPaymentBarButtonItem.Caption = "Cash";
            this.cashPaymentBarButtonItem.Id = 0;
            this.cashPaymentBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cashPaymentBarButtonItem.ImageOptions.Image")));
            this.cashPaymentBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("cashPaymentBarButtonItem.ImageOptions.LargeImage")));
            this.cashPaymentBarButtonItem.Name = "cashPaymentBarButtonItem";
            this.cashPaymentBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // ATMpaymentBarButtonItem
            // 
            this.ATMpaymentBarButtonItem.Caption = "Card";
            this.ATMpaymentBarButtonItem.Id = 5;
            this.ATMpaymentBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ATMpaymentBarButtonItem.ImageOptions.Image")));
            this.ATMpaymentBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ATMpaymentBarButtonItem.ImageOptions.LargeImage")));
            this.ATMpaymentBarButtonItem.Name = "ATMpaymentBarButtonItem";
            this.ATMpaymentBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // clickPassBarButtonItem
            // 
            this.clickPassBarButtonItem.Caption = "Click Pass";
            this.clickPassBarButtonItem.Id = 10;
            this.clickPassBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("clickPassBarButtonItem.ImageOptions.Image")));
            this.clickPassBarButtonItem.Name = "clickPassBarButtonItem";
            // 
            // paymeGoBarButtonItem
            // 
            this.paymeGoBarButtonItem.Caption = "Payme Go";
            this.paymeGoBarButtonItem.Id = 11;
            this.paymeGoBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("paymeGoBarButtonItem.ImageOptions.Image")));
            this.paymeGoBarButtonItem.Name = "paymeGoBarButtonItem";
            // 
            // uzumBankBarButtonItem
            // 
            this.uzumBankBarButtonItem.Caption = "Uzum Bank";
            this.uzumBankBarButtonItem.Id = 12;
            this.uzumBankBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("uzumBankBarButtonItem.ImageOptions.Image")));
            this.uzumBankBarButtonItem.Name = "uzumBankBarButtonItem";
            // 
            // deleteItemBarButtonItem
            // 
            this.deleteItemBarButtonItem.Caption = "Delete";
            this.deleteItemBarButtonItem.Id = 2;
            this.deleteItemBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("deleteItemBarButtonItem.ImageOptions.Image")));
            this.deleteItemBarButtonItem.Name = "deleteItemBarButtonItem";
            this.deleteItemBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteItemBarButtonItem_ItemClick);
            // 
            // priviewCheckBarButtonItem
            // 
            this.priviewCheckBarButtonItem.Caption = "Pre-cheque";
            this.priviewCheckBarButtonItem.Id = 8;
            this.priviewCheckBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("priviewCheckBarButtonItem.ImageOptions.Image")));
            this.priviewCheckBarButtonItem.Name = "priviewCheckBarButtonItem";
            this.priviewCheckBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.priviewCheckBarButtonItem_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlTop.Size = new System.Drawing.Size(1258, 47);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 610);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlBottom.Size = new System.Drawing.Size(1258, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 47);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 563);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1258, 47);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 563);
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.itemsBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl1.Location = new System.Drawing.Point(0, 47);
            this.gridControl1.MainView = this.chequeGridView;
            this.gridControl1.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl1.MenuManager = this.barManager1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(1258, 563);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.chequeGridView});
            // 
            // itemsBindingSource
            // 
            this.itemsBindingSource.DataMember = "Items";
            this.itemsBindingSource.DataSource = this.viewModelBindingSource;
            // 
            // viewModelBindingSource
            // 
            this.viewModelBindingSource.DataSource = typeof(PreChequeDetailViewModel);
            // 
            // chequeGridView
            // 
            this.chequeGridView.Appearance.FooterPanel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.chequeGridView.Appearance.FooterPanel.Options.UseFont = true;
            this.chequeGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOrderNumber,
            this.colProductDisplayName,
            this.colQuantity,
            this.colProductUnit,
            this.colPriceSales,
            this.colPriceDiscount,
            this.colSeries,
            this.colProductFactoryDisplayName,
            this.colAmountSales,
            this.colAmountDiscount,
            this.colTotalSales,
            this.colExpirationDate,
            this.colProductClassCodeOFD,
            this.colProductLabel});
            this.chequeGridView.CustomizationFormBounds = new System.Drawing.Rectangle(623, 409, 347, 321);
            this.chequeGridView.DetailHeight = 485;
            this.chequeGridView.FixedLineWidth = 3;
            this.chequeGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.chequeGridView.GridControl = this.gridControl1;
            this.chequeGridView.Name = "chequeGridView";
            this.chequeGridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.chequeGridView.OptionsBehavior.Editable = false;
            this.chequeGridView.OptionsBehavior.ReadOnly = true;
            this.chequeGridView.OptionsView.ColumnAutoWidth = false;
            this.chequeGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.chequeGridView.OptionsView.EnableAppearanceOddRow = true;
            this.chequeGridView.OptionsView.ShowFooter = true;
            this.chequeGridView.OptionsView.ShowGroupPanel = false;
            this.chequeGridView.OptionsView.ShowIndicator = false;
            this.chequeGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.chequeGridView_RowStyle);
            this.chequeGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chequeGridView_KeyUp);
            this.chequeGridView.DoubleClick += new System.EventHandler(this.chequeGridView_DoubleClick);
            // 
            // colOrderNumber
            // 
            this.colOrderNumber.FieldName = "OrderNumber";
            this.colOrderNumber.Name = "colOrderNumber";
            this.colOrderNumber.Visible = true;
            this.colOrderNumber.VisibleIndex = 0;
            this.colOrderNumber.Width = 58;
            // 
            // colProductDisplayName
            // 
            this.colProductDisplayName.FieldName = "ProductDisplayName";
            this.colProductDisplayName.Name = "colProductDisplayName";
            this.colProductDisplayName.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "ProductDisplayName", "{0}")});
            this.colProductDisplayName.Visible = true;
            this.colProductDisplayName.VisibleIndex = 1;
            this.colProductDisplayName.Width = 308;
            // 
            // colQuantity
            // 
            this.colQuantity.DisplayFormat.FormatString = "0.##";
            this.colQuantity.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 2;
            this.colQuantity.Width = 80;
            // 
            // colProductUnit
            // 
            this.colProductUnit.FieldName = "ProductUnit";
            this.colProductUnit.Name = "colProductUnit";
            this.colProductUnit.Visible = true;
            this.colProductUnit.VisibleIndex = 3;
            this.colProductUnit.Width = 92;
            // 
            // colPriceSales
            // 
            this.colPriceSales.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.colPriceSales.AppearanceCell.Options.UseFont = true;
            this.colPriceSales.DisplayFormat.FormatString = "n2";
            this.colPriceSales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPriceSales.FieldName = "PriceSales";
            this.colPriceSales.Name = "colPriceSales";
            this.colPriceSales.Visible = true;
            this.colPriceSales.VisibleIndex = 4;
            this.colPriceSales.Width = 101;
            // 
            // colPriceDiscount
            // 
            this.colPriceDiscount.DisplayFormat.FormatString = "n0";
            this.colPriceDiscount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPriceDiscount.FieldName = "PriceDiscount";
            this.colPriceDiscount.Name = "colPriceDiscount";
            this.colPriceDiscount.Width = 87;
            // 
            // colSeries
            // 
            this.colSeries.FieldName = "Series";
            this.colSeries.Name = "colSeries";
            this.colSeries.Visible = true;
            this.colSeries.VisibleIndex = 5;
            // 
            // colProductFactoryDisplayName
            // 
            this.colProductFactoryDisplayName.FieldName = "ProductFactoryDisplayName";
            this.colProductFactoryDisplayName.Name = "colProductFactoryDisplayName";
            this.colProductFactoryDisplayName.Visible = true;
            this.colProductFactoryDisplayName.VisibleIndex = 8;
            this.colProductFactoryDisplayName.Width = 168;
            // 
            // colAmountSales
            // 
            this.colAmountSales.DisplayFormat.FormatString = "n2";
            this.colAmountSales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAmountSales.FieldName = "AmountSales";
            this.colAmountSales.Name = "colAmountSales";
            this.colAmountSales.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "AmountSales", "n2")});
            this.colAmountSales.Visible = true;
            this.colAmountSales.VisibleIndex = 6;
            this.colAmountSales.Width = 116;
            // 
            // colAmountDiscount
            // 
            this.colAmountDiscount.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.colAmountDiscount.AppearanceCell.Options.UseFont = true;
            this.colAmountDiscount.DisplayFormat.FormatString = "n0";
            this.colAmountDiscount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAmountDiscount.FieldName = "AmountDiscount";
            this.colAmountDiscount.Name = "colAmountDiscount";
            this.colAmountDiscount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "AmountDiscount", "n2")});
            // 
            // colTotalSales
            // 
            this.colTotalSales.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.colTotalSales.AppearanceCell.Options.UseFont = true;
            this.colTotalSales.DisplayFormat.FormatString = "n2";
            this.colTotalSales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTotalSales.FieldName = "TotalSales";
            this.colTotalSales.Name = "colTotalSales";
            this.colTotalSales.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalSales", "n2")});
            this.colTotalSales.Visible = true;
            this.colTotalSales.VisibleIndex = 7;
            this.colTotalSales.Width = 123;
            // 
            // colExpirationDate
            // 
            this.colExpirationDate.FieldName = "ExpirationDate";
            this.colExpirationDate.Name = "colExpirationDate";
            // 
            // colProductClassCodeOFD
            // 
            this.colProductClassCodeOFD.FieldName = "ProductClassCodeOFD";
            this.colProductClassCodeOFD.Name = "colProductClassCodeOFD";
            this.colProductClassCodeOFD.Visible = true;
            this.colProductClassCodeOFD.VisibleIndex = 9;
            this.colProductClassCodeOFD.Width = 164;
            // 
            // colProductLabel
            // 
            this.colProductLabel.FieldName = "ProductLabel";
            this.colProductLabel.Name = "colProductLabel";
            // 
            // modelBindingSource
            // 
            this.modelBindingSource.DataMember = "Model";
            this.modelBindingSource.DataSource = this.viewModelBindingSource;
            // 
            // PreChequeDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1258, 610);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.modelBindingSource, "DisplayName", true));
            this.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.modelBindingSource, "DisplayName", true));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "PreChequeDetailView";
            this.Text = "Pre-cheque";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChequeDetailView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chequeGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Container whose disposal in Dispose releases the components registered with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem cashPaymentBarButtonItem;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem CancelBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem deleteItemBarButtonItem;
        private DevExpress.XtraGrid.GridControl gridControl1;
        /// <summary>
        /// Rows are cast to DocumentCheckLineItem in several handlers, which depends on
        /// itemsBindingSource being bound to the view model's Items.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView chequeGridView;
        private System.Windows.Forms.BindingSource viewModelBindingSource;
        private System.Windows.Forms.BindingSource modelBindingSource;
        /// <summary>
        /// Its Position is set after adds so the new row gets focus.
        /// </summary>
        private System.Windows.Forms.BindingSource itemsBindingSource;
        private DevExpress.XtraBars.BarButtonItem ATMpaymentBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem mixPaymentBarButtonItem;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colProductDisplayName;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colProductUnit;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceSales;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colSeries;
        private DevExpress.XtraGrid.Columns.GridColumn colProductFactoryDisplayName;
        private DevExpress.XtraGrid.Columns.GridColumn colAmountSales;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalSales;
        private DevExpress.XtraGrid.Columns.GridColumn colAmountDiscount;
        private DevExpress.XtraBars.BarButtonItem priviewCheckBarButtonItem;
        private DevExpress.XtraGrid.Columns.GridColumn colExpirationDate;
        private DevExpress.XtraGrid.Columns.GridColumn colProductClassCodeOFD;
        private DevExpress.XtraBars.BarButtonItem clickPassBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem paymeGoBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem uzumBankBarButtonItem;
        private DevExpress.XtraGrid.Columns.GridColumn colProductLabel;
    }
}
