using OFD.CashApp.Logics.Models.JsonRpc.Response;
using OFD.CashApp.Logics.Models.JsonRpc.Shift;
using System;

namespace Pharmacy.POS.Win.Manager
{
    /// <summary>
    /// Common shift operations over two fiscal-module client versions, so callers don't branch on
    /// the version.
    /// </summary>
    /// <remarks>
    /// Fiscal shift control: open, close with a Z response, and look up current or numbered shifts.
    /// </remarks>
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
    public class ShiftManagerWrapper : IShiftManager
    {
        private readonly OFD.CashApp.Logics.Managers.OFDShiftManager manager;
        public ShiftManagerWrapper(string rpcApiAddress)
        {
            manager = new OFD.CashApp.Logics.Managers.OFDShiftManager(rpcApiAddress);
        }

        /// <summary>
        /// The older module opens and closes shifts at its own time, so the time argument is
        /// ignored here.
        /// </summary>
        public BaseResponseModel OpenShift(DateTime time)
           => manager.OpenShift();

        public CloseZResponceModel CloseShift(DateTime time)
            => manager.CloseShift();

        public ShiftResponseModel GetCurrentShiftInfo()
            => manager.GetCurrentShiftInfo();

        public ShiftResponseModel GetShiftInfoByNumber(int number)
            => manager.GetShiftInfoByNumber(number);
    }

    public class ShiftManager4Wrapper : IShiftManager
    {
        private readonly OFDShiftManager4 manager;

        /// <summary>
        /// Takes no RPC address; the version 4 client is built without one.
        /// </summary>
        public ShiftManager4Wrapper()
        {
            manager = new OFDShiftManager4();
        }

        public BaseResponseModel OpenShift(DateTime time)
            => manager.OpenShift(time);

        public CloseZResponceModel CloseShift(DateTime time)
            => manager.CloseShift(time);

        public ShiftResponseModel GetCurrentShiftInfo()
            => manager.GetCurrentShiftInfo();

        public ShiftResponseModel GetShiftInfoByNumber(int number)
            => manager.GetShiftInfoByNumber(number);
    }

    public static class ShiftManagerFactory
    {
        /// <summary>
        /// Version 4 gets the wrapper that passes the shift time through; any other FMVersion value
        /// falls back to the address-based client.
        /// </summary>
        public static IShiftManager Create(string rpcApiAddress)
        {
            if (AppSettings.FMVersion == 4)
                return new ShiftManager4Wrapper();


            return new ShiftManagerWrapper(rpcApiAddress);
        }
    }
}
