using OFD.CashApp.Logics.Models.JsonRpc.Response;
using OFD.CashApp.Logics.Models.JsonRpc.Shift;
using System;

namespace Pharmacy.POS.Win.Manager
{
    /// <summary>
    /// Fiscal shift control: open, close with a Z response, and look up current or numbered shifts.
    /// </summary>
    public interface IShiftManager
    {
        BaseResponseModel OpenShift(DateTime time);

        /// <summary>
        /// Closing returns a Z-report response rather than the base response used for opening.
        /// </summary>
        CloseZResponceModel CloseShift(DateTime time);

        /// <summary>
        /// Получить информацию о текущей смене
        /// </summary>
        ShiftResponseModel GetCurrentShiftInfo();

        /// <summary>
        /// Получить информацию о смене с указанным номером
        /// </summary>
        /// <param name="number">Номер смены</param>
        ShiftResponseModel GetShiftInfoByNumber(int number);
    }
}
