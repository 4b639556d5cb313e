/*
 * Carries the reason and domain details for a temporary access pass request, plus a GUID token.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class TapRequestModel
	{
		public TapRequestModel()
		{
		}

		public TapRequestModel(string reason, DomainInfo domainDetails)
		{
			DomainDetails = domainDetails;
			Reason = reason;
		}

		/// <summary>
		/// Neither constructor sets this field, so it stays empty until assigned or deserialized.
		/// </summary>
		[JsonPropertyName("GUIDToken")]
		public string GUIDToken { get; set; } = string.Empty;

		[JsonPropertyName("DomainDetails")]
		public DomainInfo DomainDetails { get; set; }

		[JsonPropertyName("Reason")]
		public string Reason { get; set; }
	}
}
