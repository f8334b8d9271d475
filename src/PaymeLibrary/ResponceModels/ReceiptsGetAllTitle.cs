/*
 * Holds a title as three strings keyed ru, uz and en.
 */
namespace PaymeLibrary.ResponceModels
{
    public class ReceiptsGetAllTitle
    {
        public string ru { get; set; }
        public string uz { get; set; }
        public string en { get; set; }
    }
}
