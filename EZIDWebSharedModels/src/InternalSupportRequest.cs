/*
 * Support request record built from a DBSupportReq plus a certificate string. ReqId is marked as
 * the data-annotation key and defaults to a new GUID string, and DateCreated defaults to local
 * time at construction. JSON overwrites both when it supplies them. The resolution fields start
 * unset: Resolved is false, and ResolvedBy and DateResolved are null.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class InternalSupportRequest
    {
        [Key]
        [JsonPropertyName("ReqId")]
        public string ReqId { get; set; } = Guid.NewGuid().ToString();
        [JsonPropertyName("DateCreated")]
        public DateTime DateCreated { get; set; } = DateTime.Now;
        public InternalSupportRequest() { }
        public InternalSupportRequest(DBSupportReq supportReq, string certificate)
        {
            // Every '<' is removed from the query, so "<b>hi" is stored as "b>hi". A null
            // SupportQuery throws here, before any other field is copied.
            SupportQuery = supportReq.SupportQuery.Replace("<", "");
            Requester = supportReq.Requester;
            Severity = supportReq.Severity;
            ContactEmail = supportReq.ContactEmail;
            ContactPhone = supportReq.ContactPhone;
            CallPrefered = supportReq.CallPrefered;
            Certificate = certificate;
        }

        [JsonPropertyName("SupportQuery")]
        public string SupportQuery { get; set; }
        [JsonPropertyName("Requester")]
        public string Requester { get; set; }
        [JsonPropertyName("Severity")]
        public int Severity { get; set; }
        [JsonPropertyName("ContactEmail")]
        public string ContactEmail { get; set; }
        [JsonPropertyName("ContactPhone")]
        public string ContactPhone { get; set; }
        [JsonPropertyName("Certificate")]
        public string Certificate { get; set; }
        [JsonPropertyName("CallPrefered")]
        public bool CallPrefered { get; set; }
        [JsonPropertyName("Resolved")]
        public bool Resolved { get; set; }
        [JsonPropertyName("ResolvedBy")]
        public string? ResolvedBy { get; set; }
        [JsonPropertyName("DateResolved")]
        public DateTime? DateResolved { get; set; }
    }
}
