namespace Pharmacy.POS.Win.Models
{
    /// <summary>
    /// GrandCash reply to a known customer code; GrandCashManager stores it in MarketingUsers
    /// against the receipt. Id is the customer's id (a GUID in text), later sent as UserId.
    /// </summary>
    public class CheckUserCodeSuccesResponceModel
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        /// <summary>Cashback balance in sum; null when the service gives none.</summary>
        public decimal? Cashback { get; set; }
    }
}
