// Stand-in for the DMED e-prescription service (Pharmacy.POS.Win.Manager.DMEDManager, config "DmedUrl" =
// {prefix}/). Calls carry "Authorization: Bearer <pharmacy token>" (else 401 {message}).
// GET {prefix}/prescriptions?safe=..&person_id=.. gives {data: [prescription...]}, the person's
// prescriptions when the safe code is theirs (else 404 {message}). POST {prefix}/prescriptions/{id}/drug-batches
// checks a batch to be issued against the prescription ({gtin, serial_number, drug_amount,
// issued_by_full_name, pharmacy_id (else the token's pharmacy)}): 422 {message, errors: {field: [texts]}} when the
// prescription isn't active or has expired, the drug isn't the prescribed one, the amount is more than
// is left, a field is missing or the pharmacy isn't the token's; PUT issues it: the amount left goes
// down, and the prescription is completed when nothing is left. State in memory.
using System.Text.Json.Nodes;

static class Dmed
{
    /// <summary>
    /// This one fixed token is the only one accepted, and it is tied to a single pharmacy; the real
    /// service gives each pharmacy its own credentials.
    /// </summary>
    static readonly Dictionary<string, int> PharmacyByToken = new() { ["DMED-TEST-TOKEN"] = 1001 };
    class Prescription
    {
        public int Id, Total, Left, Frequency, Days; public string Number, Person, Safe, Status = "active", Drug, Gtin, Dose;
        public string Type, Distribution, FrequencyMeasure, Form, Route; public DateTime Expires, Created;
    }
    /// <summary>
    /// The prescriptions are these three in-memory records, dated relative to today so that two are
    /// valid and one has already expired on every run; issues made against them last only as long
    /// as the process, unlike the real registry.
    /// </summary>
    static readonly List<Prescription> Prescriptions = new()
    {
        new() { Id = 5001, Number = "ЭР-2024-5001", Person = "30101901234567", Safe = "7F3K9Q", Drug = "Paracetamol", Gtin = "4780000100011", Dose = "500 mg", Total = 60, Left = 60, Expires = DateTime.Today.AddDays(30),
            Type = "Льготный", Distribution = "free", Frequency = 2, FrequencyMeasure = "в день", Days = 10, Form = "таблетки", Route = "внутрь", Created = DateTime.Today.AddDays(-30) },
        new() { Id = 5002, Number = "ЭР-2024-5002", Person = "30101901234567", Safe = "7F3K9Q", Drug = "Ibuprofen", Gtin = "4810000100059", Dose = "200 mg", Total = 1, Left = 1, Expires = DateTime.Today.AddDays(30),
            Type = "Льготный", Distribution = "free", Frequency = 2, FrequencyMeasure = "в день", Days = 10, Form = "таблетки", Route = "внутрь", Created = DateTime.Today.AddDays(-30) },
        new() { Id = 5003, Number = "ЭР-2024-5003", Person = "41203851112233", Safe = "Q2W8E4", Drug = "Aspirin Cardio", Gtin = "4008500100022", Dose = "100 mg", Total = 1, Left = 1, Expires = DateTime.Today.AddDays(-1),
            Type = "Льготный", Distribution = "free", Frequency = 2, FrequencyMeasure = "в день", Days = 10, Form = "таблетки", Route = "внутрь", Created = DateTime.Today.AddDays(-61) },
    };

    static IResult Fail(int http, string message, Dictionary<string, string[]> errors = null) =>
        Results.Json(errors == null ? new JsonObject { ["message"] = message } : new JsonObject { ["message"] = message, ["errors"] = JsonSerializerNode(errors) }, statusCode: http);

    static JsonNode JsonSerializerNode(object o) => System.Text.Json.JsonSerializer.SerializeToNode(o);

    static JsonObject Resource(Prescription p) => new()
    {
        ["id"] = p.Id, ["number"] = p.Number, ["safe_code"] = p.Safe, ["status"] = p.Status, ["type"] = p.Type,
        ["distribution_type"] = p.Distribution, ["price"] = null, ["expiration_date"] = p.Expires.ToString("yyyy-MM-dd"),
        ["created_at"] = p.Created.ToString("yyyy-MM-dd HH:mm:ss"), ["patient_id"] = p.Person,
        ["drug_appointment"] = new JsonObject
        {
            ["id"] = p.Id * 10, ["single_dose"] = p.Dose, ["administration_frequency"] = p.Frequency, ["administration_frequency_measure"] = p.FrequencyMeasure,
            ["count_days"] = p.Days, ["total_amount"] = p.Total, ["remaining_count"] = p.Left, ["created_at"] = p.Created.ToString("s"),
            ["medication"] = new JsonObject
            {
                ["id"] = p.Id * 100, ["title"] = p.Drug, ["title_en"] = p.Drug, ["number"] = p.Gtin,
                ["substance_dosage"] = new JsonObject { ["id"] = 1, ["dosage"] = decimal.Parse(p.Dose.Split(' ')[0]), ["measurement_unit"] = new JsonObject { ["id"] = 1, ["title"] = p.Dose.Split(' ')[1] } }
            },
            ["atcs"] = new JsonArray(),
            ["dosage_form"] = new JsonObject { ["id"] = 1, ["title"] = p.Form },
            ["drug_administration_route"] = new JsonObject { ["id"] = 1, ["title"] = p.Route },
            ["drug_administration_times"] = new JsonArray()
        }
    };

    // The checks both the check and the issue make; null when the batch may be issued.
    static IResult Refusal(Prescription p, JsonNode b, int pharmacy)
    {
        var errors = new Dictionary<string, string[]>();
        if (p.Status != "active" || p.Expires < DateTime.Today) errors["prescription"] = new[] { "Рецепт не действителен" };
        if (b?["gtin"]?.ToString() != p.Gtin) errors["gtin"] = new[] { "Препарат не соответствует рецепту" };
        int amount = b?["drug_amount"]?.GetValue<int>() ?? 0;
        if (amount <= 0) errors["drug_amount"] = new[] { "Количество не указано" };
        else if (amount > p.Left) errors["drug_amount"] = new[] { $"Количество больше остатка по рецепту ({p.Left})" };
        if (string.IsNullOrEmpty(b?["serial_number"]?.ToString())) errors["serial_number"] = new[] { "Серия не указана" };
        if (string.IsNullOrEmpty(b?["issued_by_full_name"]?.ToString())) errors["issued_by_full_name"] = new[] { "Не указан отпустивший" };
        if (b?["pharmacy_id"] != null && b["pharmacy_id"].GetValue<int>() != pharmacy) errors["pharmacy_id"] = new[] { "Аптека не совпадает с токеном" };
        return errors.Count == 0 ? null : Fail(422, "Данные не прошли проверку", errors);
    }

    public static void Map(WebApplication app)
    {
        var g = app.MapGroup("/dmed/api").RequireHost("*:18080");
        g.AddEndpointFilter(async (ctx, next) =>
        {
            var auth = ctx.HttpContext.Request.Headers.Authorization.ToString();
            return auth.StartsWith("Bearer ") && PharmacyByToken.ContainsKey(auth.Substring(7)) ? await next(ctx) : Fail(401, "Unauthenticated.");
        });
        g.MapGet("/prescriptions", (string safe, string person_id) =>
        {
            lock (Prescriptions)
            {
                var found = Prescriptions.Where(p => p.Person == person_id && p.Safe == safe).ToList();
                return found.Count == 0 ? Fail(404, "Рецепты не найдены") : Results.Json(new JsonObject { ["data"] = new JsonArray(found.Select(p => (JsonNode)Resource(p)).ToArray()) });
            }
        });
        async Task<IResult> DrugBatch(HttpRequest req, int id, bool issue)
        {
            JsonNode b;
            try { b = JsonNode.Parse(await new StreamReader(req.Body).ReadToEndAsync()); }
            catch { return Fail(400, "Неверный JSON"); }
            int pharmacy = PharmacyByToken[req.Headers.Authorization.ToString().Substring(7)];
            lock (Prescriptions) try
            {
                var p = Prescriptions.FirstOrDefault(x => x.Id == id);
                if (p == null) return Fail(404, "Рецепт не найден");
                var refusal = Refusal(p, b, pharmacy);
                if (refusal != null || !issue) return refusal ?? Results.Json(new JsonObject { ["message"] = "OK" });
                p.Left -= b["drug_amount"].GetValue<int>();
                if (p.Left == 0) p.Status = "completed";
                return Results.Json(new JsonObject { ["data"] = Resource(p) });
            }
            catch (Exception e) when (e is InvalidOperationException or FormatException) { return Fail(400, "Неверные параметры"); }
        }
        g.MapPost("/prescriptions/{id:int}/drug-batches", (HttpRequest req, int id) => DrugBatch(req, id, false));
        g.MapPut("/prescriptions/{id:int}/drug-batches", (HttpRequest req, int id) => DrugBatch(req, id, true));
    }
}
