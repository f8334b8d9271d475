// Stand-in for Payme's receipts API (PaymeLibrary.PaymeManager, "https://checkout.paycom.uz/api"):
// JSON-RPC over POST {prefix}/api with "X-Auth: merchant_id:secret_key". receipts.create makes a
// receipt (state 0) of an amount in tiyin; receipts.check gives its state; receipts.pay charges a
// customer's wallet token (state 4, payer phone and card); receipts.set_fiscal_data keeps the fiscal
// data of a paid receipt; receipts.cancel cancels it (state 50, a paid one is refunded to the wallet);
// receipts.get and receipts.get_all {from,to,offset,count} read receipts back. Times are Unix milliseconds.
using System.Security.Cryptography;
using System.Text.Json.Nodes;

static class Payme
{
    // Known merchant (merchant_id → secret key) and customer wallet tokens with their money in tiyin.
    static readonly Dictionary<string, string> Merchants = new() { ["5e730e8e0b852a417aa49ceb"] = "PaymeTestKey" };
    record Wallet(string Phone, string Card) { public long Balance; }
    /// <summary>
    /// The real service issues a token for each card a customer links, but here receipts.pay
    /// accepts only these two tokens, whose balances are fixed when the process starts; any other
    /// token fails with -31630.
    /// </summary>
    static readonly Dictionary<string, Wallet> Wallets = new()
    {
        ["PAYME0000000000001"] = new("998901234567", "860049******1234") { Balance = 1_000_000_000 },
        ["PAYME0000000000002"] = new("998907654321", "986012******5678") { Balance = 100_000 },
    };
    class Receipt
    {
        public string Id, Merchant, Description, OrderId; public long Amount, Created, Paid, Cancelled;
        public int State, ProcessingId; public JsonNode Items, Fiscal, Error; public Wallet Payer;
    }
    /// <summary>
    /// Receipts are kept only in this process's memory, so they and the wallet balances they
    /// changed are lost when the process stops, unlike the service's own records.
    /// </summary>
    static readonly Dictionary<string, Receipt> Receipts = new();
    static int processing = 100000;
    static readonly System.Text.Json.JsonSerializerOptions Plain = new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public static void Map(WebApplication app) =>
        app.MapPost("/payme/api", async (HttpRequest req) =>
        {
            JsonNode body = null;
            try { body = JsonNode.Parse(await new StreamReader(req.Body).ReadToEndAsync()); } catch { }
            var id = body?["id"]?.DeepClone();
            IResult Error(int code, string message) =>
                Results.Json(new { jsonrpc = "2.0", id, error = new { code, message, data = (string)null, origin = "receipts" } });
            if (body == null || body["method"] == null) return Error(-32600, "Неверный запрос JSON-RPC");
            var auth = req.Headers["X-Auth"].ToString().Split(':', 2);
            if (auth.Length != 2 || !Merchants.TryGetValue(auth[0], out var key) || key != auth[1])
                return Error(-32504, "Недостаточно привилегий для выполнения метода");
            var p = body["params"] as JsonObject ?? new JsonObject();
            var merchant = auth[0];
            var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            lock (Receipts) try
            {
                var method = body["method"].ToString();
                if (method == "receipts.create")
                {
                    var amount = p["amount"]?.GetValue<long>() ?? 0;
                    if (amount < 100 || amount > int.MaxValue) return Error(-31001, "Неверная сумма");
                    var r = new Receipt
                    {
                        Id = Convert.ToHexString(RandomNumberGenerator.GetBytes(12)).ToLowerInvariant(), Merchant = merchant,
                        Amount = amount, Created = now, Description = p["description"]?.ToString(), OrderId = p["account"]?["order_id"]?.ToString() ?? "", Items = Numbers(p["detail"]?["items"])
                    };
                    Receipts[r.Id] = r;
                    return Result(id, new JsonObject { ["receipt"] = Json(r) });
                }
                if (method == "receipts.get_all")
                {
                    long from = p["from"]?.GetValue<long>() ?? 0, to = p["to"]?.GetValue<long>() ?? long.MaxValue;
                    int offset = p["offset"]?.GetValue<int>() ?? 0, count = p["count"]?.GetValue<int>() ?? 50;
                    var list = Receipts.Values.Where(x => x.Merchant == merchant && x.Created >= from && x.Created <= to)
                        .OrderBy(x => x.Created).Skip(offset).Take(count).Select(x => (JsonNode)Json(x));
                    return Result(id, new JsonArray(list.ToArray()));
                }
                if (!Receipts.TryGetValue(p["id"]?.ToString() ?? "", out var rc) || rc.Merchant != merchant)
                    return method is "receipts.check" or "receipts.pay" or "receipts.set_fiscal_data" or "receipts.cancel" or "receipts.get"
                        ? Error(-31602, "Чек не найден") : Error(-32601, "Метод не найден");
                switch (method)
                {
                    case "receipts.check":
                        return Result(id, new JsonObject { ["state"] = rc.State });
                    case "receipts.get":
                        return Result(id, new JsonObject { ["receipt"] = Json(rc) });
                    case "receipts.pay":
                        if (rc.State != 0) return Error(-31603, "Чек уже оплачен или отменён");
                        var token = p["token"]?.ToString() ?? "";
                        if (!Wallets.TryGetValue(token, out var w)) return Error(-31630, "Токен недействителен или просрочен");
                        if (w.Balance < rc.Amount) return Error(-31631, "Недостаточно средств");
                        w.Balance -= rc.Amount;
                        (rc.State, rc.Paid, rc.Payer, rc.ProcessingId) = (4, now, w, ++processing);
                        return Result(id, new JsonObject { ["receipt"] = Json(rc) });
                    case "receipts.set_fiscal_data":
                        var fd = p["fiscal_data"];
                        if (rc.State != 4) return Error(-31603, "Фискальные данные принимаются только для оплаченного чека");
                        if (fd?["receipt_id"] == null || string.IsNullOrEmpty(fd["qr_code_url"]?.ToString()))
                            return Error(-32602, "Нет receipt_id или qr_code_url");
                        rc.Fiscal = fd.DeepClone();
                        return Result(id, new JsonObject { ["success"] = true });
                    case "receipts.cancel":
                        if (rc.State == 50) return Error(-31603, "Чек уже отменён");
                        if (rc.State == 4) rc.Payer.Balance += rc.Amount;
                        (rc.State, rc.Cancelled) = (50, now);
                        rc.Error = new JsonObject { ["code"] = 0, ["message"] = rc.Paid > 0 ? "Оплата отменена, средства возвращены" : "Чек отменён" };
                        return Result(id, new JsonObject { ["receipt"] = Json(rc) });
                }
                return Error(-32601, "Метод не найден");
            }
            catch (Exception e) when (e is InvalidOperationException or FormatException) { return Error(-32602, "Неверные параметры: " + e.Message); }
        }).RequireHost("*:18080");

    static IResult Result(JsonNode id, JsonNode result) =>
        Results.Text(new JsonObject { ["jsonrpc"] = "2.0", ["id"] = id, ["result"] = result }.ToJsonString(Plain), "application/json");

    // The receipt's lines as the service keeps them: numbers as doubles, so a count sent as 2.000 comes back as 2.
    static JsonNode Numbers(JsonNode n) => n switch
    {
        JsonObject o => new JsonObject(o.Select(p => KeyValuePair.Create(p.Key, Numbers(p.Value)))),
        JsonArray a => new JsonArray(a.Select(Numbers).ToArray()),
        JsonValue v when v.GetValueKind() == System.Text.Json.JsonValueKind.Number => JsonValue.Create(v.GetValue<double>()),
        _ => n?.DeepClone(),
    };

    // The receipt as the client's receipt models read it, from the request and the receipt's state.
    static JsonObject Json(Receipt r) => new()
    {
        ["_id"] = r.Id, ["create_time"] = r.Created, ["pay_time"] = r.Paid, ["cancel_time"] = r.Cancelled,
        ["state"] = r.State, ["error"] = r.Error?.DeepClone(), ["description"] = r.Description ?? "",
        ["detail"] = new JsonObject { ["items"] = r.Items?.DeepClone() }, ["amount"] = r.Amount,
        ["account"] = new JsonArray(new JsonObject { ["name"] = "order_id", ["value"] = r.OrderId }),
        ["card"] = r.Payer == null ? null : new JsonObject { ["number"] = r.Payer.Card },
        ["payer"] = r.Payer == null ? null : new JsonObject { ["phone"] = r.Payer.Phone },
        ["processing_id"] = r.ProcessingId, ["fiscal_data"] = r.Fiscal?.DeepClone(),
    };
}
