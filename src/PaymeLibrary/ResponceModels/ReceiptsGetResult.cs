/*
 * Wraps a single ReceiptsGetReceipt under the receipt property.
 */
namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsGetResult
    {
        public ReceiptsGetReceipt receipt { get; set; }
    }
}
