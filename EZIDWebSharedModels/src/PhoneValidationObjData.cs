/*
 * Data part of a phone validation request. The constructor copies ActivationCode into secretKey,
 * AffinityRegion into affinityRegion, and the flag into isResendNotificationChallenge.
 * PhoneValidationObject serializes this object into its Data string.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class PhoneValidationObjData
    {
        public PhoneValidationObjData() { }

        public PhoneValidationObjData(MSFTQRCodeResponse registrationInfo, bool tryAgain)
        {
            secretKey = registrationInfo.ActivationCode;
            affinityRegion = registrationInfo.AffinityRegion;
            isResendNotificationChallenge = tryAgain;
        }

        [JsonPropertyName("secretKey")]
        public string secretKey { get; set; }
        [JsonPropertyName("affinityRegion")]
        public string affinityRegion { get; set; }
        [JsonPropertyName("isResendNotificationChallenge")]
        public bool isResendNotificationChallenge { get; set; }
    }
}
