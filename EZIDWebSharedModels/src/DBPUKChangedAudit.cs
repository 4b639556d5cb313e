/*
 * Audit row recording that a card's PUK changed. It holds the subscription, card serial and
 * assigned alias, plus DateChanged, which defaults to the UTC time of construction.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class DBPUKChangedAudit
	{
		public DBPUKChangedAudit() { }

		public DBPUKChangedAudit(string subID, string serialNumber, string assignedAlias)
		{
			SubscriptionID = subID;
			SerialNumber = serialNumber;
			AssignedAlias = assignedAlias;
		}
		[JsonPropertyName("SubscriptionID")]
		public string? SubscriptionID { get; set; }

		[JsonPropertyName("SerialNumber")]
		public string? SerialNumber { get; set; }//must be nullable for swagger

		[JsonPropertyName("AssignedAlias")]
		public string? AssignedAlias { get; set; }

		[JsonPropertyName("DateChanged")]
		public DateTime DateChanged { get; set; } = DateTime.UtcNow;
	}
}
