/*
 * Attaches access tokens for the Directory.Read.All scope to outgoing HTTP requests whose URLs
 * start with either Microsoft Graph base address, by configuring the base authorization handler
 * once at construction.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace EZIDWeb.Client.Services
{
    public class GraphCustomAuthorizationMessageHandler : AuthorizationMessageHandler
    {
        public GraphCustomAuthorizationMessageHandler(IAccessTokenProvider provider, NavigationManager navigationManager)
            : base(provider, navigationManager)
        {

            ConfigureHandler(
                authorizedUrls: new[] { "https://graph.microsoft.com/", "https://graph.microsoft.us/" }, scopes: new[] { "Directory.Read.All" });
        }
    }
}
