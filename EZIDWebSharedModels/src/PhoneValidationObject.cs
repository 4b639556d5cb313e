/*
 * Request whose Data is PhoneValidationObjData already serialized to JSON, so it travels as an
 * escaped string such as "{\"secretKey\":...}". Type defaults to 2, but the constructor replaces
 * it with RegistrationType.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class PhoneValidationObject
    {
        public PhoneValidationObject() { }

        public PhoneValidationObject(MSFTQRCodeResponse registrationInfo, bool tryAgain)
        {
            Type = registrationInfo.RegistrationType;
            Data = System.Text.Json.JsonSerializer.Serialize(new PhoneValidationObjData(registrationInfo, tryAgain));
        }

        [JsonPropertyName("Type")]
        public int Type { get; set; } = 2;
        [JsonPropertyName("Data")]
        public string Data { get; set; }
    }
}
