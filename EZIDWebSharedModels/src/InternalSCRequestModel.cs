using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    /// <summary>
    /// Model to pass to the server along the auth certificate
    /// </summary>
    public class InternalSCRequestModel
    {

        public InternalSCRequestModel() { }

        /// <summary>
        /// creates new internal request model from a smartcard request model
        /// </summary>
        /// <param name="scReq">Smart card request model to transform from</param>
        /// <param name="authCert">the certificate to authenticate the user</param>
        public InternalSCRequestModel(SCRequestModel scReq, string fullName, string email, string authCert)
        {
            // Name and email come from the arguments.
            FullName = fullName;
            UserEmail = email;
            // The remaining fields are copied one by one from scReq, so a field added to
            // SCRequestModel must also be added here to reach the server.
            Address = scReq.Address;
            City = scReq.City;
            State = scReq.State;
            Country = scReq.Country;
            ZipCode = scReq.ZipCode;
            ReasonForRequest = scReq.ReasonForRequest;
            SCType = scReq.SCType;
            // The certificate is passed on as given, with no check here.
            AuthCert = authCert;
        }
        [JsonPropertyName("FullName")]
        public string FullName { get; set; }
        [JsonPropertyName("UserEmail")]
        public string UserEmail { get; set; }
        [JsonPropertyName("Address")]
        public string Address { get; set; }
        [JsonPropertyName("City")]
        public string City { get; set; }
        [JsonPropertyName("State")]
        public string State { get; set; }
        [JsonPropertyName("Country")]
        public string Country { get; set; }
        [JsonPropertyName("ZipCode")]
        public string ZipCode { get; set; }
        [JsonPropertyName("ReasonForRequest")]
        public string ReasonForRequest { get; set; }
        [JsonPropertyName("SCType")]
        public string SCType { get; set; }
        [JsonPropertyName("AuthCert")]
        public string AuthCert { get; set; }
    }
}
