namespace Pharmacy.POS.View.CashReports
{
    /// <summary>
    /// Stored procedures of the reports (BatchOperationReportViewModel), called by name.
    /// </summary>
    internal static class SqlSP
    {
        // The products that have batches: ProductName, FactoryName, ProductGuid.
        internal const string Report_GetBatchOperationReportProducts = "Report_GetBatchOperationReportProducts";

        // A product's batch operations in a date range (@DateFrom, @DateTill, @ProductGuid), oldest first.
        internal const string Report_GetOperationsByProductGuid = "Report_GetOperationsByProductGuid";
    }
}
