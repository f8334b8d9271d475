/*
 * Authenticates a point-of-sale user against a SQL database through Dapper and records the session
 * in SessionManager. Login first reads the PosUserInfo row for this machine's hardware id,
 * creating it if needed. It refuses entry while the stored BlockedTime is within three minutes of
 * the server time, then looks up a PosUser by the entered secret. Failures are counted in
 * _failCount, and from the third one on they write a block time for the hardware id. On success
 * Login stamps the machine name on the user row, loads the organization record and stores both
 * user and organization in SessionManager.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Base.Security;
using Pharmacy.POS.Win.View.User;
using Dapper;

namespace Pharmacy.POS.Win.View.UserManagement
{
    class LoginViewModel : BaseViewModel
           , IAuthenticationStandardUser
    {

        bool changePasswordOnFirstLogon;

        string storedPassword;

        public LoginViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
        }

        public bool ChangePasswordOnFirstLogon
        {
            get { return this.changePasswordOnFirstLogon; }
            set { this.changePasswordOnFirstLogon = value; }
        }


        [Browsable(false)]
        protected string StoredPassword
        {
            get { return storedPassword; }
            set { storedPassword = value; }
        }

        public string UserName
        {
            // Always returns null, unlike PosUserModel.UserName.
            get { return null; }
        }

        /// <summary>
        /// Checks the plain password against whatever hash SetPassword last placed in
        /// storedPassword.
        /// </summary>
        public bool ComparePassword(string password)
        {
            return PasswordCryptographer.VerifyHashedPasswordDelegate(storedPassword, password);
        }


        public void SetPassword(string password)
        {
            // Replaces the stored value with the delegate's hash, which ComparePassword later
            // verifies.
            storedPassword = PasswordCryptographer.HashPasswordDelegate(password);
        }

        /// <summary>
        /// Incremented by each failed Login on this instance; once it reaches 3, every further
        /// failure also calls BlockUser.
        /// </summary>
        public int _failCount;

        /// <summary>
        /// Row shape for dbo.PosUser, filled by Dapper from select * by matching column names.
        /// </summary>
        internal class PosUserModel
        {
            public string Surname { get; set; }
            public string MiddleName { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Joins the parts with single spaces, so Surname "A", Name "B" and an empty MiddleName
            /// give "A B " with a trailing space.
            /// </summary>
            public string UserName => Surname + @" " + Name + @" " + MiddleName;
            public string UserSecret { get; set; }
            public bool IsActive { get; set; }
            public Guid PosUserGuid { get; set; }
            public string ComputerName { get; set; }
            public bool CanReturnFromCustomer { get; set; }
            public bool CanReturnToSupplier { get; set; }
            public bool CanStorageMovement { get; set; }
        }

        /// <summary>
        /// Row shape for dbo.BusinessPartner; the Display attributes supply captions for UI
        /// binding.
        /// </summary>
        internal class BusinessPartner
        {
            [Browsable(false)]
            public Guid BusinessPartnerGuid { get; set; }
            [Display(Name = "САП код")]
            public string SapCode { get; set; }
            [Display(Name = "Тип контрагента (код)")]
            public string BusinessPartnerTypeSapCode { get; set; }
            [Display(Name = "Регион (код)")]
            public string RegionSapCode { get; set; }
            [Display(Name = "Наименование")]
            public string Name { get; set; }
            [Display(Name = "Примечание")]
            public string Note { get; set; }
            [Display(Name = "Может изменить розничную цену")]
            public bool CanChangeSalesPrice { get; set; }
            [Display(Name = "Статус запрета продаж")]
            public bool IsClosed { get; set; }
            /// <summary>
            /// Returns 1 for type code NIVC or PHYC and 2 for anything else, including null.
            /// </summary>
            public int OranizationType
            {
                get
                {
                    if (BusinessPartnerTypeSapCode == "NIVC" || BusinessPartnerTypeSapCode == "PHYC")
                    {
                        return 1;
                    }
                    return 2;
                }
            }
            [Display(Name = "Товарный знак")]
            public string TradeMark { get; internal set; }

            [Display(Name = "Возврат чек")]
            public bool CanReturnFromCustomer { get; set; }
            [Display(Name = "Возврат поставщику")]
            public bool CanReturnToSupplier { get; set; }
            [Display(Name = "Перемещение между складами")]
            public bool CanStorageMovement { get; set; }
            public bool ShowTotalOnTmpCheque { get; internal set; }
            public string TaxNumberINN { get; internal set; }
            public string AddressHouse { get; internal set; }
            [Display(Name = "Телефон")]
            public string Phone { get; set; }
        }


        /// <summary>
        /// Throws FieldAccessException when blocked, on a wrong password or for an inactive user,
        /// and a plain Exception when no organization exists; it returns only after SessionManager
        /// holds the user.
        /// </summary>
        public void Login(string password)
        {

            using (var con = GetConnection())
            {

                var info = GetPosUserInfo(con);
                // Runs before the block check, so a refused attempt still sets the printer name,
                // which is null when info is null.
                SessionManager.PrinterName = info?.PrinterName;
                if (info != null)
                {
                    // Uses the absolute gap, so the order of the two times does not matter.
                    // Example: server 10:00, BlockedTime 09:58:30 gives 1.5 minutes and is
                    // refused, with 00:01:30 in the message. At 10:02 the gap is 3.5 and the check
                    // passes.
                    if (Math.Abs((info.ServerDateTime - info.BlockedTime).TotalMinutes) < 3)
                    {
                        throw new FieldAccessException(@"Доступ заблокирован. " + $@"Попробуйте через: ({info.ServerDateTime - info.BlockedTime})");
                    }
                }


                var user = con.Query<PosUserModel>(@"select * from [dbo].[PosUser] where UserSecret = @password", new { password }).FirstOrDefault();

                PasswordCryptographer.EnableRfc2898 = true;
                // A missing row and a mismatch both count as one failure.
                if (user == null || user.UserSecret != password)
                {
                    _failCount++;
                    // On the third failure BlockUser runs and the error is still thrown, so the
                    // next attempt within three minutes stops at the check above.
                    if (_failCount >= 3)
                    {
                        BlockUser(con);
                    }
                    throw new FieldAccessException("Неверный пароль");
                }

                // Reached only with a matching user; inactive accounts are rejected without
                // touching _failCount.
                if (user?.IsActive == false)
                {
                    throw new FieldAccessException("Пользователь заблокирован. Обратитесь к администратору системы");

                }

                con.Query(@"update [dbo].[PosUser] set ComputerName = @Computer where PosUserGuid = @PosUserGuid", new { Computer = Environment.MachineName, PosUserGuid = user.PosUserGuid });

                // Takes the first partner whose OranizationType is 0, with no ordering if several
                // exist.
                SessionManager.Organization = con.Query<BusinessPartner>(@"select * from [dbo].[BusinessPartner] where OranizationType = 0").FirstOrDefault();
                if (SessionManager.Organization == null) throw new Exception("Необходимо иметь одну и только одну запись в справочнике Организации");



                SessionManager.CurrentUser = user;
                // Keeps the in-memory copy in line with the ComputerName just written to the row.
                if (SessionManager.CurrentUser != null) SessionManager.CurrentUser.ComputerName = Environment.MachineName;
            }
        }

        /// <summary>
        /// Inserts a row with a new Guid when none matches HardwareID, then queries again so the
        /// caller gets either the existing row or the one just inserted.
        /// </summary>
        private PosUserInfoModel GetPosUserInfo(SqlConnection con)
        {
            if (con.Query<PosUserInfoModel>(@"select * from [dbo].[PosUserInfo] where HardwareId = @HardwareId", new {
                HardwareId = SessionManager.HardwareID
            })?.FirstOrDefault() == null){
                con.Execute(@"INSERT INTO [dbo].[PosUserInfo] ([ID],[HardwareId]) VALUES(@ID, @HardwareId)", new { ID = Guid.NewGuid(),
            HardwareId = SessionManager.HardwareID });
            }

            return con.Query<PosUserInfoModel>(@"select * from [dbo].[PosUserInfo] where HardwareId = @HardwareId", new
            {
                HardwareId = SessionManager.HardwareID
            })?.FirstOrDefault();
        }

        private void BlockUser(SqlConnection con)
        {
            // Stamps this machine's local time, which Login later compares with the row's
            // ServerDateTime.
            con.Execute(@"update [dbo].[PosUserInfo] set IsBlocked = 1, BlockedTime = @BlockedTime WHERE HardwareId = @HardwareId", new { HardwareId = SessionManager.HardwareID, BlockedTime = DateTime.Now });
        }

    }
}
