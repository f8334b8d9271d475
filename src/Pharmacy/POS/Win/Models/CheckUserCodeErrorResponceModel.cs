namespace Pharmacy.POS.Win.Models
{
    /// <summary>
    /// GrandCash error reply; only the Russian text of the description is shown to the cashier.
    /// </summary>
    public class CheckUserCodeErrorResponceModel
    {
        public CheckUserCodeErrorDescription description { get; set; }
    }
    /// <summary>
    /// Error text per language.
    /// </summary>
    public class CheckUserCodeErrorDescription
    {
        public string ru { get; set; }
        public string uz { get; set; }
        public string en { get; set; }
    }
}
