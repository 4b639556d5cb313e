/*
 * Shapes for JSON payloads exchanged during security info and registration calls, with no logic
 * beyond constructors. Most property names carry no attribute, so they must match the JSON keys
 * under whatever naming options the serializer uses.
 */
using System;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Services
{
    public class Locale
    {
        public string mkt { get; set; }
        public int lcid { get; set; }
    }

    public class ADAuthorizeResponse
    {
        public bool isAuthorized { get; set; }
        public bool requireMfa { get; set; }
        public bool promptForLogin { get; set; }
        /// <summary>
        /// Typed as Object[], so System.Text.Json reads each element as a JsonElement, not as a
        /// concrete type.
        /// </summary>
        public Object[] authContextTags { get; set; }
        public bool requiresProofUpCodeParam { get; set; }
        public bool isMyStarEnabled { get; set; }
        public bool requireNgcMfa { get; set; }
        public string sessionCtx { get; set; }
    }

    public class AddSecurityInfoResponse
    {
        public int Type { get; set; }
        public int VerificationState { get; set; }
        /// <summary>
        /// Held as a string, so any nested JSON inside it stays raw text until it is parsed
        /// separately.
        /// </summary>
        public string Data { get; set; }
        public int ErrorCode { get; set; }
    }

    public class AddSecurityInfoResponseData
    {
        public string provisionUrl { get; set; }
        public AddSecurityInfoResponseRequestdata requestData { get; set; }
    }

    public class AddSecurityInfoResponseRequestdata
    {
        public string canary { get; set; }
        public string ExcludeNextGenCredentialsJSON { get; set; }
        public string serverChallenge { get; set; }
        public string userId { get; set; }
        public string userIconUrl { get; set; }
        public string memberName { get; set; }
        public string userDisplayName { get; set; }
        public string postBackUrl { get; set; }
        public string authenticator { get; set; }
    }

    public class FIDOVerifyValue
    {
        /// <summary>
        /// The parameterless constructor lets the serializer create the object before it sets the
        /// properties.
        /// </summary>
        public FIDOVerifyValue()
        {
        }
        public FIDOVerifyValue(int type, string verificationData)
        {
            this.Type = type;
            this.VerificationData = verificationData;
        }

        /// <summary>
        /// The attributes fix the names as "Type" and "VerificationData" even when a camelCase
        /// naming policy is in effect.
        /// </summary>
        [JsonPropertyName("Type")]
        public int Type { get; set; }
        [JsonPropertyName("VerificationData")]
        public string VerificationData { get; set; }
    }
}
