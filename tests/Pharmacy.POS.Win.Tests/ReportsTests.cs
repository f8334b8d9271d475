/*
 * Runs the shift, cash and report screens against the database and the fiscal module, reading
 * results from grid rows, SQL queries and the module's Z report and fiscal memory. The constructor
 * logs in and records the highest shift number. Sell adds each cheque it creates to sold. Dispose
 * deletes those cheques, every shift numbered above the recorded one with its payments, the sample
 * shift's payments and contracts no cheque points to. It then reopens a Z report if none is open
 * and restarts Session. WithShiftWindow drives the shift window from inside its Shown handler and
 * collects the messages it raises.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dapper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.View.CashReports;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.Manager.Documents;
using Pharmacy.POS.Win.View.CashShift;
using Pharmacy.POS.Win.View.Cheque;
using Pharmacy.POS.Win.View.MoneyOperation;
using Pharmacy.POS.Win.View.UserManagement;
using Xunit;

namespace Pharmacy.POS.Win.Tests
{
    /// <summary>
    /// Lists, reports, the shift and cash: the current shift opened and closed with its Z report, the
    /// shift report, money operations, product movement, the cheque list, the receipts not yet sent
    /// to the tax office, the stock compared with imported data.
    /// </summary>
    public class ReportsTests : IDisposable
    {
        /// <summary>
        /// Cashier name written with the cheques, payments and money operations these tests create.
        /// </summary>
        private const string Cashier = "Karimova Dilnoza Rustamovna";
        private static readonly Guid Paracetamol = new Guid("d0000000-0000-0000-0000-000000000001");
        private static readonly Guid Charcoal = new Guid("d0000000-0000-0000-0000-000000000003");
        /// <summary>
        /// A direct client of the fiscal module, separate from the application's managers. Tests
        /// use it to open and close Z reports and to read what the module recorded.
        /// </summary>
        private readonly OFDServiceSimCard4 fiscalModule = new OFDServiceSimCard4("http://localhost:8088");
        /// <summary>
        /// Highest shift number before the test. Dispose removes every shift numbered above it.
        /// </summary>
        private readonly int lastShiftNumber;
        /// <summary>
        /// Cheques made by Sell, deleted in Dispose through DeleteCheck.
        /// </summary>
        private readonly List<Guid> sold = new List<Guid>();

        public ReportsTests()
        {
            Session.Start();
            new LoginViewModel().Login("1234");
            // Read after login, so any shift the test opens later numbers above it.
            lastShiftNumber = Session.Scalar<int>("select max(Number) from DocumentShift");
        }

        /// <summary>
        /// Takes away the shifts a test made with their cheques, and leaves the sample shift and a
        /// Z report of the fiscal module open, as the other tests expect them.
        /// </summary>
        public void Dispose()
        {
            // Removes cheques first, then the shift payments of the new shifts before the shifts
            // themselves, since the payment delete finds its rows by joining to those shifts.
            foreach (Guid cheque in sold)
                Session.Sql("select DeleteCheck(@cheque)", new { cheque });
            Session.Sql("delete from DocumentShiftPayment p using DocumentShift s where s.DocumentShiftGuid = p.DocumentShiftGuid and s.Number > @lastShiftNumber", new { lastShiftNumber });
            Session.Sql("delete from DocumentShift where Number > @lastShiftNumber", new { lastShiftNumber });
            Session.Sql("delete from DocumentShiftPayment where DocumentShiftGuid = @SampleShift", new { Session.SampleShift });
            // Removes contracts no cheque refers to, such as the one WaitingCheque makes once its
            // cheque has been deleted.
            Session.Sql("delete from DocumentContract c where not exists (select 1 from DocumentCheck d where d.DocumentContractGuid = c.DocumentContractGuid)");
            // Several tests close the module's Z report, and the next test expects one open, so a
            // fresh one is opened when the last is closed.
            if (!ZReportOpen())
                fiscalModule.OpenZReport();
            // Clears the licence number that the shift report test sets from the module's terminal
            // id.
            SessionManager.LicenseFmNumber = null;
            Session.Start();
        }

        private static List<T> Rows<T>(string sql, object param = null)
        {
            // One connection per call, and ToList reads every row before the connection is
            // disposed.
            using (var connection = SessionManager.GetConnection())
                return connection.Query<T>(sql, param).ToList();
        }

        /// <summary>
        /// The module reports an empty CloseTime while the Z report is still open.
        /// </summary>
        private bool ZReportOpen() => string.IsNullOrEmpty(fiscalModule.GetZReportInfo().CloseTime);

        /// <summary>
        /// Closes the sample shift and the fiscal module's Z report, so a new shift can be opened.
        /// </summary>
        private void CloseCurrentShift()
        {
            // Sets EndTime on every open shift in the database, not only the sample one. The Z
            // report is closed only when it is still open.
            Session.Sql("update DocumentShift set EndTime = getdate() where EndTime is null");
            if (ZReportOpen())
                fiscalModule.CloseZReport();
        }

        /// <summary>
        /// A sale in the shift as the cashier's payment makes it: a cheque with one line, paid in cash
        /// or by card, registered with the fiscal module, signed and paid. Gives the amount paid.
        /// </summary>
        private decimal Sell(Guid shift, Guid batch, decimal quantity, bool byCard)
        {
            // The cheque goes into sold right after it is created, so Dispose deletes it even if a
            // later step throws.
            Guid cheque = Session.Scalar<Guid>("select DocumentCheckGuid from AddDocumentCheck(CashierName => @Cashier, DocumentShiftGuid => @shift)", new { Cashier, shift });
            sold.Add(cheque);
            Session.Sql("select * from AddCheckLineItem(ProductBatchGUID => @batch, UserName => @Cashier, Quantity => @quantity, DocumentCheckGuid => @cheque)", new { batch, Cashier, quantity, cheque });
            List<DocumentCheckLineItem> lines = Rows<DocumentCheckLineItem>("select * from GetCheckLineItems(@cheque)", new { cheque });
            // The total is the sum of the lines as the database priced them. All of it goes to one
            // payment type: for example, a 10000 cheque by card is cash 0 and card 10000.
            decimal total = lines.Sum(line => line.TotalSales);
            decimal card = byCard ? total : 0, cash = byCard ? 0 : total;
            var sign = OFDManager4.SendToOFD(cheque, lines, cash, card);
            // Stores the module's answer on the cheque. The time string is parsed as dd.MM.yyyy
            // HH:mm:ss with the invariant culture, and the receipt code is the terminal id
            // followed by the fiscal sign.
            using (var connection = SessionManager.GetConnection())
                connection.Query("UpdateOFDSignByGuid", new
                {
                    CashierName = Cashier, DocumentCheckGuid = cheque, POSSerialNumber = sign.TerminalID, ReceiptNumber = sign.ReceiptSeq,
                    ReceiptTimeStamp = DateTime.ParseExact(sign.DateTime, "dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
                    sign.FiscalSign, sign.AppletVersion, OFDReceiptURL = sign.QRCodeURL, OFDReceiptCode = sign.TerminalID + sign.FiscalSign
                });
            // The payment is recorded after the signature, with card before cash in the argument
            // order.
            Session.Sql("select UpdateDocumentCheckPaymentByGuid(@cheque, @Cashier, @card, @cash, null)", new { cheque, Cashier, card, cash });
            return total;
        }

        /// <summary>
        /// The shift with the highest number, which right after OpenShift is the new one.
        /// </summary>
        private static DocumentShift LastShift() => Rows<DocumentShift>("select * from DocumentShift order by Number desc limit 1").Single();

        /// <summary>
        /// Single throws if no button, or more than one, carries that text, so a renamed button
        /// fails the test at once.
        /// </summary>
        private static SimpleButton Button(Form form, string text) => form.Controls.OfType<SimpleButton>().Single(b => b.Text == text);

        private static IEnumerable<T> GridRows<T>(Form form, int index = 0)
        {
            // index picks the form's index-th grid control. Each row object of its main view is
            // cast to T.
            var view = (GridView)form.Controls.OfType<GridControl>().ElementAt(index).MainView;
            return Enumerable.Range(0, view.RowCount).Select(row => (T)view.GetRow(row));
        }

        /// <summary>
        /// Shows the current shift's window, does what the cashier does there, and gives the texts
        /// of the message boxes it showed.
        /// </summary>
        private static List<string> WithShiftWindow(Action<CashShiftDetailView> work)
        {
            var shown = new List<string>();
            using (var form = new CashShiftDetailView())
            {
                form.Shown += (s, e) =>
                {
                    // work runs inside Shown, once the form is displayed modally. The messages it
                    // raises are answered and collected, then Close lets ShowDialog return.
                    shown.AddRange(Dialogs.Answer(() => work(form)));
                    form.Close();
                };
                form.ShowDialog();
            }
            return shown;
        }

        private static void OpenShift(CashShiftDetailView form, decimal cash)
        {
            // The shift window has one CalcEdit, the cash amount used both for opening and for
            // closing.
            form.Controls.OfType<CalcEdit>().Single().Value = cash;
            Button(form, "Открыть смену").PerformClick();
        }

        private static void CloseShift(CashShiftDetailView form, decimal cash)
        {
            form.Controls.OfType<CalcEdit>().Single().Value = cash;
            Button(form, "Закрыть смену (Z-отчёт)").PerformClick();
        }

        [Fact]
        public void ShiftOpenedWithTwoSalesClosesWithZReportOfTheSales()
        {
            // The sample shift is still open, and opening over an open shift is refused (see the
            // test with LastShiftNotClose), so it is closed first.
            CloseCurrentShift();
            WithShiftWindow(form => OpenShift(form, 150000));
            DocumentShift shift = LastShift();
            Assert.True(shift.DocumentNumber > lastShiftNumber);
            Assert.Null(shift.EndTime);
            Assert.Equal(150000, shift.BeginAmountInCash);
            Assert.True(ZReportOpen());

            // Two packs of paracetamol in cash and three of charcoal by card. Each Sell returns
            // its total for the checks below.
            decimal cash = Sell(shift.DocumentShiftGuid, Paracetamol, 2, false);
            decimal card = Sell(shift.DocumentShiftGuid, Charcoal, 3, true);
            // Cash in the drawer at close is the opening 150000 plus the cash sale.
            WithShiftWindow(form => CloseShift(form, 150000 + cash));

            shift = LastShift();
            Assert.NotNull(shift.EndTime);
            Assert.Equal(150000 + cash, shift.EndAmountInCash);
            var payments = Rows<DocumentShiftPayment>("select * from DocumentShiftPayment where DocumentShiftGuid = @DocumentShiftGuid", shift);
            // The close writes one shift payment row per payment type, with the cash and the card
            // totals.
            Assert.Equal(cash, payments.Single(p => p.PaymentType == DocumentCheckPaymentType.Cash).Amount);
            Assert.Equal(card, payments.Single(p => p.PaymentType == DocumentCheckPaymentType.Cashless).Amount);
            var zReport = fiscalModule.GetZReportInfo();
            Assert.False(string.IsNullOrEmpty(zReport.CloseTime));
            Assert.Equal(2, zReport.TotalSaleCount);
            // The module counts in hundredths: a 10000 cash sale would read as 1000000.
            Assert.Equal(cash * 100, zReport.TotalCash.Sale);
            Assert.Equal(card * 100, zReport.TotalCard.Sale);
        }

        [Fact]
        public void ShiftReportListsEachClosedShiftUnderItsNumberWithItsTotals()
        {
            // Sets the licence number to the module's terminal id for the report. Dispose clears
            // it again.
            SessionManager.LicenseFmNumber = fiscalModule.GetFiscalDriveInfo().TerminalID;
            // Starts from a fresh Z report, so each of the two Z reports closed in the loop holds
            // exactly one sale.
            if (ZReportOpen())
                fiscalModule.CloseZReport();
            fiscalModule.OpenZReport();
            var closed = new Dictionary<int, decimal>();
            for (int quantity = 1; quantity <= 2; quantity++)
            {
                decimal cash = Sell(Session.SampleShift, Paracetamol, quantity, false);
                fiscalModule.CloseZReport();
                // After each close, ZReportsCount is taken as the number of the report just
                // closed, and the shift report is expected to list it under that Number.
                closed.Add(fiscalModule.GetFiscalMemoryInfo().ZReportsCount, cash);
                fiscalModule.OpenZReport();
            }

            List<DocumentShiftOFD> listed = null;
            using (var form = new ShiftReportForm())
            {
                form.Shown += (s, e) => { listed = GridRows<DocumentShiftOFD>(form).ToList(); form.Close(); };
                form.ShowDialog();
            }
            foreach (var shift in closed)
            {
                DocumentShiftOFD row = listed.Single(r => r.Number == shift.Key);
                // Each closed report holds its one sale, and its cash equals that sale's total.
                Assert.Equal(1, row.TotalSaleCount);
                Assert.Equal(shift.Value, row.TotalSaleCash);
                Assert.NotNull(row.CloseTimeDateTime);
            }
        }

        [Fact]
        public void MoneyOperationRecordedTodayIsListedAndOlderOneIsNot()
        {
            // Type 2 is read back as MoneyOperationType.Outgo. The second row is dated three days
            // before today's midnight.
            Guid today = Session.Scalar<Guid>("insert into MoneyOperation (ShopSapCode, CashierName, OperationType, Amount, Note) values ('A001', @Cashier, 2, 75000, 'Инкассация') returning MoneyOperationGuid", new { Cashier });
            Guid older = Session.Scalar<Guid>("insert into MoneyOperation (ShopSapCode, SignedDate, CashierName, OperationType, Amount) values ('A001', date_trunc('day', getdate()) - interval '3 days', @Cashier, 1, 10000) returning MoneyOperationGuid", new { Cashier });
            try
            {
                List<MoneyOperation> listed = null;
                using (var form = new MoneyOperationListView())
                {
                    form.Shown += (s, e) => { listed = GridRows<MoneyOperation>(form).ToList(); form.Close(); };
                    form.ShowDialog();
                }
                MoneyOperation operation = listed.Single(o => o.MoneyOperationGuid == today);
                Assert.Equal(MoneyOperationType.Outgo, operation.OperationType);
                Assert.Equal(75000, operation.Amount);
                // The list shows today's operation but not the one three days old.
                Assert.DoesNotContain(listed, o => o.MoneyOperationGuid == older);
            }
            finally
            {
                // Both rows are removed even if an assertion fails, since Dispose does not touch
                // MoneyOperation.
                Session.Sql("delete from MoneyOperation where MoneyOperationGuid in (@today, @older)", new { today, older });
            }
        }

        [Fact]
        public void ProductMovementListsBatchOperationsWithRunningRest()
        {
            List<BatchOperationReportModel> operations = null;
            using (var form = new BatchOperationReportView())
            {
                form.Shown += (s, e) =>
                {
                    // The first grid lists products. Focusing paracetamol and pressing the show
                    // button fills the second grid (index 1) with that product's batch operations.
                    var products = (GridView)form.Controls.OfType<GridControl>().First().MainView;
                    products.FocusedRowHandle = GridRows<Product>(form).ToList().FindIndex(p => p.ProductName.StartsWith("Paracetamol"));
                    Button(form, "Показать").PerformClick();
                    operations = GridRows<BatchOperationReportModel>(form, 1).ToList();
                    form.Close();
                };
                form.ShowDialog();
            }
            // The first three operations are 60 in at the main store, 10 in at the second store
            // and 10 out at the main store. The running Rest goes 60, 70, 60.
            Assert.Equal(new decimal?[] { 60, 10, null }, operations.Take(3).Select(o => o.QuantityIn));
            Assert.Equal(new decimal?[] { null, null, 10 }, operations.Take(3).Select(o => o.QuantityOut));
            Assert.Equal(new[] { "Asosiy ombor", "Ikkinchi ombor", "Asosiy ombor" }, operations.Take(3).Select(o => o.StoreName));
            Assert.Equal(new decimal[] { 60, 70, 60 }, operations.Take(3).Select(o => o.Rest));
            // Each Rest is the previous Rest plus that row's AfterInOut. For the third row, 70
            // plus AfterInOut gives 60, so AfterInOut is -10 there.
            for (int i = 1; i < operations.Count; i++)
                Assert.Equal(operations[i - 1].Rest + operations[i].AfterInOut, operations[i].Rest);
        }

        [Fact]
        public void ChequeListsOpenAndShowTheCodesOwnErrorForTheHiddenQuery()
        {
            // Both list forms are checked the same way through the ChequeListView type. Neither
            // sits in a using block, so each is disposed explicitly after its dialog.
            foreach (ChequeListView form in new[] { new ChequeListView(), new ChequeWithPaymentListView() })
            {
                int rows = -1;
                form.Shown += (s, e) => { rows = GridRows<DocumentCheck>(form).Count(); form.Close(); };
                List<string> shown = Dialogs.Answer(() => form.ShowDialog());
                form.Dispose();
                // Each form raises exactly one message and shows an empty grid.
                Assert.Single(shown);
                Assert.Equal(0, rows);
            }
        }

        [Fact]
        public void UnsentReceiptIsListedWithItsChequeAndResent()
        {
            // Called before the sale, so that after the resend button the module is expected to
            // report no waiting database files.
            fiscalModule.SyncReceipts(100000);
            Sell(Session.SampleShift, Charcoal, 1, false);
            // sold.Last() is the cheque Sell just made. Its receipt number is compared as text
            // with the listed one.
            string receipt = Session.Scalar<string>("select ReceiptSeq from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque = sold.Last() });

            List<DocumentCheckOFD> listed = null;
            using (var form = new UnsentCheckReportView())
            {
                form.Shown += (s, e) =>
                {
                    listed = GridRows<DocumentCheckOFD>(form).ToList();
                    Button(form, "Отправить в ОФД").PerformClick();
                    form.Close();
                };
                form.ShowDialog();
            }
            // The list shows this receipt with its fiscal sign already set.
            Assert.Contains(listed, c => c.ReceiptSeq.ToString() == receipt && !string.IsNullOrEmpty(c.FiscalSign));
            Assert.Equal(0, fiscalModule.GetDatabaseFilesCount(0));
        }

        /// <summary>
        /// A receipt of a contract made in the shift that the fiscal module has taken but not yet
        /// registered (its cheque waits with the transaction id).
        /// </summary>
        private Guid WaitingCheque(int txId)
        {
            // Each waiting cheque gets its own contract. Dispose removes contracts left without a
            // cheque.
            Guid contract = Session.Scalar<Guid>("insert into DocumentContract default values returning DocumentContractGuid");
            return Session.Scalar<Guid>("insert into DocumentCheck (DocumentShiftGuid, DocumentContractGuid, TXID, DocumentStatusGuid, CashierName, TotalSales) values (@SampleShift, @contract, @txId, 'a1c20a83-bdbe-4062-be35-c85d6c63d048', @Cashier, 9000) returning DocumentCheckGuid",
                new { Session.SampleShift, contract, txId, Cashier });
        }

        [Fact]
        public void ShiftWindowRefusesToOpenOverOpenShiftAndToCloseOverUnregisteredReceipt()
        {
            // The sample shift is open, so opening is refused with LastShiftNotClose, and the
            // maximum shift number stays at lastShiftNumber.
            int reports = fiscalModule.GetFiscalMemoryInfo().ZReportsCount;
            List<string> shown = WithShiftWindow(form => OpenShift(form, 1000));
            Assert.Equal(new[] { Properties.Resources.LastShiftNotClose }, shown);
            Assert.Equal(lastShiftNumber, Session.Scalar<int>("select max(Number) from DocumentShift"));

            // int.MaxValue is a transaction id the module is not expected to hold. The close must
            // stop and name it in a message, leaving the shift open, the Z report open and the
            // report count unchanged.
            Guid cheque = WaitingCheque(int.MaxValue);
            try
            {
                shown = WithShiftWindow(form => CloseShift(form, 0));
                Assert.Contains(shown, text => text.Contains(int.MaxValue.ToString()));
                Assert.Null(LastShift().EndTime);
                Assert.True(ZReportOpen());
                Assert.Equal(reports, fiscalModule.GetFiscalMemoryInfo().ZReportsCount);
            }
            finally
            {
                // Deleted directly because this cheque is not in sold. Its contract is left for
                // Dispose.
                Session.Sql("delete from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque });
            }
        }

        [Fact]
        public void ReceiptWaitingInFiscalModuleIsRegisteredBeforeShiftCloses()
        {
            // Gives the module a receipt and takes back only its transaction id. The amounts are
            // in hundredths, so 900000 is the 9000 that WaitingCheque writes as TotalSales. The
            // time has no separator between date and time.
            int txId = fiscalModule.GetReceiptTxId(new Models.JsonReceipt
            {
                Time = DateTime.Now.ToString("yyyy-MM-ddHH:mm:ss"), ReceivedCash = 900000,
                Items = new List<Models.Item> { new Models.Item { Name = "Activated charcoal 250 mg tab. N10", Amount = 1, Price = 900000, VAT = 96429, VATPercent = 12, SPIC = "03004001003000000" } }
            });
            Guid cheque = WaitingCheque(txId);
            try
            {
                // The close is expected to register the waiting receipt first. The cheque then
                // carries a fiscal sign, the Z report's last receipt number and today's date, and
                // the sample shift gets an EndTime.
                WithShiftWindow(form => CloseShift(form, 0));

                // Dapper fills the value tuple from the three columns in their order.
                var registered = Rows<(string FiscalSign, string ReceiptSeq, DateTime? DateTime)>("select FiscalSign, ReceiptSeq, DateTime from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque }).Single();
                Assert.False(string.IsNullOrEmpty(registered.FiscalSign));
                Assert.Equal(fiscalModule.GetZReportInfo().LastReceiptSeq.ToString(), registered.ReceiptSeq);
                Assert.Equal(DateTime.Today, registered.DateTime?.Date);
                Assert.NotNull(Session.Scalar<DateTime?>("select EndTime from DocumentShift where DocumentShiftGuid = @SampleShift", new { Session.SampleShift }));
            }
            finally
            {
                Session.Sql("delete from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque });
            }
        }

        [Fact]
        public void StockComparedWithImportedDataTakesEachBatchsImportedValues()
        {
            // Items starts empty. LoadItems fills it with each batch and its stock as Rest.
            var viewModel = new CompareRestWithImportDataDetailViewModel { Items = new List<CompareRestWithImportData>() };
            viewModel.LoadItems();
            CompareRestWithImportData paracetamol = viewModel.Items.First(i => i.ProductBatchSapCode == "0000100001");
            CompareRestWithImportData charcoal = viewModel.Items.First(i => i.ProductBatchSapCode == "0000100003");

            // Paracetamol's imported quantity equals its stock and charcoal's is one above it.
            // Both must take the imported Confirmed and AmountGrossDelivery whether or not they
            // match.
            viewModel.CompareItemsWithImportedData(new List<ImportData>
            {
                new ImportData { ProductBatchSapCode = "0000100001", Confirmed = paracetamol.Rest, AmountGrossDelivery = 240000 },
                new ImportData { ProductBatchSapCode = "0000100003", Confirmed = charcoal.Rest + 1, AmountGrossDelivery = 150000 },
            });

            Assert.Equal(paracetamol.Rest, paracetamol.Confirmed);
            Assert.Equal(240000, paracetamol.AmountGrossDelivery);
            Assert.Equal(charcoal.Rest + 1, charcoal.Confirmed);
            Assert.Equal(150000, charcoal.AmountGrossDelivery);
        }
    }
}
