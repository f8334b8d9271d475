/*
 * Carries the source and owner strings of a receipt's meta block.
 */
namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsCreateResponceMeta
    {
        public string source { get; set; }
        public string owner { get; set; }
    }
}
