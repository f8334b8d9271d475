namespace Pharmacy.POS.Properties
{
    /// <summary>
    /// Texts of the update check. AppUpdateManager shows UpdateFoundTitle as the message box's text
    /// and UpdateFoundMessage as its caption.
    /// </summary>
    internal static class Resources
    {
        internal static string UpdateFoundTitle => "Найдена новая версия программы. Обновить сейчас?";
        internal static string UpdateFoundMessage => "Обновление";
    }
}
