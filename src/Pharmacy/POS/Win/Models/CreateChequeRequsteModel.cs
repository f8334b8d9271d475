using System.Collections.Generic;

namespace Pharmacy.POS.Win.Models
{
    /// <summary>
    /// A paid receipt reported to GrandCash: totals in sum, the split by payment kind and the lines.
    /// </summary>
    public class CreateChequeRequsteModel
    {
        public string BranchId { get; set; }
        public string CheckId { get; set; }
        public string OfdLink { get; set; }
        public string UserId { get; set; }
        public decimal TotalAmount { get; set; }
        public List<PaymentMethod> PaymentMethods { get; set; }
        public List<CartItem> CartItems { get; set; }
    }
    /// <summary>
    /// One part of the payment; Type is "Cash", "CashBack", "Terminal" or "Humo".
    /// </summary>
    public class PaymentMethod
    {
        public decimal Amount { get; set; }
        public string Type { get; set; }
    }
    /// <summary>
    /// One receipt line; ProductId is the product's SAP code.
    /// </summary>
    public class CartItem
    {
        public bool IsDiscount { get; set; }
        public decimal DiscountPercentage { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
        public string ProductId { get; set; }
    }
}
