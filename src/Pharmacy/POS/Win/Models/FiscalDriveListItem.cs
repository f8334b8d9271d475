/*
 * Property-only entry describing one fiscal drive seen through a reader, with its identifiers and
 * versions.
 */
namespace Pharmacy.POS.Win.Models
{
    public class FiscalDriveListItem
    {
        public string ReaderName { get; set; }
        public string ATR { get; set; }
        public string Description { get; set; }
        public string FactoryID { get; set; }
        public string AppletVersion { get; set; }
    }
}
