/*
 * Stores a client version string with its description, keyed by VersionNumber. The parameterless
 * constructor leaves VersionNumber at null! so a serializer or data layer must supply it, while
 * the second constructor sets both fields.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
namespace EZIDWeb.Shared.Models
{
	public class DBClientVersionNumber
	{
		public DBClientVersionNumber() { }

		public DBClientVersionNumber(string versionNumber, string versionDescription)
		{
			VersionNumber = versionNumber;
			VersionDescription = versionDescription;
		}

		[Key]
		[JsonPropertyName("VersionNumber")]
		public string VersionNumber { get; set; } = null!;

		[JsonPropertyName("VersionDescription")]
		public string? VersionDescription { get; set; } = null!;
	}
}
