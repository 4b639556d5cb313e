/*
 * JSON shape for registration data: an int registration type plus strings for the QR code,
 * activation code, two URLs and affinity region. PhoneValidationObjData and PhoneValidationObject
 * read RegistrationType, ActivationCode and AffinityRegion from it.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class MSFTQRCodeResponse
    {
        [JsonPropertyName("RegistrationType")]
        public int RegistrationType { get; set; }
        [JsonPropertyName("QrCode")]
        public string QrCode { get; set; }
        [JsonPropertyName("ActivationCode")]
        public string ActivationCode { get; set; }
        [JsonPropertyName("Url")]
        public string Url { get; set; }
        [JsonPropertyName("SameDeviceUrl")]
        public string SameDeviceUrl { get; set; }
        [JsonPropertyName("AffinityRegion")]
        public string AffinityRegion { get; set; }
    }
}
