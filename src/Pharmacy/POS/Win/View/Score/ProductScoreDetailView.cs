using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Pharmacy.POS.Win.View.Score
{
    /// <summary>
    /// The running score rules (ScoreViewModel.ProductScores): the products and batches that give
    /// points, for which period, how many a pack and against which plan.
    /// </summary>
    public class ProductScoreDetailView : BaseForm
    {
        private readonly ScoreViewModel viewModel;
        private GridControl scoresGridControl;
        private GridView scoresGridView;
        private BindingSource scoresBindingSource;

        public ProductScoreDetailView()
        {
            InitializeComponent();
            viewModel = new ScoreViewModel(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnShown(EventArgs e)
        {
            LoadData(() =>
            {
                viewModel.LoadProductScores();
                scoresBindingSource.DataSource = viewModel.ProductScores;
            });
            base.OnShown(e);
        }

        private void ProductScoreDetailView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void InitializeComponent()
        {
            scoresGridControl = new GridControl();
            scoresGridView = new GridView();
            scoresBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)scoresGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)scoresGridView).BeginInit();
            SuspendLayout();
            scoresBindingSource.DataSource = typeof(ProductScoreSvod);
            scoresGridControl.DataSource = scoresBindingSource;
            scoresGridControl.Dock = DockStyle.Fill;
            scoresGridControl.MainView = scoresGridView;
            scoresGridView.GridControl = scoresGridControl;
            scoresGridView.OptionsBehavior.Editable = false;
            scoresGridView.OptionsView.ShowGroupPanel = false;
            scoresGridView.Columns.AddRange(new[]
            {
                Column("ProductName", "Наименование товара", 0, 260),
                Column("FactoryName", "Производитель", 1, 140),
                Column("ProductBatchCode", "Номер партии", 2, 100),
                Column("DateFrom", "Дата с", 3, 85),
                Column("DateTo", "по", 4, 85),
                Column("ScoreValue", "Балл за упк.", 5, 85),
                Column("PlanQnt", "План упк.", 6, 75),
            });
            ClientSize = new System.Drawing.Size(860, 400);
            Controls.Add(scoresGridControl);
            KeyDown += ProductScoreDetailView_KeyDown;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Баллы по товарам";
            ((System.ComponentModel.ISupportInitialize)scoresGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)scoresGridControl).EndInit();
            ResumeLayout(false);
        }

        private static GridColumn Column(string fieldName, string caption, int visibleIndex, int width) =>
            new GridColumn { FieldName = fieldName, Caption = caption, Name = "col" + fieldName, VisibleIndex = visibleIndex, Width = width };
    }
}
