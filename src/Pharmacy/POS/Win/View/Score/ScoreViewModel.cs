using Dapper;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Pharmacy.POS.Win.View.Score
{
    /// <summary>
    /// The running score rules (ProductScoreSvod): per product, or per batch when a batch code is
    /// set, with the current user's sales and score under each. Batch rules come first.
    /// </summary>
    public class ScoreViewModel : BaseViewModel
    {
        public List<ProductScoreSvod> ProductScores { get; set; }

        public ScoreViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
            ProductScores = new List<ProductScoreSvod>();
        }

        public void LoadProductScores()
        {
            using (var connection = GetConnection())
            {
                ProductScores = connection.Query<ProductScoreSvod>(@"SELECT * FROM [dbo].[ProductScoreSvod](@AppUserName)",
                    new { AppUserName = SessionManager.CurrentUser?.UserName }).ToList();
                RaisePropertyChanged(nameof(ProductScores));
            }
        }
    }
}
