using System;

namespace Pharmacy.POS.Win.Models
{
    /// <summary>
    /// The cheque's loyalty customer as GrandCashManager.CheckUserCode stored it in MarketingUsers
    /// (read back by GetCashbackByDocumentCheckGuid). UserCode is the customer's id at GrandCash,
    /// Cashback the balance the customer may spend.
    /// </summary>
    public class CashBackDBModel
    {
        public int MarketingUserId { get; set; }
        public Guid DocumentCheckGuid { get; set; }
        public string UserCode { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        public decimal Cashback { get; set; }
    }
}
