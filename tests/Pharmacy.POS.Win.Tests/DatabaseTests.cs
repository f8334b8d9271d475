/*
 * Drives login, SessionManager and the batch list against the database through the program's own
 * view models. Session.Start runs before each test, because xUnit builds the class anew for each
 * one. The shift test edits the sample shift's rows in place and runs Session.Start again in a
 * finally block, so the later tests start from the shift that the first assert expects.
 */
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
                // With an end time set, the same check must refuse the shift as closed.
                Session.Sql("update DocumentShift set EndTime = getdate() where DocumentShiftGuid = @SampleShift", new { Session.SampleShift });
                Assert.Equal(CashRegisterLocalization.ShiftHasBeenAlreadyClosed, Assert.Throws<Exception>(() => SessionManager.CanAppContiniuWorking()).Message);

                // Reopened, but begun a day earlier, the shift must now be refused as
                // long-running.
                Session.Sql("update DocumentShift set EndTime = null, BeginTime = getdate() - interval '1 day' where DocumentShiftGuid = @SampleShift", new { Session.SampleShift });
                Assert.StartsWith(CashRegisterLocalization.YouHaveALongRunningShift, Assert.Throws<Exception>(() => SessionManager.CanAppContiniuWorking()).Message);
            }
            finally
            {
                Session.Start();
            }
        }

        [Fact]
        public void OneBatchIsReloadedAndAnotherStoreListsItsOwnStock()
        {
            var viewModel = new MainFormViewModel();
            viewModel.LoadItems();
            var paracetamol = viewModel.Items.Single(row => row.ProductName.StartsWith("Paracetamol"));

            var reloaded = new MainFormViewModel();
            reloaded.LoadItem(paracetamol.ProductBatchGuid);
            // Reloading the batch by its guid alone gives one row with the same remaining stock as
            // in the full list.
            Assert.Equal(paracetamol.Rest, reloaded.Items.Single().Rest);

            // The second store's list holds a single row, its own Paracetamol batch.
            Assert.True(viewModel.SetCurrentPosStore(new Guid("50000000-0000-0000-0000-000000000002")));
            viewModel.LoadItems();
            Assert.Equal("Paracetamol 500 mg tab. N10", viewModel.Items.Single().ProductName);
        }
    }
}
