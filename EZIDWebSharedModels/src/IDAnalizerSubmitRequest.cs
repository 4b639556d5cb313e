/*
 * Request body whose JSON names, such as customid and base_url, come from the attributes rather
 * than the C# names. Type and Expiry are plain ints that serialize as 0 when unset, while unset
 * strings serialize as null.
 */
using System;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class IDAnalizerSubmitRequest
    {
        [JsonPropertyName("reference")]
        public string Reference { get; set; }
        [JsonPropertyName("type")]
        public int Type { get; set; }
        [JsonPropertyName("customid")]
        public string CustomID { get; set; }
        [JsonPropertyName("url")]
        public string Url { get; set; }
        [JsonPropertyName("qrcode")]
        public string QRCode { get; set; }
        [JsonPropertyName("base_url")]
        public string Base_URL { get; set; }
        [JsonPropertyName("html")]
        public string HTML { get; set; }
        [JsonPropertyName("expiry")]
        public int Expiry { get; set; }
    }


}
