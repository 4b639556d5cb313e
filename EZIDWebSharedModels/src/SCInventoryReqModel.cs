/*
 * Carries a smart card's serial number, attestation certificate and type as a JSON inventory
 * request.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class SCInventoryReqModel
	{
		public SCInventoryReqModel()
		{
		}

		[JsonPropertyName("SerialNumber")]
		public string SerialNumber { get; set; }

		[JsonPropertyName("AttestationCert")]
		public string AttestationCert { get; set; }

		[JsonPropertyName("SCType")]
		public string SCType { get; set; }
		/// <summary>
		/// Both flags start true, so a request that leaves either one out deserializes as enabled.
		/// </summary>
		[JsonPropertyName("SmartCardEnabled")]

		public bool SmartCardEnabled { get; set; } = true;

		[JsonPropertyName("FipsEnabled")]
		public bool FipsEnabled { get; set; } = true;
	}
}
