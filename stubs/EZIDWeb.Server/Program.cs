// Stands in for the product's backend web API (not in the files) and for the Graph directory search:
// a minimal-API app that answers every api/ path the client calls, from in-memory per-tenant state.
// Start: dotnet run --project stubs/EZIDWeb.Server --urls http://127.0.0.1:5080 (it also serves the client)
using EZIDWeb.Server;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);

// Request bodies keep the client's PascalCase names (replies are written by Reply with default options).
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
builder.Services.AddSingleton(_ => StandInStore.Load(Path.Combine(AppContext.BaseDirectory, "standin-data.json")));

WebApplication app = builder.Build();
app.UseBlazorFrameworkFiles();
app.UseStaticFiles();

// Every api/ path needs the stand-in access token; the Graph stand-in needs none.
RouteGroupBuilder api = app.MapGroup("/api").RequireCaller();
SubscriptionEndpoints.Map(api);
SmartCardEndpoints.Map(api);
ResourceEndpoints.Map(api);
GraphEndpoints.Map(app);

// Every other path is a page of the client.
app.MapFallbackToFile("index.html");

app.Run();

/// <summary>Public so tests can start the app with WebApplicationFactory&lt;Program&gt;.</summary>
public partial class Program { }
