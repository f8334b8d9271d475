/*
 * Wrapper that nests the cancelled receipt under a receipt property.
 */
using PaymeLibrary.ResponceModels;

namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsCancelResult
    {
        public ReceiptsCancelReceipt receipt { get; set; }
    }

}
