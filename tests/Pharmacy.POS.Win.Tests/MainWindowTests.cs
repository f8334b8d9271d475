/*
 * Drives the cashier's main window in-process. The constructor logs the cashier in, then each test
 * opens CasherMainForm inside InMainWindow and works its private controls and handlers through
 * Dialogs' reflection helpers. Results are checked in the grid rows, the open tabs or the
 * database. InMainWindow returns the texts of the message boxes shown during the action, so an
 * empty list means none appeared. The handlers passed with it answer the dialogs the window opens,
 * matched by form type. The fixed Guids, barcodes and codes name rows of the sample data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View.CashBack;
using Pharmacy.POS.Win.View.Cheque;
using Pharmacy.POS.Win.View.ProductBatchRest;
using Pharmacy.POS.Win.View.QuickProduct;
using Pharmacy.POS.Win.View.UserManagement;
using Xunit;

namespace Pharmacy.POS.Win.Tests
{
    /// <summary>
    /// The main window behind the licence, as Program opens it after the login: the stock list of
    /// the main store, its search, the quick products, the scanner and the logout.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Sample batch that the charcoal search, the first scanned barcode and the pre-cheque line
        /// all resolve to.
        /// </summary>
        private static readonly Guid Charcoal = new Guid("d0000000-0000-0000-0000-000000000003");

        /// <summary>
        /// xUnit runs this before every test on a fresh instance. Open cheques, unsigned return
        /// orders, open stock operations of type 43 and open insurance policies are closed first,
        /// so the window opens with nothing unfinished. Then the PIN login gives CasherMainForm a
        /// cashier.
        /// </summary>
        public MainWindowTests()
        {
            Session.Start();
            Session.NoUnfinishedDocuments();
            new LoginViewModel().Login("1234");
        }

        /// <summary>
        /// The window shown, the action done in it, and the cashier logged out (which closes the
        /// window and unsubscribes it from PubSub); the message boxes' texts come back.
        /// </summary>
        private static List<string> InMainWindow(Action<CasherMainForm> action, params (Type form, Action<Form> handle)[] handlers)
        {
            // The using disposes the form even when the action throws or logout has already closed
            // it.
            using (var main = new CasherMainForm())
                return Dialogs.Cashier(() =>
                {
                    main.Show();
                    action(main);
                    // An action that logged out itself has already closed the window, so a second
                    // logout click is skipped.
                    if (main.Visible)
                        Dialogs.Field<BarButtonItem>(main, "logoutBarButtonItem").PerformClick();
                }, handlers);
        }

        /// <summary>
        /// Each tab of the tabbed view hosts a form, so cheque and pre-cheque tabs are found by
        /// their form type.
        /// </summary>
        private static List<Form> Tabs(CasherMainForm main) =>
            Dialogs.Field<TabbedView>(main, "tabbedView1").Documents.Select(d => d.Form).ToList();

        private static List<ProductBatchRestModel> Rows(GridView grid) => Dialogs.Rows<ProductBatchRestModel>(grid);

        /// <summary>
        /// Reloads the items of the only open cheque tab from storage, so lines added by scans or
        /// Enter are seen. Single throws when no cheque tab, or more than one, is open.
        /// </summary>
        private static List<Guid> ChequeBatches(CasherMainForm main)
        {
            var cheque = Tabs(main).OfType<ChequeDetailView>().Single().viewModel;
            cheque.LoadItems();
            return cheque.Items.Select(i => i.ProductBatchGuid).ToList();
        }

        /// <summary>The scanner types the code and Enter into the window.</summary>
        private static void Scan(CasherMainForm main, string code)
        {
            // Each character, and then the carriage return that ends the code, goes through the
            // form's KeyPress handler.
            foreach (char c in code + "\r")
            {
                // The device flag is set again before every character rather than once, so each
                // keystroke is read as scanner input whatever the handler does with the flag.
                typeof(CasherMainForm).GetField("_inputFromBarcodeDevice", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, true);
                Dialogs.Call(main, "CasherMainForm_KeyPress", main, new KeyPressEventArgs(c));
            }
        }

        [Fact]
        public void MainWindowOpensOnMainStoreStock()
        {
            // The expected stock is loaded by the view model alone, outside the window. Both sides
            // are compared as sorted Guids, so the grid's row order does not matter.
            var stock = new MainFormViewModel();
            stock.LoadItems();
            Assert.NotEmpty(stock.Items);
            List<ProductBatchRestModel> rows = null;
            Assert.Empty(InMainWindow(main => rows = Rows(Dialogs.Field<GridView>(main, "restGridView"))));
            Assert.Equal(stock.Items.Select(i => i.ProductBatchGuid).OrderBy(g => g), rows.Select(r => r.ProductBatchGuid).OrderBy(g => g));
        }

        [Fact]
        public void ReferencePriceNoticeListsTheBatchPricedAboveItsOwnSalePrice()
        {
            List<ProductBatchRestModel> rows = null;
            Assert.Empty(InMainWindow(main =>
            {
                Dialogs.Field<BarButtonItem>(main, "referentPriceProbllemBarButtonItem").PerformClick();
                rows = Rows(Dialogs.Field<GridView>(main, "restGridView"));
            }));
            // After the reference-price filter, exactly one row must remain, and it must be this
            // sample batch.
            Assert.Equal(new Guid("d0000000-0000-0000-0000-000000000004"), Assert.Single(rows).ProductBatchGuid);
        }

        [Fact]
        public void TaxOfficeNoticeFollowsTheTillsMessageInTheMarqueeAndScrollsOnAtTheNextTick()
        {
            string first = null, next = null;
            Assert.Empty(InMainWindow(main =>
            {
                var label = Dialogs.Field<Label>(main, "NotificationShowMarqueeLabel");
                // The tick handler is called directly instead of waiting for the timer.
                Dialogs.Call(main, "notificationTimerTimer_Tick", main, EventArgs.Empty);
                first = label.Text;
                // The notices are fetched off the UI thread and join the list; the next one shows when the first has scrolled by.
                var notices = Dialogs.Field<List<string>>(main, "_notifications");
                // Pumps the message loop for up to ten seconds so the background fetch can add its
                // notice. If the notice never comes, the loop gives up and the assertions below
                // fail.
                for (var waited = System.Diagnostics.Stopwatch.StartNew(); notices.Count < 2 && waited.ElapsedMilliseconds < 10000;)
                    Application.DoEvents();
                // Ending the scroll moves the marquee on to the next notice in the list.
                Dialogs.Call(main, "NotificationShowMarqueeLabel_ShowEndedHandler");
                next = label.Text;
                // The next tick fetches the till's messages again; the notice on screen scrolls on.
                Dialogs.Call(main, "notificationTimerTimer_Tick", main, EventArgs.Empty);
                // The new tick must not replace the notice now showing.
                Assert.Equal(next, label.Text);
            }));
            Assert.Contains("№562", first);
            Assert.StartsWith("Hurmatli tadbirkor!", next);
        }

        [Fact]
        public void QuickProductPanelListsOnlyQuickProductsAndEnterAddsTheFocusedOne()
        {
            List<ProductBatchRestModel> quick = null;
            List<Guid> lines = null;
            Assert.Empty(InMainWindow(main =>
            {
                // The click opens QuickProductDetailView. The paired handler runs inside it, and
                // Dialogs.Quantity(1) answers the quantity prompt that Enter raises.
                Dialogs.Field<BarButtonItem>(main, "quickProduct2BarButtonItem").PerformClick();
                lines = ChequeBatches(main);
            }, (typeof(QuickProductDetailView), form =>
            {
                var grid = Dialogs.Field<GridView>(form, "restGridView");
                quick = Rows(grid);
                // Row 0 is focused so Enter adds the first quick product, which must become the
                // cheque's only line; Escape then closes the panel.
                grid.FocusedRowHandle = 0;
                Dialogs.Call(form, "restGridControl_KeyDown", grid.GridControl, new KeyEventArgs(Keys.Return));
                Dialogs.Call(form, "restGridControl_KeyDown", grid.GridControl, new KeyEventArgs(Keys.Escape));
            }), Dialogs.Quantity(1)));
            Assert.NotEmpty(quick);
            Assert.All(quick, row => Assert.True(row.QuickProduct));
            Assert.Equal(new[] { quick[0].ProductBatchGuid }, lines);
        }

        [Fact]
        public void SearchNarrowsTheStockAndEscapeRestoresIt()
        {
            int all = 0, found = 0, restored = 0;
            Assert.Empty(InMainWindow(main =>
            {
                var grid = Dialogs.Field<GridView>(main, "restGridView");
                var search = Dialogs.Field<SearchControl>(main, "searchControl1");
                all = grid.DataRowCount;
                // F2 must put the focus in the search box, which the next line checks.
                Dialogs.Call(main, "CasherMainForm_KeyDown", main, new KeyEventArgs(Keys.F2));
                Assert.True(search.Focused || search.ContainsFocus);
                // Setting EditValue filters the grid at once. Only the charcoal batch may match,
                // so found must be 1 and fewer than all.
                search.EditValue = "charcoal";
                found = grid.DataRowCount;
                Assert.All(Rows(grid), row => Assert.Equal(Charcoal, row.ProductBatchGuid));
                // Escape in the grid must bring back the full row count from before the search.
                Dialogs.Call(main, "restGridControl_KeyDown", grid.GridControl, new KeyEventArgs(Keys.Escape));
                restored = grid.DataRowCount;
            }));
            Assert.Equal(1, found);
            Assert.True(all > found);
            Assert.Equal(all, restored);
        }

        [Fact]
        public void PreChequeOnF8TakesTheStockRowThatEnterAdds()
        {
            Guid cheque = Guid.Empty;
            Assert.Empty(InMainWindow(main =>
            {
                // F8 goes through the form's OnKeyDown and opens one pre-cheque tab; its title
                // must start with "№ ".
                Dialogs.Call(main, "OnKeyDown", new KeyEventArgs(Keys.F8));
                var preCheque = Tabs(main).OfType<PreChequeDetailView>().Single();
                cheque = preCheque.viewModel.Model.DocumentCheckGuid;
                Assert.StartsWith("№ ", preCheque.Text);
                var grid = Dialogs.Field<GridView>(main, "restGridView");
                // Focusing the charcoal row makes Enter, with quantity 1 from the handler, add
                // that batch to the pre-cheque.
                grid.FocusedRowHandle = Rows(grid).FindIndex(row => row.ProductBatchGuid == Charcoal);
                Dialogs.Call(main, "restGridControl_KeyDown", grid.GridControl, new KeyEventArgs(Keys.Return));
            }, Dialogs.Quantity(1)));
            // Checked in the database by the pre-cheque's Guid, so the line must have been stored,
            // not only shown.
            Assert.Equal(Charcoal, Session.Scalar<Guid>("select ProductBatchGuid from DocumentCheckLineItem where DocumentCheckGuid = @cheque", new { cheque }));
        }

        [Fact]
        public void ScannedBarcodeAddsItsBatchAndAnUnknownOneIsReported()
        {
            List<Guid> lines = null, labelled = null;
            // Not asserted empty: the unknown barcode must produce exactly the one message checked
            // at the end.
            var shown = InMainWindow(main =>
            {
                // After the first scan, exactly one cheque tab must exist, holding only the
                // charcoal batch.
                Scan(main, "4780000100035");
                lines = ChequeBatches(main);
                // The unknown code adds no line and only raises the message.
                Scan(main, "4780000999999");
                // A product label finds its pack by the GTIN's barcode and is sold with it.
                Scan(main, "0104008500100022215000000090\u001d93ABCD");
                labelled = ChequeBatches(main);
            }, Dialogs.Quantity(1));
            Assert.Equal(new[] { Charcoal }, lines);
            Assert.Equal(new[] { Charcoal, new Guid("d0000000-0000-0000-0000-000000000002") }, labelled);
            // The stored line keeps the label's text, matched by its prefix up to the control
            // character.
            Assert.Equal(1, Session.Scalar<int>("select count(*) from DocumentCheckLineItem where ProductLabel like '0104008500100022215000000090%'"));
            Assert.Equal(new[] { "Штрих-код найден не был [4780000999999]" }, shown);
        }

        [Fact]
        public void F12InAChequeShowsTheLoyaltyCustomerItsQRCodeNames()
        {
            Guid cheque = Guid.Empty;
            object shownCashback = null;
            Assert.Empty(InMainWindow(main =>
            {
                // This scan opens the cheque whose Guid the QR code check at the end is run
                // against.
                Scan(main, "4780000100035");
                var tab = Tabs(main).OfType<ChequeDetailView>().Single();
                cheque = tab.viewModel.Model.DocumentCheckGuid;
                // F12 pressed in the cheque's grid: the key goes up through the cheque's form to the main window's.
                var lines = Dialogs.Field<DevExpress.XtraGrid.GridControl>(tab, "gridControl1").Controls[0];
                // A raw F12 message is aimed at the grid's inner control. PreProcessMessage lets
                // the form chain handle it first, and only if nothing does is it delivered to the
                // control's WndProc, as a real keypress would be.
                var key = Message.Create(lines.Handle, 0x100, (IntPtr)Keys.F12, IntPtr.Zero);
                if (!lines.PreProcessMessage(ref key))
                    Dialogs.Call(lines, "WndProc", key);
            }, Dialogs.Quantity(1), (typeof(GrandChashQRCodeScanningForm), form => Dialogs.Type(form, "GC0000000001\r")),
               (typeof(CashBackUserDetailsForm), form =>
               {
                   // The cashback is read before closing the form, and closing lets the F12
                   // handling finish.
                   shownCashback = ((CashBackUserDetailsForm)form).cashbackCalcEdit.EditValue;
                   form.Close();
               })));
            // The expected value is asked of the manager again for the same code and cheque, so
            // the test holds whatever balance the sample customer has.
            Assert.Equal(new GrandCashManager().CheckUserCode("GC0000000001", cheque).Cashback, shownCashback);
        }

        [Fact]
        public void LogoutClosesTheWindowAndBringsTheLoginBack()
        {
            // Cleared first, so the last assertion proves that logout set it.
            Program.IsRestarting = false;
            bool closed = false;
            Assert.Empty(InMainWindow(main =>
            {
                main.FormClosed += (s, e) => closed = true;
                Dialogs.Field<BarButtonItem>(main, "logoutBarButtonItem").PerformClick();
                // The close happens inside the click. InMainWindow then finds the window hidden
                // and skips its own logout.
                Assert.True(closed);
            }));
            Assert.True(Program.IsRestarting);
        }
    }
}
