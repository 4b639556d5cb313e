// Stand-in for the telemetry library's BlazorApplicationInsights.Models.Error: a reported error's name
// and message.
namespace BlazorApplicationInsights.Models
{
    public class Error
    {
        public string Name { get; set; }
        public string Message { get; set; }
    }
}
