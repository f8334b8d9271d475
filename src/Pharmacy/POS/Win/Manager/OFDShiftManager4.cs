/*
 * Maps the point-of-sale shift (Z report) operations onto a fiscal SIM-card device reached over a
 * serial port. Opening and closing a shift send the timestamp to the device as text. The info
 * methods read Z report, fiscal-drive and fiscal-memory data and copy them into a
 * ShiftResponseModel. All methods share one device wrapper created in the constructor, so an
 * instance talks to the same port for its whole lifetime.
 */
using OFD.CashApp.Logics.Models;
using OFD.CashApp.Logics.Models.JsonRpc.Response;
using OFD.CashApp.Logics.Models.JsonRpc.Shift;
using Pharmacy.POS.Win.Enums;
using Pharmacy.POS.Win.Models;
using System;

namespace Pharmacy.POS.Win.Manager
{
    internal class OFDShiftManager4
    {
        private readonly OFDServiceSimCard4 serviceSimCard4;
        public OFDShiftManager4()
        {
            // The port is fixed by a constant, so every manager instance addresses the same
            // device.
            serviceSimCard4 = new OFDServiceSimCard4(PortConstants.DEVICE_SERIAL_PORT);
        }
        public BaseResponseModel OpenShift(DateTime time)
        {
            // Success depends only on the device's text reply. Both the reply and Reason.Opened
            // are lower-cased before comparing, so "OPENED" and "opened" both match. The time is
            // sent on a 24-hour clock with seconds and no time zone.
            if(serviceSimCard4.OpenZReport(time.ToString("yyyy-MM-dd HH:mm:ss")).ToLower() == Reason.Opened.ToLower())
            {
                // A non-null Result, even an empty one, is how callers see a successful open.
                var res = new BaseResponseModel { Result = new ResponseResult() };
                return res;
            }
            // Any other reply gives a null Result, which is the failure signal.
            return new BaseResponseModel { Result = null};
        }
        public CloseZResponceModel CloseShift(DateTime time)
        {
            // The reply from CloseZReport is not inspected, so the caller always gets a new, empty
            // CloseZResponceModel.
            serviceSimCard4.CloseZReport(time.ToString("yyyy-MM-dd HH:mm:ss"));
            return new CloseZResponceModel();
        }
        public ShiftResponseModel GetCurrentShiftInfo()
        {
            // Without an index, GetZReportInfo reads the current shift.
            var result = serviceSimCard4.GetZReportInfo();
            var deviceInfo = serviceSimCard4.GetFiscalDriveInfo();

            var fiscalMemInfo = serviceSimCard4.GetFiscalMemoryInfo();
            // Count and Number both take the stored Z report count, so the current shift's number
            // equals how many Z reports the fiscal memory holds.
            var model = new ShiftResponseModel
            {
                Result = new ShiftResponseResult
                {
                    TerminalID = result.TerminalID,
                    TotalRefundCount = result.TotalRefundCount,
                    TotalRefundVAT = result.TotalVAT.Refund,
                    TotalRefundCard = result.TotalCard.Refund,
                    TotalRefundCash = result.TotalCash.Refund,
                    TotalSaleCount = result.TotalSaleCount,
                    TotalSaleVAT = result.TotalVAT.Sale,
                    TotalSaleCard = result.TotalCard.Sale,
                    TotalSaleCash = result.TotalCash.Sale,
                    AppletVersion = deviceInfo.AppletVersion,
                    CloseTimeString = result.CloseTime,
                    Count = fiscalMemInfo.ZReportsCount,
                    OpenTimeString = result.OpenTime,
                    FirstReceiptSeq = result.FirstReceiptSeq.ToString(),
                    LastReceiptSeq = result.LastReceiptSeq.ToString(),
                    Number = fiscalMemInfo.ZReportsCount
                }
            };
            return model;
        }
        public ShiftResponseModel GetShiftInfoByNumber(int number)
        {
            var model = new ShiftResponseModel();
            // With 5 Z reports stored, number 5 reads index 0 and number 3 reads index 2. A number
            // above the count gives a negative index.
            var fiscalMemInfo = serviceSimCard4.GetFiscalMemoryInfo();
            // Shifts are numbered from 1 and the current one has the number ZReportsCount, as in
            // GetCurrentShiftInfo; the drive indexes its Z reports from the newest (index 0).
            var result = serviceSimCard4.GetZReportInfo(fiscalMemInfo.ZReportsCount - number);
            // Number in the result echoes the caller's argument, while Count is the device's
            // total.
            var deviceInfo = serviceSimCard4.GetFiscalDriveInfo();
            model = new ShiftResponseModel
            {
                Result = new ShiftResponseResult
                {
                    TerminalID = result.TerminalID,
                    TotalRefundCount = result.TotalRefundCount,
                    TotalRefundVAT = result.TotalVAT.Refund,
                    TotalRefundCard = result.TotalCard.Refund,
                    TotalRefundCash = result.TotalCash.Refund,
                    TotalSaleCount = result.TotalSaleCount,
                    TotalSaleVAT = result.TotalVAT.Sale,
                    TotalSaleCard = result.TotalCard.Sale,
                    TotalSaleCash = result.TotalCash.Sale,
                    AppletVersion = deviceInfo.AppletVersion,
                    CloseTimeString = result.CloseTime,
                    Count = fiscalMemInfo.ZReportsCount,
                    OpenTimeString = result.OpenTime,
                    FirstReceiptSeq = result.FirstReceiptSeq.ToString(),
                    LastReceiptSeq = result.LastReceiptSeq.ToString(),
                    Number = number
                }
            };
            return model;
        }
    }
}
