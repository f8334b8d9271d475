/*
 * Builds a printable fiscal receipt control from a DocumentCheck and prints it. The constructor
 * fills header text from SessionManager's organization, user and shift. It fills totals, fiscal
 * fields and the QR image from the model. Items that match on every display field are merged into
 * one group, and each group becomes a stack of text blocks ending in a dotted separator inside
 * ProductsControl; each payment becomes a name/amount pair in PaymentTypeUniformGrid. The static
 * Print method builds the control, fits MainPanel to the printer's imageable area and prints it,
 * logging any exception and returning false.
 */
using OFD.CashApp;
using Pharmacy.POS.Common;
using Pharmacy.POS.Win.Common;
using System;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Pharmacy.POS.Win.View.Cheque
{
    /// <summary>
    /// Interaction logic for ChequePrintViewOFDUz.xaml
    /// </summary>
    public partial class ChequePrintViewOFDUz : UserControl
    {
        /// <summary>
        /// All content is set here in one pass, so the control shows the model's state as it was at
        /// construction; a changed model needs a new instance.
        /// </summary>
        public ChequePrintViewOFDUz(DocumentCheck model)
        {
            InitializeComponent();

            // Runs before the SessionManager.Organization reads that follow; its return value is
            // not kept.
            SessionManager.GetCurrentOrganization();
            // Both flags come from the prefix of BusinessPartnerTypeSapCode, which must be
            // non-null or StartsWith throws before any field is filled.
            bool isHeadShop = SessionManager.Organization.BusinessPartnerTypeSapCode.StartsWith("150");
            bool IsK = SessionManager.Organization.BusinessPartnerTypeSapCode.StartsWith("250");

            // The firm names are set only when EndTime has a value; otherwise those two blocks
            // keep whatever the XAML gives them.
            if (model.EndTime != null)
            {
                TxtFirmName.Text = isHeadShop ? "Farmatsevtika ishlab chiqarish korxonasi" : "Savdo va Logistika XK";
                // Either prefix flag shows the organization's own name; every other organization
                // gets the fixed official name.
                if ((isHeadShop || IsK))
                {
                    TxtFirmOficialName.Text = SessionManager.Organization.Name;
                }
                else
                {
                    TxtFirmOficialName.Text = "Sample Trade LLC";
                }
            }

            // Only ChequeReturn gets the return title; every other document type gets the payment
            // receipt title.
            CheckType.Text = model.DocumentCheckType == BatchOperationDocType.ChequeReturn ? "Mahsulotlar qaytarildi" : "To’lov kvitansiyasi";
            TxtUserName.Text = "Kassir: " + SessionManager.CurrentUser.UserName;
            TxtINN.Text = SessionManager.Organization.TaxNumberINN;
            TxtAddress.Text = SessionManager.Organization.AddressHouse;

            TxtShopSAPCode.Text = "SAP KOD:" + SessionManager.Organization.SapCode;
            // A null EndTime leaves this text null, so the block shows nothing.
            TxtDateTime.Text = model.EndTime?.ToString("d MMM яяяя, HH:mm");
            TxtChequeNumber.Text = "No" + model.DocumentNumber.ToString();
            // This line uses model.DateTime, not EndTime, so it still shows a date when EndTime is
            // null.
            TxtFMCheckInfo.Text = $"Check Seq: {model.ReceiptSeq} Date: {model.DateTime.ToString("d MMM яяяя, HH:mm")}";
            TxtShopPhoneNumber.Text = "Tel: " + SessionManager.Organization.Phone;
            ShiftNumber.Text = SessionManager.GetOfdShift().Number.ToString();

            // TxtSum is shown only when there is a discount, and then shows the sales amount.
            if (model.DiscountSales > 0)
            {
                TxtSum.Visibility = Visibility.Visible;
                TxtSum.Text = $"{model.AmountSales}";
            }
            else
            {
                TxtSum.Visibility = Visibility.Collapsed;
            }

            // VAT is summed over the raw items before grouping, and the block is shown even when
            // the sum is zero.
            decimal nds = model.Items.Sum(x => x.AmountSalesVat);
            TxtNDS.Visibility = Visibility.Visible;
            TxtNDS.Text = $"{nds}";

            // TxtDiscount is collapsed when the discount is zero or negative, the same condition
            // that collapses TxtSum above.
            if (model.DiscountSales > 0)
            {
                TxtDiscount.Text = $"{model.DiscountSales}";
            }
            else
            {
                TxtDiscount.Visibility = Visibility.Collapsed;
            }
            TxtGrandTotal.Text = $"{model.TotalSales}";
            TxtFMNumber.Text = model.TerminalID;
            TxtFMSign.Text = model.FiscalSign;
            TxtVirtualPosNumb.Text = SessionManager.AppSerialNumber;
            //Payment type section
            foreach (var p in model.Payments)
            {
                // Each payment adds exactly two children, its type description and then its
                // amount, so the grid's cells pair up name and amount in order.
                PaymentTypeUniformGrid.Children.Add(new TextBlock()
                {
                    FontFamily = new FontFamily("саЊрап Саап"),
                    FontSize = 12,
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = $"{p.PaymentType.ToDescription()}"
                });
                PaymentTypeUniformGrid.Children.Add(new TextBlock()
                {
                    FontFamily = new FontFamily("саЊрап Саап"),
                    FontSize = 12,
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Text = $"{p.Amount}"
                });
            }


            // Lines that agree on name, price, unit, package, class code and barcode merge into
            // one group; for example, two lines of the same product at price 5000 with quantities
            // 1 and 2 and amounts 5000 and 10000 become one row with quantity 3 and amount 15000.
            // Labels are collected without blanks or duplicates.
            var groupByItems = model.Items
            .GroupBy(g => new
            {
                g.ProductDisplayNameForCheque,
                g.PriceSales,
                g.ProductUnit,
                g.TasnifPackageCodeName,
                g.ProductClassCodeOFD,
                g.ProductBarcode,
            })
            .Select(s => new
            {
                s.Key.ProductDisplayNameForCheque,
                s.Key.PriceSales,
                s.Key.ProductUnit,
                s.Key.TasnifPackageCodeName,
                s.Key.ProductClassCodeOFD,
                s.Key.ProductBarcode,
                Quantity = s.Sum(ss => ss.Quantity),
                AmountSales = s.Sum(ss => ss.AmountSales),
                ProductLabelList = s.Where(w => !String.IsNullOrWhiteSpace(w.ProductLabel)).Select(ss => ss.ProductLabel).Distinct(),
                AmountSalesVat = s.Sum(ss => ss.AmountSalesVat),                
            });

            // Each group adds, in order, the name, the amount line, the optional package name, the
            // class code, the optional barcode, one line per label, the tax line and a separator.
            foreach (var item in groupByItems)
            {
                //ProductDisplayNameForCheque
                string _quantity = "";
                ProductsControl.Children.Add(new TextBlock()
                {
                    FontFamily = new FontFamily("саЊрап Саап"),
                    FontSize = 12,
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = $"{item.ProductDisplayNameForCheque} {_quantity}"
                });

                _quantity = "";
                // With quantity 3, unit "pcs" and price 5000 the next line reads "15000  3 pcs  x
                // 5000"; when quantity is zero or negative only the amount and trailing spaces
                // remain.
                if (item.Quantity > 0)
                {
                    _quantity = $"{ item.Quantity } { item.ProductUnit}  x { item.PriceSales}";
                }
                _quantity = $"{item.AmountSales}  { _quantity}";
                ProductsControl.Children.Add(new TextBlock()
                {
                    FontFamily = new FontFamily("саЊрап Саап"),
                    FontSize = 11,
                    Margin = new Thickness(0, 0, 0, 0),
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = _quantity
                });

                // The package line is added only for a non-empty name, so the null fallback in its
                // text is never used.
                if (!string.IsNullOrEmpty(item.TasnifPackageCodeName))
                {
                    ProductsControl.Children.Add(new TextBlock()
                    {
                        FontFamily = new FontFamily("саЊрап Саап"),
                        FontSize = 11,
                        Margin = new Thickness(0, 0, 0, 0),
                        TextWrapping = TextWrapping.Wrap,
                        FontWeight = FontWeights.Medium,
                        Text = item.TasnifPackageCodeName ?? ""
                    });
                }

                ProductsControl.Children.Add(new TextBlock()
                {
                    FontFamily = new FontFamily("саЊрап Саап"),
                    FontSize = 11,
                    Margin = new Thickness(0, 0, 0, 0),
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = $"ИКПУ коди:  {item.ProductClassCodeOFD}"
                });

                //********Product barcode************
                if (!string.IsNullOrEmpty(item.ProductBarcode))
                {
                    // The barcode line is skipped for a null or empty barcode.
                    ProductsControl.Children.Add(new TextBlock()
                    {
                        FontFamily = new FontFamily("саЊрап Саап"),
                        FontSize = 11,
                        Margin = new Thickness(0, 0, 0, 0),
                        TextWrapping = TextWrapping.Wrap,
                        FontWeight = FontWeights.Medium,
                        Text = $"Өлчов бирлиги коди: {item.ProductBarcode}"
                    });
                }

                //Product labels
                foreach (var lbl in item.ProductLabelList)
                {
                    // One line per distinct, non-blank label; a group with no labels adds none.
                    ProductsControl.Children.Add(new TextBlock()
                    {
                        FontFamily = new FontFamily("саЊрап Саап"),
                        FontSize = 11,
                        Margin = new Thickness(0, 0, 0, 0),
                        TextWrapping = TextWrapping.Wrap,
                        FontWeight = FontWeights.Medium,
                        Text = $"Markirovka:  {lbl}" 
                    });
                }

                //QQS - VAT
                string qqs = item.AmountSalesVat == 0 ? $"ҚҚС киритилмаган" : $"Soliq QQS: {item.AmountSalesVat:N2}";

                // The year comes from the clock at print time, not from the document's date. From
                // 2023 on, only the non-zero label changes; a zero VAT amount shows the same text
                // either way.
                if (DateTime.Now.Year >= 2023)
                {
                    qqs = item.AmountSalesVat == 0 ? $"ҚҚС киритилмаган" : $"Soliqlar: {item.AmountSalesVat:N2}";
                }
                
                ProductsControl.Children.Add(new TextBlock()
                {
                    FontFamily = new FontFamily("саЊрап Саап"),
                    FontSize = 11,
                    Margin = new Thickness(5, 0, 0, 0),
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = qqs
                });

                //Innerline - dividend
                ProductsControl.Children.Add(new Rectangle
                {
                    Stroke = Brushes.Black,
                    StrokeThickness = 1.0001,
                    StrokeDashArray = new DoubleCollection { 1, 2 },
                    Margin = new Thickness(0, 1, 0, 1)
                });
            }
            // pnlBot stays visible only for the first prefix flag; otherwise it is hidden, but it
            // still takes up its layout space.
            if (isHeadShop)
            {
                TxtBot.Text = "https://shop.example";
                TxtCallCenter.Text = "Savol va Takliflar uchun 1111 raqamiga tel qiling.";
            }
            else
            {
                pnlBot.Visibility = Visibility.Hidden;
                TxtBot.Text = "https://bot.example";
                TxtCallCenter.Text = "Savol va Takliflar uchun 2222 raqamiga tel qiling.";
            }

            // QRCode keeps its XAML source when the URL is null, empty or whitespace.
            if (!string.IsNullOrWhiteSpace(model.QRCodeURL))
            {
                QRCode.Source = QRCodeHelper.GenerateQRCodeImageSource(model.QRCodeURL);
            }
        }

        /// <summary>
        /// Returns true when no exception occurs, even when nothing reaches the printer because
        /// there is no queue or no imageable area.
        /// </summary>
        public static bool Print(DocumentCheck model)
        {
            // With no model, or a model whose Items is empty, no control is built and nothing is
            // printed.
            if (model == null || !model.Items.Any()) return false;
            // Returns false without building anything when there is no model or no items.
            ChequePrintViewOFDUz cheq = new ChequePrintViewOFDUz(model);
            try
            {
                var panel = cheq.MainPanel;
                // The dialog is never shown; its default PrintQueue is used directly.
                var dialog = new PrintDialog();
                var queue = dialog.PrintQueue;
                if (queue != null)
                {
                    // Get printer capabilities                
                    var capabilities = queue.GetPrintCapabilities();
                    // Without an imageable area the panel is not measured or printed, yet the
                    // method still returns true.
                    if (capabilities.PageImageableArea != null)
                    {
                        // The width is fixed before the first measure, so text wrapping is
                        // computed against the paper width.
                        panel.Width = capabilities.PageImageableArea.ExtentWidth;

                        // Measure and arrange the thing
                        panel.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        var size = panel.DesiredSize;
                        // The scale is the smaller of the width and height ratios. For example, an
                        // area of 280 by 1100 with a desired size of 280 by 2000 gives min(1,
                        // 0.55) = 0.55, which shrinks the whole receipt to fit one page.
                        var scale = Math.Min(capabilities.PageImageableArea.ExtentWidth / size.Width,
                                             capabilities.PageImageableArea.ExtentHeight / size.Height);

                        // Apply scale transform
                        panel.LayoutTransform = new ScaleTransform(scale, scale);

                        // Measure and arrange using the new size
                        size = new Size(capabilities.PageImageableArea.ExtentWidth,
                                        Math.Min(capabilities.PageImageableArea.ExtentHeight, size.Height));
                        // The second measure uses the page width and a height capped at the
                        // imageable height, which is 1100 in that example.
                        panel.Measure(size);
                        var origin = new Point(capabilities.PageImageableArea.OriginWidth,
                                               capabilities.PageImageableArea.OriginHeight);
                        // Arranging at the imageable origin offsets the visual past the printer's
                        // unprintable margins.
                        panel.Arrange(new Rect(origin, size));

                        // Print 
                        dialog.PrintVisual(panel, "shop-cheque"); //ticket
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Failures from building capabilities, layout or printing are logged as warnings
                // instead of propagating, and the method then returns false.
                LoggerManager.Warning(ex);
            }

            return false;
        }
    }
}
