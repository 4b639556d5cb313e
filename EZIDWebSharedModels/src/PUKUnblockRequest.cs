/*
 * Identifies a key by user email and serial number; PUKDetailsResponse copies both fields from it.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class PUKUnblockRequest
    {
        [JsonPropertyName("UserEmail")]
        public string UserEmail { get; set; }
        [JsonPropertyName("SerialNumber")]
        public string SerialNumber { get; set; }
    }
}
