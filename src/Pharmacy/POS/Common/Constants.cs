namespace Pharmacy.POS.Common
{
    public static class Constants
    {
        /// <summary>
        /// Date and time of a sale as printed on the receipt, e.g. "05.03.2024 09:07:00".
        /// </summary>
        public const string SaleTotalDateFormat = "dd.MM.yyyy HH:mm:ss";
    }
}
