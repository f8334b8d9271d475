// Stands in for the managers of the OFD CashApp client library (fiscal module version 3) that the
// program calls: receipts, fiscal memory and shifts, each a JSON-RPC method of the module.
using OFD.CashApp.Logics.Base;
using OFD.CashApp.Logics.Models;
using OFD.CashApp.Logics.Models.JsonRpc.Response;
using OFD.CashApp.Logics.Models.JsonRpc.Shift;

namespace OFD.CashApp.Logics.Managers
{
    /// <summary>Receipts: a refusal of the module is thrown with its message.</summary>
    public class OFDCheckManager : JsonRpcManagerBase
    {
        public OFDCheckManager(string address) : base(address) { }

        public BaseResponseModel SendCheck(ReceiptDTO check)
            => Call<BaseResponseModel>("receipt.sale", new { receipt = check }, true);

        public BaseResponseModel SendCreditCheck(ReceiptDTO check)
            => Call<BaseResponseModel>("receipt.credit", new { receipt = check }, true);

        public BaseResponseModel SendAdvanceCheck(ReceiptDTO check)
            => Call<BaseResponseModel>("receipt.advance", new { receipt = check }, true);

        public BaseResponseModel ReturnCheck(ReceiptDTO check, string terminalId, string saleReceiptDateTime, string receiptSeq, string fiscalSign)
            => Call<BaseResponseModel>("receipt.refund", new
            {
                receipt = check,
                refundInfo = new { TerminalID = terminalId, ReceiptSeq = receiptSeq, DateTime = saleReceiptDateTime, FiscalSign = fiscalSign }
            }, true);

        /// <summary>The number-th receipt not yet sent to the tax office, oldest first; Result is null past the last.</summary>
        public UnsendCheckResponseModel GetFirstUnsendCheckInfoByNumber(int number)
            => Call<UnsendCheckResponseModel>("receipt.unsent.get", new { number }, true);

        public int GetUnsentCheckCount()
            => Call<RpcAnswer<int>>("receipt.unsent.count", null, true).Result;

        public BaseResponseModel ResendUnsent()
            => Call<BaseResponseModel>("receipt.unsent.resend", null, true);

        private class RpcAnswer<T>
        {
            public T Result { get; set; }
        }
    }

    public class OFDFiscalMachineManager : JsonRpcManagerBase
    {
        public OFDFiscalMachineManager(string address) : base(address) { }

        public FMStatsResponseModel GetFMStats()
            => Call<FMStatsResponseModel>("fm.stats", null, true);

        /// <summary>True while the fiscal memory has room for another Z report and another receipt.</summary>
        public bool IsFmAviable()
        {
            var stats = GetFMStats().Result;
            return stats.ZReportsCount < stats.ZReportsCapacity && stats.ReceiptsCount < stats.ReceiptsCapacity;
        }
    }

    /// <summary>Shifts (Z reports): a refusal is left in the model's Error, and Result is then null.</summary>
    public class OFDShiftManager : JsonRpcManagerBase
    {
        public OFDShiftManager(string rpcApiAddress) : base(rpcApiAddress) { }

        public BaseResponseModel OpenShift()
            => Call<BaseResponseModel>("shift.open", null, false);

        public CloseZResponceModel CloseShift()
            => Call<CloseZResponceModel>("shift.close", null, false);

        public ShiftResponseModel GetCurrentShiftInfo()
            => Call<ShiftResponseModel>("shift.current", null, false);

        /// <summary>Shifts are numbered from 1; the current one has the number Count.</summary>
        public ShiftResponseModel GetShiftInfoByNumber(int number)
            => Call<ShiftResponseModel>("shift.get", new { number }, false);
    }
}
