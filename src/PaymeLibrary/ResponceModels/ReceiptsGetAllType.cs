/*
 * Holds a type label as two strings, ru and uz, with no en.
 */
namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsGetAllType
    {
        public string ru { get; set; }
        public string uz { get; set; }
    }
}
