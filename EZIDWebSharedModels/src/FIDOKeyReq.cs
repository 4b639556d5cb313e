/*
 * Request body pairing a key serial number with an identity string. GuidToken defaults to an empty
 * string, so it serializes as "" rather than null when no token is set.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class FIDOKeyReq
    {

        public FIDOKeyReq() { }

        public FIDOKeyReq(string serial, string identity)
        {
            SerialNumber = serial;
            Identity = identity;
        }

        [JsonPropertyName("SerialNumber")]
        public string SerialNumber { get; set; }
        [JsonPropertyName("Identity")]
        public string Identity { get; set; }
        [JsonPropertyName("GuidToken")]
        public string GuidToken { get; set; } = string.Empty;
    }
}
