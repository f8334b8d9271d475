using System.Drawing.Printing;

namespace Pharmacy.POS.Win.View.CashBox
{
    /// <summary>
    /// Opens the cash drawer: the drawer hangs on the receipt printer, whose driver opens it at the
    /// start of every job, so Print() sends an empty page to the default printer.
    /// </summary>
    public class OpenCashBoxPrint : PrintDocument
    {
        public OpenCashBoxPrint()
        {
            DocumentName = "Открыть мани-бокс";
            PrintController = new StandardPrintController();
        }
    }
}
