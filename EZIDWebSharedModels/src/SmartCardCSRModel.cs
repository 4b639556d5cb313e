/*
 * Returns the outcome of building a smart card certificate request: a success flag, an error text,
 * the request in string and DER form, a PEM public key, and optional attestation and card
 * certificates.
 */
using System.Security.Cryptography.X509Certificates;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class SmartCardCSRModel
	{
		public SmartCardCSRModel() { }

		/// <summary>
		/// Sets message as ErrorSTR, and leaves the request and certificate fields null.
		/// </summary>
		public SmartCardCSRModel(bool success, string message)
		{
			Success = success;
			ErrorSTR = message;
		}

		/// <summary>
		/// ErrorSTR stays null here, so callers that read it must check for null first.
		/// </summary>
		public SmartCardCSRModel(bool success)
		{
			Success = success;
		}

		/// <summary>
		/// Every argument may be null, and each is stored as it is given, with no checks.
		/// </summary>
		public SmartCardCSRModel(string? errorSTR, bool success, string? certRequest, byte[]? certRequestDer, string? pEMPublicKey, X509Certificate2? attestationCertificate, X509Certificate2? sCCertificate)
		{
			ErrorSTR = errorSTR;
			Success = success;
			CertRequestDer = certRequestDer;
			CertRequest = certRequest;
			PEMPublicKey = pEMPublicKey;
			AttestationCertificate = attestationCertificate;
			SCCertificate = sCCertificate;
		}

		[JsonPropertyName("ErrorSTR")]
		public string ErrorSTR { get; set; }

		[JsonPropertyName("Success")]
		public bool Success { get; set; }

		[JsonPropertyName("CertRequest")]
		public string CertRequest { get; set; }

		[JsonPropertyName("CertRequestDer")]
		public byte[] CertRequestDer { get; set; }

		[JsonPropertyName("PEMPublicKey")]
		public string PEMPublicKey { get; set; }

		[JsonPropertyName("AttestationCertificate")]
		public X509Certificate2? AttestationCertificate { get; set; }

		[JsonPropertyName("SCCertificate")]
		public X509Certificate2? SCCertificate { get; set; }
	}
}
