/*
 * Webhook payload. event is a C# keyword, so the property is named _event and the attribute maps
 * it back. created, updated and processed are ints, and status defaults to an empty string while
 * the other strings stay null when missing.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class PassbaseWebhook
    {
        [JsonPropertyName("event")]
        public string _event { get; set; }
        [JsonPropertyName("key")]
        public string key { get; set; }
        [JsonPropertyName("created")]
        public int created { get; set; }
        [JsonPropertyName("updated")]
        public int updated { get; set; }
        [JsonPropertyName("processed")]
        public int processed { get; set; }
        [JsonPropertyName("status")]
        public string status { get; set; } = string.Empty;
    }
}
