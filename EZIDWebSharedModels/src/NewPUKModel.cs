/*
 * Carries a new PUK, an old PUK and a serial number as one JSON body. The three-argument
 * constructor fills all three, and the parameterless one leaves them null for deserialization.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class NewPUKModel
    {
        public NewPUKModel()
        {
            
        }

        public NewPUKModel(string newPUK, string oldPUK, string serialNumber)
        {
            NewPUK = newPUK;
            OldPUK = oldPUK;
            SerialNumber = serialNumber;
        }

        [JsonPropertyName("NewPUK")]
        public string NewPUK { get; set; }
        [JsonPropertyName("OldPUK")]
        public string OldPUK { get; set; }
        [JsonPropertyName("SerialNumber")]
        public string SerialNumber { get; set; }
    }
}
