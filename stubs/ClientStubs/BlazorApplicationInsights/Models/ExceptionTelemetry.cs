// Stand-in for the telemetry library's BlazorApplicationInsights.Models.ExceptionTelemetry: an error
// and its severity, as passed to TrackException.
namespace BlazorApplicationInsights.Models
{
    public class ExceptionTelemetry
    {
        public Error Exception { get; set; }
        public SeverityLevel? SeverityLevel { get; set; }
    }
}
