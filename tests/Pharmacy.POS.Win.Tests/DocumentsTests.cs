/*
 * Drives the pharmacy client's documents other than the plain cheque through their real forms and
 * view models against the test database. Each test opens its own session and login, and works on
 * fixed products and stores. It reads stock with Rest and fills dialogs through Dialogs.Cashier,
 * which runs an action while a timer answers message boxes and hands each known dialog to its
 * handler. Many tests check the stock at two moments: when a line is added and when the document
 * is signed or closed. Message box texts come back from Cashier, so a test can count the questions
 * asked and check their wording.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dapper;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Pharmacy.POS.View.PosStore;
using Pharmacy.POS.View.StorageMovement;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View.Cheque;
using Pharmacy.POS.Win.View.Cheque.OflinePayment;
using Pharmacy.POS.Win.View.DMED;
using Pharmacy.POS.Win.View.InsurancePolicy;
using Pharmacy.POS.Win.View.ProductBatchRest;
using Pharmacy.POS.Win.View.ReturnToSupplierOrder;
using Pharmacy.POS.Win.View.StorageMovement;
using Pharmacy.POS.Win.View.UserManagement;
using Xunit;

namespace Pharmacy.POS.Win.Tests
{
    /// <summary>
    /// The main window's other documents behind the licence, as the window opens them: the order
    /// to return goods to a supplier, the movement between stores, the cheque by insurance policy,
    /// the cheque by marking code, the pre-cheque, the Excel import and the e-prescription sale.
    /// </summary>
    public class DocumentsTests
    {
        /// <summary>
        /// Product batch keys rows of ProductBatchRest are looked up by; the prices the tests
        /// expect come from these batches, for example 5000 per pack of Paracetamol.
        /// </summary>
        private static readonly Guid Paracetamol = new Guid("d0000000-0000-0000-0000-000000000001");
        private static readonly Guid AspirinMarked = new Guid("d0000000-0000-0000-0000-000000000002");
        private static readonly Guid Charcoal = new Guid("d0000000-0000-0000-0000-000000000003");
        /// <summary>
        /// The pack key of the Paracetamol batch, needed where a view model's AddItem takes both
        /// the batch and the pack.
        /// </summary>
        private static readonly Guid ParacetamolPack = new Guid("e0000000-0000-0000-0000-000000000001");
        /// <summary>
        /// The store that goods move into; MainStore is the other end of every movement here.
        /// </summary>
        private static readonly Guid SecondStore = new Guid("50000000-0000-0000-0000-000000000002");

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets a started session and a
        /// user logged in with this PIN before it runs.
        /// </summary>
        public DocumentsTests()
        {
            Session.Start();
            new LoginViewModel().Login("1234");
        }

        /// <summary>
        /// Sums every rest row of the batch in the store; coalesce turns "no rows" into 0, so a
        /// batch that has run out reads as 0 and not as null.
        /// </summary>
        private static decimal Rest(Guid batch, Guid store) =>
            Session.Scalar<decimal>("select coalesce(sum(Rest), 0) from ProductBatchRest where ProductBatchGuid = @batch and PosStoreGuid = @store", new { batch, store });

        [Fact]
        public void SupplierReturnOrderForTheStoresSupplierIsFilledAndSigned()
        {
            // The store dialog is shown modally; its handler picks the main store and presses OK
            // from the dialog's own message loop, so ShowDialog returns OK.
            var select = new PosStoreSelectForm();
            Dialogs.Cashier(() => Assert.Equal(DialogResult.OK, select.ShowDialog()), DialogResult.OK, (typeof(PosStoreSelectForm), form =>
            {
                Dialogs.Field<LookUpEdit>(form, "storeLookUpEdit").EditValue = Session.MainStore;
                Dialogs.Click(form, "okSimpleButton");
            }));
            // Picking a store also fills its supplier's SAP code, which the order below is made
            // for.
            Assert.Equal(Session.MainStore, select.PosStoreGuid);
            Assert.Equal("A001", select.SupplierSAPCode);

            decimal rest = Rest(Paracetamol, Session.MainStore);
            using (var view = new ReturnToSupplierOrderDetailView())
            {
                // The order is made for the store and supplier the dialog returned, so the view
                // takes its sending store name from the main store.
                view.AddNew(select.PosStoreGuid, select.SupplierSAPCode);
                view.Show();
                Guid order = view.viewModel.Model.DocumentReturnToSupplierOrderGuid;
                Assert.Equal("Asosiy ombor", view.viewModel.Model.PosStoreFrom);

                // Adding a line opens the quantity dialog, answered with 3 packs; no message box
                // may show. The line's total is 3 × 5000 = 15000.
                Assert.Empty(Dialogs.Cashier(() => view.AddItem(Paracetamol), DialogResult.OK, Dialogs.Quantity(3)));
                var line = Assert.Single(view.viewModel.Items);
                Assert.Equal(3m, line.Quantity);
                Assert.Equal(15000m, line.TotalSales);
                // The goods leave the stock as soon as the line is added, before signing, and the
                // unsigned order is listed among those the main window reopens.
                Assert.Equal(rest - 3, Rest(Paracetamol, Session.MainStore));
                Assert.Contains(order, new MainFormViewModel(null).GetNotClosedReturnToSupplierOrders());

                // Signing asks exactly one question, answered Yes; the view then closes and the
                // order is stored as signed.
                var asked = Dialogs.Cashier(() => Dialogs.Field<BarButtonItem>(view, "signBarButtonItem").PerformClick(), DialogResult.Yes);
                Assert.Equal(new[] { "Подписать документ?" }, asked);
                Assert.True(view.IsDisposed || !view.Visible);
                Assert.Equal(1, Session.Scalar<int>("select IsSigned from DocumentReturnToSupplierOrder where DocumentReturnToSupplierOrderGuid = @order", new { order }));
                Assert.DoesNotContain(order, new MainFormViewModel(null).GetNotClosedReturnToSupplierOrders());
                // Signing does not take the goods out again: the rest stays 3 lower, as after the
                // add.
                Assert.Equal(rest - 3, Rest(Paracetamol, Session.MainStore));
            }
        }

        /// <summary>
        /// An unsigned order that is closed is deleted, and the whole rest it took comes back to
        /// the store.
        /// </summary>
        [Fact]
        public void UnsignedSupplierReturnOrderIsDeletedWhenClosedAndGivesTheStockBack()
        {
            Guid order;
            decimal rest = Rest(Charcoal, Session.MainStore);
            using (var view = new ReturnToSupplierOrderDetailView())
            {
                view.AddNew(Session.MainStore, "A001");
                view.Show();
                order = view.viewModel.Model.DocumentReturnToSupplierOrderGuid;
                // This call takes the batch's entire rest in the store as one line, so the store
                // drops to 0 and the line's quantity equals the rest read before.
                view.AddItemAllQuantity(Charcoal, true, false);
                Assert.Equal(0m, Rest(Charcoal, Session.MainStore));
                Assert.Equal(rest, Assert.Single(view.viewModel.Items).Quantity);

                // Answering No to the close question keeps the view open and the order alive.
                Dialogs.Cashier(view.Close, DialogResult.No);
                Assert.True(view.Visible);
                // Answering Yes closes the view after the one question.
                Assert.Equal(new[] { "Вы уверены что хотите закрыть документ ?" }, Dialogs.Cashier(view.Close, DialogResult.Yes));
                Assert.False(view.Visible);
            }
            // After the close the order row is gone and the stock is back to the rest read at the
            // start.
            Assert.Equal(0, Session.Scalar<int>("select count(*) from DocumentReturnToSupplierOrder where DocumentReturnToSupplierOrderGuid = @order", new { order }));
            Assert.Equal(rest, Rest(Charcoal, Session.MainStore));
        }

        /// <summary>
        /// A movement takes the goods out of the sending store when the line is added and puts them
        /// into the receiving store only when it is signed.
        /// </summary>
        [Fact]
        public void StorageMovementTakesGoodsOutAtOnceAndIntoTheOtherStoreWhenSigned()
        {
            var select = new StorageMovementPosStoreSelectForm();
            // Both lookups are set in the dialog's handler before OK, so the form returns both
            // store keys.
            Dialogs.Cashier(() => Assert.Equal(DialogResult.OK, select.ShowDialog()), DialogResult.OK, (typeof(StorageMovementPosStoreSelectForm), form =>
            {
                Dialogs.Field<LookUpEdit>(form, "fromLookUpEdit").EditValue = Session.MainStore;
                Dialogs.Field<LookUpEdit>(form, "toLookUpEdit").EditValue = SecondStore;
                Dialogs.Click(form, "okSimpleButton");
            }));

            // Rests in both stores are read before the movement to check each against its own
            // start value.
            decimal from = Rest(Paracetamol, Session.MainStore), to = Rest(Paracetamol, SecondStore);
            using (var view = new DocumentStorageMovementDetailView())
            {
                view.AddNew(select.PosFromStoreGuid, select.PosToStoreGuid);
                view.Show();
                Guid movement = view.viewModel.Model.DocumentStorageMovementGuid;
                Assert.Equal("Ikkinchi ombor", view.viewModel.Model.PosStoreToName);

                // One line of 4 packs; the sending store loses 4 now, while the receiving store is
                // unchanged until signing.
                Dialogs.Cashier(() => view.AddItem(Paracetamol), DialogResult.OK, Dialogs.Quantity(4));
                Assert.Equal(4m, Assert.Single(view.viewModel.Items).Quantity);
                Assert.Equal(from - 4, Rest(Paracetamol, Session.MainStore));
                Assert.Equal(to, Rest(Paracetamol, SecondStore));
                Assert.Contains(movement, new MainFormViewModel(null).GetNotClosedReturnStorageMovements());

                // Signed with Yes: the receiving store gains the 4 packs, the sending store stays
                // 4 lower, and the movement is no longer listed as unfinished.
                Dialogs.Cashier(() => Dialogs.Field<BarButtonItem>(view, "signBarButtonItem").PerformClick(), DialogResult.Yes);
                Assert.Equal(from - 4, Rest(Paracetamol, Session.MainStore));
                Assert.Equal(to + 4, Rest(Paracetamol, SecondStore));
                Assert.DoesNotContain(movement, new MainFormViewModel(null).GetNotClosedReturnStorageMovements());
            }
        }

        /// <summary>
        /// Handler for the insurance policy dialog: it first presses OK with the patronymic still
        /// empty, which the form refuses with a message box, then fills the patronymic and the
        /// number and presses OK again.
        /// </summary>
        private static (Type, Action<Form>) Policy(string number) => (typeof(InsurancePolicyParametrsForm), form =>
        {
            // The edits are found by name among the form's direct children only, so a text edit
            // nested inside another container would not be found.
            TextEdit Edit(string name) => form.Controls.OfType<TextEdit>().Single(f => f.Name == name + "TextEdit");
            Edit("BusinessPartnerName").Text = "Kafolat Sug'urta";
            Edit("LastName").Text = "Rahimov";
            Edit("FristName").Text = "Sardor";
            // This first OK shows the refusal that the test reads back from Cashier's texts.
            Dialogs.Click(form, "okSimpleButton");
            Edit("PatronymicName").Text = "Olimovich";
            Edit("InsurancePolicyNumber").Text = number;
            Dialogs.Click(form, "okSimpleButton");
        });

        /// <summary>
        /// A policy cheque keeps its lines off the stock until it is activated; activation closes
        /// it as a sale and records the policy number on each line.
        /// </summary>
        [Fact]
        public void InsurancePolicyChequeIsSignedIntoASaleOfItsLines()
        {
            // "KS-" plus eight hex digits of a new GUID, so each run uses a policy number no
            // earlier run stored.
            string number = "KS-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var parameters = new InsurancePolicyParametrsForm();
            // The dialog must end with OK, and exactly one message box must have shown: the
            // refusal from the first OK, whose text names the patronymic field.
            var refused = Dialogs.Cashier(() => Assert.Equal(DialogResult.OK, parameters.ShowDialog()), DialogResult.OK, Policy(number));
            Assert.Single(refused);
            Assert.Contains("Отчество", refused[0]);

            decimal rest = Rest(Paracetamol, Session.MainStore);
            using (var view = new ChequeByInsurancePolicyDetailView())
            {
                view.AddNew(parameters.Model);
                view.Show();
                Guid cheque = view.viewModel.Model.DocumentCheckGuid;
                Assert.Equal(number, view.viewModel.Model.InsurancePolicyNumber);

                Dialogs.Cashier(() => view.AddItem(Paracetamol), DialogResult.OK, Dialogs.Quantity(2));
                var line = Assert.Single(view.viewModel.Items);
                Assert.Equal(10000m, line.TotalSales);
                // Adding a line of 2 packs (2 × 5000 = 10000) leaves the stock unchanged.
                Assert.Equal(rest, Rest(Paracetamol, Session.MainStore));

                // Activation asks one question, answered Yes; afterwards the cheque has an
                // EndTime, the line has its policy row, and the 2 packs leave the stock.
                Dialogs.Cashier(() => Dialogs.Field<BarButtonItem>(view, "activateBarButtonItem").PerformClick(), DialogResult.Yes);
                Assert.False(view.Visible);
                Assert.Equal(10000m, Session.Scalar<decimal>("select TotalSales from DocumentCheck where DocumentCheckGuid = @cheque and EndTime is not null", new { cheque }));
                Assert.Equal(number, Session.Scalar<string>("select InsurancePolicyNumber from DocumentCheckLineItemInsurancePolicy where DocumentCheckLineItemGuid = @line", new { line = line.DocumentCheckLineItemGuid }));
                Assert.Equal(rest - 2, Rest(Paracetamol, Session.MainStore));
                Assert.DoesNotContain(cheque, new MainFormViewModel(null).GetNotClosedDocumentCheckByInsurancePolicy());
            }
        }

        /// <summary>
        /// Builds an unfinished policy cheque through the view model alone: one pack of Charcoal
        /// for a filled policy, not signed, so the main window still sees it as open.
        /// </summary>
        private static ChequeByInsurancePolicyDetailViewModel PolicyCheque(string number)
        {
            var viewModel = new ChequeByInsurancePolicyDetailViewModel();
            viewModel.AddNew(new InsurancePolicyModel { BusinessPartnerName = "Kafolat Sug'urta", LastName = "Rahimov", FristName = "Sardor", PatronymicName = "Olimovich", InsurancePolicyNumber = number });
            // Charcoal's batch with its own pack key, one pack, empty label.
            viewModel.AddItem(Charcoal, new Guid("e0000000-0000-0000-0000-000000000003"), 1, "");
            return viewModel;
        }

        /// <summary>
        /// A signed policy cheque is found by its exact number and not by a longer one.
        /// </summary>
        [Fact]
        public void InsurancePolicySearchFindsSignedChequesByPolicyNumber()
        {
            string number = "KS-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var cheque = PolicyCheque(number);
            cheque.Sign();

            var list = new ChequeInsurancePolicyListViewModel();
            // The filter holds the unique number, so the single result must be this cheque.
            list.SetFilter(number);
            list.LoadCheques();
            var found = Assert.Single(list.Cheques);
            Assert.Equal(cheque.Model.DocumentCheckGuid, found.DocumentCheckGuid);
            Assert.Equal("Rahimov", found.LastName);

            // Appending text to the number yields no match, so the search is not a prefix match on
            // the stored number.
            list.SetFilter(number + "-X");
            list.LoadCheques();
            Assert.Empty(list.Cheques);
        }

        /// <summary>
        /// An unfinished policy cheque reopens with its patient and line, and closing it with Yes
        /// removes it.
        /// </summary>
        [Fact]
        public void UnfinishedInsuranceChequeReopensAndIsCancelledOnClose()
        {
            var cheque = PolicyCheque("KS-" + Guid.NewGuid().ToString("N").Substring(0, 8)).Model.DocumentCheckGuid;
            Assert.Contains(cheque, new MainFormViewModel(null).GetNotClosedDocumentCheckByInsurancePolicy());

            // The constructor taking a cheque key loads that existing cheque instead of making a
            // new one.
            using (var view = new ChequeByInsurancePolicyDetailView(cheque))
            {
                view.Show();
                Assert.Equal("Rahimov", view.viewModel.Model.LastName);
                Assert.Single(view.viewModel.Items);

                // Closing asks exactly one question; with Yes the view goes away.
                Assert.Single(Dialogs.Cashier(view.Close, DialogResult.Yes));
                Assert.False(view.Visible);
            }
            // Afterwards no cheque with this key is counted, and it is no longer among the
            // unfinished policy cheques.
            Assert.Equal(0, Session.Scalar<int>("select count(*) from DocumentChecks where DocumentCheckGuid = @cheque", new { cheque }));
            Assert.DoesNotContain(cheque, new MainFormViewModel(null).GetNotClosedDocumentCheckByInsurancePolicy());
        }

        /// <summary>
        /// A receipt line is written both to the view's line list and to CheckLineItem, priced from
        /// the batch: 2 packs give AmountFee 10000.
        /// </summary>
        [Fact]
        public void ReceiptByMarkingCodeMakesItsLinesAtTheLocationsPrice()
        {
            using (var view = new ReceiptDetailView())
            {
                view.Show();
                // No message box may show while the line is added with 2 packs.
                Assert.Empty(Dialogs.Cashier(() => view.AddItem(Paracetamol), DialogResult.OK, Dialogs.Quantity(2)));

                var line = Assert.Single(view.viewModel.Items);
                Assert.Equal("Paracetamol 500 mg tab. N10", line.ProductDisplayName);
                Assert.Equal("Paracetamol 500 mg tab. N10", line.ProductDisplayNameForCheque);
                Assert.Equal("упаковка 500 mg N10", line.ProductUnit);
                Assert.Equal(1, line.OrderNumber);
                // Joins the stored line's fields with "|" to compare them at once; the last field
                // ties the line to this receipt's cheque key.
                var made = Session.Scalar<string>("select concat_ws('|', Quantity, AmountFee, PaymentType, PaymentTypeName, DocCheckUID) from CheckLineItem where UID = @line", new { line = line.DocumentCheckLineItemGuid });
                Assert.Equal($"2.000|10000.00|4|Наличные|{view.viewModel.Model.DocumentCheckGuid}", made);

                // UpdateItem reopens the quantity dialog for the existing line; this Cashier
                // overload answers message boxes with OK. The receipt still has a single line
                // after the change.
                Assert.Empty(Dialogs.Cashier(() => view.UpdateItem(line.DocumentCheckLineItemGuid, Paracetamol), Dialogs.Quantity(3)));
                line = Assert.Single(view.viewModel.Items);
                Assert.Equal("Paracetamol 500 mg tab. N10", line.ProductDisplayNameForCheque);
            }
        }

        /// <summary>
        /// A pre-cheque made from an empty key is new; its total is stored as lines are added, and
        /// closing it with Yes deletes it.
        /// </summary>
        [Fact]
        public void PreChequeIsMadeWithALineAndDeletedWhenClosed()
        {
            using (var view = new PreChequeDetailView(Guid.Empty))
            {
                view.Show();
                Guid cheque = view.viewModel.Model.DocumentCheckGuid;
                Dialogs.Cashier(() => view.AddItem(Paracetamol), DialogResult.OK, Dialogs.Quantity(1));
                // One pack of Paracetamol gives a stored total of 5000.
                Assert.Equal(5000m, Session.Scalar<decimal>("select TotalSales from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque }));

                Assert.Single(Dialogs.Cashier(view.Close, DialogResult.Yes));
                Assert.Equal(0, Session.Scalar<int>("select count(*) from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque }));
            }
        }

        /// <summary>A workbook of one sheet: the header row, then the rows, as the import reads them.</summary>
        private static string Workbook(params (string code, int quantity, decimal total)[] rows)
        {
            // The worksheet XML is built by hand: row 1 holds the three header texts the import
            // reads, then one row per item.
            var sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            // Text cells are written as inline strings, so the package needs no shared strings
            // part.
            string Text(string cell, string text) => $"<c r=\"{cell}\" t=\"inlineStr\"><is><t>{text}</t></is></c>";
            sheet.Append("<row r=\"1\">" + Text("A1", "مدیریت**سريال کالا از سيستم جامع") + Text("B1", "تعداد") + Text("C1", "مبلغ کل") + "</row>");
            // Item i goes to sheet row i + 2 (row 1 is the header): code as text in column A,
            // quantity in B and the row's total amount in C as numbers.
            for (int i = 0; i < rows.Length; i++)
                sheet.Append($"<row r=\"{i + 2}\">{Text("A" + (i + 2), rows[i].code)}<c r=\"B{i + 2}\"><v>{rows[i].quantity}</v></c><c r=\"C{i + 2}\"><v>{rows[i].total}</v></c></row>");
            sheet.Append("</sheetData></worksheet>");

            // A new temporary file name each call, so parallel or repeated tests never share a
            // workbook.
            string file = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N") + ".xlsx");
            // Writes the smallest package a reader accepts: content types, the package relation to
            // the workbook, the workbook with one sheet, its relation to the sheet, and the sheet.
            // Each StreamWriter is disposed before the next entry is made, as a ZipArchive in
            // Create mode lets only one entry be open at a time.
            using (var zip = new ZipArchive(File.Create(file), ZipArchiveMode.Create))
                foreach (var part in new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                ["_rels/.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Продажи\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                ["xl/worksheets/sheet1.xml"] = sheet.ToString(),
            })
                    using (var writer = new StreamWriter(zip.CreateEntry(part.Key).Open()))
                        writer.Write(part.Value);
            // The caller owns the returned file path.
            return file;
        }

        /// <summary>
        /// Import settings for a workbook: the cheque total limit plus three price bands, each with
        /// a minimum and maximum quantity.
        /// </summary>
        private static ChequeImportSetting Import(string file, decimal limit)
        {
            var setting = new ChequeImportSetting { XlsxFileFullName = file, CheckTotalLimit = limit };
            // The bands touch at 1000 and 5000; the rows used in these tests price a pack at 5000
            // (Paracetamol), 2000 (Charcoal) and 42000 (the marked product).
            setting.Rules.Add(new ChequImportRule { PriceFrom = 1, PriceTo = 1000, QuantityMax = 500, QuantityMin = 400 });
            setting.Rules.Add(new ChequImportRule { PriceFrom = 1000, PriceTo = 5000, QuantityMax = 200, QuantityMin = 100 });
            setting.Rules.Add(new ChequImportRule { PriceFrom = 5000, PriceTo = 20000, QuantityMax = 100, QuantityMin = 50 });
            return setting;
        }

        /// <summary>
        /// Three rows, two of them for the same product, are sold into several cheques with a limit
        /// of 12000; the stock drops by each product's total quantity.
        /// </summary>
        [Fact]
        public void ExcelImportSplitsTheSoldQuantitiesIntoChequesUnderTheLimit()
        {
            DateTime since = Session.Scalar<DateTime>("select getdate()");
            decimal paracetamol = Rest(Paracetamol, Session.MainStore), charcoal = Rest(Charcoal, Session.MainStore);
            // Paracetamol is sold as 5 + 1 = 6 packs and Charcoal as 4; the rows' totals add to
            // 25000 + 8000 + 5000 = 38000, which is over the limit.
            new ChequeManager(Import(Workbook(("0000100001", 5, 25000), ("0000100003", 4, 8000), ("0000100001", 1, 5000)), 12000)).CreateCheques();

            Assert.Equal(paracetamol - 6, Rest(Paracetamol, Session.MainStore));
            Assert.Equal(charcoal - 4, Rest(Charcoal, Session.MainStore));
            // One "Delayed:reached-limit" pair per cheque made since the start, in document-number
            // order, so the last cheque made comes last.
            var cheques = Session.Scalar<string>("select string_agg(concat(Delayed, ':', (TotalSales >= 12000)::int), ',' order by DocumentNumber) from DocumentCheck where CreatedOn >= @since", new { since }).Split(',');
            // 38000 over a limit of 12000 cannot fit in one cheque, so at least two are made;
            // every cheque but the last is delayed and reached the limit, and the last one is not
            // delayed.
            Assert.True(cheques.Length >= 2);
            Assert.All(cheques.Take(cheques.Length - 1), c => Assert.Equal("1:1", c));
            Assert.StartsWith("0:", cheques.Last());
            // A line's UnitProfit is its spreadsheet row's price of one pack.
            Assert.Equal("2000.00", Session.Scalar<string>("select string_agg(distinct l.UnitProfit::text, ',') from DocumentCheckLineItem l join DocumentCheck c on c.DocumentCheckGuid = l.DocumentCheckGuid where c.CreatedOn >= @since and l.ProductBatchGuid = @Charcoal", new { since, Charcoal }));
        }

        /// <summary>
        /// With labels, each pack of the marked product gets its own line of quantity 1 and its own
        /// distinct label.
        /// </summary>
        [Fact]
        public void ExcelImportWithLabelsGivesEachMarkedPackItsOwnLabel()
        {
            DateTime since = Session.Scalar<DateTime>("select getdate()");
            // One row of 2 packs for 84000, 42000 a pack, imported through CreateCheques3 with a
            // limit far above the total.
            new ChequeManager(Import(Workbook(("0000100002", 2, 84000)), 1000000)).CreateCheques3();

            var labels = SessionManager.GetConnection().Query<(decimal, string)>(
                "select l.Quantity, l.ProductLabel from DocumentCheckLineItem l join DocumentCheck c on c.DocumentCheckGuid = l.DocumentCheckGuid where c.CreatedOn >= @since", new { since }).ToList();
            // Two lines of one pack each, both labels sharing the product's prefix and no two the
            // same.
            Assert.Equal(2, labels.Count);
            Assert.All(labels, l => Assert.Equal(1m, l.Item1));
            Assert.All(labels, l => Assert.StartsWith("0104008500100022215", l.Item2));
            Assert.Equal(2, labels.Select(l => l.Item2).Distinct().Count());
        }

        /// <summary>
        /// A row for a code not in stock makes the whole import fail, even though the row before it
        /// is valid.
        /// </summary>
        [Fact]
        public void ExcelImportRowForAnUnknownProductIsRefusedBeforeAnyCheque()
        {
            DateTime since = Session.Scalar<DateTime>("select getdate()");
            // The thrown message ends with the unknown code; Trim drops any spaces around the
            // text.
            var refused = Assert.Throws<Exception>(() => new ChequeManager(Import(Workbook(("0000100001", 1, 5000), ("0000199999", 2, 3000)), 12000)).CreateCheques());
            Assert.Equal("مانده کافی نمی باشد. کد سجام0000199999", refused.Message.Trim());
            // No cheque was created since the start, so the valid first row was not sold either.
            Assert.Equal(0, Session.Scalar<int>("select count(*) from DocumentCheck where CreatedOn >= @since", new { since }));
        }

        /// <summary>
        /// Saves a token and pharmacy id through the settings form, then makes the manager after
        /// they are stored.
        /// </summary>
        private static DMEDManager DmedConfigured()
        {
            var form = new DMEDSettingsForm();
            Dialogs.Cashier(() => form.ShowDialog(), DialogResult.OK, (typeof(DMEDSettingsForm), f =>
            {
                Dialogs.Field<TextEdit>(f, "tokenTextEdit").Text = "DMED-TEST-TOKEN";
                Dialogs.Field<SpinEdit>(f, "pharmacyIdSpinEdit").EditValue = 1001m;
                Dialogs.Click(f, "saveSimpleButton");
            }));
            return new DMEDManager();
        }

        /// <summary>
        /// The full prescription flow in the main window: F12 opens the scanner, a QR code is read,
        /// the prescription's drug is searched, added, paid with F9 and issued to the service,
        /// after which a new prescription cheque can begin.
        /// </summary>
        [Fact]
        public void DmedPrescriptionScannedIsSoldPaidAndIssuedAndTheNextSaleStarts()
        {
            DMEDManager dmed = DmedConfigured();
            Session.NoUnfinishedDocuments();
            // The prescription's remaining count before the sale; Task.Run keeps the blocking
            // Result wait on the thread pool instead of the form thread.
            int left = Task.Run(() => dmed.GetPrescriptionsAsync("30101901234567", "7F3K9Q")).Result.Single(p => p.Id == 5001).drug_appointment.remaining_count;
            using (var main = new CasherMainForm())
            {
                int scans = 0, issued = 0;
                // The one cheque tab open in the main window at that moment.
                ChequeDetailView Tab() => Dialogs.Field<DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView>(main, "tabbedView1").Documents.Select(d => d.Form).OfType<ChequeDetailView>().Single();
                // F12: the prescription's QR code scanned (a wrong one first), its drugs listed, the first issued.
                void Prescribe()
                {
                    int before = issued;
                    // Calls the window's own key handler with F12, as the key would.
                    Dialogs.Call(main, "CasherMainForm_KeyDown", main, new KeyEventArgs(Keys.F12));
                    // Pumps window messages until a prescription dialog has issued or 10 seconds
                    // pass, since the dialogs are handled from the message loop by the timer in
                    // Cashier.
                    for (var waited = System.Diagnostics.Stopwatch.StartNew(); issued == before && waited.ElapsedMilliseconds < 10000;)
                        Application.DoEvents();
                }
                // The first scan types a malformed code and then the valid one, each ending with
                // Enter; later scans type only the valid one. The scan counter tells them apart.
                var scanner = (typeof(DmedQRCodeScanner), (Action<Form>)(f => Dialogs.Type(f, (scans++ == 0 ? "ЭР-000\r" : "") + "ЭР-30101901234567-7F3K9Q\r")));
                // In the prescriptions window the first drug is issued, and the counter Prescribe
                // waits on goes up.
                var prescriptions = (typeof(DMEDDetailView), (Action<Form>)(f =>
                {
                    Dialogs.Field<SimpleButton>(f, "issueButton").PerformClick();
                    issued++;
                }));
                Guid cheque = Guid.Empty;
                // Every message box text and handler exception from the whole flow is collected
                // here: scanner, prescription list, quantity dialog (1 pack) and payment form.
                var shown = Dialogs.Cashier(() =>
                {
                    main.Show();
                    Prescribe();
                    Assert.Equal("Paracetamol", Dialogs.Field<SearchControl>(main, "searchControl1").Text);
                    Assert.Equal("30101901234567", main.PatientId);

                    // The drug found in the stock is added under its prescription, and F9 pays the cheque in cash.
                    var grid = Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(main, "restGridView");
                    // Focuses the Paracetamol row in the stock grid so the Enter below adds that
                    // batch.
                    grid.FocusedRowHandle = grid.LocateByValue("ProductBatchGuid", Paracetamol);
                    // Enter on the grid adds the focused batch to the cheque tab, tied to
                    // prescription 5001.
                    Dialogs.Call(main, "restGridControl_KeyDown", grid.GridControl, new KeyEventArgs(Keys.Return));
                    cheque = Tab().viewModel.Model.DocumentCheckGuid;
                    Assert.Equal(5001, Session.Scalar<int>("select PrescriptionId from DMED_Opened_Cheques_Items where DocumentCheckGuid = @cheque", new { cheque }));
                    // F9 opens the payment form, whose handler presses the payment button.
                    Dialogs.Call(main, "CasherMainForm_KeyDown", main, new KeyEventArgs(Keys.F9));
                }, DialogResult.OK, scanner, prescriptions, Dialogs.Quantity(1), (typeof(ChequePaymentForm), f => Dialogs.Click(f, "paymentSimpleButton")));
                // The first message is the refusal of the malformed QR code.
                Assert.Equal("QR-код имеет неверный формат", shown[0]);
                // Exactly one more text was collected, and it mentions PresentationFramework.
                Assert.Contains("PresentationFramework", Assert.Single(shown.Skip(1)));

                // Paid: issued to the service, and the prescription cheque closed, so the next one starts.
                Assert.NotNull(Session.Scalar<DateTime?>("select EndTime from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque }));
                // Payment issued one unit to the service: the remaining count is one less than
                // before.
                Assert.Equal(left - 1, Task.Run(() => dmed.GetPrescriptionsAsync("30101901234567", "7F3K9Q")).Result.Single(p => p.Id == 5001).drug_appointment.remaining_count);
                Assert.Equal(0, Session.Scalar<int>("select count(*) from DMED_Opened_Cheques where DocumentCheckGuid = @cheque", new { cheque }));
                // A second prescription flow shows no message box, and its tab is a prescription
                // cheque.
                Assert.Empty(Dialogs.Cashier(Prescribe, scanner, prescriptions));
                Assert.True(Tab().viewModel.Model.IsDMED);
                // Closing that cheque with Yes asks one question, and no opened prescription
                // cheque is left.
                Assert.Single(Dialogs.Cashier(Tab().Close, DialogResult.Yes));
                Assert.Equal(0, Session.Scalar<int>("select count(*) from DMED_Opened_Cheques"));
                // Logging out is answered No.
                Dialogs.Cashier(() => Dialogs.Field<BarButtonItem>(main, "logoutBarButtonItem").PerformClick(), DialogResult.No);
            }
        }

        /// <summary>
        /// The service's refusal of a line keeps the line out of the cheque, and a prescription
        /// cheque may be deleted only while it is not closed.
        /// </summary>
        [Fact]
        public void DmedRefusesALineTheServiceFindsInvalid()
        {
            DMEDManager dmed = DmedConfigured();
            // The prescriptions read with the right code are used to open the cheque below.
            var prescriptions = Task.Run(() => dmed.GetPrescriptionsAsync("30101901234567", "7F3K9Q")).Result;
            // A wrong code fails inside the task; Result wraps the failure in an
            // AggregateException, whose inner message carries the service's text.
            Assert.Equal("Error Taking All Prescriptions: Рецепты не найдены",
                Assert.Throws<AggregateException>(() => Task.Run(() => dmed.GetPrescriptionsAsync("30101901234567", "WRONG1")).Result).InnerException.Message);

            var cheque = new ChequeDetailViewModel(null);
            cheque.AddNew(false, "", prescriptions, "30101901234567");
            // The line is sold under prescription 5002, which the service refuses for this
            // product.
            cheque.PrescriptionId = 5002;
            // The refusal comes back as an Exception carrying the service's error for the drug.
            var refused = Assert.Throws<Exception>(() => cheque.AddItem(Paracetamol, ParacetamolPack, 1, ""));
            Assert.Contains("------- Error: gtin Препарат не соответствует рецепту", refused.Message);

            // Reloading from the database shows the refused line was not stored.
            cheque.LoadItems();
            Assert.Empty(cheque.Items);
            // A closed prescription cheque is refused and keeps its prescriptions.
            var closed = new { cheque = cheque.Model.DocumentCheckGuid };
            // The count before the delete attempt, to show the refused delete removed nothing.
            int opened = Session.Scalar<int>("select count(*) from DMED_Opened_Cheques");
            // Marks the cheque closed by setting its EndTime directly; the same key object is used
            // to undo it below.
            Session.Sql("update DocumentCheck set EndTime = getdate() where DocumentCheckGuid = @cheque", closed);
            Assert.Throws<Exception>(() => cheque.DeleteCheque());
            Assert.Equal(opened, Session.Scalar<int>("select count(*) from DMED_Opened_Cheques"));
            Session.Sql("update DocumentCheck set EndTime = null where DocumentCheckGuid = @cheque", closed);
            // With no line to issue, the prescription cheque may be deleted, and its prescriptions with it.
            cheque.DeleteCheque();
            // Once reopened and deleted, the cheque's opened-prescription rows are gone too.
            Assert.Equal(0, Session.Scalar<int>("select count(*) from DMED_Opened_Cheques"));
        }

        /// <summary>
        /// One unfinished document of each kind is left open; the main window reopens each in a
        /// tab, refuses a new cheque beside them, and logging out leaves them for later.
        /// </summary>
        [Fact]
        public void UnfinishedDocumentsOfEveryKindReopenInTabsAndRefuseASecondKind()
        {
            Session.NoUnfinishedDocuments();
            // An ordinary cheque, a supplier return order, a movement and a policy cheque are each
            // started through their view models and left open.
            var cheque = new ChequeDetailViewModel(null);
            cheque.AddNew(false);
            var order = new ReturnToSupplierOrderViewModel();
            order.AddNew(Session.MainStore, "A001");
            var movement = new DocumentStorageMovementViewModel();
            movement.AddNew(Session.MainStore, SecondStore);
            Guid policy = PolicyCheque("KS-" + Guid.NewGuid().ToString("N").Substring(0, 8)).Model.DocumentCheckGuid;

            using (var main = new CasherMainForm())
            {
                // Opening the main window asks nothing, even with four unfinished documents.
                Assert.Empty(Dialogs.Cashier(main.Show, DialogResult.OK));
                var tabs = Dialogs.Field<DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView>(main, "tabbedView1").Documents.Select(d => d.Form).ToList();
                Assert.Equal(cheque.Model.DocumentCheckGuid, tabs.OfType<ChequeDetailView>().Single().viewModel.Model.DocumentCheckGuid);
                Assert.Equal(order.Model.DocumentReturnToSupplierOrderGuid, tabs.OfType<ReturnToSupplierOrderDetailView>().Single().viewModel.Model.DocumentReturnToSupplierOrderGuid);
                Assert.Equal(movement.Model.DocumentStorageMovementGuid, tabs.OfType<DocumentStorageMovementDetailView>().Single().viewModel.Model.DocumentStorageMovementGuid);
                Assert.Equal(policy, tabs.OfType<ChequeByInsurancePolicyDetailView>().Single().viewModel.Model.DocumentCheckGuid);

                // A cheque is not started beside an open order to return goods to a supplier.
                Assert.Equal("Есть незакрытый заказ на возврат от покупателя", Assert.Throws<Exception>(() => main.AddNewCheque(false)).Message);

                // Logging out closes the tabs without asking; the documents wait for the next start.
                Assert.Empty(Dialogs.Cashier(() => Dialogs.Field<BarButtonItem>(main, "logoutBarButtonItem").PerformClick(), DialogResult.No));
                // Every reopened tab is closed or disposed after logout.
                Assert.All(tabs, tab => Assert.True(tab.IsDisposed || !tab.Visible));
            }
            // The order and the policy cheque are still unfinished, ready for the next start.
            Assert.Contains(order.Model.DocumentReturnToSupplierOrderGuid, new MainFormViewModel(null).GetNotClosedReturnToSupplierOrders());
            Assert.Contains(policy, new MainFormViewModel(null).GetNotClosedDocumentCheckByInsurancePolicy());
        }
    }
}
