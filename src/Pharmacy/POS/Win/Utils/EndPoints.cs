namespace Pharmacy.POS.Win.Utils
{
    /// <summary>
    /// SQL of the cheque (ChequeDetailViewModel). Writes go through the same procedures as the
    /// pre-cheque's (AddDocumentCheck, AddCheckLineItem, ...), which price the lines and move the
    /// stock; reads come from the cheque views.
    /// </summary>
    internal static class EndPoints
    {
        // A row (1) when the cheque is already paid and closed; no row while it is open.
        internal static string Unmounted => @"SELECT 1 FROM [dbo].[DocumentCheck] WHERE DocumentCheckGuid = @DocumentGuid AND EndTime IS NOT NULL";

        internal static string DocumentChequeInsert => @"EXEC [dbo].[AddDocumentCheck] @DocumentCheckGuid = @DocumentCheckGuid, @BeginTime = @BeginTime,
    @CashierName = @CashierName, @CashNumber = @CashNumber, @DocumentShiftGuid = @DocumentShiftGuid, @ShiftNumber = @ShiftNumber,
    @IsReturn = @IsReturn, @ShopSapCode = @ShopSapCode, @Note = @Note, @IsDMED = @IsDMED";

        internal static string DocumentChequeSelectByGuid => @"SELECT * FROM [dbo].[DocumentCheckView] WHERE DocumentCheckGuid = @DocumentCheckGuid";

        internal static string DocumentChequeSelectByGuidVer2 => @"SELECT * FROM [dbo].[DocumentCheckView] WHERE DocumentCheckGuid = @DocumentCheckGuid";

        internal static string DocumentChequePaymentSelectByDocumentCheckGuid => @"SELECT PaymentType, Amount, CreatedOn FROM [dbo].[DocumentCheckPayment]
WHERE DocumentCheckGuid = @DocumentCheckGuid ORDER BY CreatedOn, PaymentType";

        internal static string DocumentChequeDelete => @"EXEC [dbo].[DeleteCheck] @DocumentCheckGuid = @DocumentCheckGuid, @UserName = @Author";

        // The caller's Discount ('') is not passed: a line is added without a discount.
        internal static string DocumentChequeLineItemAdd => @"EXEC [dbo].[AddCheckLineItem] @DocumentCheckLineItemGUID = @DocumentLineItemGuid,
    @ProductBatchGUID = @ProductBatchGuid, @ProductUnitGUID = @ProductUnitInfoGuid, @UserName = @Author, @Quantity = @Quantity,
    @TypeOperation = @DocumentTypeId, @DocumentCheckGuid = @DocumentCheckGuid, @ShopType = @OrganizationType, @ProductLabel = @ProductLabel";

        internal static string DocumentChequeLineItemUpdateQuantity => @"EXEC [dbo].[UpdateCheckLineItemQuantityById] @DocumentCheckLineItemGUID = @DocumentLineItemGuid,
    @Quantity = @Quantity, @UserName = @Author, @DocumentCheckGUID = @DocumentCheckGuid";

        internal static string DocumentChequeLineItemDelete => @"EXEC [dbo].[DeleteCheckLineItem] @DocumentCheckGUID = @DocumentCheckGuid,
    @DocumentCheckLineItemGUID = @DocumentCheckLineItemGuid, @UserName = @Author";

        // The stock movement written for a cheque line.
        internal static string ProductMovementDelete => @"DELETE FROM [dbo].[StockOperationInfos] WHERE SourceDocumentGuid = @SourceDocumentGuid";

        internal static string DocumentChequeLineItemSelectByDocumentCheckGuid => @"SELECT * FROM [dbo].[DocumentCheckLineItemView]
WHERE DocumentCheckGuid = @DocumentCheckGuid ORDER BY OrderNumber";

        internal static string DocumentChequeLineItemSelectByGuid => @"SELECT * FROM [dbo].[DocumentCheckLineItemView] WHERE DocumentCheckLineItemGuid = @ChequeLineItemGuid";

        internal static string DocumentCheckPaymentGetCashBack => @"EXEC [dbo].[GetCashbackByDocumentCheckGuid] @DocumentCheckGuid = @DocumentCheckGuid";

        // The batch's row of the stock list, main store first (its unit for a scanned label).
        internal static string ProductBatchInfoSelectByProductBatch => @"EXEC [dbo].[GetProductBatchInfo] @ProductBatchGuid = @ProductBatchGuid";

        internal static string ChequeDelayed => @"EXEC [dbo].[CheckDelayed] @DocumentCheckGuid = @DocumentCheckGuid";

        internal static string ChequeUndelay => @"EXEC [dbo].[CheckUnDelayed] @DocumentCheckGuid = @DocumentCheckGuid, @UserName = @Author";
    }
}
