/*
 * Builds a duplicate fiscal receipt as a WPF visual from a DocumentCheck and prints it. The
 * constructor fills the header from the SessionManager organization and user and from the check's
 * fields. It then adds text rows to PaymentTypeUniformGrid for each payment and to ProductsControl
 * for each item, and sets the footer text and the QR image. Print is the entry point: it builds
 * the control, fits its MainPanel to the default print queue's imageable area and sends it to the
 * printer. Two flags taken from prefixes of the organization's SAP type code choose the header and
 * footer wording.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Printing;
using System.Windows.Media;
using Pharmacy.POS.Win.Common;
using Newtonsoft.Json;

namespace Pharmacy.POS.Win.View.Cheque
{
    public partial class ChequePrintViewOFDUzDublicate : UserControl
    {
        /// <summary>
        /// Fills every named element of the XAML layout from the model and the current session, so
        /// SessionManager.Organization and CurrentUser must already be set when this runs.
        /// </summary>
        public ChequePrintViewOFDUzDublicate(DocumentCheck model)
        {
            InitializeComponent();

            // Both flags test the same code, so at most one of them can be true. Only IsNPCClinic
            // changes the firm-name line and the footer, while either flag switches the official
            // name to the organization's own name.
            var IsNPCClinic = (SessionManager.Organization.BusinessPartnerTypeSapCode.StartsWith("0013"));
            var IsNPCClinicAziz = (SessionManager.Organization.BusinessPartnerTypeSapCode.StartsWith("0017"));

            SessionManager.GetCurrentOrganization();

            // The firm and official name lines are filled only for a check with an end time, and
            // otherwise keep whatever the XAML gives them.
            if (model.EndTime != null)
            {
                TxtFirmName.Text = IsNPCClinic ? "Фойда олинмайдиган ёрдамчи хўжалик" : "O`zbekiston \"MELSANEX\"";
                if (IsNPCClinic || IsNPCClinicAziz)
                {
                    TxtFirmOficialName.Text = SessionManager.Organization.Name;
                }
                else
                {
                    TxtFirmOficialName.Text = "Контора маркази. Тошкент ш.";
                }
            }
            CheckType.Text = (model.IsReturn) ? "Қайтариш" : "Фискал Чек";

            TxtUserName.Text = "Касс аппарат: " + SessionManager.CurrentUser.UserName;
            TxtINN.Text = SessionManager.Organization.TaxNumberINN;
            TxtAddress.Text = SessionManager.Organization.AddressHouse;

            TxtShopSAPCode.Text = "Филиал СССП: " + SessionManager.Organization.SapCode;
            // The null-conditional leaves the date line empty when EndTime is null.
            TxtDateTime.Text = model.EndTime?.ToString("dd.MM.yyyy HH:mm");
            TxtPrintDateTime.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
            TxtChequeNumber.Text = "#" + model.DocumentNumber.ToString();
            // The copy line combines the receipt sequence with the check's DateTime, which is a
            // different value from the EndTime shown above.
            TxtFMCheckInfo.Text = string.Format("{0} нусха {1}", model.ReceiptSeq, model.DateTime.ToString("dd.MM.yyyy HH:mm"));
            TxtShopPhoneNumber.Text = "Тел рақам: " + SessionManager.Organization.Phone;

            // For a return, this replaces the label set earlier by the ternary with the upper-case
            // form.
            if (model.IsReturn)
            {
                CheckType.Text = "ҚАЙТАРИШ";
            }

            // Total VAT of all items, which is 0 for an empty item list. It feeds both the test
            // for the sum line and the VAT line.
            var productsBalanceTotal = model.Items.Sum(t => t.AmountSalesVat);

            // The sum line stays only when there is a discount or positive VAT. Otherwise it is
            // collapsed, so it takes no layout space.
            if (model.DiscountSales > 0 || productsBalanceTotal > 0)
            {
                TxtSum.Text = string.Format("СУММА:               {0, 15}", model.AmountSales);
            }
            else
            {
                TxtSum.Visibility = Visibility.Collapsed;
            }

            TxtNDS.Visibility = Visibility.Visible;
            // Widths such as {0, 27} right-align the number in a fixed column, and the monospaced
            // font keeps these columns lined up on the receipt.
            TxtNDS.Text = string.Format("ҚҚС(12%):   {0, 27}", productsBalanceTotal);

            if (model.DiscountSales > 0)
            {
                TxtDiscount.Text = string.Format("ЧЕГИРМА:         {0, 29}", model.DiscountSales);
            }
            else
            {
                TxtDiscount.Visibility = Visibility.Collapsed;
            }
            TxtGrandTotal.Text = string.Format("ЖАМИ: {0, 35}", model.TotalSales);
            TxtFMNumber.Text = model.TerminalID;
            TxtFMSign.Text = model.FiscalSign;
            TxtVirtualPosNumb.Text = SessionManager.AppSerialNumber;

            // Each payment adds two cells to the uniform grid: the payment type's description
            // label, then its amount right-aligned.
            foreach (var payment in model.Payments)
            {
                PaymentTypeUniformGrid.Children.Add(new TextBlock()
                {
                    FontFamily = new FontFamily("Courier New"),
                    FontSize = 12,
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = string.Format("ТО`ЛОВ: {0, 31}", payment.PaymentType.ToDescription()),
                });
                PaymentTypeUniformGrid.Children.Add(new TextBlock()
                {
                    FontFamily = new FontFamily("Courier New"),
                    FontSize = 12,
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Text = string.Format("{0, 30}", payment.Amount),
                });
            }
            // Each item adds a fixed sequence of blocks: name, amount and quantity line, optional
            // package name, class code, optional barcode, tax line, and a dotted separator.
            foreach (var item in model.Items)
            {
                // countStr is still empty when the first block is built, so the name is followed
                // by a tab, a line break and an empty second line.
                string countStr = "";
                ProductsControl.Children.Add(new TextBlock()
                {
                    FontFamily = new FontFamily("Courier New"),
                    FontSize = 12,
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = string.Format("{0}\t\n{1}", item.ProductDisplayNameForCheque, countStr),
                });
                countStr = "";
                // For quantity 0 or less the quantity part is left out, and only the amount is
                // printed.
                if (item.Quantity > 0)
                {
                    countStr = string.Format("Кол-во:{0} x {1} x {2}", item.Quantity, item.ProductUnit, item.PriceSales);
                }
                // Example: amount 10000, quantity 2, unit U and price 5000 give "Сумма:10000
                // Кол-во:2 x U x 5000"; with quantity 0 the result is "Сумма:10000" followed by
                // four spaces.
                countStr = string.Format("Сумма:{0}    {1}", item.AmountSales, countStr);
                ProductsControl.Children.Add(new TextBlock()
                {
                    FontFamily = new FontFamily("Courier New"),
                    FontSize = 11,
                    Margin = new Thickness(0, 0, 0, 0),
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = countStr,
                });
                if (!String.IsNullOrEmpty(item.TasnifPackageCodeName))
                {
                    ProductsControl.Children.Add(new TextBlock()
                    {
                        FontFamily = new FontFamily("Courier New"),
                        FontSize = 11,
                        Margin = new Thickness(0, 0, 0, 0),
                        TextWrapping = TextWrapping.Wrap,
                        FontWeight = FontWeights.Medium,
                        Text = item.TasnifPackageCodeName ?? "",
                    });
                }
                ProductsControl.Children.Add(new TextBlock()
                {
                    FontFamily = new FontFamily("Courier New"),
                    FontSize = 11,
                    Margin = new Thickness(0, 0, 0, 0),
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = $"МХИК:{item.ProductClassCodeOFD}",
                });
                // The test is on ProductBarcode, but the text printed is ProductBarcodeOFD.
                if (!String.IsNullOrEmpty(item.ProductBarcode))
                {
                    ProductsControl.Children.Add(new TextBlock()
                    {
                        FontFamily = new FontFamily("Courier New"),
                        FontSize = 11,
                        Margin = new Thickness(0, 0, 0, 0),
                        TextWrapping = TextWrapping.Wrap,
                        FontWeight = FontWeights.Medium,
                        Text = $"ШТРИХ:{item.ProductBarcodeOFD}",
                    });
                }
                ProductsControl.Children.Add(new TextBlock()
                {
                    FontFamily = new FontFamily("Courier New"),
                    FontSize = 11,
                    Margin = new Thickness(0, 0, 0, 0),
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = $"Партия:{item.ProductLabel}",
                });
                // A zero VAT amount prints the fixed no-VAT text, and a non-zero amount prints the
                // amount with the rate label.
                countStr = item.AmountSalesVat != 0 ? string.Format("12%ҚКМ тулов:{0}", item.AmountSalesVat) : "НДС:Без";
                // From the year in this check onward, as read from the local clock when the
                // receipt is built, the wording for non-zero VAT is replaced. The zero-VAT text
                // stays the same.
                if (DateTime.Now.Year >= 2023)
                {
                    countStr = item.AmountSalesVat != 0 ? string.Format("Солик ставкаси:12%; Солик қиймати:{0}", item.AmountSalesVat) : "НДС:Без";
                }

                ProductsControl.Children.Add(new TextBlock()
                {
                    FontFamily = new FontFamily("Courier New"),
                    FontSize = 11,
                    Margin = new Thickness(5, 0, 0, 0),
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = countStr,
                });
                // A dotted one-pixel rectangle separates item blocks. Its dash array of 1 and 2
                // draws one unit of stroke followed by a two-unit gap.
                ProductsControl.Children.Add(new System.Windows.Shapes.Rectangle()
                {
                    Stroke = Brushes.Black,
                    StrokeThickness = 1.0001,
                    StrokeDashArray = new DoubleCollection() { 1, 2 },
                    Margin = new Thickness(0, 1, 0, 1)
                });
            }

            // The footer wording depends only on IsNPCClinic. In the other branch the text is
            // still set, but pnlBot is Hidden, which keeps its space in the layout without drawing
            // it.
            if (IsNPCClinic)
            {
                TxtBot.Text = "товарни қайтариш 10 кун ичида\nларда(ҳақиқий СОЛИК ХИСОБ\nФАКТУРАСИ берилган холатда)\nамалга оширилади.";
                TxtCallCenter.Text = "XXK руйхатида турганлар хизмат қила олади";
            }
            else
            {
                pnlBot.Visibility = Visibility.Hidden;
                TxtBot.Text = "товарлар qайтариш 10 кун ичида\nlарда(QQС қиймати курсатилган холатда)\nамалга оширилади.";
                TxtCallCenter.Text = "Call-Center рақами 1050 ушбу телефон\nраками орқали бутун Узбекистон буйича\nқўнғироқ қилиш мувофик тарифлар\nбўйича ундирилади.";
            }

            // The QR image is generated only for a non-blank URL, so the image keeps its XAML
            // source otherwise.
            if (!string.IsNullOrWhiteSpace(model.QRCodeURL))
            {
                QRCode.Source = QRCodeHelper.GenerateQRCodeImageSource(model.QRCodeURL);
            }
        }

        /// <summary>
        /// Returns false for a missing model, for an empty item list, or when building or printing
        /// throws. Otherwise it returns true, even when no print queue or imageable area was found
        /// and nothing was sent.
        /// </summary>
        public static bool Print(DocumentCheck model)
        {

            // Rejected before any UI is built, so an empty check never reaches the printer.
            if (model == null || !model.Items.Any())
            {
                return false;
            }
            var view = new ChequePrintViewOFDUzDublicate(model);
            try
            {
                var printControl = view.MainPanel;
                PrintDialog printDialog = new PrintDialog();
                // PrintDialog is never shown here; its PrintQueue is the default queue, and its
                // capabilities give the printable area.
                if (printDialog.PrintQueue != null)
                {
                    System.Printing.PrintCapabilities printCapabilities = printDialog.PrintQueue.GetPrintCapabilities();
                    if (printCapabilities.PageImageableArea != null)
                    {
                        // Fixing the width to the printable width first means the measure below
                        // only has to find the natural height of the content.
                        printControl.Width = printCapabilities.PageImageableArea.ExtentWidth;
                        printControl.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                        Size sz = printControl.DesiredSize;
                        // The smaller ratio keeps the whole receipt on one page. Example: area 280
                        // by 1100, desired size 280 by 1200, giving min(1, 0.917) = 0.917.
                        double scale = Math.Min(printCapabilities.PageImageableArea.ExtentWidth / sz.Width,
                                                printCapabilities.PageImageableArea.ExtentHeight / sz.Height);
                        printControl.LayoutTransform = new ScaleTransform(scale, scale);
                        // The arrange height is capped at the page height, and a shorter receipt
                        // keeps its own measured height.
                        Size sz1 = new Size(printCapabilities.PageImageableArea.ExtentWidth, Math.Min(printCapabilities.PageImageableArea.ExtentHeight, sz.Height));
                        // A second measure and an arrange are needed so that the scale transform
                        // takes effect before PrintVisual renders the panel.
                        printControl.Measure(sz1);
                        // The origin is the offset of the imageable area on the page, so the
                        // content starts inside the printer's margins.
                        Point origin = new Point(printCapabilities.PageImageableArea.OriginWidth, printCapabilities.PageImageableArea.OriginHeight);
                        printControl.Arrange(new Rect(origin, sz1));

                        printDialog.PrintVisual(printControl, "Принтати чек");
                    }
                }
                // Reached whenever no exception occurred, whether or not PrintVisual was called.
                return true;
            }

            catch (Exception x)
            {
                // The exception is logged as a warning and the method returns false.
                LoggerManager.Warning(x);
            }
            return false;
        }

    }
}
