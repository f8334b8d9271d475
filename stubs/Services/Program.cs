// Stand-ins for every outside server the program talks to, on 127.0.0.1: the fiscal module on
// ports 8088 and 13406 (the code fixes both), the other servers on port 18080, one path prefix each.
var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseUrls("http://127.0.0.1:8088", "http://127.0.0.1:13406", "http://127.0.0.1:18080");
builder.Logging.SetMinimumLevel(LogLevel.Warning);
var app = builder.Build();

// One line a stand-in: each maps its own routes.
LicenceServer.Map(app);
UpdateServer.Map(app);
FiscalModule.Map(app);
Payme.Map(app);
Click.Map(app);
Uzum.Map(app);
GrandCash.Map(app);
Dmed.Map(app);
DrugSearch.Map(app);
Ntp.Map(app);
Soliq.Map(app);

app.Run();
