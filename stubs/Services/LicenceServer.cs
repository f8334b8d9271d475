// Stand-in for the licence server (AppLicenseManager's LicenseAPIClient, "https://license.example/api"):
// GET {prefix}/api/Licence/?hardwareId=<id> with "Authorization: Bearer <token>". It always refuses:
// 200 with Status 0 and a message (the client warns and falls back to the local licence); no
// Status 1/2/3, no licence data, ever. A request without a bearer token or a hardware id gets 401/400.
static class LicenceServer
{
    public static void Map(WebApplication app) =>
        app.MapGet("/licence/api/Licence", (HttpRequest req) =>
        {
            var auth = req.Headers.Authorization.ToString();
            if (!auth.StartsWith("Bearer ") || auth.Length == 7) return Results.Text("Нет токена доступа", statusCode: 401);
            string hardwareId = req.Query["hardwareId"];
            if (string.IsNullOrWhiteSpace(hardwareId)) return Results.Text("Не указан hardwareId", statusCode: 400);
            return Results.Json(new
            {
                HardwareId = hardwareId, Status = 0, LicenseData = (string)null,
                ProviderMessage = $"Лицензия для оборудования {hardwareId} не выдана.",
            }, new System.Text.Json.JsonSerializerOptions()); // names as the client's LicenseInformation has them
        }).RequireHost("*:18080");
}
