/*
 * Response shape with Type, VerificationState and ErrorCode ints, nested data, and a
 * VerificationContext that PhoneValidationVerification copies out. Missing ints read as 0, and
 * missing Data stays null.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class PhoneValidationResponse
    {
        [JsonPropertyName("Type")]
        public int Type { get; set; }
        [JsonPropertyName("VerificationState")]
        public int VerificationState { get; set; }
        [JsonPropertyName("Data")]
        public PhoneValidationResponseData Data { get; set; }
        [JsonPropertyName("VerificationContext")]
        public string VerificationContext { get; set; }
        [JsonPropertyName("ErrorCode")]
        public int ErrorCode { get; set; }
    }

    /// <summary>
    /// Nested data with an int EntropyNumber and a flag that reads as false when the key is absent.
    /// </summary>
    public class PhoneValidationResponseData
    {
        [JsonPropertyName("EntropyNumber")]
        public int EntropyNumber { get; set; }
        [JsonPropertyName("RequireNumberMatchingEnabled")]
        public bool RequireNumberMatchingEnabled { get; set; }
    }
}
