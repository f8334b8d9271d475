/*
 * Describes a fiscal receipt request: a payment id, time, amount and phone, plus receipt flags and
 * a product list. Each product may carry commission tax identifiers. The Required and StringLength
 * attributes take effect only where data-annotation validation is run on the object.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace UzumBank_Library.RequestModels
{
    public class FiscalizationOnUzumBankRequestModel
    {
        [Required]
        public string payment_id { get; set; }
        [Required]
        public string dateTime { get; set; }
        /// <summary>
        /// As a non-nullable long, amount is 0 when unset, and Required accepts 0.
        /// </summary>
        [Required]
        public long amount { get; set; }
        [Required]
        public string phoneNumber { get; set; }
        public int receiptType { get; set; }
        public int serviceType { get; set; }
        public bool isTest { get; set; }
        public bool isRefund { get; set; }
        public List<Product> items { get; set; }
       
        /// <summary>
        /// Only serviceType gets a default (2); receiptType stays 0 and both flags false unless
        /// set.
        /// </summary>
        public FiscalizationOnUzumBankRequestModel()
        {
            serviceType = 2;

        }
    }

    public class Product
    {
        public string productName { get; set; }
        public int price { get; set; }
        public int count { get; set; }
        /// <summary>
        /// Validation rejects spic values longer than 17 characters, while a null spic passes.
        /// </summary>
        [StringLength(17)]
        public string spic{ get; set; }
        public int units { get; set; }
        public string packageCode { get; set; }
        /// <summary>
        /// A byte limits vatPercent to the range 0 to 255.
        /// </summary>
        public byte vatPercent { get; set; }
        public CommissionInfo commissionInfo { get; set; }
    }

    public class CommissionInfo
    {
        /// <summary>
        /// Maximal length must be 9
        /// </summary>
        [StringLength(9)]
        public string tin { get; set; }

        /// <summary>
        /// Maximal length must be 14
        /// </summary>
        [StringLength(14)]
        public string pinfl { get; set; }
    }
}
