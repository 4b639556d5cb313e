/*
 * Stores one country as a name and a code, keyed by the country name, so each name can appear only
 * once.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class DBSupportedCountries
    {
        [Key]
        [JsonPropertyName("CountryName")]
        public string CountryName { get; set; }
        /// <summary>
        /// The JSON key for the country code is "VersionDescription", not "CountryCode". Readers
        /// and writers of this JSON must use that key.
        /// </summary>
        [JsonPropertyName("VersionDescription")]
        public string CountryCode { get; set; }
        public DBSupportedCountries() { }
        public DBSupportedCountries(string countryName, string code)
        {
            CountryName = countryName;
            CountryCode = code;
        }
    }
}
