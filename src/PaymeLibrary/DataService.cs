/*
 * Process-wide static slots for merchant id, secret key and INN; PaymeManager's constructor
 * overwrites them.
 */
namespace PaymeLibrary
{
    public  static class DataService
    {
        public static string MerchantId { get; set; }
        public static string SecretKey { get; set; }
        public static string INN { get; set; }


    }
}
