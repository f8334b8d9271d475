/*
 * Sells, returns and edits cheques through ChequeDetailView as a cashier would. Dialogs.Cashier
 * runs each step and answers, in order, the dialogs it opens: a quantity dialog, the payment
 * dialog built by Pay or PayWithCashBack, a label dialog, or a DialogResult for a message box. It
 * returns the message texts shown. Tests then check the cheque, its lines and payments in the
 * database, the main store's stock through Rest, and the last receipt the fiscal module holds,
 * whose amounts are in hundredths. Cheques left open are closed with Yes, which deletes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dapper;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View.Cheque;
using Pharmacy.POS.Win.View.Cheque.OflinePayment;
using Pharmacy.POS.Win.View.ProductLabel;
using Pharmacy.POS.Win.View.UserManagement;
using Xunit;

namespace Pharmacy.POS.Win.Tests
{
    /// <summary>
    /// Selling behind the licence, as the main window opens a cheque tab (AddNewCheque) and the
    /// cashier works in it: lines through the quantity dialog, payment through the payment dialog,
    /// against the database and the fiscal module's stand-in.
    /// </summary>
    public class SellingTests
    {
        /// <summary>
        /// Sample product batches, referred to by fixed guid. AspirinMarked is the batch that needs
        /// a label when labels are required.
        /// </summary>
        private static readonly Guid Paracetamol = new Guid("d0000000-0000-0000-0000-000000000001");
        private static readonly Guid AspirinMarked = new Guid("d0000000-0000-0000-0000-000000000002");
        private static readonly Guid Charcoal = new Guid("d0000000-0000-0000-0000-000000000003");
        private static readonly Guid Ibuprofen = new Guid("d0000000-0000-0000-0000-000000000005");
        private static readonly Guid IbuprofenNewer = new Guid("d0000000-0000-0000-0000-000000000006");
        /// <summary>
        /// Used only to read what the module recorded: the last receipt and the receipt number.
        /// </summary>
        private static readonly OFDServiceSimCard4 FiscalModule = new OFDServiceSimCard4("http://localhost:8088");

        public SellingTests()
        {
            Session.Start();
            new LoginViewModel().Login("1234");
        }

        /// <summary>The payment dialog: the amounts typed (null leaves a field as the dialog set it).</summary>
        private static (Type, Action<Form>) Pay(decimal? cash = null, decimal? card = null, string saleReceipt = null) => (typeof(ChequePaymentForm), form =>
        {
            // Card is set before cash. If the payment is refused, the dialog keeps DialogResult
            // None and is cancelled, so it does not stay open for the next step.
            if (card.HasValue) Dialogs.Field<CalcEdit>(form, "cardCalcEdit").EditValue = card.Value;
            if (cash.HasValue) Dialogs.Field<CalcEdit>(form, "cashCalcEdit").EditValue = cash.Value;
            if (saleReceipt != null) Dialogs.Field<TextEdit>(form, "saleReceiptTextEdit").Text = saleReceipt;
            Dialogs.Click(form, "paymentSimpleButton");
            if (form.DialogResult == DialogResult.None) Dialogs.Click(form, "cancelSimpleButton");
        });

        /// <summary>The cashback payment dialog: part of the total paid from the customer's balance.</summary>
        private static (Type, Action<Form>) PayWithCashBack(decimal cashBack) => (typeof(ChequePaymentCashBackForm), form =>
        {
            // The requested cashback is typed as given. The LoyaltyCustomer test shows that the
            // dialog uses at most the customer's balance.
            Dialogs.Field<CalcEdit>(form, "cashBackCalcEdit").EditValue = cashBack;
            Dialogs.Click(form, "paymentSimpleButton");
            if (form.DialogResult == DialogResult.None) Dialogs.Click(form, "cancelSimpleButton");
        });

        /// <summary>A new cheque tab as the main window opens it, shown.</summary>
        private static ChequeDetailView NewCheque(bool isReturn = false)
        {
            // Guid.Empty asks the view for a new cheque, whose guid the tests read from
            // viewModel.Model.
            var view = new ChequeDetailView(Guid.Empty, isReturn);
            view.Show();
            return view;
        }

        /// <summary>
        /// The column name goes into the SQL text, and only literal names from this file are passed
        /// in.
        /// </summary>
        private static T Cheque<T>(string column, Guid cheque) =>
            Session.Scalar<T>($"select {column} from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque });

        private static decimal[] Quantities(Guid cheque)
        {
            // Ordered by OrderNumber, so the quantities follow the order in which the lines were
            // added.
            using (var connection = SessionManager.GetConnection())
                return connection.Query<decimal>("select Quantity from DocumentCheckLineItem where DocumentCheckGuid = @cheque order by OrderNumber", new { cheque }).ToArray();
        }

        /// <summary>
        /// Stock of the batch in the main store only.
        /// </summary>
        private static decimal Rest(Guid batch) =>
            Session.Scalar<decimal>("select Rest from ProductBatchRest where ProductBatchGuid = @batch and PosStoreGuid = @MainStore", new { batch, Session.MainStore });

        /// <summary>
        /// The module's latest receipt number. An unchanged value shows that a refused step
        /// registered nothing.
        /// </summary>
        private static long LastReceiptSeq() => FiscalModule.GetFiscalMemoryInfo(null).ReceiptSeq;

        /// <summary>The receipt print needs WPF, which Mono lacks: the paid dialog reports it, as its own handling does.</summary>
        private static void OnlyThePrintFailed(List<string> shown) =>
            Assert.Collection(shown, text => Assert.Contains("PresentationFramework", text));

        /// <summary>A cheque sold in cash and paid: its guid and the QR code of its receipt.</summary>
        private static (Guid cheque, string qrCode) SoldInCash(Guid batch, decimal packs)
        {
            // One cheque of the given packs paid with the dialog's own amounts. The QR code URL
            // stored on the cheque is what a return scans.
            using (var view = NewCheque())
            {
                Guid cheque = view.viewModel.Model.DocumentCheckGuid;
                Dialogs.Cashier(() =>
                {
                    view.AddItem(batch);
                    view.PaymentByCash();
                }, Dialogs.Quantity(packs), Pay());
                return (cheque, Cheque<string>("QRCodeURL", cheque));
            }
        }

        [Fact]
        public void SaleOfTwoProductsPaidInCashIsClosedAndRegistered()
        {
            decimal rest = Rest(Paracetamol);
            using (var view = NewCheque())
            {
                Guid cheque = view.viewModel.Model.DocumentCheckGuid;
                var shown = Dialogs.Cashier(() =>
                {
                    view.AddItem(Paracetamol);
                    view.AddItem(Ibuprofen);
                    view.PaymentByCash();
                }, Dialogs.Quantity(1), Pay(cash: 20000, card: 4800));

                // 5000 + 9800, 4800 by card and 20000 handed over: 10000 change, 10000 kept.
                OnlyThePrintFailed(shown);
                Assert.False(view.Visible);
                // A set EndTime marks the cheque as closed.
                Assert.NotNull(Cheque<DateTime?>("EndTime", cheque));
                Assert.Equal(14800m, Cheque<decimal>("TotalSales", cheque));
                // Payment type 1000 holds the cash kept (20000 handed over minus 10000 change) and
                // type 2000 the card 4800.
                Assert.Equal(10000m, Session.Scalar<decimal>("select Amount from DocumentCheckPayment where DocumentCheckGuid = @cheque and PaymentType = 1000", new { cheque }));
                Assert.Equal(4800m, Session.Scalar<decimal>("select Amount from DocumentCheckPayment where DocumentCheckGuid = @cheque and PaymentType = 2000", new { cheque }));
                // Only the one paracetamol pack leaves the main store.
                Assert.Equal(rest - 1, Rest(Paracetamol));

                // The receipt just registered. ReceivedCash 1000000 and ReceivedCard 480000 are
                // 10000 and 4800 in hundredths.
                var receipt = FiscalModule.GetReceiptInfo(0);
                Assert.Equal("Sale", receipt.OperationType);
                Assert.Equal(Cheque<string>("FiscalSign", cheque), receipt.FiscalSign);
                Assert.Equal(Cheque<string>("ReceiptSeq", cheque), receipt.ReceiptSeq.ToString());
                Assert.Equal(1000000, receipt.ReceivedCash);
                Assert.Equal(480000, receipt.ReceivedCard);
                Assert.Equal(2, receipt.ItemsCount);

                // A paid cheque takes no more changes.
                var closed = Assert.Throws<Exception>(() => view.viewModel.AddItem(Paracetamol, new Guid("e0000000-0000-0000-0000-000000000001"), 1, ""));
                Assert.Equal("این فاکتور قبلا بسته شده است.", closed.Message);
            }
        }

        [Fact]
        public void ReturnIsRegisteredAsRefundOfTheScannedSaleReceipt()
        {
            var sale = SoldInCash(Paracetamol, 1);
            decimal rest = Rest(Paracetamol);
            // Taken after the sale, so an unchanged number shows the refused return registered
            // nothing.
            long seq = LastReceiptSeq();
            using (var view = NewCheque(isReturn: true))
            {
                Guid cheque = view.viewModel.Model.DocumentCheckGuid;
                // Without the sale receipt's QR code the refund is refused and the cheque stays open.
                var shown = Dialogs.Cashier(() =>
                {
                    view.AddItem(Paracetamol);
                    view.PaymentByCash();
                }, Dialogs.Quantity(1), Pay());
                Assert.Equal(new[] { "Отсканируйте QR-код чека продажи, по которому делается возврат" }, shown);
                Assert.Null(Cheque<DateTime?>("EndTime", cheque));
                Assert.Equal(seq, LastReceiptSeq());

                // The same open return cheque is paid again, now with the sale's QR code typed in.
                shown = Dialogs.Cashier(() => view.PaymentByCash(), Pay(saleReceipt: sale.qrCode));

                OnlyThePrintFailed(shown);
                Assert.Equal(1, Cheque<int>("IsReturn", cheque));
                // Return amounts and quantities are stored negative (-5000 and -1), and the pack
                // goes back into the main store.
                Assert.Equal(-5000m, Cheque<decimal>("TotalSales", cheque));
                Assert.Equal(-1m, Session.Scalar<decimal>("select Quantity from DocumentCheckLineItem where DocumentCheckGuid = @cheque", new { cheque }));
                Assert.Equal(rest + 1, Rest(Paracetamol));
                var refund = FiscalModule.GetReceiptInfo(0);
                Assert.Equal("Refund", refund.OperationType);
                // 500000 is the 5000 refunded, in hundredths.
                Assert.Equal(500000, refund.ReceivedCash);
                Assert.Equal(Cheque<string>("FiscalSign", cheque), refund.FiscalSign);
                Assert.NotEqual(Cheque<string>("FiscalSign", sale.cheque), refund.FiscalSign);
            }

            // The sale is refunded in full: the fiscal module refuses another refund of it, and that
            // return cheque stays open.
            using (var view = NewCheque(isReturn: true))
            {
                Guid cheque = view.viewModel.Model.DocumentCheckGuid;
                var shown = Dialogs.Cashier(() =>
                {
                    view.AddItem(Paracetamol);
                    view.PaymentByCash();
                }, Dialogs.Quantity(1), Pay(saleReceipt: sale.qrCode));
                // The single message carries the module's refusal, and the cheque stays open until
                // Yes closes and deletes it.
                Assert.Contains("Refund sum exceeds", Assert.Single(shown));
                Assert.Null(Cheque<DateTime?>("EndTime", cheque));
                Dialogs.Cashier(() => view.Close(), DialogResult.Yes);
            }
        }

        [Fact]
        public void PaymentLessThanTheTotalIsRefused()
        {
            long seq = LastReceiptSeq();
            using (var view = NewCheque())
            {
                Guid cheque = view.viewModel.Model.DocumentCheckGuid;
                var shown = Dialogs.Cashier(() =>
                {
                    view.AddItem(Ibuprofen);
                    view.PaymentByCash();
                }, Dialogs.Quantity(1), Pay(cash: 5000));

                Assert.Single(shown);
                // 5000 cash against the ibuprofen line's 9800. The one message begins with the
                // typed 5000, and the cheque stays open and visible.
                Assert.StartsWith("Итоговая сумма 5000", shown[0]);
                Assert.True(view.Visible);
                Assert.Null(Cheque<DateTime?>("EndTime", cheque));
                // Only payment rows of a non-zero type count, and there must be none.
                Assert.Equal(0, Session.Scalar<int>("select count(*) from DocumentCheckPayment where DocumentCheckGuid = @cheque and PaymentType <> 0", new { cheque }));
                Assert.Equal(seq, LastReceiptSeq());
                Dialogs.Cashier(() => view.Close(), DialogResult.Yes);
            }
        }

        [Fact]
        public void MarkedProductNeedsItsLabelWhenLabelsAreRequired()
        {
            // A static setting, saved here and restored in finally so other tests see their own
            // value.
            bool required = AppSettings.ProductLabelIsRequired;
            AppSettings.ProductLabelIsRequired = true;
            try
            {
                using (var view = NewCheque())
                {
                    Guid cheque = view.viewModel.Model.DocumentCheckGuid;
                    // Cancelling the label dialog must add no line and raise one message.
                    var shown = Dialogs.Cashier(() => view.AddItem(AspirinMarked), Dialogs.Quantity(1),
                        (typeof(SingleProductLabelForm), form => Dialogs.Click(form, "cancelSimpleButton")));

                    Assert.Equal(new[] { "НЕОБХОДИМО ОТСКАНИРОВАТЬ CONFIDENT МАРКИРОВКУ ДЛЯ КАЖДОЙ ЕДИНИЦЫ ТОВАРА" }, shown);
                    Assert.Equal(0, Session.Scalar<int>("select count(*) from DocumentCheckLineItem where DocumentCheckGuid = @cheque", new { cheque }));

                    const string label = "010400850010002221500000007\u001d93ABCD";
                    shown = Dialogs.Cashier(() => view.AddItem(AspirinMarked), Dialogs.Quantity(1), (typeof(SingleProductLabelForm), form =>
                    {
                        var code = Dialogs.Field<TextEdit>(form, "productLabelTextEdit");
                        code.Text = label;
                        // OnKeyDown is not public, so reflection calls it on the mask box to press
                        // Enter, which submits the label.
                        code.MaskBox.GetType().GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(code.MaskBox, new object[] { new KeyEventArgs(Keys.Enter) });
                    }));

                    Assert.Empty(shown);
                    Assert.Equal("010400850010002221500000007" + "93ABCD", Session.Scalar<string>("select ProductLabel from DocumentCheckLineItem where DocumentCheckGuid = @cheque", new { cheque }));

                    // A label scanned over the stock list adds its pack with it, without the dialog.
                    view.AddItem(AspirinMarked, "0104008500100022215000000089");
                    // A second line of one pack, stored with the label passed in.
                    Assert.Equal(new[] { 1m, 1m }, Quantities(cheque));
                    Assert.Equal(1, Session.Scalar<int>("select count(*) from DocumentCheckLineItem where DocumentCheckGuid = @cheque and ProductLabel = '0104008500100022215000000089'", new { cheque }));
                    Dialogs.Cashier(() => view.Close(), DialogResult.Yes);
                }
            }
            finally
            {
                AppSettings.ProductLabelIsRequired = required;
            }
        }

        [Fact]
        public void LineIsChangedAndDeletedAndTheCancelledChequeRemoved()
        {
            decimal rest = Rest(Paracetamol);
            var view = NewCheque();
            Guid cheque = view.viewModel.Model.DocumentCheckGuid;
            // Two packs are added first. The quantity dialog below changes the line to five.
            Dialogs.Cashier(() => view.AddItem(Paracetamol), Dialogs.Quantity(2));
            var line = view.viewModel.Items.Single();

            // A double click on the line (focused by it) opens its quantity dialog.
            Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(view, "chequeGridView").FocusedRowHandle = 0;
            Dialogs.Cashier(() => view.UpdateItem(line.DocumentCheckLineItemGuid, Paracetamol), Dialogs.Quantity(5));
            Assert.Equal(5m, view.viewModel.Items.Single().Quantity);
            // 5 × 5000 = 25000, and stock drops by five in all, not by seven.
            Assert.Equal(25000m, Cheque<decimal>("TotalSales", cheque));
            Assert.Equal(rest - 5, Rest(Paracetamol));

            // Deleting the focused line empties the cheque, the total falls to 0 and all five
            // packs return to stock.
            Dialogs.Field<BarButtonItem>(view, "deleteItemBarButtonItem").PerformClick();
            Assert.Empty(view.viewModel.Items);
            Assert.Equal(0m, Cheque<decimal>("TotalSales", cheque));
            Assert.Equal(rest, Rest(Paracetamol));

            // Closing the tab asks, and Yes deletes the cheque.
            var shown = Dialogs.Cashier(() => view.Close(), DialogResult.Yes);
            Assert.Equal(new[] { "Вы уверены что хотите закрыть чек ?" }, shown);
            Assert.Equal(0, Session.Scalar<int>("select count(*) from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque }));
        }

        [Fact]
        public void PromotionGrantsItsFreePackBeforePayment()
        {
            using (var view = NewCheque())
            {
                Guid cheque = view.viewModel.Model.DocumentCheckGuid;
                var shown = Dialogs.Cashier(() =>
                {
                    view.AddItem(Paracetamol);
                    view.AddItem(Charcoal);
                    view.PaymentByCash();
                }, Dialogs.Quantity(3), Pay());

                // The sample promotion: three packs of charcoal bought, a fourth for 0.01; the
                // paracetamol before them is in no offer.
                Assert.Equal(2, shown.Count);
                Assert.Contains("3+1: активированный уголь", shown[0]);
                Assert.Contains("For Free", shown[0]);
                Assert.Contains("PresentationFramework", shown[1]);
                // Three paracetamol, three charcoal and the added charcoal pack. 21000.01 is 15000
                // for the paracetamol, 6000 for three charcoal and 0.01 for the fourth.
                Assert.Equal(new[] { 3m, 3m, 1m }, Quantities(cheque));
                Assert.Equal(21000.01m, Cheque<decimal>("TotalSales", cheque));
                Assert.NotNull(Cheque<DateTime?>("EndTime", cheque));
                // 2100001 is 21000.01 in hundredths.
                Assert.Equal(2100001, FiscalModule.GetReceiptInfo(0).ReceivedCash);
            }
        }

        [Fact]
        public void WholeRestIsAddedAsPacksAndPieces()
        {
            var view = NewCheque();
            // No dialog is answered here, and the whole rest becomes one line.
            Guid cheque = view.viewModel.Model.DocumentCheckGuid;
            decimal rest = Rest(IbuprofenNewer);

            // "Быстрый режим" in full: the whole packs and the pieces of an opened pack, which
            // here are whole packs only, so one line of the whole rest.
            view.AddItemAllQuantity(IbuprofenNewer, true, true);
            Assert.Equal(new[] { rest }, Quantities(cheque));
            Assert.Equal(0m, Rest(IbuprofenNewer));

            Dialogs.Cashier(() => view.Close(), DialogResult.Yes);
            // Deleting the cheque puts the whole rest back.
            Assert.Equal(rest, Rest(IbuprofenNewer));
        }

        [Fact]
        public void LoyaltyCustomerPaysPartFromCashBackUpToTheBalanceAndTheSaleIsReported()
        {
            using (var view = NewCheque())
            {
                Guid cheque = view.viewModel.Model.DocumentCheckGuid;
                // The loyalty scan stores the customer against the cheque with the balance GrandCash holds.
                decimal balance = new GrandCashManager().CheckUserCode("GC0000000002", cheque).Cashback.Value;
                // The dialog is asked for 20000 more than the balance.
                var shown = Dialogs.Cashier(() =>
                {
                    view.AddItem(Ibuprofen);
                    view.PaymentByCash();
                }, Dialogs.Quantity(2), PayWithCashBack(balance + 20000));

                // 19600: the whole balance, the rest in cash.
                OnlyThePrintFailed(shown);
                // Two ibuprofen at 9800 make 19600. The cashback row (type 6010) holds the
                // balance, and the cash row (type 1000) holds 19600 minus the balance.
                Assert.Equal(19600m - balance, Session.Scalar<decimal>("select Amount from DocumentCheckPayment where DocumentCheckGuid = @cheque and PaymentType = 1000", new { cheque }));
                Assert.Equal(balance, Session.Scalar<decimal>("select Amount from DocumentCheckPayment where DocumentCheckGuid = @cheque and PaymentType = 6010", new { cheque }));
                var receipt = FiscalModule.GetReceiptInfo(0);
                Assert.Equal(Cheque<string>("FiscalSign", cheque), receipt.FiscalSign);
                // The module gets only the cash part, in hundredths.
                Assert.Equal((long)((19600m - balance) * 100), receipt.ReceivedCash);
                Assert.Equal(0, receipt.ReceivedCard);
                // GrandCash got the sale: the balance spent, 1% of the cash accrued.
                Assert.Equal(Math.Round((19600m - balance) / 100, 2), new GrandCashManager().CheckUserCode("GC0000000002", cheque).Cashback);
            }
        }
    }
}
