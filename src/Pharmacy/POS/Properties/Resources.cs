namespace Pharmacy.POS.Properties
{
    /// <summary>
    /// Texts of the update check.
    /// </summary>
    internal static class Resources
    {
        internal static string UpdateFoundTitle => "Обновление";
        internal static string UpdateFoundMessage => "Найдена новая версия программы. Обновить сейчас?";
    }
}
