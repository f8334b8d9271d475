/*
 * Shows one product batch in a dialog, takes a quantity in a main unit and in a piece unit, and
 * passes both quantities with their unit guids to the RequesAddUpdateChequeItem subscriber. The
 * constructor creates the view model, binds it to the designer's binding sources, then loads batch
 * data and the dMED prescription list. OnShown loads an existing line when one was given and hides
 * whichever quantity field does not apply. Save commits pending edits, may stop on a price check,
 * and sets DialogResult OK only when the event handler does not throw.
 */
using DevExpress.XtraEditors;
using Pharmacy.POS.Win.Manager;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.View.Cheque
{
    public partial class ChequeItemDetailView : BaseForm
    {
        /// <summary>
        /// Arguments come in this order from the model: unit quantity and its unit-info guid, then
        /// piece quantity and its unit-info guid.
        /// </summary>
        public delegate void AddChequeItem(decimal quantity, Guid productUnitInfoGuid, decimal pieceQuantity, Guid pieceProductUnitInfoGuid);

        public event AddChequeItem RequesAddUpdateChequeItem;
        /// <summary>
        /// Read from the model, so it is meaningful only after LoadData has filled it.
        /// </summary>
        public Guid ChequeLineItemGuid { get { return viewModel.Model.POSStoreGuid; } }
        public ChequeItemDetailViewModel viewModel;
        public DMEDManager dMEDManager { get; set; }
         
        private Guid productBatchGuid;
        private Guid? lineItemGuid;
        private Guid? dMEDCheckGuid;
        private readonly bool isReturnToSupplier;

        /// <summary>
        /// Set by save only when dMEDCheckGuid has a value; otherwise it stays 0.
        /// </summary>
        private int _PrescriptionId = 0;
        public int PrescriptionId
        {
            get
            {
                return _PrescriptionId;
            }

            set
            {
                _PrescriptionId = value;
            }
        }
         
        public ChequeItemDetailView(Guid productBatchGuid,Guid? lineItemGuid=null, Guid? dMEDCheckGuid = null, bool isReturnToSupplier = false)
        {
            InitializeComponent();

            // The view model must be bound before LoadData runs, because the editors read the
            // model through modelBindingSource.
            viewModel = new ChequeItemDetailViewModel(this);
            this.viewModelBindingSource.DataSource = viewModel;
            BindModel(modelBindingSource, viewModel, () => viewModel.Model);
            this.productBatchGuid = productBatchGuid;
            this.lineItemGuid = lineItemGuid;
            this.dMEDCheckGuid = dMEDCheckGuid;
            this.isReturnToSupplier = isReturnToSupplier;
            dMEDManager = new DMEDManager();
            LoadData();
            // LoadData logs errors instead of rethrowing them. This check is therefore the
            // constructor's only failure path: if a dMED check is given but there are no
            // prescriptions, construction throws to the caller.
            if (dMEDCheckGuid.HasValue && viewModel.DMEDIDs.Count == 0)
            { 
                throw new Exception("Цахим эмнэлэгт бүртгэлтэй зөвхөн цахим жороор болон давтан тоолох жороор түгээлт хийх боломжтой.");
            }

            // Without a dMED check the prescription picker is hidden, and save never reads it.
            if (!dMEDCheckGuid.HasValue)
            { 
                layoutControlItem6.ContentVisible = false;
            }
        }

        private void LoadData()
        {
            try
            {
                viewModel.LoadProductBatchInfo(productBatchGuid, null, dMEDCheckGuid);
                // Only the prescription ids are listed, so EditValue holds an int, which save
                // casts back with (int).
                lookUpEdit1.Properties.DataSource = viewModel.DMEDIDs.Select(p => p.PrescriptionId);
                lookUpEdit1.Properties.DropDownRows = viewModel.DMEDIDs.Count;

                if (viewModel.DMEDIDs.Count > 0)
                {
                    // Prefers the entry flagged SelectedDMEDPopUp. For example, with three entries
                    // where only the second is flagged, the second id is preselected; with none
                    // flagged, the first is.
                    var defaultItem = viewModel.DMEDIDs.FirstOrDefault(p => p.SelectedDMEDPopUp);

                    if (defaultItem == null)
                    {
                        lookUpEdit1.EditValue = viewModel.DMEDIDs[0].PrescriptionId;
                    }
                    else
                    {
                        lookUpEdit1.EditValue = defaultItem.PrescriptionId;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            try
            {
                if (lineItemGuid.HasValue)
                {
                    viewModel.LoadLineItem(lineItemGuid.Value);
                    // An existing line with UnitQuantity 0 is treated as piece-only, so the piece
                    // field gets focus and the unit field is hidden. Otherwise the piece field is
                    // hidden.
                    if (viewModel.Model.UnitQuantity == 0M)
                    {
                        spinEdit2.Focus();
                        layoutControlItem3.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    }
                    else
                    { 
                        spinEdit1.Focus();
                        layoutControlItem4.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    }
                }
                else
                {
                    spinEdit1.Focus();
                    // For a new line the piece field is hidden when there is no distinct piece
                    // unit, meaning the piece guid is empty or equals the main unit guid.
                    if (viewModel.Model.PieceProductUnitInfoGuid == Guid.Empty || viewModel.Model.PieceProductUnitInfoGuid == viewModel.Model.ProductUnitInfoGuid)
                    {
                        layoutControlItem4.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }

            base.OnShown(e);
        }

        private async void saveSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Pushes the focused editor's pending value into the model before the model is
                // read below.
                modelBindingSource.EndEdit();
                // With no subscriber nothing is sent, but the dialog still closes with OK.
                if (RequesAddUpdateChequeItem != null)
                {
                    // The barter check only warns; saving continues after the message.
                    if (viewModel?.Model?.ReceiptType?.ToLower() == Configuration.Setting.lbl_ReceiptType_Barter)
                    { 
                        DevExpress.XtraEditors.XtraMessageBox.Show(Configuration.Setting.lbl_WarningRecept_Barter, Configuration.Setting.lbl_CheckQuantity, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // A null model or price makes this false, which skips the price check.
                    bool isArdniiIdevkhgui = viewModel?.Model?.RetailSalePrice > 0;
                    if (!isReturnToSupplier&&isArdniiIdevkhgui)
                    {
                        if (viewModel?.Model?.PriceSales >  viewModel?.Model?.RetailSalePrice && SessionManager.Organization.BusinessPartnerTypeSapCode == "BP_01")
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(Configuration.Setting.lbl_RetailSellingPriceEdit, Configuration.Setting.lbl_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Returning before DialogResult is set keeps the dialog open so the
                            // price can be corrected.
                            return;
                        }
                    }
                    if (dMEDCheckGuid.HasValue)
                    {
                        // If no prescription is selected, the cast of a null EditValue throws. The
                        // catch below logs it and the dialog stays open.
                        PrescriptionId = (int)lookUpEdit1.EditValue;
                    }
                    RequesAddUpdateChequeItem(viewModel.Model.UnitQuantity, viewModel.Model.ProductUnitInfoGuid, viewModel.Model.PiecesQuantity, viewModel.Model.PieceProductUnitInfoGuid);

                }
                // Reached only when the handler did not throw; on any exception the warning is
                // logged and the dialog stays open.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }

        }

        /// <summary>
        /// Pressing '+' switches focus to the other quantity field; the handler below does the
        /// reverse.
        /// </summary>
        private void spinEdit1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '+')
            {
                spinEdit2.Focus();
            }
        }
        private void spinEdit2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '+')
            {
                spinEdit1.Focus();
            }
        }
        private void ChequeItemDetailView_Load(object sender, EventArgs e)
        {

        }
    }
}
