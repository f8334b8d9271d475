// Stand-in for the global update server (Baracode.Updater's UpdateClient at the setting UpdateUrl).
// Protocol: GET {prefix}/version?current=V gives the latest release's version as text; with no
// release published that is the caller's own version (nothing newer). GET {prefix}/files lists the
// release's files (relative paths, one a line), GET {prefix}/files/<path> gives one.
// A release is published by the settings Update:Version and Update:Folder (appsettings.json, or
// the environment Update__Version / Update__Folder), or by PUT {prefix}/release?version=V&folder=F
// (folder optional: a directory on this machine whose files make the release); DELETE {prefix}/release
// withdraws it.
static class UpdateServer
{
    static string version, folder; static bool set;

    public static void Map(WebApplication app)
    {
        var g = app.MapGroup("/update").RequireHost("*:18080");
        (string Version, string Folder) Release() => set ? (version, folder) : (app.Configuration["Update:Version"], app.Configuration["Update:Folder"]);
        string[] Files(string dir) => dir == null || !Directory.Exists(dir) ? [] :
            Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(f => Path.GetRelativePath(dir, f).Replace('\\', '/')).Order().ToArray();

        g.MapGet("/version", (string current) =>
        {
            var v = Release().Version;
            if (!string.IsNullOrWhiteSpace(v)) return Results.Text(v);
            return System.Version.TryParse(current, out _) ? Results.Text(current) : Results.Text("Нет опубликованной версии", statusCode: 404);
        });
        g.MapGet("/files", () => Results.Text(string.Concat(Files(Release().Folder).Select(f => f + "\n"))));
        g.MapGet("/files/{**path}", (string path) =>
        {
            var dir = Release().Folder;
            return Files(dir).Contains(path) ? Results.File(Path.Combine(Path.GetFullPath(dir), path), "application/octet-stream") : Results.NotFound();
        });
        g.MapPut("/release", (string version, string folder) =>
        {
            if (!System.Version.TryParse(version, out _)) return Results.Text("Неверная версия", statusCode: 400);
            if (folder != null && !Directory.Exists(folder)) return Results.Text("Нет папки " + folder, statusCode: 400);
            (UpdateServer.version, UpdateServer.folder, set) = (version, folder == null ? null : Path.GetFullPath(folder), true);
            return Results.Text(version);
        });
        g.MapDelete("/release", () => { (version, folder, set) = (null, null, true); return Results.NoContent(); });
    }
}
