/*
 * Holds an audit query whose defaults select a type constant and a UTC window covering the 30 days
 * before the object was created.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class EzidAuditReq
    {
        [JsonPropertyName("AuditType")]
        public string AuditType { get; set; } = EZIDConstants.SCReqAudit;
        [JsonPropertyName("DateFrom")]
        public DateTime? DateFrom { get; set; } = DateTime.UtcNow.AddDays(-30);
        [JsonPropertyName("DateTo")]
        public DateTime? DateTo { get; set; } = DateTime.UtcNow;
    }
}
