namespace Pharmacy.POS.View.PosStore
{
    /// <summary>
    /// SQL of the store and supplier pick lists. The suppliers of a store are the owners of the
    /// batches it holds, named as on their batches.
    /// </summary>
    internal static class PosStoreCommand
    {
        public const string GetStores = @"
SELECT RowGuid AS StoreGuid, SapCode, STORE_NAME AS Name
FROM Stores
ORDER BY SapCode";

        public const string GetSuppliers = @"
SELECT v.ConsignorSapCode, MIN(v.SupplierName) AS ConsignorName
FROM view_ProductBatchInfo v
JOIN Stores s ON s.RowGuid = v.POSStoreGuid
WHERE s.SapCode = @sapCode AND v.Rest > 0
GROUP BY v.ConsignorSapCode
ORDER BY v.ConsignorSapCode";
    }
}
