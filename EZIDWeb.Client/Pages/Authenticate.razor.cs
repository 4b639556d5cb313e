/*
 * Hosts the remote authentication flow for every /authentication/{action} route by rendering the
 * WebAssembly RemoteAuthenticatorView with the route's action, and adds two hooks and a custom
 * failure view. After a successful login, the user's preferred_username claim becomes the
 * Application Insights authenticated user. After logout, that user context is cleared. A "message"
 * query value is captured whenever parameters are set, and BuildLogInFailed later uses it to
 * choose which failure text to render.
 */
using BlazorApplicationInsights.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.AspNetCore.WebUtilities;

namespace EZIDWeb.Client.Pages
{
    [Route("/authentication/{action}")]
    public class Authentication : ComponentBase
    {
        /// <summary>
        /// Filled from the {action} route segment, such as login, login-callback or logout, and
        /// passed unchanged to RemoteAuthenticatorView.
        /// </summary>
        [Parameter] public string Action { get; set; }

        [CascadingParameter]
        public Task<AuthenticationState> AuthenticationState { get; set; }

        [Inject] private NavigationManager _navigationManager { get; set; }
        [Inject] private IApplicationInsights AppInsights { get; set; }
        private string _errorMessage;

        protected override void OnParametersSet()
        {
            // Re-read on every parameter set so that a new failure redirect brings its own
            // message; when the query has no message key, the previous value is kept.
            if (QueryHelpers.ParseQuery(_navigationManager.ToAbsoluteUri(_navigationManager.Uri).Query).TryGetValue("message", out var errorMessage))
                _errorMessage = errorMessage;
        }

        public async Task OnLogInSucceeded()
        {
            var user = (await AuthenticationState).User;
            // A missing preferred_username claim yields an empty user id instead of null.
            await AppInsights.SetAuthenticatedUserContext(user.FindFirst("preferred_username")?.Value ?? string.Empty);
        }

        public async Task OnLogOutSucceeded()
        {
            await AppInsights.ClearAuthenticatedUserContext();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RemoteAuthenticatorView>(0);
            builder.AddComponentParameter(1, "Action", Action);
            // Both hooks are wrapped as RemoteAuthenticationState callbacks bound to this
            // component, so the page re-renders after they complete; the handlers take no state
            // argument.
            builder.AddComponentParameter(14, "OnLogInSucceeded", EventCallback.Factory.Create<RemoteAuthenticationState>(this, OnLogInSucceeded));
            builder.AddComponentParameter(15, "OnLogOutSucceeded", EventCallback.Factory.Create<RemoteAuthenticationState>(this, OnLogOutSucceeded));
            // The failure fragment does not use the message argument it receives; it renders from
            // _errorMessage, which was taken from the query string.
            builder.AddAttribute(2, "LogInFailed", (RenderFragment<string>)(message => BuildLogInFailed));
            builder.CloseComponent();
        }

        private void BuildLogInFailed(RenderTreeBuilder builder)
        {
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "pt-lg-4 px-lg-4 px-2 pt-2");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "accordion");
            // Checks run in order: a message containing AADSTS650052 or AADSTS28000 gets fixed
            // text, any other message is shown after a prefix, and no message at all gives a
            // generic retry line. For example, a message containing AADSTS28000 renders the Go
            // Home button.
            if (_errorMessage != null && _errorMessage.Contains("AADSTS650052"))
            {
                builder.AddMarkupContent(7, "<p>\n                        Seems that this application has not been yet enabled in your tenant, please have your Azure Global Administrator\n                        follow <a href=\"https://docs.vendor.example/azure-pki/getting-started/registering-a-new-tenant/registering_app_in_tenant/\" target=\"_blank\">these</a> instructions.\n                    </p>");
            }
            else if (_errorMessage != null && _errorMessage.Contains("AADSTS28000"))
            {
                builder.AddMarkupContent(8, "<p>\n                        There was an error getting your information, please press the \"Go Home\" button.\n                    </p>\n                    ");
                builder.AddMarkupContent(9, "<a href=\"https://portal.vendor.example/\" class=\"btn btn-primary\" style=\"margin-bottom: 12px;margin-top: 5px;color:white !important\">Go Home</a>");
            }
            else if (_errorMessage != null)
            {
                builder.OpenElement(10, "p");
                builder.AddContent(11, "There was an error login you in: ");
                // AddContent encodes its text, so any markup in the query message shows as literal
                // characters.
                builder.AddContent(12, _errorMessage);
                builder.CloseElement();
            }
            else
            {
                builder.AddMarkupContent(13, "<p>There was an error login you in. Please try again.</p>");
            }
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
