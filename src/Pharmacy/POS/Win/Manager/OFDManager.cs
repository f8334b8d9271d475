/*
 * Builds fiscal receipts from point-of-sale line items, passes them to a fiscal check manager
 * reached over a local HTTP address, and returns the manager's result. The sale, credit, advance
 * and refund methods each copy every line into a new receipt item, set the cash and card totals,
 * and pass the receipt to the matching manager call. They differ only in how each line's price,
 * discount and VAT are derived. Both manager instances are static and shared by all calls, so
 * every method talks to the same endpoint. The remaining methods forward unsent-queue and
 * fiscal-machine queries to these managers, and one writes text to a folder on disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.POS.Win.View.Cheque;
using OFD.CashApp.Logics.Managers;
using OFD.CashApp.Logics.Models;
using OFD.CashApp.Logics.Models.JsonRpc.Response;
using System.Net.Http;
using System.IO;

namespace Pharmacy.POS.Win.Manager
{
    public class OFDManager
    {
        private static string address = "http://localhost:8088";
        /// <summary>
        /// Created once, when the class is first used; the check manager and the fiscal-machine
        /// manager share the same address.
        /// </summary>
        private static readonly OFDCheckManager checkmanager = new OFDCheckManager(address);
        private static readonly OFDFiscalMachineManager fm = new OFDFiscalMachineManager(address);

        public static ResponseResult SendToOFD(List<DocumentCheckLineItem> Items, decimal receivedCash, decimal receivedCard, string customerPhoneNumber = "", string QRPaymentID = "", QRPaymentProviderType QRPaymentProvider = QRPaymentProviderType.None, bool IsCorparateCard = false, decimal receivedCashBack = 0m)
        {
            // One percent of everything paid, cashback included. It is the divisor that turns a
            // line's gross price into its percentage share of the whole payment.
            decimal onePercentOfTotalAmount = ((receivedCash + receivedCard + receivedCashBack) / 100);
            decimal onePercentOfCashBack = 0;
            if (receivedCashBack > 0)
            {
                // Stays 0 without cashback. The per-line split below runs only when cashback is
                // positive, so the divisor above goes unused otherwise.
                onePercentOfCashBack = receivedCashBack / 100;
            }

            var check = new ReceiptDTO()
            {
                Time = DateTime.UtcNow.ToLocalTime(),
                Items = new List<DocumentCheckItemDTO>()
                {
                }
            };

            foreach (var item in Items)
            {
                var CheckItem = new DocumentCheckItemDTO();
                if (receivedCashBack > 0)
                {
                    //дальнейшая разбивка

                    decimal onePercentOfTotal = (item.TotalSales + item.AmountDiscount) / onePercentOfTotalAmount;

                    // A line's cashback share is its percentage of the total times one percent of
                    // the cashback. Example: cash 60, card 30 and cashback 10 give divisors of 1
                    // and 0.1; a line with TotalSales 40 and discount 10 makes up 50 percent, so
                    // Other is 5.
                    decimal Other = onePercentOfTotal * onePercentOfCashBack;
                    CheckItem.Other = Other;
                }

                CheckItem.Amount = item.Quantity;
                CheckItem.Barcode = item.ProductBarcodeOFD ?? "";
                CheckItem.Discount = item.AmountDiscount;
                CheckItem.Name = item.ProductDisplayNameForCheque;
                // Price is the gross amount before discount, and the discount is sent separately
                // in Discount.
                CheckItem.Price = (item.TotalSales + item.AmountDiscount);
                CheckItem.VAT = item.AmountSalesVat;
                CheckItem.Label = item.ProductLabel ?? "";
                CheckItem.SPIC = item.ProductClassCodeOFD ?? "";
                // VATPercent is 12 whenever the line carries any VAT and 0 otherwise; no other
                // rate is produced here.
                CheckItem.VATPercent = item.AmountSalesVat != 0 ? 12 : 0;
                CheckItem.PackageCode = item.TasnifPackageCode ?? "";
                CheckItem.OwnerType = 0;
                check.Items.Add(CheckItem);
            }
            check.ReceivedCash = receivedCash;
            check.ReceivedCard = receivedCard;
            // The card type marks the payment card as corporate or personal. The phone and QR
            // fields are passed as given and are empty by default.
            check.ExtraInfo = new ExtraInfo
            {
                PhoneNumber = customerPhoneNumber,
                QRPaymentID = QRPaymentID,
                QRPaymentProvider = (int)QRPaymentProvider,
                CardType = IsCorparateCard ? (int)CardType.CorporateCard : (int)CardType.HumanCard
            };
            // The receipt is sent as built, and the Result of the manager's response is returned
            // without being inspected.
            var response = checkmanager.SendCheck(check);
            return response.Result;
        }


        public static ResponseResult SendCreditCheck(List<DocumentCheckLineItem> Items, decimal receivedCash, decimal receivedCard, string customerPhoneNumber = "", string QRPaymentID = "", QRPaymentProviderType QRPaymentProvider = QRPaymentProviderType.None)
        {
            // Ratio of money received now to the full sales sum, used to scale every line down to
            // the part being paid. Example: 50 received against sales of 200 gives 0.25.
            decimal ReceivedTotalPrice = ((receivedCard + receivedCash) / Items.Sum(s => (decimal?)s.TotalSales)) ?? 0;
            var check = new ReceiptDTO()
            {
                Time = DateTime.UtcNow.ToLocalTime(),
                Items = new List<DocumentCheckItemDTO>()
                {
                }
            };

            foreach (var item in Items)
            {
                var CheckItem = new DocumentCheckItemDTO();
                CheckItem.Amount = item.Quantity;
                CheckItem.Barcode = item.ProductBarcodeOFD ?? "";
                CheckItem.Discount = 0;
                CheckItem.Name = item.ProductDisplayNameForCheque;
                // Continuing the example, a line with TotalSales 80 and VAT 12 is sent as price 20
                // and VAT 3, each rounded to two places. Discount is 0 because TotalSales is
                // already net of it.
                CheckItem.Price = Math.Round(item.TotalSales * ReceivedTotalPrice, 2);
                CheckItem.VAT = Math.Round(item.AmountSalesVat * ReceivedTotalPrice, 2);
                CheckItem.Label = item.ProductLabel ?? "";
                CheckItem.SPIC = item.ProductClassCodeOFD ?? "";
                CheckItem.VATPercent = item.AmountSalesVat != 0 ? 12 : 0;
                CheckItem.PackageCode = item.TasnifPackageCode ?? "";
                CheckItem.OwnerType = 0;
                check.Items.Add(CheckItem);
            }
            check.ReceivedCash = receivedCash;
            check.ReceivedCard = receivedCard;
            check.ExtraInfo = new ExtraInfo
            {
                PhoneNumber = customerPhoneNumber,
                QRPaymentID = QRPaymentID,
                QRPaymentProvider = (int)QRPaymentProvider
            };
            // Uses the credit-specific manager call. The receipt differs from a sale only in its
            // scaled prices and in having no card type.
            var response = checkmanager.SendCreditCheck(check);
            return response.Result;
        }

        public static void SaveToFile(string Type, string content, string fileName)
        {
            // The Type argument becomes a subfolder of a fixed root folder, created on first use.
            string path = @"D:\Baracode\Для женцов\OFD\" + Type;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // File.WriteAllText replaces any existing file with the same name.
            File.WriteAllText(path + @"\" + fileName, content);
        }

        public static ResponseResult SendAdvanceCheck(List<DocumentCheckLineItem> Items, decimal receivedCash, decimal receivedCard, string customerPhoneNumber = "", string QRPaymentID = "", QRPaymentProviderType QRPaymentProvider = QRPaymentProviderType.None)
        {
            // Same received-to-sales ratio as in SendCreditCheck.
            decimal ReceivedTotalPrice = ((receivedCard + receivedCash) / Items.Sum(s => (decimal?)s.TotalSales)) ?? 0;
            var check = new ReceiptDTO()
            {
                Time = DateTime.UtcNow.ToLocalTime(),
                Items = new List<DocumentCheckItemDTO>()
                {
                }
            };

            foreach (var item in Items)
            {
                var CheckItem = new DocumentCheckItemDTO();
                CheckItem.Amount = item.Quantity;
                CheckItem.Barcode = item.ProductBarcodeOFD ?? "";
                CheckItem.Discount = 0;
                CheckItem.Name = item.ProductDisplayNameForCheque;
                // Price keeps the full precision of the product; only VAT is rounded to two
                // places.
                CheckItem.Price = (item.TotalSales * ReceivedTotalPrice);
                CheckItem.VAT = Math.Round(item.AmountSalesVat * ReceivedTotalPrice, 2);
                CheckItem.Label = item.ProductLabel ?? "";
                CheckItem.SPIC = item.ProductClassCodeOFD ?? "";
                CheckItem.VATPercent = item.AmountSalesVat != 0 ? 12 : 0;
                CheckItem.PackageCode = item.TasnifPackageCode ?? "";
                CheckItem.OwnerType = 0;
                check.Items.Add(CheckItem);
            }
            check.ReceivedCash = receivedCash;
            check.ReceivedCard = receivedCard;
            check.ExtraInfo = new ExtraInfo
            {
                PhoneNumber = customerPhoneNumber,
                QRPaymentID = QRPaymentID,
                QRPaymentProvider = (int)QRPaymentProvider
            };
            var response = checkmanager.SendAdvanceCheck(check);
            return response.Result;
        }

        /// <summary>
        /// Sends a refund receipt. Every amount is negated so the fiscal side records money going
        /// back, and the sale receipt's terminal, time, sequence and fiscal sign are passed along
        /// to link the refund to it.
        /// </summary>
        public static ResponseResult ReturnCheck(List<DocumentCheckLineItem> items, decimal receivedCash, decimal receivedCard, string TerminalID, string SaleReceiptDateTime, string ReceiptSeq, string FiscalSign)
        {
            var check = new ReceiptDTO()
            {
                Time = DateTime.UtcNow.ToLocalTime(),
                Items = new List<DocumentCheckItemDTO>()
                {
                }
            };

            foreach (var item in items)
            {
                var CheckItem = new DocumentCheckItemDTO();
                CheckItem.Amount = item.Quantity * -1;
                CheckItem.Barcode = item.ProductBarcodeOFD ?? "";
                CheckItem.Discount = item.AmountDiscount * -1;
                CheckItem.Name = item.ProductDisplayNameForCheque;
                // Gross price before discount, negated like the other amounts. A line sold at 45
                // with a discount of 5 is sent as price -50 and discount -5.
                CheckItem.Price = (item.TotalSales + item.AmountDiscount) * -1;
                CheckItem.VAT = item.AmountSalesVat * -1;
                CheckItem.Label = item.ProductLabel ?? "";
                CheckItem.SPIC = item.ProductClassCodeOFD ?? "";
                CheckItem.VATPercent = item.AmountSalesVat != 0 ? 12 : 0;
                CheckItem.PackageCode = item.TasnifPackageCode ?? "";
                CheckItem.OwnerType = 0;
                check.Items.Add(CheckItem);
            }
            // Payments are negated too, so they match the negative line totals.
            receivedCash = receivedCash * -1;
            receivedCard = receivedCard * -1;
            check.ReceivedCash = receivedCash;
            check.ReceivedCard = receivedCard;
            // A refund carries no phone, QR or card data.
            check.ExtraInfo = new ExtraInfo()
            {
            };
            var response = checkmanager.ReturnCheck(check, TerminalID, SaleReceiptDateTime, ReceiptSeq, FiscalSign);
            return response.Result;
        }

        public static UnsendCheckResponseModel GetUnsendCheckInfoByNumber(int number)
        {
            // Delegates the lookup by number to the check manager and returns its model unchanged.
            return checkmanager.GetFirstUnsendCheckInfoByNumber(number);
        }

        public static int GetUnsentCheckCount()
        {
            return checkmanager.GetUnsentCheckCount();
        }

        public static ResponseResult ResendUnsentChecksToOFD()
        {
            // Returns the Result of the manager's resend call.
            return checkmanager.ResendUnsent().Result;
        }

        public static void CheckFMStat()
        {
            // Any value returned by the statistics query is ignored here.
            fm.GetFMStats();
        }

        public static bool IsFMAviable()
        {
            // Any exception from the fiscal-machine query is reported as unavailable instead of
            // being passed on.
            try
            {
                return fm.IsFmAviable();
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
