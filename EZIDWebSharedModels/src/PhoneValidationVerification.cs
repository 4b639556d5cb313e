/*
 * Follow-up body built from a PhoneValidationResponse by copying only its VerificationContext.
 * Type defaults to 2. VerificationData is typed object, so System.Text.Json serializes whatever
 * runtime value is assigned, or null.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class PhoneValidationVerification
    {
        public PhoneValidationVerification()
        {

        }

        public PhoneValidationVerification(PhoneValidationResponse phoneValidation)
        {
            VerificationContext = phoneValidation.VerificationContext;
        }

        [JsonPropertyName("VerificationContext")]
        public string VerificationContext { get; set; }
        [JsonPropertyName("Type")]
        public int Type { get; set; } = 2;
        [JsonPropertyName("VerificationData")]
        public object VerificationData { get; set; }


    }
}
