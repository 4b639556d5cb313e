/*
 * Holds a numeric alert code and two text fields for a SIEM alert payload.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class SIEMSecurityAlert
	{
		public SIEMSecurityAlert()
		{
		}

		[JsonPropertyName("AlertCode")]
		public int AlertCode { get; set; }

		[JsonPropertyName("AlertDescription")]
		public string AlertDescription { get; set; }

		[JsonPropertyName("MoreInformation")]
		public string MoreInformation { get; set; }
	}
}
