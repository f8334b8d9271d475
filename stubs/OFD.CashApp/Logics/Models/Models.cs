// Stands in for the receipt models of the OFD CashApp client library (fiscal module version 3):
// amounts in sums (decimal), as the program fills them.
using System;
using System.Collections.Generic;

namespace OFD.CashApp.Logics.Models
{
    public class ReceiptDTO
    {
        public DateTime Time { get; set; }
        public List<DocumentCheckItemDTO> Items { get; set; }
        public decimal ReceivedCash { get; set; }
        public decimal ReceivedCard { get; set; }
        public ExtraInfo ExtraInfo { get; set; }
    }

    /// <summary>One receipt line; Price is the line total before Discount, Other the cashback share.</summary>
    public class DocumentCheckItemDTO
    {
        public decimal Amount { get; set; }
        public string Barcode { get; set; }
        public decimal Discount { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public decimal VAT { get; set; }
        public string Label { get; set; }
        public string SPIC { get; set; }
        public int VATPercent { get; set; }
        public string PackageCode { get; set; }
        public int OwnerType { get; set; }
        public decimal Other { get; set; }
    }

    public class ExtraInfo
    {
        public string PhoneNumber { get; set; }
        public string QRPaymentID { get; set; }
        public int QRPaymentProvider { get; set; }
        public int CardType { get; set; }
    }

    /// <summary>The card paid with; 0 in ExtraInfo.CardType means none was given.</summary>
    public enum CardType
    {
        CorporateCard = 1,
        HumanCard = 2
    }
}
