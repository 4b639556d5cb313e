/*
 * Sorts HR records into added, updated and invalid lists. Each list starts empty, so a category
 * with no records serializes as [] rather than null.
 */
using System.Text.Json.Serialization;
namespace EZIDWeb.Shared.Models
{
    public class HRAddResponseModel
    {
        [JsonPropertyName("Added")]
        public List<DBHRInfoModel> Added { get; set; } = new List<DBHRInfoModel>();
        [JsonPropertyName("Updated")]
        public List<DBHRInfoModel> Updated { get; set; } = new List<DBHRInfoModel>();
        [JsonPropertyName("Invalid")]
        public List<DBHRInfoModel> Invalid { get; set; } = new List<DBHRInfoModel>();

        public HRAddResponseModel() { }
    }
}
