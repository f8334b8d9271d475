// Stand-in for Uzum Bank's merchant API (UzumBank_Library.UzumBankManager; config "Bank" =
// {prefix}/bank, "Fiscal" = {prefix}/fiscal). Every call carries
// "authorization: service_user_id:sha1hex(unixMillis + secret_key):unixMillis", checked against the
// user's key and a 5-minute window (else HTTP 401); the service id must be the user's.
// POST {Bank}/v2/payment/P2P charges the customer's one-time code (amount in tiyin);
// POST {Bank}/v3/payment/getstatus reads a payment; POST {Bank}/v2/payment/P2P/cancel refunds what is
// left of it, .../cancel/partial refunds a part; POST {Fiscal}/data/send/without-bearer keeps the
// fiscal receipt link of a payment. Answers carry error_code (0 = success) and error_message;
// payment_status is SUCCESS, PARTIALLY_CANCELLED or CANCELLED.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

static class Uzum
{
    record Merchant(string Secret, long ServiceId);
    /// <summary>
    /// Only this one user and its one service id are accepted; a header naming any other user gets
    /// HTTP 401.
    /// </summary>
    static readonly Dictionary<string, Merchant> Merchants = new() { ["uzum-test-user"] = new("UzumTestSecret", 700100) };
    record Wallet(string Phone) { public long Balance; }
    static readonly Dictionary<string, Wallet> Wallets = new()
    {
        ["UZUM00000000000001"] = new("998931234567") { Balance = 1_000_000_000 },
        ["UZUM00000000000002"] = new("998937654321") { Balance = 100_000 },
    };
    class Payment { public long Id, ServiceId, Amount, Left; public Wallet Payer; public string FiscalUrl; }
    /// <summary>
    /// Payments, like the wallet balances, live only in this process's memory and are gone when it
    /// stops, unlike the bank's records.
    /// </summary>
    static readonly Dictionary<long, Payment> Payments = new();
    static long lastId = 5_000_000_000;
    static readonly System.Text.Json.JsonSerializerOptions Plain = new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    static IResult Answer(int code, string message, Payment p = null, int http = 200) => Results.Text(new JsonObject
    {
        ["error_code"] = code, ["error_message"] = message, ["payment_id"] = p?.Id,
        ["payment_status"] = p == null ? null : p.Left == 0 ? "CANCELLED" : p.Left < p.Amount ? "PARTIALLY_CANCELLED" : "SUCCESS",
        ["amount"] = p?.Left, ["client_phone_number"] = p?.Payer.Phone, ["fiscal_url"] = p?.FiscalUrl,
    }.ToJsonString(Plain), "application/json", statusCode: http);

    static Merchant Signed(HttpRequest req)
    {
        var a = req.Headers["authorization"].ToString().Split(':');
        if (a.Length != 3 || !Merchants.TryGetValue(a[0], out var m) || !long.TryParse(a[2], out var ts)) return null;
        if (Math.Abs(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - ts) > 300_000) return null;
        return Convert.ToHexString(SHA1.HashData(Encoding.ASCII.GetBytes(a[2] + m.Secret))).ToLowerInvariant() == a[1] ? m : null;
    }

    public static void Map(WebApplication app)
    {
        void Post(string path, Func<Merchant, JsonNode, IResult> handle) => app.MapPost("/uzum" + path, async (HttpRequest req) =>
        {
            var m = Signed(req);
            if (m == null) return Answer(-1, "Неверная подпись authorization", http: 401);
            JsonNode b;
            try { b = JsonNode.Parse(await new StreamReader(req.Body).ReadToEndAsync()) ?? new JsonObject(); }
            catch { return Answer(-2, "Неверный JSON", http: 400); }
            lock (Payments) try { return handle(m, b); }
                catch (Exception e) when (e is InvalidOperationException or FormatException) { return Answer(-2, "Неверные параметры запроса", http: 400); }
        }).RequireHost("*:18080");
        // The merchant's payment named in the body, or the answer saying why not.
        static (Payment, IResult) Find(Merchant m, JsonNode b, bool withService = true)
        {
            if (withService && (b["service_id"]?.GetValue<long>() ?? 0) != m.ServiceId) return (null, Answer(-4, "Сервис не принадлежит мерчанту", http: 403));
            return long.TryParse(b["payment_id"]?.ToString(), out var id) && Payments.TryGetValue(id, out var p) && p.ServiceId == m.ServiceId
                ? (p, null) : (null, Answer(-5, "Платёж не найден", http: 404));
        }

        Post("/bank/v2/payment/P2P", (m, b) =>
        {
            if ((b["service_id"]?.GetValue<long>() ?? 0) != m.ServiceId) return Answer(-4, "Сервис не принадлежит мерчанту", http: 403);
            var amount = b["amount"]?.GetValue<long>() ?? 0;
            if (amount <= 0) return Answer(-2, "Неверная сумма");
            if (!Wallets.TryGetValue(b["otp_data"]?.ToString() ?? "", out var w)) return Answer(-31, "QR-код недействителен или просрочен");
            if (w.Balance < amount) return Answer(-17, "Недостаточно средств");
            w.Balance -= amount;
            var p = new Payment { Id = ++lastId, ServiceId = m.ServiceId, Amount = amount, Left = amount, Payer = w };
            Payments[p.Id] = p;
            return Answer(0, "Успешно", p);
        });
        Post("/bank/v3/payment/getstatus", (m, b) => { var (p, err) = Find(m, b); return err ?? Answer(0, "Успешно", p); });
        Post("/bank/v2/payment/P2P/cancel", (m, b) =>
        {
            var (p, err) = Find(m, b);
            if (err != null) return err;
            if (p.Left == 0) return Answer(-9, "Платёж уже отменён", p);
            (p.Payer.Balance, p.Left) = (p.Payer.Balance + p.Left, 0);
            return Answer(0, "Платёж отменён", p);
        });
        Post("/bank/v2/payment/P2P/cancel/partial", (m, b) =>
        {
            var (p, err) = Find(m, b, false);
            if (err != null) return err;
            var amount = b["amount"]?.GetValue<long>() ?? 0;
            if (amount <= 0 || amount > p.Left) return Answer(-2, $"Сумма отмены должна быть от 1 до {p.Left} тийин", p);
            (p.Payer.Balance, p.Left) = (p.Payer.Balance + amount, p.Left - amount);
            return Answer(0, "Часть платежа отменена", p);
        });
        Post("/fiscal/data/send/without-bearer", (m, b) =>
        {
            var (p, err) = Find(m, b, false);
            if (err != null) return err;
            if (p.Left == 0) return Answer(-9, "Платёж отменён", p);
            if (!Uri.TryCreate(b["fiscal_url"]?.ToString(), UriKind.Absolute, out _)) return Answer(-2, "fiscal_url должен быть ссылкой на чек", p);
            p.FiscalUrl = b["fiscal_url"].ToString();
            return Answer(0, "Фискальные данные приняты", p);
        });
    }
}
