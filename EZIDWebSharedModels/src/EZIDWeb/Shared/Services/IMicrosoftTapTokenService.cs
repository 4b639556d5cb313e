/*
 * Declares the asynchronous operations that turn a username and temporary access pass into tokens,
 * then use those tokens to register a FIDO credential or a phone authentication method in a
 * tenant. Only signatures appear here, so the call order comes from the parameter types: later
 * calls take the token and response models that earlier calls return.
 */
using System.Threading.Tasks;
using SSHManWeb.Shared.Models;
using EZIDWeb.Shared.Models;

namespace EZIDWeb.Shared.Services
{
	public interface IMicrosoftTapTokenService
	{
		Task<AuthenticationResponseModel> GetTapTokenAsync(string userName, string tap);



		/// <summary>
		/// Takes the whole response from GetTapTokenAsync rather than a bare string; claims
		/// defaults to empty when no claims challenge is passed.
		/// </summary>
		Task<TokenResponseModel> GetTokenFromRefreshTokenAsync(AuthenticationResponseModel existingToken, string scope, string tenantID, string claims = "");


		Task<APIResultModel> StartFidoRegistrationAsync(TokenResponseModel graphToken, TokenResponseModel graphTokenWithClaims, string tenantID);


		Task<FIDORegistrationTokens> GetFIDORegsitrationTokensAsync(string username, string tap, string tenantID);


		/// <summary>
		/// Takes the challenge that started the registration together with the credential created
		/// for it.
		/// </summary>
		Task<APIResultModel> SendFidoRegistration(FidoChallengeResponse fidoChallengeInfo, FIDOCredentialCreateResponse fidoCredential, string tenatID, TokenResponseModel graphToken);


		Task<FIDORegistrationTokens> GetPhoneRegsitrationTokensAsync(string username, string tap, string tenantID);


		Task<ADAuthorizeResponse> GetAuthorizeFromADAsync(TokenResponseModel token);


		Task<APIResultModel> StartPhoneAuthAsync(TokenResponseModel graphToken, ADAuthorizeResponse adAuthorize);


		/// <summary>
		/// Unless tryAgain is passed, it is false.
		/// </summary>
		Task<APIResultModel> ConfirmPhoneAuth(PhoneAuthNeededObjsModel phoneInfo, bool tryAgain = false);


		Task<APIResultModel> ValidatePhoneAuthAsync(PhoneAuthNeededObjsModel phoneInfo);
	}
}
