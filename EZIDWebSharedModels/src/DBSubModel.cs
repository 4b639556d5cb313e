/*
 * Defines the stored settings record for one subscription, keyed by SubscriptionID, and serialized
 * under JSON names identical to the property names. It groups certificate details, PIN and touch
 * rules, limits on keys per user, PUK options, smart card choices, SIEM connection details and HR
 * or AAD user sourcing. A new instance starts from fixed defaults, and the copy constructor
 * produces an independent duplicate that keeps the source's ID.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class DBSubModel
    {
        /// <summary>
        /// Each new instance gets a fresh GUID string as its key. The copy constructor overwrites
        /// it with the source's ID.
        /// </summary>
        [Key]
		[JsonPropertyName("SubscriptionID")]
		public string SubscriptionID { get; set; } = Guid.NewGuid().ToString();
        [JsonPropertyName("TenantID")]
        public string TenantID { get; set; } = string.Empty;
        [JsonPropertyName("Certificate")]
        public string? Certificate { get; set; }
        [JsonPropertyName("CertificateLocation")]
        public string CertificateLocation { get; set; } = string.Empty;
        [JsonPropertyName("ExpiryDate")]
        public DateTime? ExpiryDate { get; set; }
        [JsonPropertyName("SupportVersion")]
        public string SupportVersion { get; set; } = string.Empty;
        [JsonPropertyName("CompanyBought")]
        public bool CompanyBought { get; set; } = true;
        [JsonPropertyName("AssignedToUser")]
        public bool AssignedToUser { get; set; }
        /// <summary>
        /// Defaults to 4 retries, copied as is. Nothing in this class checks the range.
        /// </summary>
        [JsonPropertyName("PinRetries")]
        public int PinRetries { get; set; } = 4;
        /// <summary>
        /// Both policies start at the same shared constant, so a fresh subscription has identical
        /// touch and PIN policy values.
        /// </summary>
        [JsonPropertyName("TouchPolicy")]
        public string TouchPolicy { get; set; } = EZIDConstants.ALWAYS;
        [JsonPropertyName("PinPolicy")]
        public string PinPolicy { get; set; } = EZIDConstants.ALWAYS;
        /// <summary>
        /// Together with the four character-class flags below, the default PIN rule is at least 6
        /// characters, with lowercase letters and numbers on and uppercase and special characters
        /// off.
        /// </summary>
        [JsonPropertyName("MinPinLength")]
        public int MinPinLength { get; set; } = 6;
        [JsonPropertyName("UpperCasePin")]
        public bool UpperCasePin { get; set; }
        [JsonPropertyName("LowerCasePin")]
        public bool LowerCasePin { get; set; } = true;
        [JsonPropertyName("NumbersPin")]
        public bool NumbersPin { get; set; } = true;
        [JsonPropertyName("SpecialCharactersPin")]
        public bool SpecialCharactersPin { get; set; }
        /// <summary>
        /// Defaults to 2. No check ties this to other fields.
        /// </summary>
        [JsonPropertyName("MaximumNumberOfYubis")]
        public int MaximumNumberOfYubis { get; set; } = 2;
        [JsonPropertyName("PUKRecovery")]
        public bool PUKRecovery { get; set; }
		[JsonPropertyName("EmailPUK")]
		public bool EmailPUK { get; set; }
        [JsonPropertyName("AvailableSCTypes")]
        public string AvailableSCTypes { get; set; } = string.Empty;
        [JsonPropertyName("SCDistribution")]
        public string SCDistribution { get; set; } = EZIDConstants.KeyDistributionSelf;
		[JsonPropertyName("SIEMConnected")]
		public bool SIEMConnected { get; set; }
		[JsonPropertyName("SIEMType")]
		public string SIEMType { get; set; } = string.Empty;
		[JsonPropertyName("SIEMKeyLocation")]
		public string SIEMKeyLocation { get; set; } = string.Empty;
		[JsonPropertyName("SIEMURL")]
		public string SIEMURL { get; set; } = string.Empty;
		[JsonPropertyName("SIEMID")]
		public string SIEMID { get; set; } = string.Empty;
		[JsonPropertyName("AutomaticallyFromAAD")]
		public bool AutomaticallyFromAAD { get; set; }
        [JsonPropertyName("HRSourceGroupID")]
        public string HRSourceGroupID { get; set; } = string.Empty;
        [JsonPropertyName("HRSourceTenantID")]
        public string HRSourceTenantID { get; set; } = string.Empty;
		/// <summary>
		/// Starts true, so a new subscription covers every AAD user unless a caller turns it off.
		/// </summary>
		[JsonPropertyName("AllAADUsers")]
		public bool AllAADUsers { get; set; } = true;

		/// <summary>
		/// Leaves every property at its initializer value; serializers use this form.
		/// </summary>
		public DBSubModel() { }
		/// <summary>
		/// Copies every property one by one.
		/// </summary>
		public DBSubModel(DBSubModel sub)
		{
			// Every member is a string, a bool, an int or a nullable DateTime, so plain assignment
			// gives a copy with no mutable state shared with the source. A property added to the
			// class must also be added here, or copies silently keep its default.
			SubscriptionID = sub.SubscriptionID;
			TenantID = sub.TenantID;
			Certificate = sub.Certificate;
			CertificateLocation = sub.CertificateLocation;
			ExpiryDate = sub.ExpiryDate;
			SupportVersion = sub.SupportVersion;
			CompanyBought = sub.CompanyBought;
			AssignedToUser = sub.AssignedToUser;
			PinRetries = sub.PinRetries;  
			TouchPolicy = sub.TouchPolicy;
			PinPolicy = sub.PinPolicy;
			MinPinLength = sub.MinPinLength;
			UpperCasePin = sub.UpperCasePin;
			LowerCasePin = sub.LowerCasePin;
			NumbersPin = sub.NumbersPin;
			SpecialCharactersPin = sub.SpecialCharactersPin;
			PUKRecovery = sub.PUKRecovery;
			EmailPUK = sub.EmailPUK;
			MaximumNumberOfYubis = sub.MaximumNumberOfYubis;
			AvailableSCTypes = sub.AvailableSCTypes;
			SCDistribution = sub.SCDistribution;
			SIEMConnected = sub.SIEMConnected;
			SIEMType = sub.SIEMType;
			SIEMKeyLocation = sub.SIEMKeyLocation;
			SIEMURL = sub.SIEMURL;
			SIEMID = sub.SIEMID;
			AutomaticallyFromAAD = sub.AutomaticallyFromAAD;
			HRSourceGroupID = sub.HRSourceGroupID;
			HRSourceTenantID = sub.HRSourceTenantID;
			AllAADUsers = sub.AllAADUsers;
		}
    }
}
