/*
 * Fills the labels of a shift report printout from a ShiftResponseResultDisplayModel and the
 * organization in SessionManager. It also has a static Print that lays out a ChequePrintView for a
 * DocumentCheck on the print queue a fresh PrintDialog reports. The constructor fills named text
 * blocks, which exist only after InitializeComponent. Print shares no state with the constructor.
 */
using System;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Pharmacy.POS.Win.Manager.Documents;
using Pharmacy.POS.Win.View.CashShift;

namespace Pharmacy.POS.Win.View.Cheque
{
    /// <summary>
    /// Interaction logic for OFDZReportPrint.xaml
    /// </summary>
    public partial class OFDZReportPrint : UserControl
    {
        public OFDZReportPrint(ShiftResponseResultDisplayModel model)
        {
            InitializeComponent();

            // Called before the Organization reads below; its return value is discarded.
            SessionManager.GetCurrentOrganization();
            // A SAP code starting with "C" puts the organization's own name in the header; any
            // other code prints the fixed firm name.
            var isSap = SessionManager.Organization.BusinessPartnerTypeSapCode.StartsWith("C");

            TxtFirmName.Text = isSap ? SessionManager.Organization.Name : "NATIONAL PHARMA";
            TxtAddress.Text = SessionManager.Organization.AddressHouse;
            TxtFMNumber.Text = model.TerminalID;
            TxtPOSNumber.Text = SessionManager.AppSerialNumber;
            TxtINN.Text = SessionManager.Organization.TaxNumberINN;
            // With no close time the ?. yields null and the label stays empty; otherwise the time
            // is written on a 24-hour clock.
            TxtDateTime.Text = model.CloseTimeDateTime?.ToString("yyyy-MM-dd HH:mm:ss");
            TxtSaleChequeCount.Text = model.TotalSaleCount.ToString();
            TxtZReportNumber.Text = model.Number.ToString();
            TxtZReportOpen.Text = model.OpenTimeDateTime?.ToString("yyyy-MM-dd HH:mm:ss");
            TxtZReportClose.Text = model.CloseTimeDateTime?.ToString("yyyy-MM-dd HH:mm:ss");
            TxtSaleChequeCount.Text = model.TotalSaleCount.ToString();
            // 1234567.5 gives "1,234,567.50 so'm" under comma grouping, but 0 gives ".00 so'm"
            // because "#" writes no digit for zero.
            TxtTotalSales.Text = model.TotalSales.ToString("#,#.00 so'm");
            TxtTotalCash.Text = model.TotalSaleCash.ToString("#,#.00 so'm");
            TxtTotalCard.Text = model.TotalSaleCard.ToString("#,#.00 so'm");
            TxtRefoundChequeCount.Text = model.TotalRefundCount.ToString();
            TxtRefoundSales.Text = model.TotalRefound.ToString("#,#.00 so'm");
            TxtRefoundCash.Text = model.TotalRefundCash.ToString("#,#.00 so'm");
            TxtRefoundCard.Text = model.TotalRefundCard.ToString("#,#.00 so'm");
        }

        public static bool Print(DocumentCheck model)
        {
            // A null cheque or one with no items returns false without printing.
            if (model == null || !model.Items.Any())
            {
                return false;
            }
            var chequePrint = new ChequePrintView(model);
            try
            {
                var grd = chequePrint.MainPanel;
                var pd = new PrintDialog();
                var pq = pd.PrintQueue;
                // With no queue here, or no imageable area below, the method returns true though
                // nothing was printed.
                if (pq is null)
                {
                    return true;
                }
                var capabilities = pq.GetPrintCapabilities();
                if (capabilities.PageImageableArea is null)
                {
                    return true;
                }
                grd.Width = capabilities.PageImageableArea.ExtentWidth;
                // With the width fixed to the page, an unbounded measure yields the panel's
                // natural height.
                grd.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                var visSize = grd.DesiredSize;
                double canvasWidth = capabilities.PageImageableArea.ExtentWidth;
                double canvasHeight = capabilities.PageImageableArea.ExtentHeight;
                // The smaller ratio keeps the aspect: an area 300 by 1000 and a panel 300 by 2000
                // gives min(1, 0.5) = 0.5.
                double scale = Math.Min(canvasWidth / visSize.Width,
                    canvasHeight / visSize.Height);
                grd.LayoutTransform = new ScaleTransform(scale, scale);

                var sz = new Size(canvasWidth, Math.Min(canvasHeight,
                                                        visSize.Height));
                grd.Measure(sz);

                var org = new Point(capabilities.PageImageableArea.OriginWidth,
                    capabilities.PageImageableArea.OriginHeight);
                grd.Arrange(new Rect(org, sz));
                pd.PrintVisual(grd, "InkCanvasPrint");
                return true;
            }
            catch (Exception exception)
            {
                // Any layout or print failure is logged as a warning and reported as false.
                LoggerManager.Warning(exception);
            }
            return false;
        }
    }
}
