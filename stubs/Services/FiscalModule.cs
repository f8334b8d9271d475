// Stands in for the fiscal module, the local service of the fiscal drive, on ports 8088 and 13406: the
// POST endpoints of version 4 that OFDServiceSimCard4, OFDManager4 and AppLicenseManager call, and the
// JSON-RPC on "/" that the OFD.CashApp client library stand-in sends (version 3). One fiscal drive; its
// state is kept in a JSON file (FISCAL_MODULE_STATE, or fiscal-module.json next to the binary).
// FISCAL_FACTORY_ID and FISCAL_TERMINAL_ID name the drive when the state file is first made.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.WebUtilities;

public static class FiscalModule
{
    const string TimeFormat = "yyyy-MM-dd HH:mm:ss", ReceiptTimeFormat = "yyyy-MM-ddHH:mm:ss";
    const int ZReportsCapacity = 1830, ReceiptsCapacity = 100000, Refund = 1;
    static readonly string[] TypeNames = { "Sale", "Advance", "Credit" }, OperationNames = { "Sale", "Refund" };
    static readonly JsonSerializerOptions Json = new() { PropertyNameCaseInsensitive = true, WriteIndented = true };
    static readonly object Gate = new();
    static string statePath;
    static Drive drive;

    class Fail(int status, string reason) : Exception(reason) { public int Status = status; }

    public class Amounts { public long Sale { get; set; } public long Refund { get; set; } }
    public class ZReport
    {
        public DateTime OpenTime { get; set; }
        public DateTime? CloseTime { get; set; }
        public DateTime? AcknowledgedTime { get; set; }
        public long FirstReceiptSeq { get; set; }
        public long LastReceiptSeq { get; set; }
        public int SaleCount { get; set; }
        public int RefundCount { get; set; }
        public Amounts Cash { get; set; } = new();
        public Amounts Card { get; set; } = new();
        public Amounts VAT { get; set; } = new();
    }
    public class Receipt
    {
        public int TxId { get; set; }
        public long Seq { get; set; }
        public DateTime Time { get; set; }
        public int Type { get; set; }
        public int Operation { get; set; }
        public long Cash { get; set; }
        public long Card { get; set; }
        public long VAT { get; set; }
        public int ItemsCount { get; set; }
        public long RefundOf { get; set; }
        public long Refunded { get; set; }
        public string FiscalSign { get; set; }
        public string QRCodeURL { get; set; }
        public bool Synced { get; set; }
    }
    public class Drive
    {
        public string FactoryID { get; set; }
        public string TerminalID { get; set; }
        public string AppletVersion { get; set; }
        public string Secret { get; set; }
        public string Challenge { get; set; }
        public int LastTxId { get; set; }
        public long LastSeq { get; set; }
        public DateTime LastOperationTime { get; set; }
        public List<ZReport> Reports { get; set; } = new();
        public List<Receipt> Receipts { get; set; } = new();
        public Amounts CashAccumulator { get; set; } = new();
        public Amounts CardAccumulator { get; set; } = new();
        public Amounts VATAccumulator { get; set; } = new();
    }
    // One receipt line, in tiyin, as both protocols send it.
    record Line(long Price, long Discount, long VAT, long Other, int VATPercent);

    public static void Map(WebApplication app)
    {
        statePath = Environment.GetEnvironmentVariable("FISCAL_MODULE_STATE") ??
                    Path.Combine(AppContext.BaseDirectory, "fiscal-module.json");
        drive = File.Exists(statePath) ? JsonSerializer.Deserialize<Drive>(File.ReadAllText(statePath), Json) : NewDrive();
        Save();
        // One route for every endpoint: the client also writes paths such as "//GetZReportInfo".
        app.MapPost("/{**endpoint}", Handle).RequireHost("*:8088", "*:13406");
    }

    static Drive NewDrive()
    {
        var d = new Drive
        {
            FactoryID = Environment.GetEnvironmentVariable("FISCAL_FACTORY_ID") ?? "3F00A1B2C3D40001",
            TerminalID = Environment.GetEnvironmentVariable("FISCAL_TERMINAL_ID") ?? "UZ191211502003",
            AppletVersion = "0400", Secret = Convert.ToHexString(RandomNumberGenerator.GetBytes(32)),
            Challenge = Convert.ToHexString(RandomNumberGenerator.GetBytes(8)), LastOperationTime = DateTime.Now
        };
        // The drive leaves the factory with its first Z report open, so the first sale can go through.
        d.Reports.Add(new ZReport { OpenTime = DateTime.Now });
        return d;
    }

    static void Save()
    {
        File.WriteAllText(statePath + ".tmp", JsonSerializer.Serialize(drive, Json));
        File.Move(statePath + ".tmp", statePath, true);
    }

    static async Task<IResult> Handle(HttpContext ctx, string endpoint)
    {
        var name = (endpoint ?? "").Trim('/');
        var body = await new StreamReader(ctx.Request.Body).ReadToEndAsync();
        var q = ctx.Request.Query.ToDictionary(p => p.Key, p => p.Value.ToString());
        lock (Gate)
        {
            try
            {
                if (name == "") return Reply(Rpc(body), 200);
                if (q.TryGetValue("fiscalKey", out var key) && key != "" && key != drive.FactoryID)
                    throw new Fail(404, $"Specified fiscal drive number {key} not found");
                var result = Reply(Rest(name, q, body), 200);
                Save();
                return result;
            }
            catch (Exception e) when (e is Fail or JsonException or InvalidOperationException or FormatException or NullReferenceException)
            {
                return Reply(new { Reason = e is Fail ? e.Message : $"Invalid request: {e.Message}",
                    CallLog = new[] { new { At = Now(), Function = name, Message = "" } }, Type = "FiscalDriveError", Next = "" }, (e as Fail)?.Status ?? 400);
            }
        }
    }

    // Serialized here, inside the lock, so that lazy sequences read the state as it is now.
    static IResult Reply(object value, int status) => Results.Text(JsonSerializer.Serialize(value, Json), "application/json", Encoding.UTF8, status);

    static object Rest(string name, Dictionary<string, string> q, string body)
    {
        int Int(string k, int dflt) => q.TryGetValue(k, out var v) ? int.TryParse(v, out var i) ? i : throw new Fail(400, $"{k}: invalid value") : dflt;
        switch (name)
        {
            case "smartcardreaders":
            case "GetFiscalDriveList":
                // The stub always reports this one virtual reader. The real module lists the
                // drives actually inserted.
                return new[] { new { ReaderName = "Virtual Smart Card Reader 0", ATR = "3B8A800145434F2D4F4644", Description = "Fiscal drive", drive.FactoryID, drive.AppletVersion } };
            case "GetFiscalDriveInfo":
                return new
                {
                    drive.AppletVersion, drive.TerminalID, SyncChallenge = drive.Challenge, Locked = false, JCREVersion = "3.0.4",
                    POSLocked = false, POSAuth = true,
                    MemoryInfo = new
                    {
                        AvailablePersistentMemory = (ReceiptsCapacity - drive.Receipts.Count) * 256 + (ZReportsCapacity - drive.Reports.Count) * 1024,
                        AvailableResetMemory = 4096 - 64 * Math.Min(drive.Receipts.Count(r => r.Seq == 0), 64), AvailableDeselectMemory = 4096
                    }
                };
            case "GetChallenge": return drive.Challenge;
            case "SyncFiscalDriveState":
                drive.Challenge = Convert.ToHexString(RandomNumberGenerator.GetBytes(8));
                return "Synchronized";
            case "OpenZReport": OpenZ(Form(body)); return "Opened";
            case "CloseZReport": CloseZ(Form(body)); return "Closed";
            case "GetZReportInfo": return ZInfo(ReportAt(Int("zReportIndex", 0)));
            case "GetUnacknowledgedReportsIndexes":
                return Enumerable.Range(0, drive.Reports.Count).Where(i => ReportAt(i) is { CloseTime: not null, AcknowledgedTime: null });
            case "RegisterReceiptTypeReceipt":
                var r = JsonSerializer.Deserialize<JsonObject>(body, Json);
                return Accept(r["Items"]?.AsArray().Select(i => new Line((long)i["Price"], (long)i["Discount"], (long)i["VAT"],
                        (long?)i["Other"] ?? 0, (int)i["VATPercent"])).ToList(), (long)r["ReceivedCash"], (long)r["ReceivedCard"],
                    (int?)r["Type"] ?? 0, (int?)r["Operation"] ?? 0, ParseTime((string)r["Time"]), r["RefundInfo"] as JsonObject).TxId;
            case "RegisterReceipt":
                var rec = Register(Int("txId", 0));
                return new { drive.TerminalID, ReceiptSeq = rec.Seq, DateTime = rec.Time.ToString(ReceiptTimeFormat), rec.FiscalSign, rec.QRCodeURL, drive.AppletVersion };
            case "GetReceiptInfo":
                var idx = Int("zReportIndex", 0);
                var done = drive.Receipts.Where(x => x.Seq > 0).Reverse().ToList();
                // Past the last receipt the drive answers an empty record (the unsent report reads one past).
                if (idx < 0 || idx >= done.Count) return new { drive.TerminalID, ReceiptSeq = 0L, Time = "", FiscalSign = "", ItemsCount = 0 };
                var x = done[idx];
                return new { drive.TerminalID, ReceiptSeq = x.Seq, Time = x.Time.ToString(TimeFormat), x.FiscalSign, ReceiptType = TypeNames[x.Type],
                    OperationType = OperationNames[x.Operation], ReceivedCash = x.Cash, ReceivedCard = x.Card, TotalVAT = x.VAT, x.ItemsCount };
            case "GetDatabaseFilesCount": return Files(q).Count();
            case "GetDatabaseFiles":
                return Files(q).Skip(Int("offset", 0)).Take(Int("limit", 10)).Select(f => new
                {
                    TXID = f.TxId, drive.TerminalID, ReceiptSeq = f.Seq, Time = f.Time.ToString(TimeFormat), Version = 1,
                    ReceiptType = TypeNames[f.Type], OperationType = OperationNames[f.Operation]
                });
            case "ResetDatabaseFileStatus":
                var txId = Int("txId", 0);
                (drive.Receipts.FirstOrDefault(f => f.TxId == txId && f.Seq > 0) ?? throw new Fail(404, $"Database file with txId {txId} not found")).Synced = false;
                return "Reset";
            case "SyncFullReceipts":
            case "SyncReceipts":
                // The receipts are only marked as sent here, and no tax server is contacted. The
                // real module sends them on to the OFD server.
                var sent = drive.Receipts.Where(f => f.Seq > 0 && !f.Synced).Take(Int("itemsCount", 10)).ToList();
                sent.ForEach(f => f.Synced = true);
                return new { Items = sent.Select(f => new { drive.TerminalID, ReceiptSeq = f.Seq, StatusText = "Accepted" }), SuccessfulsCount = sent.Count };
            case "SyncZReports":
                // The acknowledgement is stamped locally here. In the real module it comes back
                // from the OFD server.
                var acks = drive.Reports.Where(z => z.CloseTime != null && z.AcknowledgedTime == null).Take(Int("itemsCount", 10)).ToList();
                acks.ForEach(z => z.AcknowledgedTime = DateTime.Now);
                return new { Items = acks.Select(z => new { drive.TerminalID, ReceiptSeq = z.LastReceiptSeq, StatusText = "Acknowledged" }), SuccessfulsCount = acks.Count };
            case "GetFiscalMemoryInfo":
                return new
                {
                    drive.TerminalID, ReceiptSeq = drive.LastSeq, LastOperationTime = drive.LastOperationTime.ToString(TimeFormat),
                    FirstUnacknowledgedReceiptTime = drive.Receipts.FirstOrDefault(f => f.Seq > 0 && !f.Synced)?.Time.ToString(TimeFormat) ?? "",
                    ZReportsCount = drive.Reports.Count, ReceiptsCount = drive.Receipts.Count(f => f.Seq > 0), ZReportsCapacity, ReceiptsCapacity,
                    ZReportsAllocated = drive.Reports.Count, ReceiptsAllocated = drive.Receipts.Count, FReportCurrentIndex = 0,
                    ZReportCurrentIndex = drive.Reports.Count - 1, ReceiptCurrentIndex = (int)drive.LastSeq, BorrowedReceiptFilesCount = 0,
                    CashAccomulator = drive.CashAccumulator, CardAccomulator = drive.CardAccumulator, VATAccomulator = drive.VATAccumulator
                };
            default: throw new Fail(404, $"Unknown method {name}");
        }
    }

    // JSON-RPC 2.0 of the version 3 client: amounts in sums (decimal), not tiyin.
    static JsonObject Rpc(string body)
    {
        JsonNode id = null;
        string method = null;
        try
        {
            var req = JsonNode.Parse(body)?.AsObject() ?? throw new Fail(400, "Empty request");
            id = req["id"]?.DeepClone();
            method = (string)req["method"];
            var p = req["params"] as JsonObject ?? new JsonObject();
            object result = method switch
            {
                "receipt.sale" => SendDto(p, 0, 0),
                "receipt.advance" => SendDto(p, 1, 0),
                "receipt.credit" => SendDto(p, 2, 0),
                "receipt.refund" => SendDto(p, 0, Refund),
                "receipt.unsent.count" => drive.Receipts.Count(f => f.Seq > 0 && !f.Synced),
                "receipt.unsent.get" => drive.Receipts.Where(f => f.Seq > 0 && !f.Synced).Skip((int)p["number"]).Select(RpcResult).FirstOrDefault(),
                "receipt.unsent.resend" => Resend(),
                "fm.stats" => new { drive.TerminalID, drive.AppletVersion, ZReportsCount = drive.Reports.Count, ReceiptsCount = drive.Receipts.Count(f => f.Seq > 0),
                    ZReportsCapacity, ReceiptsCapacity, UnsentCount = drive.Receipts.Count(f => f.Seq > 0 && !f.Synced) },
                "shift.open" => new { drive.TerminalID, DateTime = OpenZ(null).OpenTime.ToString("dd.MM.yyyy HH:mm:ss"), drive.AppletVersion },
                "shift.close" => ShiftResult(CloseZ(null)),
                "shift.current" => ShiftResult(ReportAt(0)),
                "shift.get" => ShiftResult(ReportAt(drive.Reports.Count - (int)p["number"])),
                _ => throw new Fail(-32601, $"Method not found: {method}")
            };
            Save();
            return new JsonObject { ["jsonrpc"] = "2.0", ["id"] = id, ["result"] = JsonSerializer.SerializeToNode(result, Json) };
        }
        catch (Exception e) when (e is Fail or JsonException or InvalidOperationException or FormatException or NullReferenceException)
        {
            var code = e is Fail { Status: -32601 } ? -32601 : e is Fail ? -32000 : -32602;
            return new JsonObject { ["jsonrpc"] = "2.0", ["id"] = id,
                ["error"] = new JsonObject { ["code"] = code, ["message"] = e.Message, ["data"] = method } };
        }
    }

    static object SendDto(JsonObject p, int type, int operation)
    {
        long T(JsonNode n) => n == null ? 0 : (long)Math.Round((decimal)n * 100m);
        var r = p["receipt"]?.AsObject() ?? throw new Fail(400, "receipt: Required");
        var refund = p["refundInfo"] as JsonObject;
        var rec = Accept(r["Items"]?.AsArray().Select(i => new Line(T(i["Price"]), T(i["Discount"]), T(i["VAT"]), T(i["Other"]), (int)i["VATPercent"])).ToList(),
            T(r["ReceivedCash"]), T(r["ReceivedCard"]), type, operation, (DateTime)r["Time"], refund);
        return RpcResult(Register(rec.TxId));
    }

    static object RpcResult(Receipt r) => new
    {
        drive.TerminalID, ReceiptSeq = r.Seq.ToString(), DateTime = r.Time.ToString("dd.MM.yyyy HH:mm:ss"), r.FiscalSign, r.QRCodeURL, drive.AppletVersion
    };

    static object Resend()
    {
        var sent = drive.Receipts.Where(f => f.Seq > 0 && !f.Synced).ToList();
        sent.ForEach(f => f.Synced = true);
        return sent.Count == 0 ? null : RpcResult(sent[^1]);
    }

    static IEnumerable<Receipt> Files(Dictionary<string, string> q) => drive.Receipts.Where(f => f.Seq > 0 &&
        (!q.TryGetValue("statusFilterOption", out var s) || s == (f.Synced ? "1" : "0")));

    static Dictionary<string, string> Form(string body) =>
        QueryHelpers.ParseQuery(body).ToDictionary(k => k.Key, k => k.Value.ToString());

    static DateTime Stamp(Dictionary<string, string> form) =>
        form == null || !form.TryGetValue("dateTime", out var s) || s == "now" ? DateTime.Now
        : DateTime.TryParseExact(s, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var t) ? t
        : throw new Fail(400, $"dateTime: invalid value {s}");

    static ZReport OpenZ(Dictionary<string, string> form)
    {
        if (drive.Reports.Count > 0 && drive.Reports[^1].CloseTime == null) throw new Fail(400, "Z report is open already, close it first");
        if (drive.Reports.Count >= ZReportsCapacity) throw new Fail(400, "Fiscal Drive Memory exhausted");
        var z = new ZReport { OpenTime = Stamp(form) };
        drive.Reports.Add(z);
        return z;
    }

    static ZReport CloseZ(Dictionary<string, string> form)
    {
        var z = drive.Reports.LastOrDefault(r => r.CloseTime == null) ?? throw new Fail(400, "There is no open Z report to close");
        z.CloseTime = Stamp(form);
        return z;
    }

    // Index 0 is the newest report.
    static ZReport ReportAt(int index) => index >= 0 && index < drive.Reports.Count
        ? drive.Reports[drive.Reports.Count - 1 - index] : throw new Fail(404, $"Z report with index {index}: report does not exist");

    static object ZInfo(ZReport z) => new
    {
        AcknowledgedTime = z.AcknowledgedTime?.ToString(TimeFormat) ?? "", CloseTime = z.CloseTime?.ToString(TimeFormat) ?? "",
        z.FirstReceiptSeq, z.LastReceiptSeq, OpenTime = z.OpenTime.ToString(TimeFormat), drive.TerminalID,
        TotalCard = z.Card, TotalCash = z.Cash, TotalRefundCount = z.RefundCount, TotalSaleCount = z.SaleCount, TotalVAT = z.VAT
    };

    static object ShiftResult(ZReport z) => new
    {
        drive.TerminalID, Number = drive.Reports.IndexOf(z) + 1, Count = drive.Reports.Count,
        OpenTime = z.OpenTime.ToString(TimeFormat), CloseTime = z.CloseTime?.ToString(TimeFormat) ?? "",
        FirstReceiptSeq = z.FirstReceiptSeq.ToString(), LastReceiptSeq = z.LastReceiptSeq.ToString(), drive.AppletVersion,
        TotalSaleCash = z.Cash.Sale, TotalSaleCard = z.Card.Sale, TotalSaleVAT = z.VAT.Sale, TotalSaleCount = z.SaleCount,
        TotalRefundCash = z.Cash.Refund, TotalRefundCard = z.Card.Refund, TotalRefundVAT = z.VAT.Refund, TotalRefundCount = z.RefundCount
    };

    static DateTime ParseTime(string s) => DateTime.TryParseExact(s, ReceiptTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var t)
        ? t : throw new Fail(400, $"Time: invalid value {s}");

    static string Now() => DateTime.Now.ToString(TimeFormat);

    // Checks a receipt and keeps it as a transaction waiting for RegisterReceipt.
    static Receipt Accept(List<Line> items, long cash, long card, int type, int operation, DateTime time, JsonObject refundInfo)
    {
        if (drive.Reports.Count == 0 || drive.Reports[^1].CloseTime != null) throw new Fail(400, "Z report is closed, open a new Z report first");
        if (drive.Receipts.Count(f => f.Seq > 0) >= ReceiptsCapacity) throw new Fail(400, "Fiscal Drive Memory exhausted");
        if (items == null || items.Count == 0) throw new Fail(400, "Items: Required");
        if (type is < 0 or > 2 || operation is < 0 or > 1) throw new Fail(400, $"Unknown receipt type {type} or operation {operation}");
        if (items.Any(i => i.VATPercent is not (0 or 12))) throw new Fail(400, "Fiscal Drive does'n support current VAT rate. Call technical support");
        var sign = operation == Refund ? -1 : 1;
        if (items.Any(i => sign * i.Price < 0 || sign * i.Discount < 0 || sign * i.VAT < 0 || sign * i.Other < 0) || sign * cash < 0 || sign * card < 0)
            throw new Fail(400, operation == Refund ? "Refund receipt amounts must be negative" : "Sale receipt amounts must not be negative");
        var itemsSum = items.Sum(i => i.Price - i.Discount - i.Other);
        // Each line's amount is cut to whole tiyin by the client, so up to a tiyin a line may be lost.
        if (Math.Abs(itemsSum - (cash + card)) > items.Count)
            throw new Fail(400, $"The items count does not corresponding to payments sum: items {itemsSum}, payments {cash + card}");
        var rec = new Receipt
        {
            Time = time, Type = type, Operation = operation, Cash = sign * cash, Card = sign * card,
            VAT = items.Sum(i => sign * i.VAT), ItemsCount = items.Count
        };
        if (operation == Refund)
        {
            if (refundInfo == null) throw new Fail(400, "RefundInfo: Required");
            var seq = long.TryParse(refundInfo["ReceiptSeq"]?.ToString(), out var n) ? n : 0;
            var sale = drive.Receipts.FirstOrDefault(f => f.Seq == seq && f.Seq > 0 && f.Operation == 0 &&
                string.Equals((string)refundInfo["TerminalID"], drive.TerminalID, StringComparison.OrdinalIgnoreCase) &&
                f.FiscalSign == (string)refundInfo["FiscalSign"]) ?? throw new Fail(404, $"Refunded receipt {seq} of terminal {refundInfo["TerminalID"]} with this fiscal sign not found");
            rec.RefundOf = seq;
            CheckRefund(rec);
        }
        rec.TxId = ++drive.LastTxId;
        drive.Receipts.Add(rec);
        return rec;
    }

    static void CheckRefund(Receipt rec)
    {
        var sale = drive.Receipts.First(f => f.Seq == rec.RefundOf && f.Operation == 0);
        if (sale.Refunded + rec.Cash + rec.Card > sale.Cash + sale.Card)
            throw new Fail(400, $"Refund sum exceeds what is left to refund of receipt {sale.Seq}: {sale.Cash + sale.Card - sale.Refunded}");
    }

    // Numbers and signs a waiting transaction and adds it to the open Z report.
    static Receipt Register(int txId)
    {
        var rec = drive.Receipts.FirstOrDefault(f => f.TxId == txId) ?? throw new Fail(404, $"Transaction {txId} not found");
        if (rec.Seq > 0) throw new Fail(409, $"Transaction {txId} is already registered as receipt {rec.Seq}");
        var z = drive.Reports.Count > 0 && drive.Reports[^1].CloseTime == null ? drive.Reports[^1]
            : throw new Fail(400, "Z report is closed, open a new Z report first");
        var refund = rec.Operation == Refund;
        if (refund) CheckRefund(rec);
        rec.Seq = ++drive.LastSeq;
        // The fiscal sign is an HMAC under the random secret kept in the state file, not a sign
        // made by the real applet. Only this stub can check it, for example when a refund names
        // the sale's sign.
        using var hmac = new HMACSHA256(Convert.FromHexString(drive.Secret));
        var mac = hmac.ComputeHash(Encoding.UTF8.GetBytes($"{drive.TerminalID}|{rec.Seq}|{rec.Time:yyyyMMddHHmmss}|{rec.Operation}|{rec.Cash}|{rec.Card}|{rec.VAT}"));
        rec.FiscalSign = (BitConverter.ToUInt64(mac, 0) % 1_000_000_000_000UL).ToString("D12");
        rec.QRCodeURL = $"https://ofd.soliq.uz/epi?t={drive.TerminalID}&r={rec.Seq}&c={rec.Time:yyyyMMddHHmmss}&s={rec.FiscalSign}";
        if (refund) drive.Receipts.First(f => f.Seq == rec.RefundOf && f.Operation == 0).Refunded += rec.Cash + rec.Card;
        if (z.FirstReceiptSeq == 0) z.FirstReceiptSeq = rec.Seq;
        z.LastReceiptSeq = rec.Seq;
        if (refund) z.RefundCount++; else z.SaleCount++;
        foreach (var (acc, v) in new[] { (z.Cash, rec.Cash), (z.Card, rec.Card), (z.VAT, rec.VAT),
                     (drive.CashAccumulator, rec.Cash), (drive.CardAccumulator, rec.Card), (drive.VATAccumulator, rec.VAT) })
            if (refund) acc.Refund += v; else acc.Sale += v;
        drive.LastOperationTime = DateTime.Now;
        return rec;
    }
}
