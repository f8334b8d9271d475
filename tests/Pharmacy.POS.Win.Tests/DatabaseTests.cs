using System;
using System.Linq;
using Pharmacy.POS.Win.View.ProductBatchRest;
using Pharmacy.POS.Win.View.UserManagement;
using Xunit;

namespace Pharmacy.POS.Win.Tests
{
    public class DatabaseTests
    {
        public DatabaseTests()
        {
            Session.Start();
        }

        [Fact]
        public void LoginWithSampleCashierPasswordAndRefusesWrongOne()
        {
            var viewModel = new LoginViewModel();

            var refused = Assert.Throws<FieldAccessException>(() => viewModel.Login("0000"));
            Assert.Equal("Неверный пароль", refused.Message);
            Assert.Equal(1, viewModel._failCount);

            viewModel.Login("1234");
            Assert.Equal("Karimova Dilnoza Rustamovna", SessionManager.CurrentUser.UserName);
            Assert.Equal("301234567", SessionManager.Organization.TaxNumberINN);
            Assert.Equal(Environment.MachineName, Session.Scalar<string>("select ComputerName from PosUser where UserSecret = '1234'"));
        }

        [Fact]
        public void InactiveCashierIsRefused()
        {
            var refused = Assert.Throws<FieldAccessException>(() => new LoginViewModel().Login("9999"));
            Assert.StartsWith("Пользователь заблокирован", refused.Message);
        }

        [Fact]
        public void WorkContinuesOnlyInTodaysOpenShift()
        {
            Assert.Equal(Session.SampleShift, SessionManager.CanAppContiniuWorking().DocumentShiftGuid);
            try
            {
                Session.Sql("update DocumentShift set EndTime = getdate() where DocumentShiftGuid = @SampleShift", new { Session.SampleShift });
                Assert.Equal(CashRegisterLocalization.ShiftHasBeenAlreadyClosed, Assert.Throws<Exception>(() => SessionManager.CanAppContiniuWorking()).Message);

                Session.Sql("update DocumentShift set EndTime = null, BeginTime = getdate() - interval '1 day' where DocumentShiftGuid = @SampleShift", new { Session.SampleShift });
                Assert.StartsWith(CashRegisterLocalization.YouHaveALongRunningShift, Assert.Throws<Exception>(() => SessionManager.CanAppContiniuWorking()).Message);
            }
            finally
            {
                Session.Start();
            }
        }

        [Fact]
        public void StockListShowsMainStoreBatchesWithRest()
        {
            var viewModel = new MainFormViewModel();
            viewModel.LoadItems();

            Assert.Equal(Session.MainStore, viewModel.PosStoreGuid);
            Assert.NotEmpty(viewModel.Items);
            Assert.All(viewModel.Items, row => Assert.True(row.Rest > 0));
            var paracetamol = viewModel.Items.Single(row => row.ProductName.StartsWith("Paracetamol"));

            var reloaded = new MainFormViewModel();
            reloaded.LoadItem(paracetamol.ProductBatchGuid);
            Assert.Equal(paracetamol.Rest, reloaded.Items.Single().Rest);

            Assert.True(viewModel.SetCurrentPosStore(new Guid("50000000-0000-0000-0000-000000000002")));
            viewModel.LoadItems();
            Assert.Equal("Paracetamol 500 mg tab. N10", viewModel.Items.Single().ProductName);
        }
    }
}
