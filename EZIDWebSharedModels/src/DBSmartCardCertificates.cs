/*
 * Record of a certificate issued to a smart card. The constructor takes the certificate data and
 * requester details directly. It copies CA name, agent URL and domain ID from the
 * DBDomainCAsModel, so those three fields reflect the CA record at issue time.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class DBSmartCardCertificates
	{
		public DBSmartCardCertificates() { }

		public DBSmartCardCertificates(string scSerialNumber, string certString, string certSerialNumber,
			DateTime certExpiry, string authType, string authGuid, string authTenantID, DBDomainCAsModel ca, string userName)
		{
			SCSerialNumber = scSerialNumber;
			CertificateSerialNumber = certSerialNumber;
			Certificate = certString;
			// The CA's TemplateName is not stored on the certificate record.
			AgentURL = ca.AgentURL;
			CAName = ca.CAName;
			ExpiryDate = certExpiry;
			AuthType = authType;
			AuthGuid = authGuid;
			RequesterTenantID = authTenantID;
			UserName = userName;
			DomainID = ca.DomainID;
		}

		[JsonPropertyName("SCSerialNumber")]
		public string? SCSerialNumber { get; set; }

		[JsonPropertyName("CertificateSerialNumber")]
		public string? CertificateSerialNumber { get; set; }

		[JsonPropertyName("Certificate")]
		public string? Certificate { get; set; }

		/// <summary>
		/// Starts false, and no constructor sets it.
		/// </summary>
		[JsonPropertyName("Revoked")]
		public bool Revoked { get; set; }

		[JsonPropertyName("CAName")]
		public string? CAName { get; set; }

		[JsonPropertyName("AgentURL")]
		public string? AgentURL { get; set; }

		/// <summary>
		/// RequestDate holds the UTC construction time. ExpiryDate has no initializer, so it stays
		/// DateTime.MinValue when the parameterless constructor is used.
		/// </summary>
		[JsonPropertyName("RequestDate")]
		public DateTime RequestDate { get; set; } = DateTime.UtcNow;

		[JsonPropertyName("ExpiryDate")]
		public DateTime ExpiryDate { get; set; }

		[JsonPropertyName("AuthType")]
		public string? AuthType { get; set; }

		[JsonPropertyName("AuthGuid")]
		public string? AuthGuid { get; set; }

		[JsonPropertyName("RequesterTenantID")]
		public string? RequesterTenantID { get; set; }

		[JsonPropertyName("UserName")]
		public string? UserName { get; set; }

		[JsonPropertyName("DomainID")]
		public string? DomainID { get; set; }
	}
}
