/*
 * Holds only the numeric receipt state returned by a check.
 */
namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsChekResult
    {
        public int state { get; set; }
    }
}
