/*
 * Fills the labels of a duplicate shift report from a stored DocumentShiftOFD and the organization
 * in SessionManager, adding the moment the copy is printed. Unlike the display-model version,
 * counts are zero-padded to three digits. The static Print takes a DocumentCheck and follows the
 * same measure, scale and arrange steps for a ChequePrintView on the print queue a fresh
 * PrintDialog reports.
 */
using System;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Pharmacy.POS.Win.Manager.Documents;

namespace Pharmacy.POS.Win.View.Cheque
{
    /// <summary>
    /// Interaction logic for OFDZReportPrintDublicate.xaml
    /// </summary>
    public partial class OFDZReportPrintDublicate : UserControl
    {
        public OFDZReportPrintDublicate(DocumentShiftOFD model)
        {
            InitializeComponent();

            // Runs before any read of SessionManager.Organization; its result is not kept.
            SessionManager.GetCurrentOrganization();
            // A SAP code beginning with "C" selects the organization's name; other codes use the
            // fixed firm name.
            var isSap = SessionManager.Organization.BusinessPartnerTypeSapCode.StartsWith("C");

            TxtFirmName.Text = isSap ? SessionManager.Organization.Name : "NATIONAL PHARMA";
            TxtAddress.Text = SessionManager.Organization.AddressHouse;
            TxtINN.Text = SessionManager.Organization.TaxNumberINN;
            TxtFMNumber.Text = model.TerminalID;
            TxtPOSNumber.Text = SessionManager.AppSerialNumber;
            TxtDateTime.Text = model.CloseTimeDateTime?.ToString("yyyy-MM-dd HH:mm:ss");
            // Local time of this printing, as distinct from the shift's stored close time shown
            // above.
            TxtPrintDateTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The "000" format pads to at least three digits: 7 gives "007", while 1234 stays
            // "1234".
            TxtSaleChequeCount.Text = model.TotalSaleCount.ToString("000");
            TxtZReportNumber.Text = model.Number.ToString();
            TxtZReportOpen.Text = model.OpenTimeDateTime?.ToString("yyyy-MM-dd HH:mm:ss");
            TxtZReportClose.Text = model.CloseTimeDateTime?.ToString("yyyy-MM-dd HH:mm:ss");
            TxtSaleChequeCount.Text = model.TotalSaleCount.ToString("000");
            // Zero prints as ".00 so'm", since "#" emits no digit for a zero integer part.
            TxtTotalSales.Text = model.TotalSales.ToString("#,#.00 so'm");
            TxtTotalCash.Text = model.TotalSaleCash.ToString("#,#.00 so'm");
            TxtTotalCard.Text = model.TotalSaleCard.ToString("#,#.00 so'm");
            TxtRefoundChequeCount.Text = model.TotalRefundCount.ToString("000");
            TxtRefoundSales.Text = model.TotalRefound.ToString("#,#.00 so'm");
            TxtRefoundCash.Text = model.TotalRefundCash.ToString("#,#.00 so'm");
            TxtRefoundCard.Text = model.TotalRefundCard.ToString("#,#.00 so'm");
        }

        public static bool Print(DocumentCheck model)
        {
            // Returns false for a null cheque or an empty item list before any print object is
            // built.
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
                // A missing queue or imageable area ends the method with true and no output.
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
                grd.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                var visSize = grd.DesiredSize;
                double canvasWidth = capabilities.PageImageableArea.ExtentWidth;
                double canvasHeight = capabilities.PageImageableArea.ExtentHeight;
                // Fits both dimensions: with a panel 400 wide and an area 300 wide and tall
                // enough, the scale is 0.75.
                double scale = Math.Min(canvasWidth / visSize.Width,
                    canvasHeight / visSize.Height);
                grd.LayoutTransform = new ScaleTransform(scale, scale);

                // The height is capped at the page's imageable height, so a taller panel is
                // arranged into one page's space.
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
                // Exceptions from layout or PrintVisual are logged as warnings, and the method
                // falls through to return false.
                LoggerManager.Warning(exception);
            }
            return false;
        }
    }
}
