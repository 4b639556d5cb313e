/*
 * Groups string keys into already deleted, deleted and not found lists. Each list starts empty, so
 * unused categories serialize as [].
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class HRDeleteResponseModel
    {
        [JsonPropertyName("AlreadyDeleted")]
        public List<string> AlreadyDeleted { get; set; } = new List<string>();
        [JsonPropertyName("Deleted")]
        public List<string> Deleted { get; set; } = new List<string>();
        [JsonPropertyName("NotFound")]
        public List<string> NotFound { get; set; } = new List<string>();
    }
}
