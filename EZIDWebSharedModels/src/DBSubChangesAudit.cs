/*
 * Audit row for subscription changes, keyed by DateCreated, which holds the UTC time of
 * construction. The three constructors differ in how old and new state arrive: a single new
 * SubscriptionModel with OldSub left empty, old and new models both serialized to JSON, or raw
 * strings stored unchanged.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class DBSubChangesAudit
	{
		public DBSubChangesAudit() { }

		public DBSubChangesAudit(SubscriptionModel newSub, string actionPerformed, string requester)
		{
			// SubscriptionID is read from the new model, so newSub.Subscription must not be null.
			SubscriptionID = newSub.Subscription.SubscriptionID;
			ActionPerformed = actionPerformed;
			OldSub = String.Empty;
			NewSub = JsonSerializer.Serialize(newSub);
			Requester = requester;
		}

		public DBSubChangesAudit(SubscriptionModel oldSub, SubscriptionModel newSub, string actionPerformed, string requester)
		{
			SubscriptionID = newSub.Subscription.SubscriptionID;
			ActionPerformed = actionPerformed;
			OldSub = JsonSerializer.Serialize(oldSub);
			NewSub = JsonSerializer.Serialize(newSub);
			Requester = requester;
		}

		/// <summary>
		/// Old and new values are stored exactly as given, which allows recording changes that are
		/// not whole subscriptions.
		/// </summary>
		public DBSubChangesAudit(string subID, string oldValue, string newValue, string actionPerformed, string requester)
		{
			SubscriptionID = subID;
			ActionPerformed = actionPerformed;
			OldSub = oldValue;
			NewSub = newValue;
			Requester = requester;
		}

		[JsonPropertyName("SubscriptionID")]
		public string? SubscriptionID { get; set; }

		[JsonPropertyName("ActionPerformed")]
		public string? ActionPerformed { get; set; }

		[JsonPropertyName("OldSub")]
		public string? OldSub { get; set; }

		[JsonPropertyName("NewSub")]
		public string? NewSub { get; set; }

		[JsonPropertyName("Requester")]
		public string? Requester { get; set; }

		[Key]
		[JsonPropertyName("DateCreated")]
		public DateTime DateCreated { get; set; } = DateTime.UtcNow;
	}
}
