/*
 * Audit row written when a FIDO2 key is registered. The constructor pulls the card serial and FIDO
 * credential name from a DBSmartCardModel, and records the requesting tenant, auth type, auth GUID
 * and domain.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class DBFIDO2KeyRegistrationAudit
	{
        public DBFIDO2KeyRegistrationAudit() { }

        public DBFIDO2KeyRegistrationAudit(DBSmartCardModel dbSmartCard, string requestingTenantID, string authType, string authGUID, string domainID)
		{
			SCSerialNumber = dbSmartCard.SerialNumber;
			AuthType = authType;
			AuthGUID = authGUID;
			RequesterTenantID = requestingTenantID;
			// UserName comes from the card's FIDOCred, not from its assigned alias.
			UserName = dbSmartCard.FIDOCred;
			DomainID = domainID;
        }
        [JsonPropertyName("SCSerialNumber")]
        public string? SCSerialNumber { get; set; }

        [JsonPropertyName("AuthType")]
        public string? AuthType { get; set; }

        [JsonPropertyName("AuthGUID")]
        public string? AuthGUID { get; set; }

        [JsonPropertyName("RequesterTenantID")]
        public string? RequesterTenantID { get; set; }

        /// <summary>
        /// Stamped with the UTC time of construction; a deserialized value replaces it.
        /// </summary>
        [JsonPropertyName("RequestDate")]
        public DateTime RequestDate { get; set; } = DateTime.UtcNow;

        [JsonPropertyName("UserName")]
        public string? UserName { get; set; }

        [JsonPropertyName("DomainID")]
        public string? DomainID { get; set; }
    }
}
