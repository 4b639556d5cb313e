/*
 * Serializable record that names a directory object as an HR administrator for one subscription.
 * Its constructor copies ID, friendly name and type from an AADObjectModel.
 */
using SSHManWeb.Shared.Models;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class DBHRAdmin
	{
		public DBHRAdmin() { }

		public DBHRAdmin(AADObjectModel owner, string subID)
		{
			SubscriptionID = subID;
			OwnerID = owner.ObjectId;
			OwnerFriendlyName = owner.FriendlyName;
			OwnerType = owner.ObjectType;
		}
		[JsonPropertyName("SubscriptionID")]
		public string? SubscriptionID { get; set; }

		[JsonPropertyName("OwnerID")]
		public string? OwnerID { get; set; }

		[JsonPropertyName("OwnerFriendlyName")]
		public string? OwnerFriendlyName { get; set; }

		[JsonPropertyName("OwnerType")]
		public string? OwnerType { get; set; }
	}
}
