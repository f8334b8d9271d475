namespace Pharmacy.POS.Win.Enums
{
    /// <summary>
    /// Replies of the fiscal module's Z report calls, compared case-insensitively.
    /// </summary>
    public static class Reason
    {
        public const string Opened = "Opened";
    }
}
