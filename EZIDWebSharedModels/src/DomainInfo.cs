/*
 * Describes one domain as a validity flag, key type and enabled sign-in methods, optionally tied
 * to a user's name and SID. Both filled constructors copy the same six fields from a DBDomainInfo.
 * They differ only in whether the user fields are set.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class DomainInfo
    {
        [JsonPropertyName("DomainID")]
        public string DomainID { get; set; }
        /// <summary>
        /// The attribute still applies to DomainName despite the blank line, because attributes
        /// bind to the next declaration.
        /// </summary>
        [JsonPropertyName("DomainName")]

        public string DomainName { get; set; }

        [JsonPropertyName("IsValid")]
        public bool IsValid { get; set; } = true;

        [JsonPropertyName("KeyType")]
        public string KeyType { get; set; } = EZIDConstants.RSA4K;
        [JsonPropertyName("UserName")]
        public string? UserName { get; set; }
        [JsonPropertyName("UserSID")]
        public string? UserSID { get; set; }
        [JsonPropertyName("SmartCardEnabled")]
        public bool SmartCardEnabled { get; set; } 
        [JsonPropertyName("FIDO2KeyEnabled")]
        public bool FIDO2KeyEnabled { get; set; }
        [JsonPropertyName("PhoneEnabled")]
        public bool PhoneEnabled { get; set; }

		/// <summary>
		/// DomainID and DomainName stay null here, and the user fields stay null unless set later.
		/// </summary>
		public DomainInfo() { }
        /// <summary>
        /// UserName and UserSID are left null. Use the four-argument form to set them.
        /// </summary>
        public DomainInfo(DBDomainInfo oldDomain, bool isValid)
		{
            DomainID = oldDomain.DomainID;
            DomainName = oldDomain.DomainName;
			KeyType = oldDomain.KeyType;
			SmartCardEnabled = oldDomain.SmartCardEnabled;
			FIDO2KeyEnabled = oldDomain.FIDO2KeyEnabled;
			PhoneEnabled = oldDomain.PhoneEnabled;
			IsValid = isValid;
		}

		public DomainInfo(DBDomainInfo oldDomain, string userName, string userSid, bool isValid)
		{
			DomainID = oldDomain.DomainID;
			DomainName = oldDomain.DomainName;
			KeyType = oldDomain.KeyType;
			SmartCardEnabled = oldDomain.SmartCardEnabled;
			FIDO2KeyEnabled = oldDomain.FIDO2KeyEnabled;
			PhoneEnabled = oldDomain.PhoneEnabled;
			IsValid = isValid;
            UserName = userName;
            UserSID = userSid;
		}
	}
}
