/*
 * Request carrying a subscription type, an authentication certificate string and a tenant ID, all
 * set by the three-argument constructor. That constructor takes type, certificate and tenant ID in
 * that order, which differs from the order the properties are declared in.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class SubscriptionChangeModel
    {
        public SubscriptionChangeModel() { }

        public SubscriptionChangeModel(string subscriptionType, string authcert, string subscriptionTenantID)
        {
            SubscriptionType = subscriptionType;
            AuthCert = authcert;
            SubscriptionTenantID = subscriptionTenantID;
        }

        [JsonPropertyName("SubscriptionType")]
        public string SubscriptionType { get; set; }
        [JsonPropertyName("SubscriptionTenantID")]
        public string SubscriptionTenantID { get; set; }
        [JsonPropertyName("AuthCert")]
        public string AuthCert { get; set; }
    }
}
