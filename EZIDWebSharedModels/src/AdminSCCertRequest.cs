using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class AdminSCCertRequest
    {
        /// <summary>
        /// indexed	*
        /// Message Body	
        /// CSR: the csr in der PEM format (encoded with Base64)
        /// AttestationCertificate: The device certificate of the yubikey(attestation) headers removed and must be encoded with Base 64
        /// SerialNumber: The integer serial number of the SCCertificate (do not add Bas64 encoding)
        /// </summary>
        public AdminSCCertRequest() { }

        /// <summary>
        /// SmartCardAttestationCertificate is not set here and stays an empty string unless
        /// assigned afterwards.
        /// </summary>
        public AdminSCCertRequest(string csr, string attestationCert, string serialNumber, string newPUK, string newManagementKey) { 
            this.CSR = csr;
            this.AttestationCertificate = attestationCert;
            this.SerialNumber = serialNumber;
            NewPUK = newPUK;
            NewManagementKey = newManagementKey;

        }
        [JsonPropertyName("CSR")]
        public string CSR { get; set; }

        [JsonPropertyName("AttestationCertificate")]
        public string AttestationCertificate { get; set; }

        [JsonPropertyName("SmartCardAttestationCertificate")]
        public string SmartCardAttestationCertificate { get; set; } = string.Empty;

        [JsonPropertyName("SerialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// An empty string, not null, is sent when no new PUK or management key is given.
        /// </summary>
        [JsonPropertyName("NewPUK")]
        public string NewPUK { get; set; } = string.Empty;

        [JsonPropertyName("NewManagementKey")]
        public string NewManagementKey { get; set; } = string.Empty;

    }
}
