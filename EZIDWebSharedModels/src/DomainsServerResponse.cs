/*
 * Packages a list of domain details, the subscription record and a set of clearances into one
 * response object serialized as JSON.
 */
using System.Text.Json.Serialization;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Shared.Models
{
    public class DomainsServerResponse
    {
        [JsonPropertyName("Domains")]
        public List<DomainDetailsModel> Domains { get; set; } = new List<DomainDetailsModel>();
        /// <summary>
        /// Serialized under the key "SubID" even though it holds the whole subscription record.
        /// </summary>
        [JsonPropertyName("SubID")]
        public DBSubModel Sub { get; set; } = new DBSubModel();
        [JsonPropertyName("AvailableClearances")]
        public List<APIResultModel> AvailableClearances { get; set; } = new List<APIResultModel>();

        public DomainsServerResponse() { }

        /// <summary>
        /// Domains and the subscription are stored by reference. Each clearance string is wrapped
        /// in its own APIResultModel with false as the first argument, so three strings give three
        /// entries.
        /// </summary>
        public DomainsServerResponse(List<DomainDetailsModel> domains, DBSubModel sub, List<string> clearances)
        {
            Domains = domains;
            Sub = sub;
            foreach(string clearance in clearances)
            {
                AvailableClearances.Add(new APIResultModel(false, clearance));
            }
        }
    }
}
