/*
 * Keeps the session's process-wide state in static fields (user, organization, printer name,
 * hardware id, license and serial numbers, print flag) and offers the database and fiscal-module
 * queries that fill or check it. Each database method makes a fresh SqlConnection from
 * AppSettings.ConnectionString and runs SQL through Dapper, inline or from resource strings.
 * CanAppContiniuWorking loads the organization and the current shift and throws on the first rule
 * they break. GetUserScore and CanUserContinuWork read CurrentUser, which must be set first.
 * GetOfdShift asks the local fiscal-module service for shift data, picking the protocol by
 * AppSettings.FMVersion.
 */
using Dapper;
using DevExpress.Data;
using DevExpress.XtraEditors;
using OFD.CashApp.Logics.Managers;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.Manager.Documents;
using Pharmacy.POS.Win.Models;
using Pharmacy.POS.Win.View;
using Pharmacy.POS.Win.View.UserManagement;
using System;
using System.Data.SqlClient;
using System.Linq;
using OFD.CashApp.Logics.Models.JsonRpc.Shift;

namespace Pharmacy.POS.Win
{
    static class SessionManager
    {
        /// <summary>
        /// Null until set by code outside this class, yet GetUserScore and CanUserContinuWork
        /// dereference it.
        /// </summary>
        static LoginViewModel.PosUserModel _currentUserDto = null;
        public static LoginViewModel.PosUserModel CurrentUser
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _currentUserDto; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _currentUserDto = value; }
        }

        /// <summary>
        /// Filled by GetCurrentOrganization or GetCurrentOrganizationOld from the first row the
        /// query returns.
        /// </summary>
        static LoginViewModel.BusinessPartner _organization = null;
        public static LoginViewModel.BusinessPartner Organization
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _organization; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _organization = value; }
        }
        /// <summary>
        /// Fixed at 1, and there is no setter.
        /// </summary>
        public static short CashNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 1; }
        }
        /// <summary>
        /// Starts false, and Program.Main sets it to true at startup.
        /// </summary>
        static bool _isPrintCheque = false;
        public static bool PrintCheque
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _isPrintCheque; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _isPrintCheque = value; }
        }

        /// <summary>
        /// Defaults to the machine name, which is also what SessionID returns.
        /// </summary>
        static string _hardwareId = Environment.MachineName;
        public static string HardwareID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _hardwareId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _hardwareId = value; }
        }
        static string _printerName = null;
        public static string PrinterName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _printerName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _printerName = value; }
        }
        /// <summary>
        /// The internal setters limit writes to this assembly. Both values stay null until set.
        /// </summary>
        static string _licenseFmNumber = null;
        public static string LicenseFmNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _licenseFmNumber; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal set { _licenseFmNumber = value; }
        }
        static string _appSerialNumber = null;
        public static string AppSerialNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _appSerialNumber; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal set { _appSerialNumber = value; }
        }
        /// <summary>
        /// The session is this computer's: its hardware id.
        /// </summary>
        public static string SessionID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return HardwareID; }
        }
        /// <summary>
        /// The session's fiscal module: one per computer, reached at its local service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SessionSetting SessionSetting(string sessionId)
        {
            // The sessionId argument is not read. Each call returns a new setting whose device
            // address is the serial-port constant.
            return new SessionSetting { OFDDeviceControlIpAddress = Enums.PortConstants.DEVICE_SERIAL_PORT };
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ShiftResponseResult GetOfdShift()
        {
            // For fiscal module version 4 the shift is assembled from three service calls. Other
            // versions get it in one call from OFDShiftManager.
            if (AppSettings.FMVersion == 4)
            {
                ShiftResponseResult shift = new ShiftResponseResult();
                OFDServiceSimCard4 manager = new OFDServiceSimCard4("http://localhost:8088");
                ZReportInfoResponse zReport = manager.GetZReportInfo(0, null);
                int zReportsCount = manager.GetFiscalMemoryInfo(null).ZReportsCount;
                FiscalDriveInfo сurrentFiscalDriveInfo = manager.GetFiscalDriveInfo();
                shift.TerminalID = zReport.TerminalID;
                // Number and Count both take the fiscal memory's Z report count.
                shift.Number = zReportsCount;
                shift.Count = zReportsCount;
                shift.CloseTimeString = zReport.CloseTime;
                shift.LastReceiptSeq = zReport.LastReceiptSeq.ToString();
                shift.FirstReceiptSeq = zReport.FirstReceiptSeq.ToString();
                shift.OpenTimeString = zReport.OpenTime;
                shift.AppletVersion = сurrentFiscalDriveInfo.AppletVersion;

                // Sale and refund totals are copied per payment kind (card, cash and VAT) from the
                // Z report's paired totals.
                shift.TotalRefundCard = zReport.TotalCard.Refund;
                shift.TotalRefundCash = zReport.TotalCash.Refund;
                shift.TotalRefundCount = zReport.TotalRefundCount;
                shift.TotalRefundVAT = zReport.TotalVAT.Refund;
                shift.TotalSaleCard = zReport.TotalCard.Sale;
                shift.TotalSaleCash = zReport.TotalCash.Sale;
                shift.TotalSaleCount = zReport.TotalSaleCount;
                shift.TotalSaleVAT = zReport.TotalVAT.Sale;

                return shift;
            }
            else
            {
                OFDShiftManager manager = new OFDShiftManager("http://localhost:8088");
                return manager.GetCurrentShiftInfo().Result;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void GetCurrentOrganizationOld()
        {
            // Same load as GetCurrentOrganization, but with inline SQL that aliases Id and the
            // order percentage to the model's property names, and without the tax number check.
            string query = @"select top (1) *, Id as OrganizationGuid,PercentPharmacyOnOrder as MarkUpPercentageForOnOrder from Organizations";
            using (var connection = GetConnection())
            {
                Organization = connection.Query<LoginViewModel.BusinessPartner>(query).FirstOrDefault();
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void GetCurrentOrganization()
        {
            string query = Properties.Resources.GetCurrentOrganization;
            using (var connection = GetConnection())
            {
                // FirstOrDefault keeps the first row, or null when the query returns none.
                Organization = connection.Query<LoginViewModel.BusinessPartner>(query).FirstOrDefault();
            }
            // An empty or missing tax number blocks login with the localized message.
            if (String.IsNullOrEmpty(Organization.TaxNumberINN))
            {
                throw new Exception(CashRegisterLocalization.ThisUserCanCannotLoginFromThisComputer);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static SqlConnection GetConnection()
        {
            // The connection is created closed. Dapper's Query opens a closed connection for the
            // call and closes it afterwards, and callers dispose it with using.
            return new SqlConnection(AppSettings.ConnectionString);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DocumentShift GetCurrentShift()
        {
            // The new instance is replaced by the query result, so the method returns null when
            // there is no row.
            DocumentShift shift = new DocumentShift();
            string query = Properties.Resources.GetCurrentShiftForSessionManager;
            using (var connection = GetConnection())
            {
                shift = connection.Query<DocumentShift>(query).FirstOrDefault();
            }
            return shift;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static decimal? GetUserScore()
        {
            // Null when the query returns no row or a null value.
            decimal? x = null;
            string query = Properties.Resources.GetUserScore;
            using (var connection = GetConnection())
            {
                x = connection.Query<decimal?>(query, new
                {
                    AppUserName = CurrentUser.UserName
                }).FirstOrDefault();
            }
            return x;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DocumentShift CanAppContiniuWorking()
        {
            // The organization is loaded first because IsClosed is read from it. The version check
            // may throw before any shift is looked at.
            GetCurrentOrganization();
            AppMinimumRequirementManager.CheckForLatestAppVersionWithError();
            if (Organization.IsClosed)
            {
                throw new Exception("Организация закрыта.");
            }
            DocumentShift shift = new DocumentShift();
            {
                shift = GetCurrentShift();
                if (shift == null)
                {
                    throw new Exception(CashRegisterLocalization.YouAreNotLoggedInYet);
                }
            }
            // A non-null EndTime rejects the shift as already closed.
            if (shift.EndTime != null)
            {
                throw new Exception(CashRegisterLocalization.ShiftHasBeenAlreadyClosed);
            }
            // Only the date parts of BeginTime and DBDateTime are compared, both taken from the
            // shift row. For example, a shift begun at 23:50 with a DBDateTime of 00:10 the next
            // day differs in date, so it is rejected as long-running after twenty minutes.
            if (shift.BeginTime.Date != shift.DBDateTime.Date)
            {
                throw new Exception(CashRegisterLocalization.YouHaveALongRunningShift + Environment.NewLine + CashRegisterLocalization.CloseCurrentShiftAndRestartTheProgram);
            }
            return shift;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CanUserContinuWork()
        {
            try
            {
                // Takes the user's latest row by CashStartTime. The result is false when there is
                // no row or when its ComputerName differs from CurrentUser's. Any exception,
                // including one from a null CurrentUser, is swallowed and also gives false.
                string getUser = "select top (1) * from PosUsers where PosUserGuid= @PosUserGuid Order by CashStartTime desc";
                using (var connection = GetConnection())
                {
                    LoginViewModel.PosUserModel posUser = connection.Query<LoginViewModel.PosUserModel>(getUser, new
                    {
                        PosUserGuid = CurrentUser.PosUserGuid
                    }).FirstOrDefault();
                    if (posUser == null)
                        return false;
                    if (posUser.ComputerName != CurrentUser.ComputerName)
                        return false;
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        static BaseViewModel baseViewModel = new BaseViewModel(null);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DateTime DbServerDateTime()
        {
            // Starts as default(DateTime), the minimum value, which is what callers get if the
            // query fails after the error is logged.
            DateTime datetime = new DateTime();
            try
            {
                string getUser = "SELECT GETDATE()";
                using (var connection = GetConnection())
                {
                    // GETDATE() returns the database server's local time, not this computer's.
                    datetime = connection.Query<DateTime>(getUser).FirstOrDefault();
                    return datetime;
                }
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
            return datetime;
        }
    }
}
