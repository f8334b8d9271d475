/*
 * Registers sale and refund receipts through a local fiscal SIM-card service that takes money as
 * integer hundredths, and forwards queue and fiscal-memory queries to that service. A sale first
 * scales its line items and builds the receipt. It then gets a transaction id: it reuses the one
 * stored in the DocumentCheck table for that document, or asks the service for a new id and saves
 * it before registering. Registration commits that transaction, and the returned date is
 * reformatted. The private database helpers and availability checks serve these public methods,
 * and every call goes through one static service instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.POS.Win.View.Cheque;
using OFD.CashApp.Logics.Models;
using OFD.CashApp.Logics.Models.JsonRpc.Response;
using Pharmacy.POS.Win.Models;
using System.Data.SqlClient;
using Dapper;
using System.Globalization;

namespace Pharmacy.POS.Win.Manager
{
    public class OFDManager4
    {
        /// <summary>
        /// A single service instance, shared by every call and pointed at the local port.
        /// </summary>
        private static readonly OFDServiceSimCard4 simCard4 = new OFDServiceSimCard4("http://localhost:8088");

        /// <summary>
        /// The module takes amounts in hundredths as integers, so all money is scaled by 100 first.
        /// The caller's line items are changed in place. TotalSales, AmountDiscount and
        /// AmountSalesVat are scaled back only on success, so the caller's lines stay scaled
        /// after a failed call.
        /// </summary>
        public static ResponseResult SendToOFD(Guid DocumentCheckGuid, List<DocumentCheckLineItem> Items, decimal receivedCash, decimal receivedCard, string customerPhoneNumber = "", string QRPaymentID = "", QRPaymentProviderType QRPaymentProvider = QRPaymentProviderType.None, bool IsCorparateCard = false, decimal receivedCashBack = 0m)
        {
            // These parameters are locals, so scaling them does not reach the caller; the line
            // items below, however, are changed inside the caller's list.
            receivedCash = (receivedCash * 100);
            receivedCard = (receivedCard * 100);
            receivedCashBack = (receivedCashBack * 100);
            foreach (var item in Items)
            {
                item.TotalSales = item.TotalSales * 100;
                item.AmountDiscount = item.AmountDiscount * 100;
                item.AmountSalesVat = item.AmountSalesVat * 100;
            }
            // Computed on the scaled values. Cash 60.00, card 30.00 and cashback 10.00 become
            // 6000, 3000 and 1000, so one percent of the total is 100 and one percent of the
            // cashback is 10.
            decimal onePercentOfTotalAmount = ((receivedCash + receivedCard + receivedCashBack) / 100);
            decimal onePercentOfCashBack = 0;
            if (receivedCashBack > 0)
            {
                onePercentOfCashBack = receivedCashBack / 100;
            }

            var receipt = BuildReceipt(Items, receivedCash, receivedCard, customerPhoneNumber, QRPaymentID, QRPaymentProvider, IsCorparateCard, receivedCashBack, onePercentOfTotalAmount, onePercentOfCashBack);
            // A stored positive id means a transaction was already opened for this document, so a
            // repeated call registers that transaction instead of opening another.
            int txId = GetTxIdFromDb(DocumentCheckGuid);
            if (txId <= 0)
            {
                txId = simCard4.GetReceiptTxId(receipt);
                // SaveTxId returns the number of rows updated. A result of 0 means no
                // DocumentCheck row has this Guid, and the sale stops before anything is
                // registered.
                if (SaveTxId(DocumentCheckGuid, txId) == 0)
                {
                    throw new Exception("Ошибка при попытке сохранить Transaction ID");
                }
            }

            try
            {
                var response = simCard4.RegisterReceipt(txId);
                // The service returns the date with no separator between date and time. It is
                // rewritten as day.month.year with a space before the time, and any other input
                // format makes ParseExact throw.
                response.DateTime = DateTime.ParseExact(response.DateTime, "yyyy-MM-ddHH:mm:ss", CultureInfo.InvariantCulture).ToString("dd.MM.yyyy HH:mm:ss");
                foreach (var item in Items)
                {
                    item.TotalSales = item.TotalSales / 100;
                    item.AmountDiscount = item.AmountDiscount / 100;
                    item.AmountSalesVat = item.AmountSalesVat / 100;
                }
                return response;
            }
            catch (Exception ex)
            {
                // When the error message contains "already", a new transaction id is built from
                // the same receipt and saved without checking the row count, then registered once
                // more; a failure there propagates. Any other error is rethrown with the items
                // still scaled.
                if (ex.Message.Contains("already"))
                {
                    txId = simCard4.GetReceiptTxId(receipt);
                    SaveTxId(DocumentCheckGuid, txId);

                    var response = simCard4.RegisterReceipt(txId);
                    response.DateTime = DateTime.ParseExact(response.DateTime, "yyyy-MM-ddHH:mm:ss", CultureInfo.InvariantCulture).ToString("dd.MM.yyyy HH:mm:ss");
                    foreach (var item in Items)
                    {
                        item.TotalSales = item.TotalSales / 100;
                        item.AmountDiscount = item.AmountDiscount / 100;
                        item.AmountSalesVat = item.AmountSalesVat / 100;
                    }
                    return response;
                }
                else throw;
            }
        }

        public static ResponseResult ReturnCheck(List<DocumentCheckLineItem> items, decimal receivedCash, decimal receivedCard, string TerminalID, string SaleReceiptDateTime, string ReceiptSeq, string FiscalSign)
        {
            // Multiplying by -100 scales to hundredths and negates in one step, so a payment of
            // 12.50 becomes -1250.
            receivedCash = receivedCash * -100;
            receivedCard = receivedCard * -100;
            // The caller's items are changed in place, and this method does not scale them back.
            foreach (var item in items)
            {
                item.TotalSales = item.TotalSales * -100;
                item.AmountDiscount = item.AmountDiscount * -100;
                item.AmountSalesVat = item.AmountSalesVat * -100;
            }
            // The refund is sent as a sale-type receipt with the refund operation and no extra
            // info. RefundInfo links it to the sale receipt, and int.Parse throws if ReceiptSeq is
            // not a whole number.
            var check = new JsonReceipt()
            {
                Time = DateTime.UtcNow.ToLocalTime().ToString("yyyy-MM-ddHH:mm:ss"),
                ReceivedCash = (long)receivedCash,
                ReceivedCard = (long)receivedCard,
                Type = (int)ReceiptType.Sale,
                Operation = (byte)ReceiptOperationType.Refund,
                Items = new List<Item>(),
                ExtraInfo = null,
                RefundInfo = new RefundInfo
                {
                    TerminalID = TerminalID,
                    DateTime = SaleReceiptDateTime,
                    FiscalSign = FiscalSign,
                    ReceiptSeq = int.Parse(ReceiptSeq),
                }
            };

            foreach (var item in items)
            {
                // Quantity is negated here because the money fields are already negative from the
                // scaling above. The long casts drop any fraction beyond hundredths, so -1234.5
                // becomes -1234.
                var SimCardItem = new Item()
                {
                    Amount = (long)(-1 * item.Quantity),
                    Barcode = item.ProductBarcodeOFD ?? "",
                    Discount = (long)item.AmountDiscount,
                    Name = item.ProductDisplayNameForCheque,
                    Price = (long)(item.TotalSales + item.AmountDiscount),
                    VAT = (long)(item.AmountSalesVat),
                    Labels = new List<string>() { item.ProductLabel },
                    SPIC = item.ProductClassCodeOFD ?? "",
                    VATPercent = (byte)(item.AmountSalesVat != 0 ? 12 : 0),
                    PackageCode = item.TasnifPackageCode ?? "",
                    OwnerType = 0
                };
                check.Items.Add(SimCardItem);
            }

            // Unlike a sale, the refund's transaction id is not stored, so each call opens a new
            // transaction.
            var txId = simCard4.GetReceiptTxId(check);

            var response = simCard4.RegisterReceipt(txId);
            response.DateTime = DateTime.ParseExact(response.DateTime, "yyyy-MM-ddHH:mm:ss", CultureInfo.InvariantCulture).ToString("dd.MM.yyyy HH:mm:ss");
            return response;

        }

        public static string GetUnsendCheckInfoByNumber(int number)
        {
            // Only the receipt sequence of the looked-up receipt is returned, as text.
            return simCard4.GetReceiptInfo(number).ReceiptSeq.ToString();
        }

        public static int GetUnsentCheckCount()
        {
            return simCard4.GetDatabaseFilesCount(0);
        }

        public static void ResendUnsentChecksToOFD()
        {
            // Full receipts are synced before the plain receipt sync, and both calls get the same
            // argument.
            simCard4.SyncFullReceipts(10);
            simCard4.SyncReceipts(10);
        }

        public static void CheckFMStat()
        {
            simCard4.GetFiscalDriveInfo();
        }

        public static bool IsFMAviable()
        {
            // Both checks throw when memory is full, so this method returns true or throws. The
            // receipt check runs only if the shift check passes.
            var fiscalMemoryInfo = simCard4.GetFiscalMemoryInfo(null);
            if (IsShiftAviable(fiscalMemoryInfo) && IsReceiptAviable(fiscalMemoryInfo))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Expects amounts already scaled by SendToOFD, along with the two one-percent divisors it
        /// computed. Money fields are cast to long, which cuts off any fraction instead of rounding
        /// it.
        /// </summary>
        private static JsonReceipt BuildReceipt(List<DocumentCheckLineItem> Items, decimal receivedCash, decimal receivedCard, string customerPhoneNumber, string QRPaymentID, QRPaymentProviderType QRPaymentProvider, bool IsCorparateCard, decimal receivedCashBack, decimal onePercentOfTotalAmount, decimal onePercentOfCashBack)
        {
            var check = new JsonReceipt()
            {
                Time = DateTime.UtcNow.ToLocalTime().ToString("yyyy-MM-ddHH:mm:ss"),
                Items = new List<Item>()
                {
                },
                ExtraInfo = new Pharmacy.POS.Win.Models.ExtraInfo
                {
                    PhoneNumber = customerPhoneNumber,
                    QRPaymentID = QRPaymentID,
                    QRPaymentProvider = (ushort)QRPaymentProvider,
                    CardType = (byte)(IsCorparateCard ? (int)CardType.CorporateCard : (int)CardType.HumanCard)
                },
                ReceivedCash = (long)receivedCash,
                ReceivedCard = (long)receivedCard,
            };

            foreach (var item in Items)
            {
                var SimCardItem = new Item()
                {
                    Amount = (long)(item.Quantity),
                    Barcode = item.ProductBarcodeOFD ?? "",
                    Discount = (long)item.AmountDiscount,
                    Name = item.ProductDisplayNameForCheque,
                    Price = (long)(item.TotalSales + item.AmountDiscount),
                    VAT = (long)(item.AmountSalesVat),
                    Labels = new List<string>() { item.ProductLabel },
                    SPIC = item.ProductClassCodeOFD ?? "",
                    VATPercent = (byte)(item.AmountSalesVat != 0 ? 12 : 0),
                    PackageCode = item.TasnifPackageCode ?? "",
                    OwnerType = 0
                };
                if (receivedCashBack > 0)
                {
                    //дальнейшая разбивка

                    decimal onePercentOfTotal = (item.TotalSales + item.AmountDiscount) / onePercentOfTotalAmount;

                    decimal Other = onePercentOfTotal * onePercentOfCashBack;
                    // Continuing the example, a line with a gross of 5000 is 50 percent of the
                    // total, so Other is 50 times 10, or 500 hundredths.
                    SimCardItem.Other = (long)(Other);
                }
                check.Items.Add(SimCardItem);
            }
            return check;
        }

        /// <summary>
        /// Returns the affected row count from Dapper's Execute; the values are bound as parameters
        /// rather than pasted into the SQL text.
        /// </summary>
        private static int SaveTxId(Guid DocumentCheckGuid, int txId)
        {
            using (SqlConnection conn = new SqlConnection(AppSettings.ConnectionString))
            {
                string Sql = $@"UPDATE
                                   dbo.DocumentCheck
                                SET
                                   OfdTxId = @txId
                                WHERE
                                   Guid = @Guid";
                return conn.Execute(Sql, new { txId, Guid = DocumentCheckGuid });
            }
        }

        private static int GetTxIdFromDb(Guid DocumentCheckGuid)
        {
            using (SqlConnection conn = new SqlConnection(AppSettings.ConnectionString))
            {
                string Sql = $@"SELECT
                                   OfdTxId
                                FROM
                                   dbo.DocumentCheck
                                WHERE
                                   Guid = @Guid";
                // A missing row and a NULL OfdTxId both give 0, which SendToOFD treats as having
                // no transaction yet.
                return conn.QueryFirstOrDefault<int?>(Sql, new { Guid = DocumentCheckGuid }) ?? 0;
            }
        }

        private static bool IsShiftAviable(FiscalMemoryInfoResponse fiscalMachine)
        {
            // Memory counts as full once the count reaches capacity. Throwing instead of returning
            // false stops the caller with a message.
            if (fiscalMachine.ZReportsCount >= fiscalMachine.ZReportsCapacity)
            {
                throw new Exception("Закончилась память ФП для хранения Z отчётов, операция прервана!");
            }
            return true;
        }
        private static bool IsReceiptAviable(FiscalMemoryInfoResponse fiscalMachine)
        {
            if (fiscalMachine.ReceiptsCount >= fiscalMachine.ReceiptsCapacity)
            {
                throw new Exception("Закончилась память ФП для хранения чеков, операция прервана!");
            }
            return true;
        }
    }
}
