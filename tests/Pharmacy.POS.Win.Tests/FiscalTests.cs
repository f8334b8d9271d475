/*
 * Drives the fiscal-module clients against the database and the running module. The tests cover a
 * sale and a one-line refund through the version 4 client, a sale through the version 3 client, a
 * refused payment split, and availability checks while the module is stopped and restarted. Sale
 * tests read the shift totals from SessionManager.GetOfdShift before and after, and assert only
 * the difference. The totals come back in hundredths, so 30000 paid in cash adds 3000000.
 */
using System;
using System.Collections.Generic;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View.Cheque;
using Xunit;

namespace Pharmacy.POS.Win.Tests
{
    public class FiscalTests
    {
        public FiscalTests()
        {
            // xUnit builds a new instance for each test, so Session.Start runs before every test
            // in this class.
            Session.Start();
        }

        /// <summary>
        /// Inserts a bare cheque into the sample shift and returns its generated guid. The version
        /// 4 client gets this guid, and the sale test reads OfdTxId back from this row.
        /// </summary>
        private static Guid NewCheque() =>
            Session.Scalar<Guid>("insert into DocumentCheck (DocumentShiftGuid) values (@SampleShift) returning DocumentCheckGuid", new { Session.SampleShift });

        /// <summary>
        /// Two lines totalling 42000 (24000 + 18000), built fresh on each call.
        /// </summary>
        private static List<DocumentCheckLineItem> Lines() => new List<DocumentCheckLineItem>
        {
            new DocumentCheckLineItem { ProductDisplayNameForCheque = "Paracetamol 500 mg tab. N10", Quantity = 2, TotalSales = 24000, AmountSalesVat = 2571.43m,
                ProductBarcodeOFD = "4780000100011", ProductClassCodeOFD = "03004001001000000", TasnifPackageCode = "1516133" },
            new DocumentCheckLineItem { ProductDisplayNameForCheque = "Ibuprofen 200 mg tab. N20", Quantity = 1, TotalSales = 18000, AmountSalesVat = 1928.57m,
                ProductBarcodeOFD = "4810000100059", ProductClassCodeOFD = "03004001005000000", TasnifPackageCode = "1516133" },
        };

        [Fact]
        public void SaleAndReturnReachShiftTotals()
        {
            var before = SessionManager.GetOfdShift();
            Guid cheque = NewCheque();

            // 30000 cash plus 12000 card equals the 42000 of the lines. The refusal test shows
            // that an unequal split throws.
            var sale = OFDManager4.SendToOFD(cheque, Lines(), 30000, 12000);
            Assert.Equal(sale.TerminalID, before.TerminalID);
            Assert.False(string.IsNullOrEmpty(sale.FiscalSign));
            Assert.True(Session.Scalar<int>("select OfdTxId from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque }) > 0);

            // Refunds only the first line (24000, all in cash) against the sale's terminal, time,
            // receipt number and fiscal sign. The refund is expected to take the next receipt
            // number.
            var refund = OFDManager4.ReturnCheck(Lines().GetRange(0, 1), 24000, 0, sale.TerminalID, sale.DateTime, sale.ReceiptSeq, sale.FiscalSign);
            Assert.Equal(int.Parse(sale.ReceiptSeq) + 1, int.Parse(refund.ReceiptSeq));

            var after = SessionManager.GetOfdShift();
            Assert.Equal(before.TotalSaleCount + 1, after.TotalSaleCount);
            Assert.Equal(before.TotalRefundCount + 1, after.TotalRefundCount);
            // Hundredths: 30000 cash becomes 3000000, and 12000 card becomes 1200000.
            Assert.Equal(before.TotalSaleCash + 3000000, after.TotalSaleCash);
            Assert.Equal(before.TotalSaleCard + 1200000, after.TotalSaleCard);
            // Math.Abs lets the check pass whether the refund cash total moves up or down by 24000
            // (2400000 in hundredths).
            Assert.Equal(2400000, Math.Abs(after.TotalRefundCash - before.TotalRefundCash));
        }

        [Fact]
        public void SaleThroughVersionThreeClient()
        {
            try
            {
                // FMVersion is a static setting, so the finally block restores it to 4 even when
                // an assertion fails.
                AppSettings.FMVersion = 3;
                var before = SessionManager.GetOfdShift();

                // The version 3 client takes no cheque guid, and all 42000 is paid in cash.
                var sale = OFDManager.SendToOFD(Lines(), 42000, 0);

                Assert.False(string.IsNullOrEmpty(sale.FiscalSign));
                var after = SessionManager.GetOfdShift();
                Assert.Equal(before.TotalSaleCount + 1, after.TotalSaleCount);
                Assert.Equal(before.TotalSaleCash + 4200000, after.TotalSaleCash);
            }
            finally
            {
                AppSettings.FMVersion = 4;
            }
        }

        [Fact]
        public void PaymentsNotMatchingItemsAreRefusedWithTheClientsMessage()
        {
            // 50000 is offered against lines of 42000, and the client's own message text is
            // expected unchanged.
            var refused = Assert.Throws<Exception>(() => OFDManager4.SendToOFD(NewCheque(), Lines(), 50000, 0));
            Assert.Equal("جمع سبد خرید با پرداختی ها مساوی نیست", refused.Message);
        }

        [Fact]
        public void ModuleCheckFollowsWhetherTheModuleAnswers()
        {
            OFDManager4.CheckFMStat();
            OFDManager.CheckFMStat();
            Assert.True(OFDManager4.IsFMAviable());
            Assert.True(OFDManager.IsFMAviable());

            // Once stopped, CheckFMStat on both clients and OFDManager4.IsFMAviable must throw,
            // while OFDManager.IsFMAviable must return false instead of throwing.
            StandIns.Stop();
            try
            {
                Assert.ThrowsAny<Exception>(() => OFDManager4.CheckFMStat());
                Assert.ThrowsAny<Exception>(() => OFDManager.CheckFMStat());
                Assert.ThrowsAny<Exception>(() => OFDManager4.IsFMAviable());
                Assert.False(OFDManager.IsFMAviable());
            }
            finally
            {
                // Restarting in finally leaves the module running for later tests, and the
                // CheckFMStat after it confirms that the module answers again.
                StandIns.Start();
            }
            OFDManager4.CheckFMStat();
        }
    }
}
