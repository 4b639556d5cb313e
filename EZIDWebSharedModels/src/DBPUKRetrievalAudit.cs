/*
 * Audit row for a PUK retrieval. The constructor takes the caller from a UserInfoFromClaimsModel,
 * storing UserGuid as OwnerID and UserName as OwnerFriendlyName, together with the subscription
 * and card serial. DateAccessed holds the UTC construction time.
 */
using SSHManWeb.Shared.Models;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class DBPUKRetrievalAudit
	{
        public DBPUKRetrievalAudit() { }

        public DBPUKRetrievalAudit(UserInfoFromClaimsModel userClaimInfo, string subID, string serialNumber)
		{
			SubscriptionID = subID;
			OwnerID = userClaimInfo.UserGuid;
			OwnerFriendlyName = userClaimInfo.UserName;
			SerialNumber = serialNumber;
		}
        [JsonPropertyName("SubscriptionID")]
        public string? SubscriptionID { get; set; }

        [JsonPropertyName("OwnerID")]
        public string? OwnerID { get; set; }

        [JsonPropertyName("OwnerFriendlyName")]
        public string? OwnerFriendlyName { get; set; }

        [JsonPropertyName("SerialNumber")]
        public string? SerialNumber { get; set; }

        [JsonPropertyName("DateAccessed")]
        public DateTime DateAccessed { get; set; } = DateTime.UtcNow;
    }
}
