/*
 * Builds a printable receipt from a DocumentCheck and sends it to the default printer. The
 * constructor fills named text fields from the model and from SessionManager, then appends
 * per-item rows to ProductsControl. Print creates the view, fits MainPanel to the printer's
 * imageable area, and prints it. The model's EndTime decides paid versus unpaid wording
 * throughout, so a null EndTime is treated as an unfinished cheque.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Pharmacy.POS.Win.View.Cheque
{
    public partial class ChequePrintView : UserControl
    {
        public ChequePrintView(DocumentCheck model)
        {
            InitializeComponent();
            // This prefix test picks one of two firm names here and one of two footers at the end,
            // so both places must agree.
            var isSelectedSapCode = SessionManager.Organization.BusinessPartnerTypeSapCode.StartsWith("L");
            // An unpaid cheque shows the not-paid label instead of any firm name.
            TxtFirmName.Text = model.EndTime == null ? "NOT PAID" : isSelectedSapCode ? "NEW FARM PHARM" : "MITADEX FARM LLC";

            TxtUserName.Text = "Администратор в POS: " + SessionManager.CurrentUser.UserName;
            TxtPos.Text = "Касса: " + SessionManager.CashNumber;
            // An unpaid cheque has no end time, so the database server's current time is printed
            // instead.
            TxtDateTime.Text = (model.EndTime == null ? SessionManager.DbServerDateTime() : model.EndTime.Value).ToString("dd.MM.yyyy HH:mm:ss");
            TxtShopSAPCode.Text = "Аптека: " + SessionManager.Organization.SapCode;
            TxtChequeNumber.Text = model.EndTime == null ? "" : "Check N: " + model.DocumentNumber;
            // A return cheque overrides the number set above, and also shows the not-paid text
            // when unpaid rather than an empty string.
            if (model.IsReturn)
                TxtChequeNumber.Text = model.EndTime == null ? "NOT PAID" : "Check (return) N: " + model.DocumentNumber;

            decimal sumVat = model.Items.Sum(c => c.AmountSalesVat);
            // The pre-discount sum line appears only when a discount or VAT total exists; for
            // example, discount 0 and VAT 0 collapse it and leave only the total.
            if (model.DiscountSales > 0 || sumVat > 0)
                TxtSum.Text = string.Format("Сумма: {0:###,##0.00} с.", model.AmountSales);
            else
                TxtSum.Visibility = Visibility.Collapsed;
            if (sumVat > 0)
            {
                TxtNDS.Visibility = Visibility.Visible;
                TxtNDS.Text = string.Format("Офиц. сумма: {0:###,##0.00} с.", sumVat);
            }
            else
                TxtNDS.Visibility = Visibility.Hidden;
            if (model.DiscountSales > 0)
                TxtDiscount.Text = string.Format("Сумма скидки: {0:###,##0.00} с.", model.DiscountSales);
            else
                TxtDiscount.Visibility = Visibility.Collapsed;
            // When the cheque is unpaid and the organization flag is off, TxtTotal keeps whatever
            // text the markup gives it.
            if (model.EndTime != null)
                TxtTotal.Text = string.Format("Итого: {0:###,##0.00} с.", model.TotalSales);
            else if (SessionManager.Organization.ShowTotalOnTmpCheque)
                TxtTotal.Text = string.Format("Итого: {0:###,##0.00} с.", model.Items.Sum(i => i.TotalSales));

            foreach (var line in model.Items)
            {
                var detail = "";
                ProductsControl.Children.Add(new TextBlock
                {
                    FontFamily = new FontFamily("Times New Roman"),
                    FontSize = 12,
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = string.Format("{0}\t\t{1:###,##0.00} с. {2}",
                        line.ProductDisplayNameForCheque,
                        line.PriceSales, detail)
                });
                detail = "";
                // A zero or negative quantity leaves the quantity-times-price part out, so the row
                // shows only the line amount.
                if (line.Quantity > 0)
                    detail = string.Format("{0} {1} * {2:###,##0.00}", line.Quantity, line.ProductUnit, line.PriceSales);

                detail = string.Format("\t{0:###,##0.00} с.  {1}", line.AmountSales, detail);
                ProductsControl.Children.Add(new TextBlock
                {
                    FontFamily = new FontFamily("Times New Roman"),
                    FontSize = 11,
                    Margin = new Thickness(5, 0, 0, 0),
                    TextWrapping = TextWrapping.Wrap,
                    FontWeight = FontWeights.Medium,
                    Text = detail
                });
                if (line.AmountSalesVat > 0)
                    ProductsControl.Children.Add(new TextBlock
                    {
                        FontFamily = new FontFamily("Times New Roman"),
                        FontSize = 11,
                        Margin = new Thickness(5, 0, 0, 0),
                        TextWrapping = TextWrapping.Wrap,
                        FontWeight = FontWeights.Medium,
                        Text = string.Format("официальная цена: {0:###,##0.00} с.", line.AmountSalesVat)
                    });
                if (line.AmountDiscount > 0)
                    ProductsControl.Children.Add(new TextBlock
                    {
                        FontFamily = new FontFamily("Times New Roman"),
                        FontSize = 11,
                        Margin = new Thickness(5, 0, 0, 0),
                        TextWrapping = TextWrapping.Wrap,
                        FontWeight = FontWeights.Medium,
                        Text = string.Format("Скидка {0}%: {1:###,##0.00} с.", line.DiscountPercent, line.AmountDiscount)
                    });
                // A dotted rectangle separates one item's rows from the next.
                ProductsControl.Children.Add(new Rectangle
                {
                    Stroke = Brushes.Black,
                    StrokeThickness = 1.0001f,
                    StrokeDashArray = new DoubleCollection { 1, 2 },
                    Margin = new Thickness(0, 1, 0, 1)
                });
            }
            if (isSelectedSapCode)
            {
                TxtBot.Text = "Чек карасаңыз, Wake Пробиркасы болсун, Феникс быйылан жеңет эми.";
                TxtCallCenter.Text = "Call Center : 6 - 88 - 88 - 88";
            }
            else
            {
                TxtBot.Text = "Благодарим за покупку, ждём вас вновь!!!";
                TxtCallCenter.Text = "Call Center : 6 - 88 - 88 - 88";
            }
        }

        public static bool Print(DocumentCheck model)
        {
            // A null model or a cheque without items prints nothing and reports false.
            if (model == null || !model.Items.Any())
                return false;
            var view = new ChequePrintView(model);
            try
            {
                var root = view.MainPanel;

                var dlg = new PrintDialog();
                var printQueue = dlg.PrintQueue;
                if (printQueue != null)
                {
                    var printCapabilities = printQueue.GetPrintCapabilities();
                    if (printCapabilities.PageImageableArea != null)
                    {
                        // Fixing the width to the printable width before measuring with unlimited
                        // height gives the receipt's natural height at that width.
                        root.Width = printCapabilities.PageImageableArea.ExtentWidth;
                        root.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                        var size = root.DesiredSize;

                        // The smaller ratio keeps the whole receipt on one page; with width 280,
                        // desired height 1400 and printable height 1000, scale is min(1, 0.714) =
                        // 0.714.
                        var scale = Math.Min(printCapabilities.PageImageableArea.ExtentWidth / size.Width,
                            printCapabilities.PageImageableArea.ExtentHeight / size.Height);
                        root.LayoutTransform = new ScaleTransform(scale, scale);

                        // The arrange height is the smaller of the page height and the unscaled
                        // desired height, placed at the imageable origin.
                        var sz = new System.Windows.Size(printCapabilities.PageImageableArea.ExtentWidth,
                            Math.Min(printCapabilities.PageImageableArea.ExtentHeight, size.Height));
                        root.Measure(sz);
                        var p = new System.Windows.Point(printCapabilities.PageImageableArea.OriginWidth,
                            printCapabilities.PageImageableArea.OriginHeight);
                        root.Arrange(new Rect(p, sz));

                        dlg.PrintVisual(root, "MITADEX FARM : CHEQUE");
                    }
                }
                // True is returned whenever no exception occurs, including when no queue or
                // imageable area was available and nothing was sent.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure while laying out or printing is logged as a warning and reported as
                // false.
                LoggerManager.Warning(ex);
            }
            return false;
        }
    }
}
