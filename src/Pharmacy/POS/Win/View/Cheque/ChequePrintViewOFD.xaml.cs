/*
 * Builds a printable receipt view for a sale or return document and sends it to the default
 * printer. The constructor fills the layout's text blocks from the document and the session's
 * organization and user. It adds one group of text lines per item to a panel and sets the QR code
 * image. The static Print method builds that view, scales its main panel to fit the printer's
 * printable area, and prints it as a visual. Print reports failure for a null or empty document or
 * when printing throws.
 */
using OFD.CashApp;
using Pharmacy.POS.Common;
using Pharmacy.POS.Win.Common;
using Pharmacy.POS.Win.Ofd;
using System;
using System.Linq;
using System.Management;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Pharmacy.POS.Win.View.Cheque
{
    public partial class ChequePrintViewOFD : UserControl
    {

        /// <summary>
        /// The JIT is told never to inline this constructor, so it always runs in its own stack
        /// frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public ChequePrintViewOFD(DocumentCheck model)
        {
            InitializeComponent();

            // Organizations whose partner type code starts with "Dist" get different titles and
            // footer texts further down.
            var isDistributor = SessionManager.Organization.BusinessPartnerTypeSapCode.StartsWith("Dist");

            // A set end time selects the completed-document title, with the wording chosen by the
            // distributor flag; otherwise the sale title is shown.
            if (model.EndTime != null)
            {

                TxtFirmName.Text = isDistributor ? "КАССОВЫЙ ЧЕК ЗАКУПКИ" : "КАССОВЫЙ ЧЕК ВОЗВРАТА";

            }
            else
            {

                TxtFirmName.Text = "КАССОВЫЙ ЧЕК ПРОДАЖИ";

            }

            SessionManager.GetCurrentOrganization();

            TxtUserName.Text = "Кассир: " + SessionManager.CurrentUser.UserName;
            TxtINN.Text = SessionManager.Organization.TaxNumberINN;
            TxtAddress.Text = SessionManager.Organization.AddressHouse;
            // Completed documents show their own end time; otherwise the database server's current
            // time is printed, in the same format.
            TxtDateTime.Text = model.EndTime != null ? model.EndTime.Value.ToString(Constants.SaleTotalDateFormat) : SessionManager.DbServerDateTime().ToString(Constants.SaleTotalDateFormat);
            TxtShopSAPCode.Text = $"Код аптеки: {SessionManager.Organization.SapCode}";

            TxtChequeNumber.Text = model.EndTime != null ? "ЧЕК ПРОДАЖИ: " + model.DocumentNumber.ToString() : "КАССОВЫЙ ЧЕК ПРОДАЖИ";
            if (model.IsReturn)
            {
                // For returns, a completed document gets the return label and number; otherwise
                // the label is the same as for a sale.
                TxtChequeNumber.Text = model.EndTime != null ? "ЧЕК ВОЗВРАТА: " + model.DocumentNumber.ToString() : "КАССОВЫЙ ЧЕК ПРОДАЖИ";
            }


            // The VAT total is the sum of the per-item VAT amounts, and it drives both the
            // discounted-sum line and the VAT line below.
            var nds = model.Items.Sum(a => a.AmountSalesVat);

            // The "with discount" sum appears when there is a discount or any VAT; with neither,
            // the line is collapsed and takes no space.
            if (model.DiscountSales > 0 || nds > 0)
            {
                TxtSum.Text = string.Format("С УЧЕТОМ СКИДКИ: {0}", model.AmountSales);
            }
            else
            {
                TxtSum.Visibility = Visibility.Collapsed;
            }

            if (nds > 0)
            {
                TxtNDS.Visibility = Visibility.Visible;
                TxtNDS.Text = string.Format("В том числе НДС: {0}", nds);
            }
            else
            {
                // Hidden, unlike Collapsed, keeps the VAT line's space in the layout.
                TxtNDS.Visibility = Visibility.Hidden;
            }

            if (model.DiscountSales > 0)
            {
                TxtDiscount.Text = string.Format("СКИДКА: {0}", model.DiscountSales);
            }
            else
            {
                TxtDiscount.Visibility = Visibility.Collapsed;
            }

            // Completed documents print their stored total; otherwise a total summed from the
            // items is printed only when the organization's setting allows it.
            if (model.EndTime != null)
            {
                TxtGrandTotal.Text = string.Format("ИТОГ: {0}", model.TotalSales);
            }
            else if (SessionManager.Organization.ShowTotalOnTmpCheque)
            {
                TxtGrandTotal.Text = string.Format("ИТОГ: {0}", model.Items.Sum(s => s.TotalSales));
            }

            // A null cash or card amount collapses its line, but the text is still set below, so a
            // null formats as an empty value.
            if (model.TotalCash == null)
            {
                TxtTotalCash.Visibility = Visibility.Collapsed;
            }

            if (model.TotalATM == null)
            {
                TxtTotalATM.Visibility = Visibility.Collapsed;
            }
            TxtTotalCash.Text = string.Format("НАЛИЧНЫЕ: {0}", model.TotalCash);
            TxtTotalATM.Text = string.Format("БЕЗ НАЛИЧНЫЕ: {0}", model.TotalATM);
            TxtFMNumber.Text = model.TerminalID;
            TxtFMSign.Text = model.FiscalSign;
            var last12 = "";
            // The prefix is stripped from the terminal info, and only the last 12 characters are
            // kept. For example, a 15-character remainder becomes Substring(3), leaving its last
            // 12 characters. Shorter remainders are shown whole, and empty or null info leaves the
            // field empty.
            if (!string.IsNullOrEmpty(OfdPosClientInitiator.OfdPosClient.GetTerminalInfo()))
            {
                last12 = OfdPosClientInitiator.OfdPosClient.GetTerminalInfo().Replace("VirtualPosNumb:", "");
            }
            if (last12.Length >= 12)
            {
                TxtVirtualPosNumb.Text = last12.Substring(last12.Length - 12);
            }
            else
            {
                TxtVirtualPosNumb.Text = last12;
            }
            foreach (DocumentCheckLineItem product in model.Items)
            {
                // The first line of each item is its display name and sale price; text is still
                // empty here, so only a trailing space follows.
                var text = "";

                ProductsControl.Children.Add(new TextBlock
                {
                    FontFamily = new FontFamily("Garamond"),
                    FontSize = 12,
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = string.Format("{0} {1} {2}", product.ProductDisplayNameForCheque, product.PriceSales, text)
                });

                text = "";
                // The quantity × unit × price breakdown is only added for positive quantities, and
                // it is placed after the line amount.
                if (product.Quantity > 0)
                {
                    text = string.Format("{0} x {1} x {2} = ", product.Quantity, product.ProductUnit, product.PriceSales);
                }
                text = string.Format("{0}  {1}", product.AmountSales, text);
                ProductsControl.Children.Add(new TextBlock
                {
                    FontFamily = new FontFamily("Garamond"),
                    FontSize = 11,
                    Margin = new Thickness(5, 0, 0, 0),
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = text
                });

                // A VAT line appears only for items with VAT, and a discount line only for items
                // with a discount.
                if (product.AmountSalesVat > 0)
                {
                    ProductsControl.Children.Add(new TextBlock
                    {
                        FontFamily = new FontFamily("Garamond"),
                        FontSize = 11,
                        Margin = new Thickness(5, 0, 0, 0),
                        TextWrapping = TextWrapping.Wrap,
                        FontWeight = FontWeights.Medium,
                        Text = string.Format("Сумма без НДС: {0}", product.AmountSalesVat)
                    });
                }

                if (product.AmountDiscount > 0)
                {
                    ProductsControl.Children.Add(new TextBlock
                    {
                        FontFamily = new FontFamily("Garamond"),
                        FontSize = 11,
                        Margin = new Thickness(5, 0, 0, 0),
                        TextWrapping = TextWrapping.Wrap,
                        FontWeight = FontWeights.Medium,
                        Text = string.Format("Скидка ({0} %): {1}", product.DiscountPercent, product.AmountDiscount)
                    });
                }

                // The dotted rectangle acts as a separator between items in the panel.
                ProductsControl.Children.Add(new System.Windows.Shapes.Rectangle
                {
                    Stroke = Brushes.Black,
                    StrokeThickness = 1.0001f,
                    StrokeDashArray = new DoubleCollection() { 1, 2 },
                    Margin = new Thickness(0, 1, 0, 1)
                }
                );
            }



            if (isDistributor)
            {
                TxtBot.Text = "Благодарим за сотрудничество";
                TxtCallCenter.Text = "г.Ашгабат ул.32, дом 23а";
            }
            else
            {
                TxtBot.Text = "Благодарим за посещение аптеки Лекарства Туркменистана";
                TxtCallCenter.Text = "Контакты: Call-center (+993) 641 55611 (время работы 9:00 до 18:00)";
            }

            BitmapImage bitmapImage = new BitmapImage();
            // The QR code is only generated when the document has a URL; otherwise the image keeps
            // its XAML source.
            if (!string.IsNullOrWhiteSpace(model.QRCodeURL))
            {
                QRCode.Source = QRCodeHelper.GenerateQRCodeImageSource(model.QRCodeURL);
            }


        }

        public static bool Print(DocumentCheck model)
        {

            // A null document or one without items is rejected before any view is built or printer
            // is touched.
            if (model == null || !model.Items.Any())
            {
                return false;
            }

            ChequePrintViewOFD chq = new ChequePrintViewOFD(model);

            try
            {
                var stackPanel = chq.MainPanel;
                var dlg = new System.Windows.Controls.PrintDialog();
                // The dialog is never shown, so its PrintQueue is the default queue, and printing
                // goes there directly.
                var printQueue = dlg.PrintQueue;


                if (printQueue != null)
                {

                    var printCapabilities = printQueue.GetPrintCapabilities();

                    // The panel is first measured at the printable width with unlimited height to
                    // get its natural size. A uniform scale then fits both dimensions. For
                    // example, a width of 280 with a desired size of 280×1400 on a 1000-high area
                    // gives sf = min(1, 0.714) = 0.714.
                    if (printCapabilities.PageImageableArea != null)
                    {
                        stackPanel.Width = printCapabilities.PageImageableArea.ExtentWidth;
                        stackPanel.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                        System.Windows.Size sz = stackPanel.DesiredSize;
                        double sf = Math.Min(printCapabilities.PageImageableArea.ExtentWidth / sz.Width,
                            printCapabilities.PageImageableArea.ExtentHeight / sz.Height);
                        stackPanel.LayoutTransform = new System.Windows.Media.ScaleTransform(sf, sf);
                        var visibleSize = new System.Windows.Size(
                            printCapabilities.PageImageableArea.ExtentWidth,
                            Math.Min(printCapabilities.PageImageableArea.ExtentHeight, sz.Height));
                        // The panel is remeasured and arranged at the area's origin, with a height
                        // capped at the page height, before PrintVisual renders it.
                        stackPanel.Measure(visibleSize);
                        var origin = new System.Windows.Point(
                            printCapabilities.PageImageableArea.OriginWidth,
                            printCapabilities.PageImageableArea.OriginHeight);
                        stackPanel.Arrange(new System.Windows.Rect(origin, visibleSize));
                        dlg.PrintVisual(stackPanel, "Pattern Report");
                    }
                }

                // True is returned whenever nothing threw, even when there was no queue or
                // printable area and nothing was printed.
                return true;
            }
            catch (Exception exception)
            {
                // Printing errors are logged as warnings and reported to the caller as false, not
                // rethrown.
                LoggerManager.Warning(exception);
            }

            return false;
        }

    }
}
