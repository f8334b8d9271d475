/*
 * Holds a shipping entry's title and its price as an integer.
 */
namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsCreateResponceShipping
    {
        public string title { get; set; }
        public int price { get; set; }
    }
}
