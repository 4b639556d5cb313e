/*
 * One page of HR entries. Both page numbers default to -1, and the int constructor sets only
 * CurrentPage, so NextPage stays -1 until a caller assigns it.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class HRResponseModel
    {
        public HRResponseModel()
        {
            
        }

        public HRResponseModel(int currentPage)
        {
            CurrentPage = currentPage;
        }

        [JsonPropertyName("HREntries")]
        public List<DBHRInfoModel> HREntries { get; set; } = new List<DBHRInfoModel>();
        [JsonPropertyName("NextPage")]
        public int NextPage { get; set; } = -1;
        [JsonPropertyName("CurrentPage")]
        public int CurrentPage { get; set; } = -1;

    }
}
