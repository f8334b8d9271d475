// Stands in for the shift (Z report) models of the OFD CashApp client library. Money in tiyin, times
// as the module writes them ("yyyy-MM-dd HH:mm:ss"); the DateTime views are read from those strings.
using System;
using System.Globalization;
using Newtonsoft.Json;
using OFD.CashApp.Logics.Models.JsonRpc.Response;

namespace OFD.CashApp.Logics.Models.JsonRpc.Shift
{
    public class ShiftResponseModel
    {
        public ShiftResponseResult Result { get; set; }
        public ResponseError Error { get; set; }
    }

    /// <summary>The closed shift's totals.</summary>
    public class CloseZResponceModel
    {
        public ShiftResponseResult Result { get; set; }
        public ResponseError Error { get; set; }
    }

    public class ShiftResponseResult
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        public string TerminalID { get; set; }
        public int Number { get; set; }
        public int Count { get; set; }
        [JsonProperty("OpenTime")]
        public string OpenTimeString { get; set; }
        [JsonProperty("CloseTime")]
        public string CloseTimeString { get; set; }
        public string FirstReceiptSeq { get; set; }
        public string LastReceiptSeq { get; set; }
        public string AppletVersion { get; set; }
        public long TotalRefundCard { get; set; }
        public long TotalRefundCash { get; set; }
        public long TotalRefundVAT { get; set; }
        public int TotalRefundCount { get; set; }
        public long TotalSaleCard { get; set; }
        public long TotalSaleCash { get; set; }
        public long TotalSaleVAT { get; set; }
        public int TotalSaleCount { get; set; }

        /// <summary>Null while the string is empty (an open shift has no close time).</summary>
        [JsonIgnore]
        public DateTime? OpenTimeDateTime => Parse(OpenTimeString);

        [JsonIgnore]
        public DateTime? CloseTimeDateTime => Parse(CloseTimeString);

        private static DateTime? Parse(string s)
            => DateTime.TryParseExact(s, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var t) ? t : (DateTime?)null;
    }
}
