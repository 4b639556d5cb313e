/*
 * Carries a domain ID with an Alias and a NewAlias value as JSON. Each of the three fields is
 * nullable and starts null.
 */
using SSHManWeb.Shared.Models;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class DBUserMapingModel
    {

        [JsonPropertyName("DomainID")]
        public string? DomainID { get; set; }

        [JsonPropertyName("Alias")]
        public string? Alias { get; set; }

        [JsonPropertyName("NewAlias")]
        public string? NewAlias { get; set; }

        public DBUserMapingModel() { }
    }
}
