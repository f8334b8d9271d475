// Stand-in for the chain's branch stock server (DrugSerachViewModel, "http://203.0.113.7:710/" →
// config "DrugSearchUrl" = {prefix}/). POST {prefix}/api/service/authenticate with the credentials
// {SapCode, Password, HardwareId, AppVersion} gives a bearer token (a JSON string).
// GET {prefix}/api/v1/BonusSystem/GetLeftoverProductsInDrugStoreByProductSapCode/?businessPartnerSapCode=..
// &productSapCode=.. with "Authorization: Bearer <token>" gives {ok, data, error}: data lists the
// chain's other drugstores that have the product in stock, nearest to the asking one first, with
// price, quantity and the distance in tens of metres. No token: 401; an unknown drugstore or no
// product code: ok false with the reason.
using System.Security.Cryptography;
using System.Text.Json.Nodes;

static class DrugSearch
{
    record Drugstore(string SapCode, string Name, string OfficialName, string Phone, string WorkTime, string Line_Uz, string Landmark_Uz,
                     double Latitude, double Longitude, Dictionary<string, (decimal Price, decimal Quantity)> Stock);
    record Product(string Name, string FactoryName);

    static readonly Dictionary<string, Product> Products = new()
    {
        ["000000000010001001"] = new("Paracetamol 500 mg tab. N10", "Nika Pharm"),
        ["000000000010001002"] = new("Aspirin Cardio 100 mg tab. N28", "Bayer"),
        ["000000000010001003"] = new("Activated charcoal 250 mg tab. N10", "Remedy Group"),
        ["000000000010001004"] = new("Vitamin C drops 30 ml", "Dentafill Plyus"),
        ["000000000010001005"] = new("Ibuprofen 200 mg tab. N20", "Borimed"),
    };

    static readonly List<Drugstore> Drugstores = new()
    {
        new("A001", "Shifo Amir Temur", "Dorixona Shifo MChJ", "+998 71 200 00 01", "08:00-22:00", "Toshkent sh., Amir Temur ko'chasi, 1",
            "Amir Temur xiyoboni", 41.3111, 69.2797, new() { ["000000000010001001"] = (5000, 50), ["000000000010001005"] = (9800, 45) }),
        new("A002", "Shifo Chilonzor", "Dorixona Shifo MChJ", "+998 71 200 00 02", "08:00-22:00", "Toshkent sh., Chilonzor, 9-kvartal, 14",
            "Chilonzor metro", 41.2756, 69.2034, new() { ["000000000010001001"] = (5200, 25), ["000000000010001005"] = (10000, 12), ["000000000010001004"] = (15500, 3) }),
        new("A003", "Shifo Yunusobod", "Dorixona Shifo MChJ", "+998 71 200 00 03", "00:00-24:00", "Toshkent sh., Yunusobod, 4-kvartal, 2",
            "Mega Planet", 41.3647, 69.2878, new() { ["000000000010001002"] = (42500, 7), ["000000000010001001"] = (5100, 0) }),
        new("A004", "Shifo Sergeli", "Dorixona Shifo MChJ", "+998 71 200 00 04", "09:00-21:00", "Toshkent sh., Sergeli, 6-mavze, 31",
            "Sergeli bozori", 41.2269, 69.2185, new() { ["000000000010001001"] = (4900, 40), ["000000000010001003"] = (2000, 100) }),
    };

    static readonly HashSet<string> Tokens = new();

    public static void Map(WebApplication app)
    {
        var g = app.MapGroup("/drugsearch/api").RequireHost("*:18080");
        g.MapPost("/service/authenticate", async (HttpRequest req) =>
        {
            JsonObject c;
            try { c = JsonNode.Parse(await new StreamReader(req.Body).ReadToEndAsync(), new JsonNodeOptions { PropertyNameCaseInsensitive = true }) as JsonObject; }
            catch { c = null; }
            if (c == null || new[] { "SapCode", "Password", "HardwareId", "AppVersion" }.Any(k => !c.ContainsKey(k)))
                return Results.Text("Неверные учетные данные", statusCode: 400);
            // Any body with the four credential fields gets a fresh token here, whatever their
            // values; the real server checks the credentials before issuing one.
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            lock (Tokens) Tokens.Add(token);
            return Results.Json(token);
        });
        g.MapGet("/v1/BonusSystem/GetLeftoverProductsInDrugStoreByProductSapCode", (HttpRequest req) =>
        {
            var auth = req.Headers.Authorization.ToString();
            lock (Tokens)
                if (!auth.StartsWith("Bearer ") || !Tokens.Contains(auth.Substring(7)))
                    return Results.Text("Нет токена доступа", statusCode: 401);
            string partner = req.Query["businessPartnerSapCode"], product = req.Query["productSapCode"];
            var asking = Drugstores.FirstOrDefault(d => d.SapCode == partner);
            if (asking == null) return Results.Json(new { ok = false, data = (object)null, error = $"Аптека {partner} не найдена" });
            if (string.IsNullOrWhiteSpace(product)) return Results.Json(new { ok = false, data = (object)null, error = "Не указан SAP код товара" });
            Products.TryGetValue(product, out var p);
            var data = Drugstores
                .Where(d => d != asking && d.Stock.TryGetValue(product, out var s) && s.Quantity > 0)
                .Select(d => new
                {
                    d.Name, d.OfficialName, d.Phone, d.WorkTime, d.Line_Uz, d.Landmark_Uz,
                    ProductName = p?.Name, ProductSapCode = product, FactoryName = p?.FactoryName,
                    d.Stock[product].Price, d.Stock[product].Quantity,
                    Distance = Math.Round(Kilometres(asking, d) * 100, 1),
                })
                .OrderBy(d => d.Distance).ToList();
            return Results.Json(new { ok = true, data, error = (string)null });
        });
    }

    // Great-circle distance between two drugstores.
    static double Kilometres(Drugstore a, Drugstore b)
    {
        double R(double deg) => deg * Math.PI / 180;
        double dLat = R(b.Latitude - a.Latitude), dLon = R(b.Longitude - a.Longitude);
        double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(R(a.Latitude)) * Math.Cos(R(b.Latitude)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
        return 2 * 6371 * Math.Asin(Math.Sqrt(h));
    }
}
