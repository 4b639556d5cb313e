/*
 * Carries the result of a registration step, either an error or a set of tokens. The error
 * constructor leaves every token null. The two-token constructor leaves GraphTokenWithClaims null,
 * and the token constructors keep ErrorMessage empty rather than null.
 */
namespace EZIDWeb.Shared.Services
{
    public class FIDORegistrationTokens
    {

        public string ErrorMessage { get; set; } = string.Empty;

        public FIDORegistrationTokens()
        {

        }

        public FIDORegistrationTokens(string error) { 
            this.ErrorMessage = error;
        }

        public FIDORegistrationTokens(AuthenticationResponseModel tapToken, TokenResponseModel graphToken, TokenResponseModel graphTokenWithClaims)
        {
            this.TapToken = tapToken;
            this.GraphToken = graphToken;
            this.GraphTokenWithClaims = graphTokenWithClaims;
        }

        public FIDORegistrationTokens(AuthenticationResponseModel tapToken, TokenResponseModel graphToken)
        {
            this.TapToken = tapToken;
            this.GraphToken = graphToken;
        }

        /// <summary>
        /// Only the constructors above fill this, since nothing here derives it from the other
        /// tokens.
        /// </summary>
        public AuthenticationResponseModel TapToken { get; set; }

        public TokenResponseModel GraphToken { get; set; }

        public TokenResponseModel GraphTokenWithClaims { get; set; }
    }
}
