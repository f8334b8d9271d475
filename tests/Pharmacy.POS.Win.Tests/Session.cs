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

        /// <summary>Leaves the cashier no unfinished document of any kind but those a test makes.</summary>
        public static void NoUnfinishedDocuments()
        {
            Sql("update DocumentCheck set EndTime = getdate() where EndTime is null");
            Sql("update DocumentReturnToSupplierOrder set IsSigned = 1 where IsSigned = 0");
            Sql("update StockOperations set Closed = 1 where StockOperationType = 43 and Closed = 0");
            Sql("update DocumentCheckInsurancePolicy set EndTime = getdate() where EndTime is null");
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

namespace Pharmacy.POS.Win.Tests
{
    /// <summary>
    /// The outside servers' stand-ins (stubs/Services), stopped and started again as a machine
    /// that loses its fiscal module would see them.
    /// </summary>
    internal static class StandIns
    {
        /// <summary>Stops the outside servers' stand-in that stubs/services.sh started.</summary>
        public static void Stop()
        {
            using (var process = System.Diagnostics.Process.GetProcessById(int.Parse(System.IO.File.ReadAllText("/var/tmp/pharmacy-services.pid").Trim())))
            {
                process.Kill();
                process.WaitForExit();
            }
        }

        public static void Start()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!System.IO.File.Exists(System.IO.Path.Combine(dir, "stubs", "services.sh")))
                dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
            Run(System.IO.Path.Combine(dir, "stubs", "services.sh"), "");
        }

        private static void Run(string file, string arguments)
        {
            var start = new System.Diagnostics.ProcessStartInfo(file, arguments) { UseShellExecute = false };
            using (var process = System.Diagnostics.Process.Start(start))
                process.WaitForExit();
            System.Threading.Thread.Sleep(300);
        }
    }
}
