/*
 * Nested JSON shapes for a verification record. PassBaseModel holds one Owner and an array of
 * IDResource, and each IDResource holds one Datapoints object and an array of Resource_Files.
 * Property names match the lowercase, underscore-separated JSON keys exactly. Every created and
 * updated field is an int, so a JSON number with a fraction or outside Int32 range fails
 * deserialization.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class PassBaseModel
    {
        [JsonPropertyName("id")]
        public string id { get; set; }
        [JsonPropertyName("status")]
        public string status { get; set; }
        /// <summary>
        /// score is a float, so a fractional value such as 0.87 is kept; a missing score reads as
        /// 0.
        /// </summary>
        [JsonPropertyName("score")]
        public float score { get; set; }
        [JsonPropertyName("created")]
        public int created { get; set; }
        [JsonPropertyName("updated")]
        public int updated { get; set; }
        [JsonPropertyName("owner")]
        public Owner owner { get; set; }
        /// <summary>
        /// Stays null when the JSON omits the key; an empty JSON array gives a zero-length array.
        /// </summary>
        [JsonPropertyName("resources")]
        public IDResource[] resources { get; set; }
    }

    /// <summary>
    /// Owner details; any name or email key missing from the JSON leaves that property null.
    /// </summary>
    public class Owner
    {
        [JsonPropertyName("email")]
        public string email { get; set; }
        [JsonPropertyName("first_name")]
        public string first_name { get; set; }
        [JsonPropertyName("last_name")]
        public string last_name { get; set; }
    }

    /// <summary>
    /// One submitted resource. datapoints and resource_files stay null when the JSON omits them.
    /// </summary>
    public class IDResource
    {
        [JsonPropertyName("id")]
        public string id { get; set; }
        [JsonPropertyName("status")]
        public string status { get; set; }
        [JsonPropertyName("created")]
        public int created { get; set; }
        [JsonPropertyName("updated")]
        public int updated { get; set; }
        [JsonPropertyName("type")]
        public string type { get; set; }
        [JsonPropertyName("datapoints")]
        public Datapoints datapoints { get; set; }
        [JsonPropertyName("resource_files")]
        public Resource_Files[] resource_files { get; set; }
    }

    /// <summary>
    /// Extracted document fields. The two factors are floats, and every date stays a string with no
    /// parsing.
    /// </summary>
    public class Datapoints
    {
        [JsonPropertyName("id_authenticity_factor")]
        public float id_authenticity_factor { get; set; }
        [JsonPropertyName("sex")]
        public string sex { get; set; }
        [JsonPropertyName("face_match_factor")]
        public float face_match_factor { get; set; }
        [JsonPropertyName("last_name")]
        public string last_name { get; set; }
        [JsonPropertyName("first_names")]
        public string first_names { get; set; }
        /// <summary>
        /// This is the only Datapoints string with a default; every other missing string here stays
        /// null.
        /// </summary>
        [JsonPropertyName("drivers_license_categories")]
        public string drivers_license_categories { get; set; } = string.Empty;
        [JsonPropertyName("document_number")]
        public string document_number { get; set; }
        [JsonPropertyName("date_of_issue")]
        public string date_of_issue { get; set; }
        [JsonPropertyName("date_of_expiry")]
        public string date_of_expiry { get; set; }
        [JsonPropertyName("date_of_birth")]
        public string date_of_birth { get; set; }
        [JsonPropertyName("country")]
        public string country { get; set; }
        [JsonPropertyName("document_origin_country")]
        public string document_origin_country { get; set; } 
        [JsonPropertyName("address")]
        public string address { get; set; }
    }

    /// <summary>
    /// One file entry of a resource; page is read as an int, so a fractional page value fails
    /// deserialization.
    /// </summary>
    public class Resource_Files
    {
        [JsonPropertyName("id")]
        public string id { get; set; }
        [JsonPropertyName("type")]
        public string type { get; set; }
        [JsonPropertyName("page")]
        public int page { get; set; }
        [JsonPropertyName("created")]
        public int created { get; set; }
        [JsonPropertyName("updated")]
        public int updated { get; set; }
    }
}
