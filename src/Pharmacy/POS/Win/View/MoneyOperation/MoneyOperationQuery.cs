namespace Pharmacy.POS.Win.Communication
{
    /// <summary>
    /// SQL of the money operations list (MoneyOperationListViewModel).
    /// </summary>
    internal static class MoneyOperationQuery
    {
        // The operations dated from DateFrom to DateTo, both days included, in the order they were made.
        internal static string ListQuery => @"SELECT * FROM [dbo].[MoneyOperation]
WHERE CAST(SignedDate AS date) BETWEEN @DateFrom AND @DateTo
ORDER BY OperationNumber";
    }
}
