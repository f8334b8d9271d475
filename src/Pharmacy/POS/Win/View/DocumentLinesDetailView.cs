using DevExpress.XtraBars;
using Pharmacy.POS.Win.View.Cheque;
using System;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.View
{
    /// <summary>
    /// Tab of a document's lines: the grid of lines, lines added from the stock list through the
    /// quantity dialog, a line removed by its button or the Delete key, and the close button. The
    /// document's own buttons stand first on the bar.
    /// </summary>
    public abstract class DocumentLinesDetailView : BaseForm
    {
        public delegate void UpdateChequeItem(Guid productBatchGuid);
        public event UpdateChequeItem RequesUpdateChequeItem;

        /// <summary>
        /// Adds a line of the batch: packs, or pieces when pieces is set, under the unit given.
        /// </summary>
        protected abstract void AddLine(Guid productBatchGuid, Guid productUnitInfoGuid, decimal quantity, bool pieces);

        protected abstract int ItemCount { get; }

        /// <summary>
        /// Deletes the line shown in the row; gives its batch, or null when the row is no line.
        /// </summary>
        protected abstract Guid? DeleteLine(object row);

        protected virtual ChequeItemDetailView NewItemDetailView(Guid productBatchGuid) => new ChequeItemDetailView(productBatchGuid);

        internal void AddItem(Guid productBatchGuid)
        {
            var itemDetailView = NewItemDetailView(productBatchGuid);
            itemDetailView.RequesAddUpdateChequeItem += (quantity, productUnitInfoGuid, pieceQuantity, pieceProductUnitInfoGuid) =>
            {
                if (quantity != 0)
                    AddLine(productBatchGuid, productUnitInfoGuid, quantity, false);
                if (pieceQuantity != 0)
                    AddLine(productBatchGuid, pieceProductUnitInfoGuid, pieceQuantity, true);
                if (ItemCount > 0)
                    itemsBindingSource.Position = ItemCount - 1;
            };
            itemDetailView.ShowDialog();
            RequesUpdateSubs(productBatchGuid);
        }

        protected void RequesUpdateSubs(Guid productBatchGuid)
        {
            RequesUpdateChequeItem?.Invoke(productBatchGuid);
        }

        private void deleteItemBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Guid? productBatchGuid = DeleteLine(itemsGridView.GetFocusedRow());
                if (productBatchGuid == null)
                    return;
                RequesUpdateSubs(productBatchGuid.Value);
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
        private BarButtonItem deleteItemBarButtonItem;
        private DevExpress.XtraGrid.GridControl gridControl1;
        protected DevExpress.XtraGrid.Views.Grid.GridView itemsGridView;
        protected BindingSource viewModelBindingSource;
        private BindingSource itemsBindingSource;

        protected static BarButtonItem NewBarButtonItem(string name, string caption, int id, ItemClickEventHandler itemClick)
        {
            var item = new BarButtonItem { Caption = caption, Id = id, Name = name };
            item.ItemClick += itemClick;
            return item;
        }

        /// <summary>
        /// Builds the form; the grid shows the view model's Items, with the batch code column when
        /// batchCodeColumn is set.
        /// </summary>
        protected void InitializeComponent(Type viewModelType, string text, string cancelCaption, bool batchCodeColumn, params LinkPersistInfo[] documentLinks)
        {
            components = new System.ComponentModel.Container();
            barManager1 = new BarManager(components);
            bar1 = new Bar();
            cancelBarButtonItem = NewBarButtonItem("cancelBarButtonItem", cancelCaption, 0, cancelBarButtonItem_ItemClick);
            deleteItemBarButtonItem = NewBarButtonItem("deleteItemBarButtonItem", "Удалить строку", 3, deleteItemBarButtonItem_ItemClick);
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
            barManager1.Items.Add(cancelBarButtonItem);
            foreach (var link in documentLinks)
                barManager1.Items.Add(link.Item);
            barManager1.Items.Add(deleteItemBarButtonItem);
            barManager1.MaxItemId = 4;
            bar1.BarName = "Tools";
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(documentLinks);
            bar1.LinksPersistInfo.Add(new LinkPersistInfo(deleteItemBarButtonItem));
            bar1.LinksPersistInfo.Add(new LinkPersistInfo(cancelBarButtonItem, true));
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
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
            viewModelBindingSource.DataSource = viewModelType;
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.MainView = itemsGridView;
            gridControl1.Name = "gridControl1";
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { itemsGridView });
            foreach (var column in new[] { ("OrderNumber", "№"), ("ProductDisplayName", "Товар"), ("ProductFactoryDisplayName", "Производитель"), ("ProductBatchCode", "Код партии"), ("Series", "Серия"), ("ExpirationDate", "Срок годности"), ("Quantity", "Кол-во"), ("ProductUnit", "Единица измерения"), ("PriceSales", "Цена"), ("TotalSales", "Итого роз. цена") })
            {
                if (column.Item1 != "ProductBatchCode" || batchCodeColumn)
                    itemsGridView.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = column.Item1, Caption = column.Item2, Name = "col" + column.Item1, VisibleIndex = itemsGridView.Columns.Count });
            }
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
            Name = GetType().Name;
            Text = text;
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
