/*
 * Signs the user out by navigating to the logout route through the WebAssembly authentication
 * navigation helper.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Localization;
namespace EZIDWeb.Client.Shared
{
    public partial class LoginDisplay
    {
        [Inject]
        private NavigationManager Navigation { get; set; }

        private void BeginLogOut()
        {
            this.Navigation.NavigateToLogout("authentication/logout");
        }
    }
}
