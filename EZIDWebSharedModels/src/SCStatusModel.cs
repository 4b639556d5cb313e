/*
 * Reports, by serial number, whether a smart card's PIV and FIDO sides are in use.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class SCStatusModel
	{
		public SCStatusModel()
		{
		}

		/// <summary>
		/// A side counts as used when its stored value is not null, empty or whitespace.
		/// ManagementKey is not copied and stays empty.
		/// </summary>
		public SCStatusModel(DBSmartCardModel dbSC)
		{
			SerialNumber = dbSC.SerialNumber;
			SCUsed = !string.IsNullOrWhiteSpace(dbSC.ManagementKey);
			FIDOUsed = !string.IsNullOrWhiteSpace(dbSC.FIDOCred);
		}
		/// <summary>
		/// Both flags get the same value.
		/// </summary>
		public SCStatusModel(string serialNumber, bool used)
		{
			SerialNumber = serialNumber;
			SCUsed = used;
			FIDOUsed = used;
		}

		[JsonPropertyName("SerialNumber")]
		public string SerialNumber { get; set; } = string.Empty;

		[JsonPropertyName("ManagementKey")]
		public string ManagementKey { get; set; } = string.Empty;

		[JsonPropertyName("SCUsed")]
		public bool SCUsed { get; set; }

		[JsonPropertyName("FIDOUsed")]
		public bool FIDOUsed { get; set; }
	}
}
