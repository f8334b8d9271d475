using System.Data.SqlClient;

namespace Pharmacy.POS.Win.Common.Properties
{
    /// <summary>
    /// The program's settings that the procedures are told: the database it works in, named by
    /// the connection string.
    /// </summary>
    internal sealed class Settings
    {
        public static Settings Default { get; } = new Settings();

        public string DbName
        {
            get
            {
                using (var connection = new SqlConnection(AppSettings.ConnectionString))
                    return connection.Database;
            }
        }
    }
}
