/*
 * Default PIN, PUK and administrator key for a legacy smart card provider, keyed by SCProvider.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class DBLegacySCDefaults
	{
        public DBLegacySCDefaults() { }

        /// <summary>
        /// PUK is not a parameter, so it keeps its empty-string default.
        /// </summary>
        public DBLegacySCDefaults(string provider, string pin, string administratorKey)
        {
            SCProvider = provider;
			Pin = pin;
			AdministratorKey = administratorKey;
        }        

        [Key]
        [JsonPropertyName("SCProvider")]
        public string SCProvider { get; set; } = string.Empty;

        [JsonPropertyName("Pin")]
        public string? Pin { get; set; } = string.Empty;

        [JsonPropertyName("PUK")]
        public string? PUK { get; set; } = string.Empty;

        [JsonPropertyName("AdministratorKey")]
        public string? AdministratorKey { get; set; } = string.Empty;
    }
}
