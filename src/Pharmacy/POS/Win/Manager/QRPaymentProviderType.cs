/*
 * Lists QR payment providers with explicit codes and Description labels; None is 0, so an unset
 * field or default value means no provider.
 */
using System.ComponentModel;

namespace Pharmacy.POS.Win.Manager
{
    public enum QRPaymentProviderType
    {
        None = 0,

        [Description("QR-код - PayMe")]
        Payme = 141,
        [Description("QR-код - CLICK PASS")]
        Click = 0b_0_1000_000, // 64
        [Description("QR-код - Uzum bank")]
        Uzum = 0b_01_0_1_0_0_00_1, // 161
        [Description("QR-код - ATMOS")]
        ATMOS = 3225
    }
}
