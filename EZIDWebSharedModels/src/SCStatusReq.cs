/*
 * Pairs a card serial number with a GUID token for a JSON status request.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class SCStatusReq
	{
		public SCStatusReq()
		{
		}

		public SCStatusReq(string serialNumber, string guidToken)
		{
			SerialNumber = serialNumber;
			GuidToken = guidToken;
		}


		[JsonPropertyName("SerialNumber")]
		public string SerialNumber { get; set; }

		[JsonPropertyName("GuidToken")]
		public string GuidToken {get ; set; }
	}
}
