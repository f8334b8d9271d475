/*
 * Plain data holder for a cashback card's owner name, phone, optional balance and header image.
 */
using System.Drawing;

namespace Pharmacy.POS.Win.Models
{
    public class CashBackCardModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// Nullable, so a missing cashback amount stays distinct from zero.
        /// </summary>
        public decimal? Cashback { get; set; }
        public Image HeaderImage { get; set; }
    }
}
