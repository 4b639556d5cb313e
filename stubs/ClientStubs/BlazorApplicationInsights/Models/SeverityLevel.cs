// Stand-in for the telemetry library's BlazorApplicationInsights.Models.SeverityLevel: the severity
// the pages report with.
namespace BlazorApplicationInsights.Models
{
    public enum SeverityLevel
    {
        Error = 3
    }
}
