/*
 * Groups a subscription record with its owners, smart card admins, PUK admins, supported countries
 * and legacy smart card defaults for JSON transfer. Two constructors turn database owner and admin
 * rows into AADObjectModel entries, and the third takes lists that are already built. A list that
 * no constructor fills keeps its empty initializer, and LegacyDefaults starts from
 * EZIDConstants.LegacySCDefaults.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Shared.Models
{
	public class SubscriptionModel
	{
		public SubscriptionModel()
		{
		}

		/// <summary>
		/// Adds each owner row to the Owners list made by the initializer. A null owners list
		/// throws a NullReferenceException from the foreach loop.
		/// </summary>
		public SubscriptionModel(DBSubModel subscription, List<DBSubOwners> owners)
		{
			Subscription = subscription;
			foreach (DBSubOwners owner in owners)
			{
				Owners.Add(new AADObjectModel(owner.OwnerID, owner.OwnerFriendlyName, owner.OwnerType));
			}
		}

		/// <summary>
		/// When clearSIEMKey is true, SIEMKeyLocation is cleared on the same DBSubModel object the
		/// caller passed in, not on a copy. So the caller's record also loses the value. The three
		/// row lists are converted one by one, while countries and legacy defaults are stored as
		/// given.
		/// </summary>
		public SubscriptionModel(DBSubModel subscription, List<DBSubOwners> owners, List<DBSmartCardAdmin> scAdmins, List<DBPUKAdmin> pukAdmins, List<DBSupportedCountries> countries, bool clearSIEMKey, List<DBLegacySCDefaults> dbLegacySCDefaults)
		{
			Subscription = subscription;
			if (clearSIEMKey)
			{
				Subscription.SIEMKeyLocation = string.Empty;
			}
			foreach (DBSubOwners owner in owners)
			{
				Owners.Add(new AADObjectModel(owner.OwnerID, owner.OwnerFriendlyName, owner.OwnerType));
			}
			foreach (DBSmartCardAdmin admin in scAdmins)
			{
				SCAdmins.Add(new AADObjectModel(admin.OwnerID, admin.OwnerFriendlyName, admin.OwnerType));
			}
			foreach (DBPUKAdmin admin in pukAdmins)
			{
				PUKAdmins.Add(new AADObjectModel(admin.OwnerID, admin.OwnerFriendlyName, admin.OwnerType));
			}
			Countries = countries;
			LegacyDefaults = dbLegacySCDefaults;
		}
		/// <summary>
		/// Stores the given lists directly, so later changes through either reference show in both.
		/// LegacyDefaults is not set here and keeps its initializer value.
		/// </summary>
		public SubscriptionModel(DBSubModel subscription, List<AADObjectModel> owners, List<AADObjectModel> scAdmins, List<AADObjectModel> pukAdmins, List<DBSupportedCountries> countries)
		{
			Subscription = subscription;
			Owners = owners;
			SCAdmins = scAdmins;
			PUKAdmins = pukAdmins;
			Countries = countries;
		}

		[JsonPropertyName("Subscription")]
		public DBSubModel Subscription { get; set; } = new DBSubModel();

		[JsonPropertyName("Owners")]
		public List<AADObjectModel> Owners { get; set; } = new List<AADObjectModel>();

		[JsonPropertyName("SCAdmins")]
		public List<AADObjectModel> SCAdmins { get; set; } = new List<AADObjectModel>();

		[JsonPropertyName("PUKAdmins")]
		public List<AADObjectModel> PUKAdmins { get; set; } = new List<AADObjectModel>();

		[JsonPropertyName("Countries")]
		public List<DBSupportedCountries> Countries { get; set; } = new List<DBSupportedCountries>();

		[JsonPropertyName("LegacyDefaults")]
		public List<DBLegacySCDefaults> LegacyDefaults { get; set; } = EZIDConstants.LegacySCDefaults;
	}
}
