namespace Pharmacy.POS.Win.Global
{
    /// <summary>
    /// Captions of the message boxes and the texts of the QR-code errors.
    /// </summary>
    internal static class GlobalResource
    {
        internal static string ERROR_TITLE => "Ошибка";
        internal static string INFORMATION_TITLE => "Информация";
        internal static string WARNING_TITLE => "Внимание";
        internal static string QRCODE_IS_NULL => "QR-код не указан";
        internal static string QRCODE_HAS_WRONG_FORMAT => "QR-код имеет неверный формат";
    }
}
