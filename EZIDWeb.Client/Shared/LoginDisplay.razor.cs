/*
 * Handles sign-out: it records sign-out state and then navigates to the logout action served by
 * the authentication route page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace EZIDWeb.Client.Shared
{
    public partial class LoginDisplay
    {
        [Inject] private NavigationManager _navigationManager { get; set; }
        [Inject] private SignOutSessionStateManager _signOutManager { get; set; }

        private async Task BeginSignOut(MouseEventArgs args)
        {
            // This must happen before the navigation, because the logout action checks for the
            // recorded sign-out state.
            await _signOutManager.SetSignOutState();
            _navigationManager.NavigateTo("authentication/logout");
        }
    }
}
