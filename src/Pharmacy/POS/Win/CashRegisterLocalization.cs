/*
 * Holds the fixed Russian texts of start-up and the session checks. Each is an expression-bodied
 * property, so every read returns the same literal.
 */
namespace Pharmacy.POS.Win
{
    /// <summary>
    /// Messages of the start and of the session checks.
    /// </summary>
    internal static class CashRegisterLocalization
    {
        internal static string Identical => "Касса";
        internal static string YouCannotConnectToFiscalModule => "Не удалось подключиться к фискальному модулю";
        internal static string ThisUserCanCannotLoginFromThisComputer => "Этот пользователь не может войти с этого компьютера";
        internal static string YouAreNotLoggedInYet => "Смена не открыта";
        internal static string ShiftHasBeenAlreadyClosed => "Смена уже закрыта";
        /// <summary>
        /// Its text says the open shift was not opened today.
        /// </summary>
        internal static string YouHaveALongRunningShift => "Смена открыта не сегодня";
        /// <summary>
        /// Its text tells the cashier to close the current shift and restart the program.
        /// </summary>
        internal static string CloseCurrentShiftAndRestartTheProgram => "Закройте текущую смену и перезапустите программу";
    }
}
