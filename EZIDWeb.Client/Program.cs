/*
 * Sets up the Blazor WebAssembly client's host and runs it. Two typed HTTP clients share the
 * host's base address but use different token handlers. Remote OIDC authentication is registered,
 * along with app-wide state, console telemetry, MudBlazor and localization services, before the
 * host is built.
 */
using BlazorApplicationInsights;
using BlazorApplicationInsights.Interfaces;
using ClientStubs.SignIn;
using EZIDSharedComponents.Models;
using EZIDWeb.Client;
using EZIDWeb.Client.Services;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using MudBlazor.Services;
using SSHCertificatesClientSide.Services;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");
builder.RootComponents.Add<HeadOutlet>("head::after");

Uri baseAddress = new(builder.HostEnvironment.BaseAddress);
// Requests through this client go to the app's own origin, where
// BaseAddressAuthorizationMessageHandler attaches the access token.
builder.Services.AddHttpClient<HTTPClientBackendService>(client => client.BaseAddress = baseAddress)
    .AddHttpMessageHandler<BaseAddressAuthorizationMessageHandler>();
builder.Services.AddScoped<GraphCustomAuthorizationMessageHandler>();
// A relative GraphBaseUrl resolves against the host's base address, while an absolute one replaces
// it.
builder.Services.AddHttpClient<AADHTTPClientBackendService>(client => client.BaseAddress = new Uri(baseAddress, builder.Configuration["GraphBaseUrl"]))
    .AddHttpMessageHandler<GraphCustomAuthorizationMessageHandler>();

builder.Services.AddRemoteAuthentication<RemoteAuthenticationState, RemoteUserAccount, OidcProviderOptions>(options => { });
builder.Services.AddStandInSignIn();

builder.Services.AddScoped<AppStoreModel>();
// In WebAssembly a scoped service lasts for the whole app session, so the user ID that this
// telemetry service keeps stays set until it is cleared.
builder.Services.AddScoped<IApplicationInsights, ConsoleApplicationInsights>();
builder.Services.AddMudServices();
builder.Services.AddLocalization();

await builder.Build().RunAsync();
