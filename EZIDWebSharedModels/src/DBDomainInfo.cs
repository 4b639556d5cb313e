/*
 * Holds per-domain settings keyed by DomainID, covering identity checks, MFA rules, allowed
 * external domains and which credential types (smart card, FIDO2 key, phone) are enabled. A new
 * instance starts from the defaults in the property initializers. The copy constructor reproduces
 * all sixteen settings of an existing record.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class DBDomainInfo
	{
		public DBDomainInfo() { }
		/// <summary>
		/// Copies every setting from oldDomain into a new instance.
		/// </summary>
		public DBDomainInfo(DBDomainInfo oldDomain)
		{
			// Any setting added to this class must also be copied here; otherwise a copy silently
			// falls back to that setting's initializer default.
			SubscriptionID = oldDomain.SubscriptionID;
			DomainID = oldDomain.DomainID;
			DomainName = oldDomain.DomainName;
			AgentURL = oldDomain.AgentURL;
			ClearanceRequirenments = oldDomain.ClearanceRequirenments;
			GovID = oldDomain.GovID;
			ManualIDCheck = oldDomain.ManualIDCheck;
			MFAExistingDomain = oldDomain.MFAExistingDomain;
			MFAOtherDomains = oldDomain.MFAOtherDomains;
			AllowedOtherDomains = oldDomain.AllowedOtherDomains;
			ITDeskBootstrap = oldDomain.ITDeskBootstrap;
			KeyType = oldDomain.KeyType;
			UserMappingEnabled = oldDomain.UserMappingEnabled;
			SmartCardEnabled = oldDomain.SmartCardEnabled;
			FIDO2KeyEnabled = oldDomain.FIDO2KeyEnabled;
			PhoneEnabled = oldDomain.PhoneEnabled;
		}

		[JsonPropertyName("SubscriptionID")]
		public string? SubscriptionID { get; set; }

		/// <summary>
		/// Without an explicit value, the agent URL defaults to the Graph endpoint.
		/// </summary>
		[JsonPropertyName("AgentURL")]
		public string AgentURL { get; set; } = "https://graph.microsoft.com";

		[Key]
		[JsonPropertyName("DomainID")]
		public string? DomainID { get; set; }

		[JsonPropertyName("DomainName")]
		public string? DomainName { get; set; }

		[JsonPropertyName("ClearanceRequirenments")]
		public string ClearanceRequirenments { get; set; } = String.Empty;

		[JsonPropertyName("GovID")]
		public bool GovID { get; set; }

		[JsonPropertyName("ManualIDCheck")]
		public bool ManualIDCheck { get; set; }

		/// <summary>
		/// MFA for the existing domain starts on, while MFA for other domains starts off.
		/// </summary>
		[JsonPropertyName("MFAExistingDomain")]
		public bool MFAExistingDomain { get; set; } = true;

		[JsonPropertyName("MFAOtherDomains")]
		public bool MFAOtherDomains { get; set; }

		/// <summary>
		/// Starts as an empty string rather than null, so an unset list reads as no allowed
		/// domains.
		/// </summary>
		[JsonPropertyName("AllowedOtherDomains")]
		public string AllowedOtherDomains { get; set; } = String.Empty;

		[JsonPropertyName("ITDeskBootstrap")]
		public bool ITDeskBootstrap { get; set; }

		/// <summary>
		/// Smart card and FIDO2 key sign-in start enabled, while phone and user mapping start
		/// disabled.
		/// </summary>
		[JsonPropertyName("SmartCardEnabled")]
		public bool SmartCardEnabled { get; set; } = true;

		[JsonPropertyName("FIDO2KeyEnabled")]
		public bool FIDO2KeyEnabled { get; set; } = true;

		/// <summary>
		/// A new domain gets the RSA2K constant unless a key type is assigned.
		/// </summary>
		[JsonPropertyName("KeyType")]
		public string KeyType { get; set; } = EZIDConstants.RSA2K;

		[JsonPropertyName("PhoneEnabled")]
		public bool PhoneEnabled { get; set; }

		[JsonPropertyName("UserMappingEnabled")]
		public bool UserMappingEnabled { get; set; }
	}
}
