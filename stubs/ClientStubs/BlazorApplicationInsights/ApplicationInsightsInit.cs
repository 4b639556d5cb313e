// Stand-in for the telemetry library's BlazorApplicationInsights.ApplicationInsightsInit component,
// which loads the telemetry script. The console stand-in needs no script, so it renders nothing.
using Microsoft.AspNetCore.Components;

namespace BlazorApplicationInsights
{
    public class ApplicationInsightsInit : ComponentBase
    {
        [Parameter] public bool IsWasmStandalone { get; set; }
    }
}
