/*
 * Drives the main window's tools on their real forms, reaching their controls, grid rows and
 * handlers by name through Field, Rows and Call. The constructor runs Session.Start and logs in
 * with code 1234 before each test, so SessionManager holds the sample cashier. Tests that write
 * rows undo them in finally blocks. ClosedCheque puts finished sales on the sample shift for the
 * score and marking tests. WaitFor pumps window messages until a list filled in the background
 * arrives.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.View.ProductAnalog;
using Pharmacy.POS.Win.Common;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View.DrugSearch;
using Pharmacy.POS.Win.View.LicenseInformation;
using Pharmacy.POS.Win.View.ProductBatchRest;
using Pharmacy.POS.Win.View.ProductLabel;
using Pharmacy.POS.Win.View.ProductOrder;
using Pharmacy.POS.Win.View.Score;
using Pharmacy.POS.Win.View.UserManagement;
using Xunit;

using static Pharmacy.POS.Win.Tests.Dialogs;

namespace Pharmacy.POS.Win.Tests
{
    /// <summary>
    /// The main window's tools, opened as its menu items open them, behind the licence with the
    /// sample cashier logged in.
    /// </summary>
    public class ToolsTests
    {
        /// <summary>
        /// Product keys written into cheque lines; the score test's figures rest on these two
        /// products' rules.
        /// </summary>
        private static readonly Guid Paracetamol = new Guid("a0000000-0000-0000-0000-000000000001");
        private static readonly Guid Ibuprofen = new Guid("a0000000-0000-0000-0000-000000000005");
        /// <summary>
        /// Full marking code: a cheque line keeps its first 31 characters, and the history search
        /// is given it with a group separator inserted.
        /// </summary>
        private const string AspirinLabel = "01040085001000222150000000193ABCD";

        public ToolsTests()
        {
            Session.Start();
            // Code 1234 logs in the cashier whose name the cheques and deferrals are checked
            // against.
            new LoginViewModel().Login("1234");
        }

        [Fact]
        public void AnalogsOfParacetamolAreTheStockOfItsCatalogueGroup()
        {
            var stock = new MainFormViewModel();
            stock.LoadItems();
            // The analog view works on the stock rows handed to it, so LoadItems must run first or
            // nothing can match.
            using (var form = new ProductAnalogView(stock.Items))
            {
                form.Show();
                Field<TextEdit>(form, "productTextEdit").Text = "30040";
                Field<SimpleButton>(form, "searchSimpleButton").PerformClick();

                // Panadol shares the group but is not in stock; ibuprofen comes in both its batches.
                Assert.Equal(new[] { "Ibuprofen 200 mg tab. N20", "Ibuprofen 200 mg tab. N20", "Paracetamol 500 mg tab. N10" },
                    Rows<ProductBatchRestModel>(Field<GridView>(form, "analogsGridView")).Select(r => r.ProductName).OrderBy(n => n));
            }
        }

        [Fact]
        public void BranchSearchListsOtherDrugstoresWithTheProductNearestFirst()
        {
            using (var form = new DrugSerachForm())
            {
                form.Show();
                Field<TextEdit>(form, "productTextEdit").Text = "Paracetamol";
                Field<SimpleButton>(form, "searchSimpleButton").PerformClick();
                // Single also proves that only one product matches the typed name.
                var product = Rows<ProductSearchResul>(Field<GridView>(form, "productsGridView")).Single();
                Assert.Equal("000000000010001001", product.SapCode);
                Assert.Equal("Paracetamol 500 mg tab. N10[Nika Pharm]", product.ProductNameDisplay);

                // The Enter handler is called directly; it fills itemsBindingSource later, so the
                // test waits until its DataSource is a list.
                Call(form, "productsGridView_KeyDown", Field<GridView>(form, "productsGridView"), new KeyEventArgs(Keys.Return));
                WaitFor(() => Field<BindingSource>(form, "itemsBindingSource").DataSource is System.Collections.IList);
                var items = Field<GridView>(form, "itemsGridView");

                // The asking drugstore (A001) is left out, and so is one that has none left.
                var found = Rows<ProductsInBusinessPartnerNearbyDto>(items);
                // Sergeli is cheaper yet comes second, so the order follows distance, not price.
                Assert.Equal(new[] { "Shifo Chilonzor", "Shifo Sergeli" }, found.Select(d => d.Name));
                Assert.Equal(new[] { 5200m, 4900m }, found.Select(d => d.Price));
                Assert.Equal(new[] { 25m, 40m }, found.Select(d => d.Quantity));
                Assert.All(found, d => Assert.EndsWith(" км", d.DistanceDisplay));
            }
        }

        [Fact]
        public void BranchSearchRefusalIsShownAndClearsTheList()
        {
            SessionManager.Organization.SapCode = "Z999";
            using (var form = new DrugSerachForm())
            {
                form.Show();
                Field<TextEdit>(form, "productTextEdit").Text = "Ibuprofen";
                Field<SimpleButton>(form, "searchSimpleButton").PerformClick();
                // The handler call and the wait both run inside Answer, so the refusal dialog
                // raised while loading is caught.
                var shown = Dialogs.Answer(() =>
                {
                    Call(form, "productsGridView_KeyDown", Field<GridView>(form, "productsGridView"), new KeyEventArgs(Keys.Return));
                    WaitFor(() => Field<BindingSource>(form, "itemsBindingSource").DataSource is System.Collections.IList);
                });

                Assert.Contains(shown, text => text.Contains("Аптека Z999 не найдена"));
                Assert.Equal(0, Field<GridView>(form, "itemsGridView").RowCount);
            }
        }

        [Fact]
        public void DeferralIsSavedAndFoundInTheList()
        {
            // A random six-character suffix keeps the names unique per run, so Single finds this
            // run's rows and the cleanup deletes only them.
            string typed = "Nimesil 100 mg granules N30 " + Guid.NewGuid().ToString("N").Substring(0, 6);
            string picked = "Aspirin Cardio 100 mg tab. N28 " + Guid.NewGuid().ToString("N").Substring(0, 6);
            try
            {
                Assert.Equal(DialogResult.OK, SaveDeferral(typed, 3, "AB1234"));
                // No series is passed, so the picked suggestion is saved with only a name and a
                // code.
                Assert.Equal(DialogResult.OK, SaveDeferral(picked + " | 1002", 1));

                var list = new ProductOrderViewModel();
                list.LoadItems();
                var order = list.Items.Single(i => i.Name == typed);
                Assert.Equal(3, order.Quantity);
                Assert.Equal("AB1234", order.BatchNumber);
                Assert.Equal("Karimova Dilnoza Rustamovna", order.CreatedBy);
                Assert.Equal("A001", order.BusinessPartnerSapCode);
                Assert.Null(order.SapCode);
                // A picked suggestion "name | code" is kept as the name and the code.
                Assert.Equal("1002", list.Items.Single(i => i.Name == picked).SapCode);
            }
            finally
            {
                // Deleting by both names runs even if a save or assertion failed.
                Session.Sql("delete from ProductOrder where Name in (@typed, @picked)", new { typed, picked });
            }
        }

        [Fact]
        public void DeferralWithoutProductIsRefusedAndTheDialogStays()
        {
            DialogResult result = DialogResult.None;
            // The result starts as None and stays None when Save is refused, because the dialog
            // never closes.
            var shown = Dialogs.Answer(() => result = SaveDeferral("", 2));

            Assert.Contains(shown, text => text.Contains("Продуктът не може да бъде празен !"));
            Assert.Equal(DialogResult.None, result);
        }

        [Fact]
        public void ScoresOfTheCashiersSalesAreShownUnderTheRules()
        {
            // A cashier of their own, so other tests' sales don't count here.
            Session.Sql("insert into PosUser (PosUserGuid, Surname, Name, MiddleName, UserSecret) values (@Cashier, 'Tursunov', 'Jasur', 'Baxtiyorovich', '5151')", new { Cashier });
            // Starting at Guid.Empty, the cleanup deletes nothing if ClosedCheque never ran.
            Guid cheque = Guid.Empty;
            try
            {
                // Logging in switches CurrentUser, so the cheque's CashierName and the score both
                // belong to this cashier.
                new LoginViewModel().Login("5151");
                // Paracetamol gives 300 a pack; ibuprofen's newer batch 1000 a pack over a plan of 5,
                // and its older batch nothing.
                cheque = ClosedCheque(SessionManager.CurrentUser.UserName,
                    (Paracetamol, new Guid("d0000000-0000-0000-0000-000000000001"), new Guid("e0000000-0000-0000-0000-000000000001"), 3, null),
                    (Ibuprofen, new Guid("d0000000-0000-0000-0000-000000000006"), new Guid("e0000000-0000-0000-0000-000000000005"), 7, null),
                    (Ibuprofen, new Guid("d0000000-0000-0000-0000-000000000005"), new Guid("e0000000-0000-0000-0000-000000000005"), 4, null));

                using (var form = new CurrentUserScoreDetailView())
                {
                    form.Show();
                    Application.DoEvents();
                    // Worked total: paracetamol 3 × 300 = 900; the newer ibuprofen batch sells 7
                    // against a plan of 5, so (7 − 5) × 1000 = 2000; the older batch adds 0,
                    // giving 2900.
                    Assert.Equal(2900m, SessionManager.GetUserScore());
                    Assert.Equal(string.Format(Properties.Resources.UserScore_CurrentUserScore_Текущий_балл__0_, SessionManager.GetUserScore()),
                        Field<LabelControl>(form, "scoreLabelControl").Text);
                    var rows = Rows<ProductScoreSvod>(Field<GridView>(form, "scoresGridView"));
                    // Rows come ordered by score, highest first: ibuprofen's 7 packs with 2000,
                    // then paracetamol's 3 with 900.
                    Assert.Equal(new[] { 7m, 3m }, rows.Select(r => r.SaleQnt.Value));
                    Assert.Equal(new[] { 2000m, 900m }, rows.Select(r => r.CalculatedScore.Value));
                }
                using (var form = new ProductScoreDetailView())
                {
                    form.Show();
                    Application.DoEvents();
                    // The per-batch view gives the first row a batch code and the second none.
                    Assert.Equal(new[] { "0000100006", null }, Rows<ProductScoreSvod>(Field<GridView>(form, "scoresGridView")).Select(r => r.ProductBatchCode));
                }
            }
            finally
            {
                // The cheque is removed before its cashier so the user row is deleted last.
                Session.Sql("delete from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque });
                Session.Sql("delete from PosUser where PosUserGuid = @Cashier", new { Cashier });
            }
        }

        /// <summary>
        /// A static readonly field is set before any test runs, so being declared below its first
        /// use is harmless.
        /// </summary>
        private static readonly Guid Cashier = new Guid("c0000000-0000-0000-0000-0000000000c5");

        [Fact]
        public void NetworkTimeComesFromTheTimeServer()
        {
            DateTimeOffset? time = InternetTime.GetCurrentInternetTime();

            Assert.NotNull(time);
            // The time must come back and lie within five seconds of the local clock.
            Assert.InRange((time.Value - DateTimeOffset.Now).TotalSeconds, -5, 5);
        }

        [Fact]
        public void MarkingHistoryShowsReceiptThenSaleOfTheLabel()
        {
            // The main window keeps a sold label's first 31 characters on the cheque line; the scanner
            // sends the whole code with a group separator before the crypto tail.
            Guid cheque = ClosedCheque(SessionManager.CurrentUser.UserName,
                (new Guid("a0000000-0000-0000-0000-000000000002"), new Guid("d0000000-0000-0000-0000-000000000002"), new Guid("e0000000-0000-0000-0000-000000000002"), 1, AspirinLabel.Substring(0, 31)));
            try
            {
                using (var form = new ProductLabelHistoryForm())
                {
                    form.Show();
                    Field<TextEdit>(form, "productLabelTextEdit").Text = AspirinLabel.Insert(27, "\u001d");
                    Field<SimpleButton>(form, "searchSimpleButton").PerformClick();
                    var rows = Rows<ProductLabelHistory>(Field<GridView>(form, "historyGridView"));
                    long number = Session.Scalar<long>("select DocumentNumber from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque });
                    // Receipt comes first, then the sale made by the cheque above with its number
                    // and cashier.
                    Assert.Equal("Поступление", rows[0].Operation);
                    Assert.Contains(rows, r => r.Operation == "Продажа" && r.DocumentNumber == number && r.CashierName == "Karimova Dilnoza Rustamovna");
                    Assert.All(rows, r => Assert.Equal("Aspirin Cardio 100 mg tab. N28", r.ProductName));

                    // An unknown label must leave the grid empty.
                    Field<TextEdit>(form, "productLabelTextEdit").Text = "0100000000000000215NOSUCHLABEL";
                    Field<SimpleButton>(form, "searchSimpleButton").PerformClick();
                    Assert.Equal(0, Field<GridView>(form, "historyGridView").RowCount);
                }
            }
            finally
            {
                Session.Sql("delete from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque });
            }
        }

        [Fact]
        public void BatchInfoSaveKeepsShelfQuickFlagAndExtraBarcode()
        {
            var stock = new MainFormViewModel();
            stock.LoadItems();
            var row = stock.Items.Single(r => r.ProductName.StartsWith("Paracetamol"));
            // The original values are kept so that finally can write them back.
            string shelf = row.StorageLocation, barcode = row.AdditionalBarcode;
            bool quick = row.QuickProduct;
            try
            {
                // What ProductBatchInfoDetailView's Save puts into the row, then the main window's save and reload.
                row.StorageLocation = "B-7";
                row.QuickProduct = true;
                row.AdditionalBarcode = "2000000000017";
                stock.SaveProductInfo(row);
                // LoadItem reloads the batch, so the assertion reads back what SaveProductInfo
                // stored, not just the edited object.
                stock.LoadItem(row.ProductBatchGuid);

                var saved = stock.Items.Single(r => r.ProductBatchGuid == row.ProductBatchGuid);
                Assert.Equal(("B-7", true, "2000000000017"), (saved.StorageLocation, saved.QuickProduct, saved.AdditionalBarcode));
            }
            finally
            {
                // The original values are restored even when an assertion fails, because later
                // tests load the same row.
                row.StorageLocation = shelf;
                row.QuickProduct = quick;
                row.AdditionalBarcode = barcode;
                stock.SaveProductInfo(row);
            }
        }

        [Fact]
        public void LicenceInformationShowsTheRefusedLicenceAsItIs()
        {
            using (var form = new LicenseInformationDetailView())
            {
                form.Show();
                Application.DoEvents();

                // The licence was refused, so the form shows the hardware id but an empty expiry
                // date and fiscal-module serial.
                Assert.Equal(AppLicenseManager.GetHardwareId(), Field<TextEdit>(form, "hardwareIdTextEdit").Text);
                Assert.Equal("", Field<TextEdit>(form, "expirationDateTextEdit").Text);
                Assert.Equal("", Field<TextEdit>(form, "fmSerialNumberTextEdit").Text);
            }
        }

        /// <summary>
        /// Types the product, quantity and series into the deferral dialog as a cashier would, moving
        /// on to Save, and gives the dialog's result.
        /// </summary>
        private static DialogResult SaveDeferral(string product, int quantity, string series = null)
        {
            using (var form = new ProductOrderDetailView())
            {
                form.Show();
                var name = Field<TextEdit>(form, "textEdit1");
                // Each editor is focused before it is filled, and Save is focused before the
                // click, so each field is left as a cashier moving on would leave it.
                name.Focus();
                name.Text = product;
                var count = Field<SpinEdit>(form, "QuantitySpinEdit");
                count.Focus();
                // A SpinEdit holds a decimal, so the int is cast before being set as EditValue.
                count.EditValue = (decimal)quantity;
                var batch = Field<TextEdit>(form, "textEdit2");
                batch.Focus();
                batch.Text = series;
                var save = Field<SimpleButton>(form, "saveSimpleButton");
                save.Focus();
                save.PerformClick();
                // The result is OK when the deferral was saved and None when Save refused it.
                return form.DialogResult;
            }
        }

        /// <summary>
        /// Inserts a cheque with IsReady set and EndTime stamped, so it counts as finished on the
        /// sample shift. Each line's Quantity is also its QuantityTotal, and Label may be null. The
        /// returned key is what callers delete in their finally blocks.
        /// </summary>
        private static Guid ClosedCheque(string cashier, params (Guid Product, Guid Batch, Guid Unit, decimal Quantity, string Label)[] lines)
        {
            Guid cheque = Guid.NewGuid();
            Session.Sql("insert into DocumentCheck (DocumentCheckGuid, DocumentShiftGuid, CashierName, IsReady, EndTime) values (@cheque, @SampleShift, @cashier, 1, getdate())",
                new { cheque, Session.SampleShift, cashier });
            foreach (var line in lines)
                Session.Sql(@"insert into DocumentCheckLineItem (DocumentCheckGuid, ProductGuid, ProductBatchGuid, ProductUnitInfoGuid, Quantity, QuantityTotal, ProductLabel)
                              values (@cheque, @Product, @Batch, @Unit, @Quantity, @Quantity, @Label)",
                    new { cheque, line.Product, line.Batch, line.Unit, line.Quantity, line.Label });
            return cheque;
        }

        /// <summary>
        /// Pumps messages every 20 ms until done holds or the time runs out. On timeout it returns
        /// quietly, so the caller's own assertions report the failure.
        /// </summary>
        private static void WaitFor(Func<bool> done, int milliseconds = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }
}
