/*
 * Lists payment kinds on a cheque, each with a display label. No member is 0, so
 * default(DocumentCheckPaymentType) names no kind. Voucher (7000) is declared before
 * InsurancePolicy (5000), and Enum.GetValues returns members sorted by value, not in declaration
 * order.
 */
using System.ComponentModel;

namespace Pharmacy.POS.Win.View.Cheque
{
    public enum DocumentCheckPaymentType
    {
        [Description("Naqd pul")]
        Cash = 1000,
        [Description("Bank kartalari")]
        Cashless = 2000,
        [Description("CLICK Pass")]
        ClickPass = 4000,
        [Description("Payme Go")]
        PaymeGo = 4010,
        [Description("Uzum")]
        Uzum = 4020,
        [Description("Vaucher")]
        Voucher = 7000,
        [Description("Sug'urta polisi")]
        InsurancePolicy = 5000,
        [Description("Использование кэшбек.")]
        CashbackUsing = 6010,
        [Description("GoPharm online")]
        GoPharmOnline = 8000,
        [Description("GoPharm ATMOS")]
        GoPharmATMOS = 8010,
    }
}
