/*
 * Packages the result of a FIDO2 make-credential operation into the string fields of a
 * WebAuthn-style registration body. The constructor runs EncodeCBORObject to turn the
 * authenticator's algorithm, signature, certificates and authenticator data into a Base64Url CBOR
 * attestation object. It copies the client data and canary unchanged and Base64Url-encodes the
 * credential ID when the authenticator returned one. The parameterless constructor leaves every
 * field for a deserializer to fill.
 */
using System.Text.Json.Serialization;
using Yubico.YubiKey.Fido2;
using System.Formats.Cbor;
using Microsoft.IdentityModel.Tokens;
using Microsoft.AspNetCore.WebUtilities;

namespace EZIDWeb.Shared.Models
{
    public class FIDOCredentialCreateResponse
    {
        public FIDOCredentialCreateResponse() { }

        public FIDOCredentialCreateResponse(string clientJsonBase64, 
            string canary, MakeCredentialData response, string name)
        {
            Canary = canary;
            AttestationObj = EncodeCBORObject(response);
            ClientDataJson = clientJsonBase64;

            byte[] authDataEncoded = Base64UrlEncoder.DecodeBytes(AttestationObj);
            if (response.AuthenticatorData.CredentialId != null)
            {
                byte[] credIdBytes = response.AuthenticatorData.CredentialId.Id.ToArray();
                byte[] encID = response.AuthenticatorData.CredentialId.CborEncode();
                // CredentialID stays null when the authenticator data has no credential ID. The
                // raw ID bytes are encoded, not their CBOR form.
                CredentialID = Base64UrlTextEncoder.Encode(credIdBytes);
            }
            Name = name;
        }

        [JsonPropertyName("Name")]
        public string Name { get; set; }
        [JsonPropertyName("Canary")]
        public string Canary { get; set; }
        [JsonPropertyName("ClientDataJson")]
        public string ClientDataJson { get; set; }
        [JsonPropertyName("AttestationObject")]
        public string AttestationObj { get; set; }
        [JsonPropertyName("CredentialId")]
        public string CredentialID { get; set; }
        [JsonPropertyName("ClientExtensionResults")]
        public string ClientExtensionResults { get; set; } = "eyJobWFjQ3JlYXRlU2VjcmV0Ijp0cnVlfQ";
        [JsonPropertyName("PostInfo")]
        public string PostInfo { get; set; } = string.Empty;

        /// <summary>
        /// Returns Base64Url text of a two-level CBOR document. The attestation statement map is
        /// built first. It is then embedded whole as the attStmt value of an outer map, where fmt
        /// is fixed to packed and authData holds the authenticator data bytes.
        /// </summary>
        private string EncodeCBORObject(MakeCredentialData response)
        {

            //Write Attestation Statement
            CborWriter cborStmt = new CborWriter(CborConformanceMode.Canonical, 
                convertIndefiniteLengthEncodings: true, allowMultipleRootLevelValues: true);
            // A null length starts an indefinite-length map. Canonical modes reject indefinite
            // lengths, so the conversion flag makes the writer emit a definite-length map once
            // WriteEndMap knows the entry count.
            cborStmt.WriteStartMap(null);
            cborStmt.WriteTextString("alg");
            // The enum is written as its integer value, so a negative algorithm identifier becomes
            // a CBOR negative integer.
            cborStmt.WriteInt32((int)response.AttestationAlgorithm);
            cborStmt.WriteTextString("sig");
            cborStmt.WriteByteString(response.AttestationStatement.ToArray());
            
            // x5c is left out when the certificate list is null or empty, so the statement holds
            // either two entries or three.
            if (response.AttestationCertificates != null && response.AttestationCertificates.Count > 0)
            {
                cborStmt.WriteTextString("x5c");
                cborStmt.WriteStartArray(response.AttestationCertificates.Count);
                foreach (var cert in response.AttestationCertificates)
                {
                    // Each certificate goes in as its raw DER bytes, in the order the collection
                    // yields them.
                    cborStmt.WriteByteString(cert.RawData);
                }
                cborStmt.WriteEndArray();
            }

            cborStmt.WriteEndMap();

            //build attestation object
            CborWriter cborResult = new CborWriter(CborConformanceMode.Ctap2Canonical,
                convertIndefiniteLengthEncodings: true, allowMultipleRootLevelValues: false);

            cborResult.WriteStartMap(null);
            cborResult.WriteTextString("fmt");
            cborResult.WriteTextString("packed");
            cborResult.WriteTextString("attStmt");
            // WriteEncodedValue inserts the already encoded statement as one nested map, not
            // wrapped in a byte string.
            cborResult.WriteEncodedValue(cborStmt.Encode());
            cborResult.WriteTextString("authData");
            Base64UrlEncoder.Encode(response.AuthenticatorData.EncodedAuthenticatorData.ToArray());
            cborResult.WriteByteString(response.AuthenticatorData.EncodedAuthenticatorData.ToArray());
            cborResult.WriteEndMap();
            //cborResult is now result of encoded response
            return Base64UrlEncoder.Encode(cborResult.Encode());

        }






    }
}
