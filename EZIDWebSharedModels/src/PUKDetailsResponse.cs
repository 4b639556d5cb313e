/*
 * Response holding either PUK details or an error. The string constructor sets only ErrorMessage
 * and leaves the other fields null. The request-based constructor copies UserEmail and
 * SerialNumber from a PUKUnblockRequest, adds the PUK and leaves ErrorMessage null.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class PUKDetailsResponse
    {
        public PUKDetailsResponse()
        {
            
        }

        public PUKDetailsResponse(string error)
        {
            ErrorMessage = error;
        }

        public PUKDetailsResponse(PUKUnblockRequest req, string puk)
        {
            UserEmail = req.UserEmail;
            SerialNumber = req.SerialNumber;
            PUK = puk;
        }

        [JsonPropertyName("UserEmail")]
        public string UserEmail { get; set; }
        [JsonPropertyName("SerialNumber")]
        public string SerialNumber { get; set; }
        [JsonPropertyName("PUK")]
        public string PUK { get; set; }
        [JsonPropertyName("ErrorMessage")]
        public string ErrorMessage { get; set; }
    }
}
