// Stand-in for the telemetry library's BlazorApplicationInsights.Interfaces.IApplicationInsights: the
// calls the pages make to tag the user and report exceptions.
using BlazorApplicationInsights.Models;

namespace BlazorApplicationInsights.Interfaces
{
    public interface IApplicationInsights
    {
        Task SetAuthenticatedUserContext(string authenticatedUserId);

        Task ClearAuthenticatedUserContext();

        Task TrackException(ExceptionTelemetry exception);
    }
}
