namespace Pharmacy.POS.Win.Properties
{
    /// <summary>
    /// The session's SQL (organization, current shift, user's score) and the messages of the
    /// licence check and of the cash shift.
    /// </summary>
    internal static class Resources
    {
        // The pharmacy's own record (OranizationType 0).
        internal static string GetCurrentOrganization => @"SELECT TOP (1) * FROM [dbo].[BusinessPartner] WHERE OranizationType = 0";
        // The last shift, open or closed, with the server's clock as DBDateTime.
        internal static string GetCurrentShiftForSessionManager => @"SELECT TOP (1) *, GETDATE() AS DBDateTime FROM [dbo].[DocumentShift] ORDER BY Number DESC";
        // The user's score over the running score rules (NULL when there is none).
        internal static string GetUserScore => @"SELECT SUM(CalculatedScore) FROM [dbo].[ProductScoreSvod](@AppUserName)";

        internal static string UnableToCheckTheLicense => "Не удалось проверить лицензию.";
        internal static string FM_not_exists => "Фискальный модуль не найден.";
        internal static string ProviderIsntAvailableForTheValidationOfTheLicense => "Провайдер проверки лицензии недоступен.";
        internal static string LicenseatLicenseManagerError => "Лицензия не действительна.";
        internal static string ProbablyYouDonTHaveAccessToTheServer => "Лицензия выдана для другого компьютера. Возможно, у вас нет доступа к серверу.";
        internal static string InTheLicenseTheFMNumberDoesNotMatchTheOneYouHaveAvailableInTheFM => "Номер фискального модуля в лицензии не совпадает с номером подключенного фискального модуля.";
        internal static string YourLincenseWillBeExpiresAfter => "Срок действия лицензии истекает через {0} {1}.";
        internal static string DayRemained => "день";
        internal static string DaysRemained => "дней";
        internal static string FinishDocumentError => "Есть чеки, не зарегистрированные в фискальном модуле. Завершите их и повторите.";
        internal static string LastShiftNotClose => "Предыдущая смена не закрыта.";
        internal static string ShiftIsClosed => "Смена уже закрыта: ";
        internal static string UserScore_CurrentUserScore_Текущий_балл__0_ => "Текущий балл: {0}";
        internal static string CasherMainForm_AddItemAllQuantityToDocument_Указанное_количество_не_удалось_добавит_в_чек => "Указанное количество не удалось добавить в чек";
    }
}
