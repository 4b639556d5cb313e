/*
 * Maps a certificate serial number, which is the key, to the smart card serial it belongs to. The
 * parameterless constructor leaves the key at null! for a serializer or data layer to fill.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;


namespace EZIDWeb.Shared.Models
{
	public class DBReplayCertsModel
	{
		public DBReplayCertsModel() { }

		public DBReplayCertsModel(string certSerial, string scSerialNumber)
		{
			CertSerialNumber = certSerial;
			SCSerialNumber = scSerialNumber;
		}
		[Key]
		[JsonPropertyName("CertSerialNumber")]
		public string CertSerialNumber { get; set; } = null!;

		[JsonPropertyName("SCSerialNumber")]
		public string? SCSerialNumber { get; set; }
	}
}
