using DevExpress.XtraBars;
using System;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.View.Cheque
{
    /// <summary>
    /// Tab of a cheque by accounting-marking code: its lines are made from the batches added from
    /// the stock list and kept by ReceiptDetailViewModel; the pre-cheque prints them.
    /// </summary>
    public class ReceiptDetailView : BaseForm
    {
        public delegate void UpdateChequeItem(Guid productBatchGuid);
        public event UpdateChequeItem RequesUpdateChequeItem;
        internal ReceiptDetailViewModel viewModel;

        public ReceiptDetailView()
        {
            InitializeComponent();
            viewModel = new ReceiptDetailViewModel(this);
            viewModelBindingSource.DataSource = viewModel;
            viewModel.AddNew();
        }

        /// <summary>
        /// Opens the quantity dialog; packs and pieces each become a line, pieces counted by the
        /// view model's zero-quantity rule.
        /// </summary>
        internal void AddItem(Guid productBatchGuid)
        {
            var itemDetailView = new ChequeItemDetailView(productBatchGuid);
            itemDetailView.RequesAddUpdateChequeItem += (quantity, productUnitInfoGuid, pieceQuantity, pieceProductUnitInfoGuid) =>
            {
                if (quantity != 0)
                    viewModel.AddItem(productBatchGuid, productUnitInfoGuid, quantity, 0);
                if (pieceQuantity != 0)
                    viewModel.AddItem(productBatchGuid, pieceProductUnitInfoGuid, 0, pieceQuantity);
                if (viewModel.Items.Count > 0)
                    itemsBindingSource.Position = viewModel.Items.Count - 1;
            };
            itemDetailView.ShowDialog();
            RequesUpdateChequeItem?.Invoke(productBatchGuid);
        }

        /// <summary>
        /// A non-zero pack quantity takes precedence; the piece quantity is used only when the pack
        /// quantity is zero.
        /// </summary>
        internal void UpdateItem(Guid lineItemGuid, Guid productBatchGuid)
        {
            var itemDetailView = new ChequeItemDetailView(productBatchGuid);
            itemDetailView.RequesAddUpdateChequeItem += (quantity, productUnitInfoGuid, pieceQuantity, pieceProductUnitInfoGuid) =>
            {
                viewModel.UpdateItem(lineItemGuid, quantity != 0 ? quantity : pieceQuantity);
            };
            itemDetailView.ShowDialog();
            RequesUpdateChequeItem?.Invoke(productBatchGuid);
        }

        private void itemsGridView_DoubleClick(object sender, EventArgs e)
        {
            var lineItem = itemsGridView.GetFocusedRow() as DocumentCheckLineItem;
            if (lineItem == null)
                return;
            UpdateItem(lineItem.DocumentCheckLineItemGuid, lineItem.ProductBatchGuid);
        }

        private void deleteItemBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var lineItem = itemsGridView.GetFocusedRow() as DocumentCheckLineItem;
                if (lineItem == null)
                    return;
                viewModel.Delete(lineItem.DocumentCheckLineItemGuid);
                RequesUpdateChequeItem?.Invoke(lineItem.ProductBatchGuid);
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

        private void printBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                viewModel.LoadModelWithItems();
                PrintManager.PrintPriviewCheque(viewModel.Model);
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        private void cancelBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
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
        private BarButtonItem printBarButtonItem;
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
            printBarButtonItem = new BarButtonItem();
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
            barManager1.Items.AddRange(new BarItem[] { cancelBarButtonItem, printBarButtonItem, deleteItemBarButtonItem });
            barManager1.MaxItemId = 4;
            bar1.BarName = "Tools";
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new[]
            {
                new LinkPersistInfo(printBarButtonItem),
                new LinkPersistInfo(deleteItemBarButtonItem),
                new LinkPersistInfo(cancelBarButtonItem, true)
            });
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            cancelBarButtonItem.Caption = "Закрыть";
            cancelBarButtonItem.Id = 0;
            cancelBarButtonItem.Name = "cancelBarButtonItem";
            cancelBarButtonItem.ItemClick += cancelBarButtonItem_ItemClick;
            printBarButtonItem.Caption = "Пред. чек";
            printBarButtonItem.Id = 1;
            printBarButtonItem.Name = "printBarButtonItem";
            printBarButtonItem.ItemClick += printBarButtonItem_ItemClick;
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
            viewModelBindingSource.DataSource = typeof(ReceiptDetailViewModel);
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.MainView = itemsGridView;
            gridControl1.Name = "gridControl1";
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { itemsGridView });
            foreach (var column in new[] { ("OrderNumber", "№"), ("ProductDisplayName", "Товар"), ("ProductFactoryDisplayName", "Производитель"), ("Series", "Серия"), ("ExpirationDate", "Срок годности"), ("Quantity", "Кол-во"), ("ProductUnit", "Единица измерения"), ("PriceSales", "Цена"), ("TotalSales", "Итого роз. цена") })
                itemsGridView.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = column.Item1, Caption = column.Item2, Name = "col" + column.Item1, VisibleIndex = itemsGridView.Columns.Count });
            itemsGridView.Columns["TotalSales"].Summary.Add(new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalSales", "{0:n2}"));
            itemsGridView.GridControl = gridControl1;
            itemsGridView.Name = "itemsGridView";
            itemsGridView.OptionsBehavior.Editable = false;
            itemsGridView.OptionsBehavior.ReadOnly = true;
            itemsGridView.OptionsView.ShowFooter = true;
            itemsGridView.OptionsView.ShowGroupPanel = false;
            itemsGridView.KeyUp += itemsGridView_KeyUp;
            itemsGridView.DoubleClick += itemsGridView_DoubleClick;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1258, 610);
            Controls.Add(gridControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "ReceiptDetailView";
            Text = "Чек по коду уч. маркировки";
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
