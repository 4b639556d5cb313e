// Stand-in for the telemetry library's ApplicationInsights service: writes what it is given to the
// browser's console and holds the authenticated user it was told.
using BlazorApplicationInsights.Interfaces;
using BlazorApplicationInsights.Models;
using Microsoft.JSInterop;

namespace BlazorApplicationInsights
{
    /// <summary>
    /// Unlike the library's ApplicationInsights, which hands these calls to the Application
    /// Insights JavaScript SDK, nothing here reaches the telemetry service.
    /// </summary>
    public class ConsoleApplicationInsights : IApplicationInsights
    {
        private readonly IJSRuntime _js;
        private string _authenticatedUserId;

        public ConsoleApplicationInsights(IJSRuntime js)
        {
            _js = js;
        }

        public async Task SetAuthenticatedUserContext(string authenticatedUserId)
        {
            _authenticatedUserId = authenticatedUserId;
            await _js.InvokeVoidAsync("console.log", $"[telemetry] authenticated user: {authenticatedUserId}");
        }

        public async Task ClearAuthenticatedUserContext()
        {
            await _js.InvokeVoidAsync("console.log", $"[telemetry] authenticated user cleared: {_authenticatedUserId}");
            _authenticatedUserId = null;
        }

        public async Task TrackException(ExceptionTelemetry exception)
        {
            await _js.InvokeVoidAsync("console.error",
                $"[telemetry] {exception?.SeverityLevel?.ToString() ?? "Unknown"} exception for user '{_authenticatedUserId}': {exception?.Exception?.Name}: {exception?.Exception?.Message}");
        }
    }
}
