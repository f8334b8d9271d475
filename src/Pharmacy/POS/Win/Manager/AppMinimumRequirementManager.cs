/*
 * Checks this program's version against the lowest version the database accepts, and throws with a
 * Russian message when the program is older. AddLog writes one row per call with the machine name
 * and the running version. Each method opens its own connection.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Dapper;

namespace Pharmacy.POS.Win.Manager
{
    /// <summary>
    /// Compares this program's version with the lowest version the database accepts, and records
    /// which version each computer runs.
    /// </summary>
    internal static class AppMinimumRequirementManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CheckForLatestAppVersionWithError()
        {
            using (var connection = new SqlConnection(AppSettings.ConnectionString))
            {
                // A top (1) with no order by takes whichever row the server returns first.
                string minimumVersion = connection.ExecuteScalar<string>("select top (1) MinimumAppVersion from AppMinimumRequirement");
                // An empty or missing minimum skips the check. Both strings must parse as
                // System.Version, or the constructor throws. Versions are compared part by part,
                // so 1.2.10 is higher than 1.2.9.
                if (!string.IsNullOrEmpty(minimumVersion) && new Version(AppSettings.ProductVersion) < new Version(minimumVersion))
                {
                    throw new Exception($"Версия программы {AppSettings.ProductVersion} устарела. Обновите программу до версии {minimumVersion}.");
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLog()
        {
            using (var connection = new SqlConnection(AppSettings.ConnectionString))
            {
                // GETDATE() stamps the row with the database server's clock, not this computer's.
                connection.Execute("insert into AppMinimumRequirementLog (ComputerName, AppVersion, LogDate) values (@ComputerName, @AppVersion, GETDATE())",
                    new { ComputerName = Environment.MachineName, AppVersion = AppSettings.ProductVersion });
            }
        }
    }
}
