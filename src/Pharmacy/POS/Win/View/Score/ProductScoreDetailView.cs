using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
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
            ReadOnlyGrid.Setup(scoresGridControl, scoresGridView, scoresBindingSource, typeof(ProductScoreSvod), AnchorStyles.Top | AnchorStyles.Left, System.Drawing.Point.Empty, System.Drawing.Size.Empty,
                ReadOnlyGrid.Column("ProductName", "Наименование товара", 0, 260),
                ReadOnlyGrid.Column("FactoryName", "Производитель", 1, 140),
                ReadOnlyGrid.Column("ProductBatchCode", "Номер партии", 2, 100),
                ReadOnlyGrid.Column("DateFrom", "Дата с", 3, 85),
                ReadOnlyGrid.Column("DateTo", "по", 4, 85),
                ReadOnlyGrid.Column("ScoreValue", "Балл за упк.", 5, 85),
                ReadOnlyGrid.Column("PlanQnt", "План упк.", 6, 75));
            scoresGridControl.Dock = DockStyle.Fill;
            ClientSize = new System.Drawing.Size(860, 400);
            Controls.Add(scoresGridControl);
            KeyDown += ProductScoreDetailView_KeyDown;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Баллы по товарам";
            ((System.ComponentModel.ISupportInitialize)scoresGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)scoresGridControl).EndInit();
            ResumeLayout(false);
        }
    }
}
