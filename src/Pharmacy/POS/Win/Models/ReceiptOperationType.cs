namespace Pharmacy.POS.Win.Models
{
    /// <summary>
    /// JsonReceipt.Operation. A sale leaves it unset (0); a refund sends Refund with RefundInfo.
    /// </summary>
    public enum ReceiptOperationType
    {
        Sale = 0,
        Refund = 1
    }
}
