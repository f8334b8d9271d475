// Stand-in for Click's Click Pass merchant API (ClickLibrary: ClickPassService, FiscalizationService;
// base APIservice.MainUrl = {prefix}/v2/merchant). Every call carries
// "Auth: merchant_user_id:sha1hex(unixSeconds + secret_key):unixSeconds", checked against the user's
// key and a 5-minute window; the service id must be the user's. POST /payment charges the customer's
// 18-digit one-time code (status 2 paid, or 1 awaiting POST /payment/confirm while the service's
// confirmation mode is on, PUT/DELETE /service/{id}); GET /payment/status/{svc}/{id};
// DELETE /payment/cancel/{svc}/{id} refunds; POST /cashreceipt fiscalises a paid payment's goods and
// GET /cashreceipt/check/{svc}/{id} gives its receipt link; POST /cashreceipt/sendsms keeps the QR
// link of the cashbox's own receipt. Answers carry error_code (0 = success) and error_note.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

static class Click
{
    record Merchant(string Secret, int ServiceId) { public bool ConfirmMode; }
    /// <summary>
    /// Only this one merchant user, with a fixed secret and service id, is known to this stub, so
    /// any other merchant id in the Auth header gives the 401 answer; the real service authorises
    /// every merchant registered with it.
    /// </summary>
    static readonly Dictionary<string, Merchant> Merchants = new() { ["31337"] = new("ClickTestSecret", 54321) };
    record Wallet(string Phone, string Card) { public decimal Balance; }
    /// <summary>
    /// Payers exist here only as this fixed list of one-time codes with balances, and a code stays
    /// usable for any number of payments; in the real service a Click Pass code is generated in the
    /// customer's Click app and is short-lived.
    /// </summary>
    static readonly Dictionary<string, Wallet> Wallets = new()
    {
        ["880000000000000001"] = new("998911234567", "860006******1111") { Balance = 10_000_000 },
        ["880000000000000002"] = new("998917654321", "986009******2222") { Balance = 1_000 },
    };
    class Payment { public long Id; public int ServiceId, Status; public decimal Amount; public Wallet Payer; public JsonNode Receipt; public string QrUrl; }
    static readonly Dictionary<long, Payment> Payments = new();
    static long lastId = 1_000_000_000;
    static readonly System.Text.Json.JsonSerializerOptions Plain = new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    static IResult Answer(int code, string note, object more = null, int http = 200)
    {
        var o = new JsonObject { ["error_code"] = code, ["error_note"] = note };
        if (more != null) foreach (var kv in JsonSerializer.SerializeToNode(more).AsObject()) o[kv.Key] = kv.Value?.DeepClone();
        return Results.Text(o.ToJsonString(Plain), "application/json", statusCode: http);
    }

    // The merchant user whose signed Auth header is valid, or null.
    static Merchant Signed(HttpRequest req)
    {
        var a = req.Headers["Auth"].ToString().Split(':');
        if (a.Length != 3 || !Merchants.TryGetValue(a[0], out var m) || !long.TryParse(a[2], out var ts)) return null;
        if (Math.Abs(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - ts) > 300) return null;
        var digest = Convert.ToHexString(SHA1.HashData(Encoding.ASCII.GetBytes(a[2] + m.Secret))).ToLowerInvariant();
        return digest == a[1] ? m : null;
    }

    public static void Map(WebApplication app)
    {
        var g = app.MapGroup("/click/v2/merchant").RequireHost("*:18080");
        g.AddEndpointFilter(async (ctx, next) =>
        {
            var m = Signed(ctx.HttpContext.Request);
            if (m == null) return Answer(-1, "Ошибка авторизации: неверная подпись Auth", http: 401);
            ctx.HttpContext.Items["merchant"] = m;
            JsonNode body = null;
            if (ctx.HttpContext.Request.ContentLength > 0)
                try { body = JsonNode.Parse(await new StreamReader(ctx.HttpContext.Request.Body).ReadToEndAsync(), new JsonNodeOptions { PropertyNameCaseInsensitive = true }); }
                catch { return Answer(-8, "Неверный JSON", http: 400); }
            ctx.HttpContext.Items["body"] = body;
            lock (Payments) try { return next(ctx).AsTask().Result; }
                catch (Exception e) when (e.GetBaseException() is InvalidOperationException or FormatException) { return Answer(-8, "Неверные параметры запроса", http: 400); }
        });
        static Merchant M(HttpContext c) => (Merchant)c.Items["merchant"];
        static JsonNode B(HttpContext c) => c.Items["body"] as JsonNode ?? new JsonObject();
        // The payment of this merchant's service, or an answer saying why not.
        static (Payment, IResult) Find(HttpContext c, int svc, long id)
        {
            if (svc != M(c).ServiceId) return (null, Answer(-4, "Сервис не принадлежит мерчанту", http: 403));
            return Payments.TryGetValue(id, out var p) && p.ServiceId == svc ? (p, null) : (null, Answer(-5, "Платёж не найден", http: 404));
        }

        g.MapPost("/payment", (HttpContext c) =>
        {
            var b = B(c); var m = M(c);
            if ((b["service_id"]?.GetValue<int>() ?? 0) != m.ServiceId) return Answer(-4, "Сервис не принадлежит мерчанту", http: 403);
            var amount = b["amount"]?.GetValue<decimal>() ?? 0;
            var otp = b["otp_data"]?.ToString() ?? "";
            if (amount < 100 || amount > 1_000_000 || otp.Length != 18 || !otp.All(char.IsAsciiDigit)) return Answer(-2, "Неверный формат параметров платежа");
            if (!Wallets.TryGetValue(otp, out var w)) return Answer(-31, "Код Click Pass недействителен или просрочен");
            if (w.Balance < amount) return Answer(-5017, "Недостаточно средств на карте");
            w.Balance -= amount;
            var p = new Payment { Id = ++lastId, ServiceId = m.ServiceId, Amount = amount, Payer = w, Status = m.ConfirmMode ? 1 : 2 };
            Payments[p.Id] = p;
            return Answer(0, "Успешно", new { payment_id = p.Id, payment_status = p.Status, confirm_mode = m.ConfirmMode, card_number = w.Card, phone_number = w.Phone });
        });
        g.MapPost("/payment/confirm", (HttpContext c) =>
        {
            var (p, err) = Find(c, B(c)["service_id"]?.GetValue<int>() ?? 0, B(c)["payment_id"]?.GetValue<long>() ?? 0);
            if (err != null) return err;
            if (p.Status != 1) return Answer(-9, "Платёж не ожидает подтверждения");
            p.Status = 2;
            return Answer(0, "Платёж подтверждён", new { payment_id = p.Id, payment_status = p.Status });
        });
        g.MapGet("/payment/status/{svc:int}/{id:long}", (HttpContext c, int svc, long id) =>
        {
            var (p, err) = Find(c, svc, id);
            return err ?? Answer(0, p.Status switch { 2 => "Оплачен", 1 => "Ожидает подтверждения", _ => "Отменён" }, new { payment_id = p.Id, payment_status = p.Status });
        });
        g.MapDelete("/payment/cancel/{svc:int}/{id:long}", (HttpContext c, int svc, long id) =>
        {
            var (p, err) = Find(c, svc, id);
            if (err != null) return err;
            if (p.Status < 0) return Answer(-9, "Платёж уже отменён");
            p.Payer.Balance += p.Amount;
            p.Status = -99;
            return Answer(0, "Платёж отменён", new { payment_id = p.Id });
        });
        g.MapPut("/service/{svc:int}", (HttpContext c, int svc) => Mode(c, svc, true));
        g.MapDelete("/service/{svc:int}", (HttpContext c, int svc) => Mode(c, svc, false));
        static IResult Mode(HttpContext c, int svc, bool on)
        {
            if (svc != M(c).ServiceId) return Answer(-4, "Сервис не принадлежит мерчанту", http: 403);
            M(c).ConfirmMode = on;
            return Answer(0, on ? "Режим подтверждения включён" : "Режим подтверждения выключен");
        }
        g.MapPost("/cashreceipt", (HttpContext c) =>
        {
            var b = B(c);
            var (p, err) = Find(c, b["service_id"]?.GetValue<int>() ?? 0, b["payment_id"]?.GetValue<long>() ?? 0);
            if (err != null) return err;
            if (p.Status != 2) return Answer(-9, "Фискализация возможна только для оплаченного платежа");
            if (b["items"] is not JsonArray items || items.Count == 0 || items.Any(i => string.IsNullOrEmpty(i?["Name"]?.ToString()) || string.IsNullOrEmpty(i?["SPIC"]?.ToString())))
                return Answer(-2, "Нет товаров или у товара нет Name/SPIC");
            if ((b["received_ecash"]?.GetValue<long>() ?? 0) != (long)(p.Amount * 100)) return Answer(-2, "received_ecash не равен сумме платежа");
            p.Receipt = b.DeepClone();
            // The receipt link is made up here from the payment id, a multiple of it and the local
            // time instead of coming from the receipt's registration with the tax office, so it
            // leads to no registered receipt.
            p.QrUrl = $"https://ofd.soliq.uz/check?t=CLICK0000000001&r={p.Id % 1_000_000}&c={DateTime.Now:yyyyMMddHHmmss}&s={(p.Id * 7919) % 1_000_000_000_000:D12}";
            return Answer(0, "Чек фискализирован");
        });
        g.MapGet("/cashreceipt/check/{svc:int}/{id:long}", (HttpContext c, int svc, long id) =>
        {
            var (p, err) = Find(c, svc, id);
            if (err != null) return err;
            return p.QrUrl == null ? Answer(-6, "Фискальный чек не найден", new { paymentId = p.Id, qrCodeURL = (string)null }, 404)
                : Answer(0, "Успешно", new { paymentId = p.Id, qrCodeURL = p.QrUrl });
        });
        g.MapPost("/cashreceipt/sendsms", (HttpContext c) =>
        {
            var b = B(c);
            var (p, err) = Find(c, b["service_id"]?.GetValue<int>() ?? 0, b["payment_id"]?.GetValue<long>() ?? 0);
            if (err != null) return err;
            var qr = b["qrcode"]?.ToString();
            if (p.Status != 2) return Answer(-9, "Платёж не оплачен");
            if (!Uri.TryCreate(qr, UriKind.Absolute, out _)) return Answer(-2, "qrcode должен быть ссылкой на чек");
            p.QrUrl = qr;
            return Answer(0, "Чек отправлен клиенту на " + p.Payer.Phone);
        });
    }
}
