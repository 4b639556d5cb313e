/*
 * Builds a support request record from a submitted request and the caller's claims. It gives the
 * record a new GUID key and a creation time, and starts it unresolved with no resolution date.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Shared.Models
{
    public class DBSupportReq
    {
        [Key]
        [JsonPropertyName("ReqId")]
        public string ReqId { get; set; } = Guid.NewGuid().ToString();
        [JsonPropertyName("SupportQuery")]
        public string? SupportQuery { get; set; }
        [JsonPropertyName("Requester")]
        public string? Requester { get; set; }
        [JsonPropertyName("Severity")]
        public int Severity { get; set; }
        [JsonPropertyName("DateCreated")]
        public DateTime DateCreated { get; set; } = DateTime.Now;
        [JsonPropertyName("ContactEmail")]
        public string? ContactEmail { get; set; }
        [JsonPropertyName("ContactPhone")]
        public string? ContactPhone { get; set; }
        [JsonPropertyName("CallPrefered")]
        public bool CallPrefered { get; set; }
        [JsonPropertyName("Resolved")]
        public bool Resolved { get; set; }
        [JsonPropertyName("DateResolved")]
        public DateTime? DateResolved { get; set; }

        public DBSupportReq() { }

        /// <summary>
        /// Requester comes from the claims user name, and severity is parsed from supportType.
        /// int.Parse throws FormatException for text such as "high" or an empty string, and no
        /// record is built then. For example, "2" gives Severity 2.
        /// </summary>
        public DBSupportReq(SupportRequestModel supportReq, UserInfoFromClaimsModel userClaimInfo, string supportType)
        {
            // Removes every '<' character and keeps all other text. For example, "a<b>c" becomes
            // "ab>c".
            SupportQuery = supportReq.SupportQuery.Replace("<", "");
            Requester = userClaimInfo.UserName;
            Severity = int.Parse(supportType);
            ContactEmail = supportReq.ContactEmail;
            ContactPhone = supportReq.ContactPhone;
            CallPrefered = supportReq.CallPrefered;

        }
    }
}
