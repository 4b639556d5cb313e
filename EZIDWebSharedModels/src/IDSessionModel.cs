/*
 * Result carrying a success flag, a message and a session ID that defaults to an empty string. The
 * constructors either take these values directly or copy Success and Message from an
 * APIResultModel.
 */
using System.Text.Json.Serialization;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Shared.Models
{
    public class IDSessionModel
    {

        [JsonPropertyName("Success")]
        public bool Success { get; set; }
        [JsonPropertyName("Message")]
        public string Message { get; set; }

        [JsonPropertyName("SessionId")]
        public string SessionId { get; set; } = string.Empty;
        
        public IDSessionModel(bool success, string message)
        {
            Success = success;
            Message = message;
        }

        /// <summary>
        /// Reads result at once, so a null argument throws here, and SessionId keeps its empty
        /// default.
        /// </summary>
        public IDSessionModel(APIResultModel result)
        {
            Success = result.Success;
            Message = result.Message;
        }

        public IDSessionModel()
        {
            
        }

        public IDSessionModel(bool success,string message, string sessionId)
        {
            Success = success;
            Message = message;
            SessionId = sessionId;
        }


    }
}
