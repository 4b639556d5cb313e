/*
 * Bundles a certificate signing request, an authentication certificate and an owning tenant value
 * into one JSON body. The three-argument constructor sets all three, and the parameterless one
 * leaves them null for deserialization.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    /// <summary>
    /// Model to pass to the server along the auth certificate
    /// </summary>
    public class InternalSubRequest
    {

        public InternalSubRequest() { }
        public InternalSubRequest(string csr, string authCert, string owningTenant)
        {
            CSR = csr;
            AuthCert = authCert;
            OwningTenant = owningTenant;
        }
        [JsonPropertyName("CSR")]
        public string CSR { get; set; }
        [JsonPropertyName("AuthCert")]
        public string AuthCert { get; set; }
        [JsonPropertyName("OwningTenant")]
        public string OwningTenant { get; set; }
    }
}
