/*
 * Turns a receipt or shift report model into a WPF view, fits that view's main panel to the
 * default printer's printable area and sends it as one print job. Each of the five public methods
 * repeats the same steps and differs only in the view class it builds and the job description it
 * reads from AppSettings. No state is kept between calls: every call makes its own PrintDialog,
 * and because no dialog is shown, its PrintQueue is the default queue. Any exception inside the
 * steps is logged as a warning through LoggerManager and turns into a false result.
 */
using System;
using System.Linq;

namespace Pharmacy.POS.Win
{
    static class PrintManager
    {
        /// <summary>
        /// Prints a receipt through ChequePrintViewOFDUz. A null model or one with no items returns
        /// false without touching the printer. Otherwise the method returns true on every path that
        /// throws nothing, including when there is no queue or no imageable area and so nothing is
        /// sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool PrintCheque(View.Cheque.DocumentCheck model)
        {
            if (model == null || !model.Items.Any())
                return false;
            try
            {
                // The view is created only to take its MainPanel, which is what gets measured,
                // scaled and printed.
                System.Windows.Controls.StackPanel panel = (new View.Cheque.ChequePrintViewOFDUz(model)).MainPanel;
                System.Windows.Controls.PrintDialog printDlg = new System.Windows.Controls.PrintDialog();
                // A null queue skips layout and printing altogether.
                System.Printing.PrintQueue GivenPrintQueue = printDlg.PrintQueue;
                if (GivenPrintQueue != null)
                {
                    System.Printing.PrintCapabilities printCapabilities = GivenPrintQueue.GetPrintCapabilities();
                    // PageImageableArea is the part of the page the printer can mark, given as an
                    // origin and an extent. Without it the panel is not printed.
                    if (printCapabilities.PageImageableArea != null)
                    {
                        // Fixing the width first makes the panel wrap its content to the paper
                        // width, so the unbounded Measure below leaves only the height free.
                        panel.Width = printCapabilities.PageImageableArea.ExtentWidth;

                        // Measuring with infinite space fills DesiredSize with the size the
                        // content wants before any scaling.
                        panel.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                        System.Windows.Size sz = panel.DesiredSize;
                        // The scale keeps both sides inside the printable area. With an area of
                        // 280 by 1000, a desired size of 280 by 1400 gives min(1, 0.714) = 0.714,
                        // so a long receipt is shrunk onto one page. A desired size of 280 by 600
                        // gives min(1, 1.67) = 1, so a short one keeps its size. A zero height
                        // yields infinity in double division, and Min then picks the width ratio.
                        double scale = Math.Min(printCapabilities.PageImageableArea.ExtentWidth / sz.Width, printCapabilities.PageImageableArea.ExtentHeight / sz.Height);
                        // LayoutTransform takes part in layout, so the scale has to be set before
                        // the second Measure for it to count.
                        panel.LayoutTransform = (new System.Windows.Media.ScaleTransform(scale, scale));

                        // The final box is the full printable width and the desired height capped
                        // at the printable height. For the 1400-high example it is 280 by 1000.
                        System.Windows.Size sz1 = new System.Windows.Size(printCapabilities.PageImageableArea.ExtentWidth, Math.Min(printCapabilities.PageImageableArea.ExtentHeight, sz.Height));
                        panel.Measure(sz1);

                        // Arranging at the area's origin places the panel past the margin the
                        // printer cannot mark, and PrintVisual then sends it with this layout.
                        System.Windows.Point pnt = new System.Windows.Point(printCapabilities.PageImageableArea.OriginWidth,
                                                         printCapabilities.PageImageableArea.OriginHeight);
                        panel.Arrange(new System.Windows.Rect(pnt, sz1));
                        // The job name comes from AppSettings.ChequeDescription, which the
                        // duplicate and preview receipts share.
                        printDlg.PrintVisual(panel, AppSettings.ChequeDescription);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception's message is logged. The caller learns of the failure only
                // through the false result.
                LoggerManager.Warning(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Same steps as PrintCheque, but the panel comes from ChequePrintViewOFDUzDublicate. The
        /// same null and empty checks and the same job description apply.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool PrintDublicateCheque(View.Cheque.DocumentCheck model)
        {
            if (model == null || !model.Items.Any())
                return false;
            try
            {
                System.Windows.Controls.StackPanel panel = (new View.Cheque.ChequePrintViewOFDUzDublicate(model)).MainPanel;
                System.Windows.Controls.PrintDialog printDlg = new System.Windows.Controls.PrintDialog();
                System.Printing.PrintQueue GivenPrintQueue = printDlg.PrintQueue;
                if (GivenPrintQueue != null)
                {
                    System.Printing.PrintCapabilities printCapabilities = GivenPrintQueue.GetPrintCapabilities();
                    if (printCapabilities.PageImageableArea != null)
                    {
                        panel.Width = printCapabilities.PageImageableArea.ExtentWidth;

                        panel.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                        System.Windows.Size sz = panel.DesiredSize;
                        double scale = Math.Min(printCapabilities.PageImageableArea.ExtentWidth / sz.Width, printCapabilities.PageImageableArea.ExtentHeight / sz.Height);
                        panel.LayoutTransform = (new System.Windows.Media.ScaleTransform(scale, scale));

                        System.Windows.Size sz1 = new System.Windows.Size(printCapabilities.PageImageableArea.ExtentWidth, Math.Min(printCapabilities.PageImageableArea.ExtentHeight, sz.Height));
                        panel.Measure(sz1);

                        System.Windows.Point pnt = new System.Windows.Point(printCapabilities.PageImageableArea.OriginWidth,
                                                         printCapabilities.PageImageableArea.OriginHeight);
                        panel.Arrange(new System.Windows.Rect(pnt, sz1));
                        printDlg.PrintVisual(panel, AppSettings.ChequeDescription);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Same steps and checks as PrintCheque, with the ChequePrintView layout. The panel goes
        /// straight to the default printer here too, and no window is shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool PrintPriviewCheque(View.Cheque.DocumentCheck model)
        {
            if (model == null || !model.Items.Any())
                return false;
            try
            {
                System.Windows.Controls.StackPanel panel = (new View.Cheque.ChequePrintView(model)).MainPanel;
                System.Windows.Controls.PrintDialog printDlg = new System.Windows.Controls.PrintDialog();
                System.Printing.PrintQueue GivenPrintQueue = printDlg.PrintQueue;
                if (GivenPrintQueue != null)
                {
                    System.Printing.PrintCapabilities printCapabilities = GivenPrintQueue.GetPrintCapabilities();
                    if (printCapabilities.PageImageableArea != null)
                    {
                        panel.Width = printCapabilities.PageImageableArea.ExtentWidth;

                        panel.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                        System.Windows.Size sz = panel.DesiredSize;
                        double scale = Math.Min(printCapabilities.PageImageableArea.ExtentWidth / sz.Width, printCapabilities.PageImageableArea.ExtentHeight / sz.Height);
                        panel.LayoutTransform = (new System.Windows.Media.ScaleTransform(scale, scale));

                        System.Windows.Size sz1 = new System.Windows.Size(printCapabilities.PageImageableArea.ExtentWidth, Math.Min(printCapabilities.PageImageableArea.ExtentHeight, sz.Height));
                        panel.Measure(sz1);

                        System.Windows.Point pnt = new System.Windows.Point(printCapabilities.PageImageableArea.OriginWidth,
                                                         printCapabilities.PageImageableArea.OriginHeight);
                        panel.Arrange(new System.Windows.Rect(pnt, sz1));
                        printDlg.PrintVisual(panel, AppSettings.ChequeDescription);

                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Prints a shift report built by OFDZReportPrint under the ZReportDescription job name.
        /// There is no up-front model check here: whatever the view's constructor throws is caught,
        /// logged and returned as false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ZReportPrint(View.CashShift.ShiftResponseResultDisplayModel model)
        {
            try
            {
                System.Windows.Controls.StackPanel panel = (new View.Cheque.OFDZReportPrint(model)).MainPanel;
                System.Windows.Controls.PrintDialog printDlg = new System.Windows.Controls.PrintDialog();
                System.Printing.PrintQueue GivenPrintQueue = printDlg.PrintQueue;
                if (GivenPrintQueue != null)
                {
                    System.Printing.PrintCapabilities printCapabilities = GivenPrintQueue.GetPrintCapabilities();
                    if (printCapabilities.PageImageableArea != null)
                    {
                        panel.Width = printCapabilities.PageImageableArea.ExtentWidth;

                        panel.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                        System.Windows.Size sz = panel.DesiredSize;
                        // The same fit as in PrintCheque applies, so a report taller than the
                        // printable height is shrunk onto one page.
                        double scale = Math.Min(printCapabilities.PageImageableArea.ExtentWidth / sz.Width, printCapabilities.PageImageableArea.ExtentHeight / sz.Height);
                        panel.LayoutTransform = (new System.Windows.Media.ScaleTransform(scale, scale));

                        System.Windows.Size sz1 = new System.Windows.Size(printCapabilities.PageImageableArea.ExtentWidth, Math.Min(printCapabilities.PageImageableArea.ExtentHeight, sz.Height));
                        panel.Measure(sz1);

                        System.Windows.Point pnt = new System.Windows.Point(printCapabilities.PageImageableArea.OriginWidth,
                                                         printCapabilities.PageImageableArea.OriginHeight);
                        panel.Arrange(new System.Windows.Rect(pnt, sz1));
                        printDlg.PrintVisual(panel, AppSettings.ZReportDescription);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Prints a shift report from a stored DocumentShiftOFD through OFDZReportPrintDublicate,
        /// under ZReportDublicateDescription. Layout, error handling and result match ZReportPrint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ZReportDublicatePrint(Manager.Documents.DocumentShiftOFD model)
        {
            try
            {
                System.Windows.Controls.StackPanel panel = (new View.Cheque.OFDZReportPrintDublicate(model)).MainPanel;
                System.Windows.Controls.PrintDialog printDlg = new System.Windows.Controls.PrintDialog();
                System.Printing.PrintQueue GivenPrintQueue = printDlg.PrintQueue;
                if (GivenPrintQueue != null)
                {
                    System.Printing.PrintCapabilities printCapabilities = GivenPrintQueue.GetPrintCapabilities();
                    if (printCapabilities.PageImageableArea != null)
                    {
                        panel.Width = printCapabilities.PageImageableArea.ExtentWidth;

                        panel.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                        System.Windows.Size sz = panel.DesiredSize;
                        double scale = Math.Min(printCapabilities.PageImageableArea.ExtentWidth / sz.Width, printCapabilities.PageImageableArea.ExtentHeight / sz.Height);
                        panel.LayoutTransform = (new System.Windows.Media.ScaleTransform(scale, scale));

                        System.Windows.Size sz1 = new System.Windows.Size(printCapabilities.PageImageableArea.ExtentWidth, Math.Min(printCapabilities.PageImageableArea.ExtentHeight, sz.Height));
                        panel.Measure(sz1);

                        System.Windows.Point pnt = new System.Windows.Point(printCapabilities.PageImageableArea.OriginWidth,
                                                         printCapabilities.PageImageableArea.OriginHeight);
                        panel.Arrange(new System.Windows.Rect(pnt, sz1));
                        printDlg.PrintVisual(panel, AppSettings.ZReportDublicateDescription);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
            return false;
        }
    }
}
