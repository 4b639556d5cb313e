/*
 * Records one audit entry with a reason, a user name, an auth type and an auth GUID. Its key and
 * request time are assigned automatically when the object is created.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class DBTapAudit
    {
        [Key]
        [JsonPropertyName("AuditID")]
        public string AuditID { get; set; } = Guid.NewGuid().ToString();
        [JsonPropertyName("Reason")]
        public string? Reason { get; set; }
        [JsonPropertyName("UserName")]
        public string? UserName { get; set; }
        /// <summary>
        /// Captured in UTC when the object is built. It is not set from any constructor argument.
        /// </summary>
        [JsonPropertyName("DateRequested")]
        public DateTime DateRequested { get; set; } = DateTime.UtcNow;
        [JsonPropertyName("AuthType")]
        public string? AuthType { get; set; }
        [JsonPropertyName("AuthGUID")]
        public string? AuthGUID { get; set; }

        public DBTapAudit() { }

        public DBTapAudit(string reason, string userName, string authType, string authGUID)
        {
            Reason = reason;
            UserName = userName;
            AuthType = authType;
            AuthGUID = authGUID;
        }
    }
}
