using System.Collections.Specialized;
using System.Configuration;

namespace UzumBank_Library
{
    /// <summary>
    /// The library's reader of the program's config (its own holder is not in this source). The
    /// manager reads "Bank" (payments, status, cancel) and "Fiscal" (fiscal data) from appSettings:
    /// base addresses without a trailing slash.
    /// </summary>
    internal static class ConfigurationManager1
    {
        public static NameValueCollection AppSettings => ConfigurationManager.AppSettings;
    }
}
