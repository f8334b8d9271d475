// Stand-in for the GrandCash loyalty (cashback) server (Pharmacy.POS.Win.Manager.GrandCashManager,
// base "http://203.0.113.10" → {prefix}). Calls carry "Key-Id"/"Key-Secret" (the cashbox's key, else
// 401). POST /cashier/checkUserCode with the customer's scanned code in the "Code" header gives the
// customer {Id, FirstName, LastName, Phone, Cashback} (else 404). POST /cashier/createCheque
// {BranchId, CheckId, OfdLink, UserId, TotalAmount, PaymentMethods[{Amount, Type}], CartItems[...]}
// takes a paid receipt once: the methods must add up to TotalAmount, the "CashBack" part is taken from
// the balance (refused if it is short) and 1% of the rest is added to it. Errors are
// {description:{ru,uz,en}} with a 4xx status.
using System.Text.Json.Nodes;

static class GrandCash
{
    static readonly Dictionary<string, string> Keys = new() { ["YOUR_KEY_ID"] = "YOUR_KEY_SECRET" };
    record Customer(string Id, string FirstName, string LastName, string Phone) { public decimal Cashback; }
    static readonly Dictionary<string, Customer> ByCode = new()
    {
        ["GC0000000001"] = new("6f1c2a3e-0001-4b7e-9a10-000000000001", "Алишер", "Каримов", "998901112233") { Cashback = 15_000 },
        ["GC0000000002"] = new("6f1c2a3e-0002-4b7e-9a10-000000000002", "Нодира", "Юсупова", "998934445566") { Cashback = 15_000 },
    };
    static readonly Dictionary<string, JsonNode> Cheques = new();
    static readonly string[] Types = { "Cash", "CashBack", "Terminal", "Humo" };

    static IResult Fail(int http, string ru, string en) =>
        Results.Json(new { description = new { ru, uz = ru, en } }, statusCode: http);

    public static void Map(WebApplication app)
    {
        var g = app.MapGroup("/grandcash/cashier").RequireHost("*:18080");
        g.AddEndpointFilter(async (ctx, next) =>
        {
            var h = ctx.HttpContext.Request.Headers;
            return Keys.TryGetValue(h["Key-Id"].ToString(), out var secret) && secret == h["Key-Secret"].ToString()
                ? await next(ctx) : Fail(401, "Неверный ключ кассы", "Invalid cashier key");
        });
        g.MapPost("/checkUserCode", (HttpRequest req) =>
        {
            lock (ByCode)
                return ByCode.TryGetValue(req.Headers["Code"].ToString(), out var c)
                    ? Results.Json(new { c.Id, c.FirstName, c.LastName, c.Phone, c.Cashback })
                    : Fail(404, "Пользователь с таким кодом не найден", "No user with this code");
        });
        g.MapPost("/createCheque", async (HttpRequest req) =>
        {
            JsonNode b;
            try { b = JsonNode.Parse(await new StreamReader(req.Body).ReadToEndAsync(), new JsonNodeOptions { PropertyNameCaseInsensitive = true }); }
            catch { return Fail(400, "Неверный JSON", "Invalid JSON"); }
            lock (ByCode) try
            {
                var checkId = b?["CheckId"]?.ToString();
                var customer = ByCode.Values.FirstOrDefault(c => c.Id.Equals(b?["UserId"]?.ToString(), StringComparison.OrdinalIgnoreCase));
                if (customer == null) return Fail(404, "Пользователь не найден", "User not found");
                if (string.IsNullOrEmpty(checkId)) return Fail(400, "Нет CheckId", "CheckId missing");
                if (Cheques.ContainsKey(checkId)) return Fail(409, "Чек уже отправлен", "Cheque already sent");
                var total = b["TotalAmount"]?.GetValue<decimal>() ?? 0;
                var methods = (b["PaymentMethods"] as JsonArray ?? new JsonArray()).Select(m => (Type: m?["Type"]?.ToString(), Amount: m?["Amount"]?.GetValue<decimal>() ?? 0)).ToList();
                if (total <= 0 || methods.Count == 0 || methods.Any(m => !Types.Contains(m.Type) || m.Amount < 0))
                    return Fail(400, "Неверная сумма или способ оплаты", "Invalid amount or payment method");
                if (Math.Abs(methods.Sum(m => m.Amount) - total) > 0.01m)
                    return Fail(400, "Сумма способов оплаты не равна сумме чека", "Payment methods do not add up to the total");
                if (b["CartItems"] is not JsonArray items || items.Count == 0) return Fail(400, "Нет товаров в чеке", "No cart items");
                var spent = methods.Where(m => m.Type == "CashBack").Sum(m => m.Amount);
                if (spent > customer.Cashback) return Fail(400, "Недостаточно кэшбэка на балансе", "Not enough cashback");
                var accrued = Math.Round((total - spent) / 100, 2);
                customer.Cashback += accrued - spent;
                Cheques[checkId] = b.DeepClone();
                return Results.Json(new { CheckId = checkId, Spent = spent, Accrued = accrued, customer.Cashback });
            }
            catch (Exception e) when (e is InvalidOperationException or FormatException) { return Fail(400, "Неверные параметры", "Invalid parameters"); }
        });
    }
}
