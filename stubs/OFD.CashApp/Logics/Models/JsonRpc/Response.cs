// Stands in for the JSON-RPC answer models of the OFD CashApp client library: "result" and "error" of
// the module's answer. ResponseResult is also what the version 4 module's /RegisterReceipt answers.
namespace OFD.CashApp.Logics.Models.JsonRpc.Response
{
    public class ResponseError
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
    }

    /// <summary>A registered receipt. ReceiptSeq is a string (a number in the answer converts to it).</summary>
    public class ResponseResult
    {
        public string TerminalID { get; set; }
        public string ReceiptSeq { get; set; }
        public string DateTime { get; set; }
        public string FiscalSign { get; set; }
        public string QRCodeURL { get; set; }
        public string AppletVersion { get; set; }
    }

    public class BaseResponseModel
    {
        public ResponseResult Result { get; set; }
        public ResponseError Error { get; set; }
    }

    public class UnsendCheckResponseModel
    {
        public ResponseResult Result { get; set; }
        public ResponseError Error { get; set; }
    }

    public class FMStatsResult
    {
        public string TerminalID { get; set; }
        public int ZReportsCount { get; set; }
        public int ReceiptsCount { get; set; }
        public int ZReportsCapacity { get; set; }
        public int ReceiptsCapacity { get; set; }
    }

    public class FMStatsResponseModel
    {
        public FMStatsResult Result { get; set; }
        public ResponseError Error { get; set; }
    }
}
