// Stand-in for the tax office's notices to the tills (MainFormViewModel.GetInfoMessagesFromSoliqUz,
// "https://apimobile.egais.uz/get_message" → {prefix}/get_message). GET get_message?size=&terminal_id=
// gives the notices addressed to that terminal as {success, recordsTotal, data:[{terminalId,
// messageUz}], code, message}; size 0 means all of them. POST messages {terminalId, messageUz} files a
// notice for a terminal, as the tax office would. It starts with the notices below, addressed to the
// fiscal module stand-in's terminal.
static class Soliq
{
    record Notice(string terminalId, string messageUz);
    static readonly List<Notice> Notices = new()
    {
        new("UZ191211502003", "Hurmatli tadbirkor! Onlayn NKM orqali berilgan cheklar 24 soat ichida fiskal ma'lumotlar operatoriga yuborilishi shart."),
        new("UZ191211502003", "Fiskal modul xotirasidagi yuborilmagan cheklarni tekshiring."),
    };

    public static void Map(WebApplication app)
    {
        var g = app.MapGroup("/soliq").RequireHost("*:18080");
        g.MapGet("/get_message", (int? size, string terminal_id) =>
        {
            if (string.IsNullOrWhiteSpace(terminal_id))
                return Results.Json(new { success = false, recordsTotal = 0, data = new Notice[0], code = 400, message = "terminal_id is required" }, statusCode: 400);
            Notice[] found;
            lock (Notices)
                found = Notices.Where(n => string.Equals(n.terminalId, terminal_id, StringComparison.OrdinalIgnoreCase)).ToArray();
            var page = size > 0 ? found.Take(size.Value).ToArray() : found;
            return Results.Json(new { success = true, recordsTotal = found.Length, data = page, code = 0, message = "OK" });
        });
        g.MapPost("/messages", (Notice notice) =>
        {
            if (string.IsNullOrWhiteSpace(notice?.terminalId) || string.IsNullOrWhiteSpace(notice.messageUz))
                return Results.BadRequest();
            lock (Notices)
                Notices.Add(notice);
            return Results.Created("/soliq/get_message?terminal_id=" + notice.terminalId, notice);
        });
    }
}
