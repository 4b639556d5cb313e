// Stand-in for the identity provider's sign-in service (the framework's RemoteAuthenticationService):
// signs in a user named in the "SignIn" settings, keeps the signed-in user in the browser's
// sessionStorage, supplies the user's claims and hands out an unsigned "stub." access token that the
// backend stand-in decodes back into the same claims.
using System.Buffers.Text;
using System.Security.Claims;
using System.Text;
using System.Text.Json;
using System.Web;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;

namespace ClientStubs.SignIn
{
    public class StandInSignIn : AuthenticationStateProvider, IRemoteAuthenticationService<RemoteAuthenticationState>, IAccessTokenProvider
    {
        private const string StorageKey = "standInSignIn.user";
        private const string NameIdentifierClaim = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier";

        private readonly IConfiguration _config;
        private readonly IJSRuntime _js;
        private readonly NavigationManager _navigation;

        public StandInSignIn(IConfiguration config, IJSRuntime js, NavigationManager navigation)
        {
            _config = config;
            _js = js;
            _navigation = navigation;
        }

        private sealed record SignInUser(string Name, string UserPrincipalName, string ObjectId, string TenantId);

        // The login URL may name one of the configured users in its "user" query parameter; otherwise
        // SignIn:User is signed in.
        public async Task<RemoteAuthenticationResult<RemoteAuthenticationState>> SignInAsync(RemoteAuthenticationContext<RemoteAuthenticationState> context)
        {
            var query = HttpUtility.ParseQueryString(new Uri(_navigation.Uri).Query);
            SignInUser user = FindUser(query["user"]) ?? FindUser(_config["SignIn:User"]);
            if (user == null)
            {
                return new RemoteAuthenticationResult<RemoteAuthenticationState>
                {
                    Status = RemoteAuthenticationStatus.Failure,
                    ErrorMessage = $"No user '{query["user"] ?? _config["SignIn:User"]}' is listed under SignIn:Users."
                };
            }
            // A returnUrl query parameter on this app's own origin is where the login returns to.
            string returnUrl = query["returnUrl"];
            if (context.State != null && returnUrl != null && returnUrl.StartsWith(_navigation.BaseUri, StringComparison.OrdinalIgnoreCase))
            {
                context.State.ReturnUrl = returnUrl;
            }
            await SetUserAsync(user);
            return new RemoteAuthenticationResult<RemoteAuthenticationState> { Status = RemoteAuthenticationStatus.Success, State = context.State };
        }

        // There is no redirect flow, so a login callback finds the sign-in already done or not at all.
        public async Task<RemoteAuthenticationResult<RemoteAuthenticationState>> CompleteSignInAsync(RemoteAuthenticationContext<RemoteAuthenticationState> context)
        {
            return await GetUserAsync() != null
                ? new RemoteAuthenticationResult<RemoteAuthenticationState> { Status = RemoteAuthenticationStatus.Success }
                : new RemoteAuthenticationResult<RemoteAuthenticationState> { Status = RemoteAuthenticationStatus.Failure, ErrorMessage = "No sign-in is in progress." };
        }

        public async Task<RemoteAuthenticationResult<RemoteAuthenticationState>> SignOutAsync(RemoteAuthenticationContext<RemoteAuthenticationState> context)
        {
            await SetUserAsync(null);
            return new RemoteAuthenticationResult<RemoteAuthenticationState> { Status = RemoteAuthenticationStatus.Success, State = context.State };
        }

        public async Task<RemoteAuthenticationResult<RemoteAuthenticationState>> CompleteSignOutAsync(RemoteAuthenticationContext<RemoteAuthenticationState> context)
        {
            return await GetUserAsync() == null
                ? new RemoteAuthenticationResult<RemoteAuthenticationState> { Status = RemoteAuthenticationStatus.Success }
                : new RemoteAuthenticationResult<RemoteAuthenticationState> { Status = RemoteAuthenticationStatus.Failure, ErrorMessage = "The sign-out did not complete." };
        }

        public override async Task<AuthenticationState> GetAuthenticationStateAsync()
        {
            SignInUser user = await GetUserAsync();
            if (user == null)
            {
                return new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity()));
            }
            ClaimsIdentity identity = new(Claims(user).Select(c => new Claim(c.Key, c.Value)), "StandInSignIn", "name", "roles");
            return new AuthenticationState(new ClaimsPrincipal(identity));
        }

        public ValueTask<AccessTokenResult> RequestAccessToken()
        {
            return RequestAccessToken(new AccessTokenRequestOptions());
        }

        // The token is "stub." + base64url(JSON of the user's claims). With nobody signed in, the
        // caller is sent to the login path.
        public async ValueTask<AccessTokenResult> RequestAccessToken(AccessTokenRequestOptions options)
        {
            SignInUser user = await GetUserAsync();
            string[] scopes = options?.Scopes?.ToArray() ?? Array.Empty<string>();
            if (user == null)
            {
                return new AccessTokenResult(AccessTokenResultStatus.RequiresRedirect, null, RemoteAuthenticationDefaults.LoginPath,
                    new InteractiveRequestOptions { Interaction = InteractionType.GetToken, ReturnUrl = options?.ReturnUrl ?? _navigation.Uri, Scopes = scopes });
            }
            string payload = Base64Url.EncodeToString(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(Claims(user))));
            // The framework's handlers fetch a new token once it is within five minutes of expiry, so
            // this expiry makes them ask on every call and a switch of user takes effect at once.
            AccessToken token = new() { Value = "stub." + payload, Expires = DateTimeOffset.Now.AddMinutes(5), GrantedScopes = scopes };
            return new AccessTokenResult(AccessTokenResultStatus.Success, token, null, null);
        }

        private static Dictionary<string, string> Claims(SignInUser user)
        {
            return new Dictionary<string, string>
            {
                ["iss"] = user.TenantId,
                ["uid"] = user.ObjectId,
                ["name"] = user.Name,
                ["preferred_username"] = user.UserPrincipalName,
                [NameIdentifierClaim] = user.UserPrincipalName
            };
        }

        private SignInUser FindUser(string upn)
        {
            if (string.IsNullOrWhiteSpace(upn))
            {
                return null;
            }
            return _config.GetSection("SignIn:Users").GetChildren()
                .Select(u => new SignInUser(u["Name"], u["UserPrincipalName"], u["ObjectId"], u["TenantId"]))
                .FirstOrDefault(u => string.Equals(u.UserPrincipalName, upn, StringComparison.OrdinalIgnoreCase));
        }

        // The signed-in user is read from sessionStorage on every call, so a reload keeps it and every
        // instance (the HTTP handlers' scopes hold their own) answers with the current user.
        private async Task<SignInUser> GetUserAsync()
        {
            return FindUser(await _js.InvokeAsync<string>("sessionStorage.getItem", StorageKey));
        }

        private async Task SetUserAsync(SignInUser user)
        {
            if (user != null)
            {
                await _js.InvokeVoidAsync("sessionStorage.setItem", StorageKey, user.UserPrincipalName);
            }
            else
            {
                await _js.InvokeVoidAsync("sessionStorage.removeItem", StorageKey);
            }
            NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
        }
    }
}
