using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.Win.View.ProductBatchRest;
using Pharmacy.POS.Win.View.UserManagement;
using Xunit;

namespace Pharmacy.POS.Win.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensOnMainStoreStock()
        {
            Session.Start();
            new LoginViewModel().Login("1234");
            int rows = -1;
            var shown = Dialogs.Answer(() =>
            {
                using (var form = new CasherMainForm())
                {
                    form.Shown += (s, e) =>
                    {
                        var grid = (GridView)typeof(CasherMainForm).GetField("restGridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        rows = grid.DataRowCount;
                        form.Close();
                    };
                    Application.Run(form);
                }
            });
            Assert.Empty(shown);
            var stock = new MainFormViewModel();
            stock.LoadItems();
            Assert.NotEmpty(stock.Items);
            Assert.Equal(stock.Items.Count, rows);
        }
    }
}
