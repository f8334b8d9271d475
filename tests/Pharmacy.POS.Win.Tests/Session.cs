using System;
using Dapper;
using Pharmacy.POS.Win.Manager;

namespace Pharmacy.POS.Win.Tests
{
    /// <summary>
    /// What the program has done once it is past the licence: settings loaded, this computer's
    /// hardware id known, and the sample shift open today.
    /// </summary>
    internal static class Session
    {
        public static readonly Guid SampleShift = new Guid("51000000-0000-0000-0000-000000000001");
        public static readonly Guid MainStore = new Guid("00000000-0000-0000-0000-00000000b18e");

        public static void Start()
        {
            AppSettings.Load();
            SessionManager.HardwareID = AppLicenseManager.GetHardwareId();
            Sql("update DocumentShift set BeginTime = getdate(), EndTime = null where DocumentShiftGuid = @SampleShift", new { SampleShift });
            Sql("update PosUserInfoData set IsBlocked = 0, BlockedTime = null");
        }

        public static int Sql(string sql, object param = null)
        {
            using (var connection = SessionManager.GetConnection())
                return connection.Execute(sql, param);
        }

        public static T Scalar<T>(string sql, object param = null)
        {
            using (var connection = SessionManager.GetConnection())
                return connection.ExecuteScalar<T>(sql, param);
        }
    }
}
