using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Pharmacy.POS.Win.View.Score
{
    /// <summary>
    /// The cashier's current score (SessionManager.GetUserScore), and under each running rule the
    /// packs the cashier sold and the points they gave (ScoreViewModel.ProductScores).
    /// </summary>
    public class CurrentUserScoreDetailView : BaseForm
    {
        private readonly ScoreViewModel viewModel;
        private LabelControl scoreLabelControl;
        private GridControl scoresGridControl;
        private GridView scoresGridView;
        private BindingSource scoresBindingSource;

        public CurrentUserScoreDetailView()
        {
            InitializeComponent();
            viewModel = new ScoreViewModel(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnShown(EventArgs e)
        {
            LoadData(() =>
            {
                scoreLabelControl.Text = string.Format(Properties.Resources.UserScore_CurrentUserScore_Текущий_балл__0_, SessionManager.GetUserScore().GetValueOrDefault(0));
                viewModel.LoadProductScores();
                scoresBindingSource.DataSource = viewModel.ProductScores;
            });
            base.OnShown(e);
        }

        private void CurrentUserScoreDetailView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void InitializeComponent()
        {
            scoreLabelControl = new LabelControl();
            scoresGridControl = new GridControl();
            scoresGridView = new GridView();
            scoresBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)scoresGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)scoresGridView).BeginInit();
            SuspendLayout();
            scoreLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            scoreLabelControl.AutoSize = true;
            scoreLabelControl.Location = new System.Drawing.Point(12, 12);
            ReadOnlyGrid.Setup(scoresGridControl, scoresGridView, scoresBindingSource, typeof(ProductScoreSvod), ReadOnlyGrid.AllSides, new System.Drawing.Point(12, 48), new System.Drawing.Size(836, 340),
                ReadOnlyGrid.Column("ProductName", "Наименование товара", 0, 260),
                ReadOnlyGrid.Column("ProductBatchCode", "Номер партии", 1, 100),
                ReadOnlyGrid.Column("DateFrom", "Дата с", 2, 85),
                ReadOnlyGrid.Column("DateTo", "по", 3, 85),
                ReadOnlyGrid.Column("ScoreValue", "Балл за упк.", 4, 80),
                ReadOnlyGrid.Column("PlanQnt", "План упк.", 5, 70),
                ReadOnlyGrid.Column("SaleQnt", "Продажа упк.", 6, 80),
                ReadOnlyGrid.Column("CalculatedScore", "Балл", 7, 70));
            ClientSize = new System.Drawing.Size(860, 400);
            Controls.Add(scoreLabelControl);
            Controls.Add(scoresGridControl);
            KeyDown += CurrentUserScoreDetailView_KeyDown;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Мои баллы";
            ((System.ComponentModel.ISupportInitialize)scoresGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)scoresGridControl).EndInit();
            ResumeLayout(false);
        }
    }
}
