using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Pharmacy.POS.Win.View.Cheque;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.View.StorageMovement
{
    /// <summary>
    /// Tab of a movement of goods between two stores: lines are added from the source store's
    /// stock list, removed, and the movement is signed; a movement closed unsigned is deleted.
    /// </summary>
    public class DocumentStorageMovementDetailView : BaseForm
    {
        public delegate void UpdateChequeItem(Guid productBatchGuid);
        public event UpdateChequeItem RequesUpdateChequeItem;
        internal DocumentStorageMovementViewModel viewModel;
        private ChequeItemDetailViewModel chequeItemViewModel;
        public bool CloseWithoutConfirm { get; set; }

        public DocumentStorageMovementDetailView()
        {
            InitializeComponent();
            viewModel = new DocumentStorageMovementViewModel(this);
            viewModelBindingSource.DataSource = viewModel;
            // After logout the form closes without the question.
            PubSub.LogOutEventHandler += PubSub_LogOutEventHandler;
        }

        public DocumentStorageMovementDetailView(Guid documentGuid) : this()
        {
            LoadExsisting(documentGuid);
        }

        internal void AddNew(Guid posFromStoreGuid, Guid posToStoreGuid)
        {
            viewModel.AddNew(posFromStoreGuid, posToStoreGuid);
            RefreshData();
        }

        internal void LoadExsisting(Guid documentGuid)
        {
            // The guid must be set before RefreshData, because LoadModel reads it.
            viewModel.Model.DocumentStorageMovementGuid = documentGuid;
            RefreshData();
        }

        private void PubSub_LogOutEventHandler()
        {
            CloseWithoutConfirm = true;
        }

        private void RefreshData()
        {
            LoadData(new List<Action> { viewModel.LoadModel, viewModel.LoadItems });
            if (viewModel.Model != null)
                Text = "Перемещение: " + viewModel.Model.DisplayName;
        }

        internal void AddItem(Guid productBatchGuid)
        {
            var itemDetailView = new ChequeItemDetailView(productBatchGuid);
            itemDetailView.RequesAddUpdateChequeItem += (quantity, productUnitInfoGuid, pieceQuantity, pieceProductUnitInfoGuid) =>
            {
                if (quantity != 0)
                    viewModel.AddItem(productBatchGuid, productUnitInfoGuid, quantity);
                if (pieceQuantity != 0)
                    viewModel.AddItem(productBatchGuid, pieceProductUnitInfoGuid, pieceQuantity);
                if (viewModel.Items.Count > 0)
                    itemsBindingSource.Position = viewModel.Items.Count - 1;
            };
            itemDetailView.ShowDialog();
            RequesUpdateSubs(productBatchGuid);
        }

        /// <summary>
        /// Adds the batch's whole rest in the source store: the packs when UnitOnly is set, the
        /// pieces when PieceOnly is set.
        /// </summary>
        internal void AddItemAllQuantity(Guid productBatchGuid, bool UnitOnly, bool PieceOnly)
        {
            if (chequeItemViewModel == null)
                chequeItemViewModel = new ChequeItemDetailViewModel(this);
            try
            {
                chequeItemViewModel.LoadProductBatchInfo(productBatchGuid, viewModel.Model.PosStoreFromGuid);
                var model = chequeItemViewModel.Model;
                if (model.Rest <= 0)
                    return;
                if (model.UnitRest > 0 && UnitOnly)
                    viewModel.AddItem(productBatchGuid, model.ProductUnitInfoGuid, model.UnitRest);
                if (model.PieceUnitRest > 0 && PieceOnly)
                    viewModel.AddItem(productBatchGuid, model.PieceProductUnitInfoGuid, model.PieceUnitRest.Value);
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
            RequesUpdateSubs(productBatchGuid);
        }

        /// <summary>
        /// Adds the batch's whole rest in the source store under its main unit.
        /// </summary>
        internal void AddItemAllQuantity2(Guid productBatchGuid)
        {
            if (chequeItemViewModel == null)
                chequeItemViewModel = new ChequeItemDetailViewModel(this);
            try
            {
                chequeItemViewModel.LoadProductBatchInfo(productBatchGuid, viewModel.Model.PosStoreFromGuid);
                var model = chequeItemViewModel.Model;
                if (model.Rest <= 0)
                    return;
                viewModel.AddItem(productBatchGuid, model.ProductUnitInfoGuid, model.Rest);
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
            RequesUpdateSubs(productBatchGuid);
        }

        private void RequesUpdateSubs(Guid productBatchGuid)
        {
            RequesUpdateChequeItem?.Invoke(productBatchGuid);
        }

        private void deleteItemBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var lineItem = itemsGridView.GetFocusedRow() as DocumentStorageMovementLineItem;
                if (lineItem == null)
                    return;
                viewModel.Delete(lineItem.DocumentStorageMovementLineItemGuid);
                RequesUpdateSubs(lineItem.ProductBatchGuid);
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        private void itemsGridView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                deleteItemBarButtonItem.PerformClick();
        }

        private void refreshBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshData();
        }

        private void signBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (XtraMessageBox.Show("Подписать документ?", "Складские перемещения", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                viewModel.Sign();
                // A signed movement is kept, so closing it must not offer to delete it.
                CloseWithoutConfirm = true;
                Close();
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }

        private void cancelBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing a movement not signed deletes it once the cashier agrees; answering No, or a
        /// failure while deleting, keeps the tab open.
        /// </summary>
        private void DocumentStorageMovementDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CloseWithoutConfirm)
                return;
            try
            {
                if (XtraMessageBox.Show("Вы уверены что хотите закрыть документ ?", "Складские перемещения", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    viewModel.DeleteDocument();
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
            {
                PubSub.LogOutEventHandler -= PubSub_LogOutEventHandler;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private BarManager barManager1;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem cancelBarButtonItem;
        private BarButtonItem signBarButtonItem;
        private BarButtonItem refreshBarButtonItem;
        private BarButtonItem deleteItemBarButtonItem;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView itemsGridView;
        private BindingSource viewModelBindingSource;
        private BindingSource itemsBindingSource;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            barManager1 = new BarManager(components);
            bar1 = new Bar();
            cancelBarButtonItem = new BarButtonItem();
            signBarButtonItem = new BarButtonItem();
            refreshBarButtonItem = new BarButtonItem();
            deleteItemBarButtonItem = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            itemsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            viewModelBindingSource = new BindingSource(components);
            itemsBindingSource = new BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)itemsGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewModelBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)itemsBindingSource).BeginInit();
            SuspendLayout();
            barManager1.Bars.AddRange(new[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] { cancelBarButtonItem, signBarButtonItem, refreshBarButtonItem, deleteItemBarButtonItem });
            barManager1.MaxItemId = 4;
            bar1.BarName = "Tools";
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new[]
            {
                new LinkPersistInfo(signBarButtonItem),
                new LinkPersistInfo(refreshBarButtonItem, true),
                new LinkPersistInfo(deleteItemBarButtonItem),
                new LinkPersistInfo(cancelBarButtonItem, true)
            });
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            cancelBarButtonItem.Caption = "Отмена";
            cancelBarButtonItem.Id = 0;
            cancelBarButtonItem.Name = "cancelBarButtonItem";
            cancelBarButtonItem.ItemClick += cancelBarButtonItem_ItemClick;
            signBarButtonItem.Caption = "Подписать";
            signBarButtonItem.Id = 1;
            signBarButtonItem.Name = "signBarButtonItem";
            signBarButtonItem.ItemClick += signBarButtonItem_ItemClick;
            refreshBarButtonItem.Caption = "Обновить";
            refreshBarButtonItem.Id = 2;
            refreshBarButtonItem.Name = "refreshBarButtonItem";
            refreshBarButtonItem.ItemClick += refreshBarButtonItem_ItemClick;
            deleteItemBarButtonItem.Caption = "Удалить строку";
            deleteItemBarButtonItem.Id = 3;
            deleteItemBarButtonItem.Name = "deleteItemBarButtonItem";
            deleteItemBarButtonItem.ItemClick += deleteItemBarButtonItem_ItemClick;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Manager = barManager1;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new System.Drawing.Size(0, 0);
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 0);
            gridControl1.DataSource = itemsBindingSource;
            itemsBindingSource.DataMember = "Items";
            itemsBindingSource.DataSource = viewModelBindingSource;
            viewModelBindingSource.DataSource = typeof(DocumentStorageMovementViewModel);
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.MainView = itemsGridView;
            gridControl1.Name = "gridControl1";
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { itemsGridView });
            foreach (var column in new[] { ("OrderNumber", "№"), ("ProductDisplayName", "Товар"), ("ProductFactoryDisplayName", "Производитель"), ("ProductBatchCode", "Код партии"), ("Series", "Серия"), ("ExpirationDate", "Срок годности"), ("Quantity", "Кол-во"), ("ProductUnit", "Единица измерения"), ("PriceSales", "Цена"), ("TotalSales", "Итого роз. цена") })
                itemsGridView.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = column.Item1, Caption = column.Item2, Name = "col" + column.Item1, VisibleIndex = itemsGridView.Columns.Count });
            itemsGridView.Columns["TotalSales"].Summary.Add(new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalSales", "{0:n2}"));
            itemsGridView.GridControl = gridControl1;
            itemsGridView.Name = "itemsGridView";
            itemsGridView.OptionsBehavior.Editable = false;
            itemsGridView.OptionsBehavior.ReadOnly = true;
            itemsGridView.OptionsView.ShowFooter = true;
            itemsGridView.OptionsView.ShowGroupPanel = false;
            itemsGridView.KeyUp += itemsGridView_KeyUp;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1258, 610);
            Controls.Add(gridControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "DocumentStorageMovementDetailView";
            Text = "Складские перемещения";
            FormClosing += DocumentStorageMovementDetailView_FormClosing;
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)itemsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewModelBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)itemsBindingSource).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
