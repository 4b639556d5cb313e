using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    /// <summary>
    /// Simple request model to be passed to get user smart card info
    /// </summary>
    public class IDInfoRequestModel
    {
        /// <summary>
        /// Parameterless form lets the JSON serializer build the model; both fields stay null until
        /// set.
        /// </summary>
        public IDInfoRequestModel()
        {
            
        }

        /// <summary>
        /// Values are stored as given; nothing here checks the certificate.
        /// </summary>
        public IDInfoRequestModel(string email, string authcert)
        {
            Email = email;
            AuthCert = authcert;
        }

        /// <summary>
        /// email of user id to fetch information for
        /// </summary>
        [JsonPropertyName("Email")]
        public string Email { get; set; }
        /// <summary>
        /// Authentication certificate from a trusted tenant
        /// </summary>
        [JsonPropertyName("AuthCert")]
        public string AuthCert { get; set; }
    }
}
