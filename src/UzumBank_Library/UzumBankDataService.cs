/*
 * Keeps merchant credentials in static properties, shared process-wide and changeable by any
 * caller.
 */
namespace UzumBank_Library
{
    public static class UzumBankDataService
    {
        public static string MerchandId { get; set; }
        public static string MerchantServiceUserId { get; set; }
        public static long MerchanrServiceId { get; set; }
        public static string MerchantSecretKey { get; set; }
    }

}
