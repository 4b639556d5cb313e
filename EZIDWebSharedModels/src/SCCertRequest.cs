/*
 * Certificate request carrying a CSR, an attestation certificate and a serial number.
 * SmartCardAttestationCertificate and GuidToken default to empty strings, and the three-argument
 * constructor leaves both empty.
 */
using System.Net.WebSockets;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class SCCertRequest
    {
        public SCCertRequest() { }

        public SCCertRequest(string csr, string attestationCert, string serialNumber)
        {
            CSR = csr;
            AttestationCertificate = attestationCert;
            SerialNumber = serialNumber;
        }

        /// <summary>
        /// Reads certRequest at once, so a null argument throws. It also copies
        /// SmartCardAttestationCertificate, but GuidToken keeps its empty default.
        /// </summary>
        public SCCertRequest(AdminSCCertRequest certRequest)
        {
            CSR = certRequest.CSR;
            AttestationCertificate = certRequest.AttestationCertificate;
            SerialNumber = certRequest.SerialNumber;
            SmartCardAttestationCertificate = certRequest.SmartCardAttestationCertificate;
        }

        [JsonPropertyName("CSR")]
        public string CSR { get; set; }
        [JsonPropertyName("AttestationCertificate")]
        public string AttestationCertificate { get; set; }
        [JsonPropertyName("SerialNumber")]
        public string SerialNumber { get; set; }
        [JsonPropertyName("SmartCardAttestationCertificate")]
        public string SmartCardAttestationCertificate { get; set; } = string.Empty;
        [JsonPropertyName("GuidToken")]
        public string GuidToken { get; set; } = string.Empty;
    }
}
