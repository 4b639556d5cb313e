/*
 * Bundles a token response with two byte arrays and a state string, all set together by the
 * four-argument constructor. The parameterless constructor leaves every property null. The arrays
 * are stored as references, so later changes to the caller's arrays show through.
 */
using System.Net.Http;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using Microsoft.AspNetCore.WebUtilities;


namespace EZIDWeb.Shared.Services
{
    public class AuthenticationResponseModel
    {
        public AuthenticationResponseModel()
        {

        }

        public AuthenticationResponseModel(TokenResponseModel token, byte[] codeVerifierValue, byte[] challengeValue, string state)
        {
            this.AADToken = token;
            this.CodeVerifierValue = codeVerifierValue;
            this.ChallengeValue = challengeValue;
            this.State = state;
        }

        public TokenResponseModel AADToken { get; set; }

        public byte[] CodeVerifierValue { get; set; }

        public byte[] ChallengeValue { get; set; }

        public string State { get; set; }
    }
}
