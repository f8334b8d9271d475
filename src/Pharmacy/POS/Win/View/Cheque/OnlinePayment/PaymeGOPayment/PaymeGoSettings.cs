/*
 * Holds Payme GO payment settings: an active flag, merchant credentials and the PINFL and TIN
 * identifiers.
 */
namespace Pharmacy.POS.Win.View.Cheque.OnlinePayment.PaymeGOPayment
{
	internal class PaymeGoSettings
	{
		public bool IsActive { get; set; }

		public string merchant_id { get; set; }

		public string secret_key { get; set; }

		public string PINFL { get; set; }

		public string TIN { get; set; }
	}
}
