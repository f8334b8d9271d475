namespace Pharmacy.POS.Win.Models
{
    /// <summary>
    /// JsonReceipt.Type. A sale receipt leaves it unset, so Sale must stay 0.
    /// </summary>
    public enum ReceiptType
    {
        Sale = 0,
        Advance = 1,
        Credit = 2
    }
}
