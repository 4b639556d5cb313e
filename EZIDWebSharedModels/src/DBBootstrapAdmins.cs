/*
 * Serializable record that names a directory object as a bootstrap administrator for one domain
 * ID. The second constructor copies the object's ID, friendly name and type from an
 * AADObjectModel, while the parameterless one leaves every property null for serializers to fill.
 */
using SSHManWeb.Shared.Models;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class DBBootstrapAdmins
	{
		public DBBootstrapAdmins() { }

		public DBBootstrapAdmins(AADObjectModel admin, string domainID)
		{
			DomainID = domainID;
			OwnerID = admin.ObjectId;
			OwnerFriendlyName = admin.FriendlyName;
			OwnerType = admin.ObjectType;
		}
		[JsonPropertyName("DomainID")]
		public string? DomainID { get; set; }

		[JsonPropertyName("OwnerID")]
		public string? OwnerID { get; set; }

		[JsonPropertyName("OwnerFriendlyName")]
		public string? OwnerFriendlyName { get; set; }

		[JsonPropertyName("OwnerType")]
		public string? OwnerType { get; set; }
	}
}
