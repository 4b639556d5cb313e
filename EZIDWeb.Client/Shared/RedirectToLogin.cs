using Microsoft.AspNetCore.Components;
using System;
namespace EZIDWeb.Client.Shared
{
    
    public partial class RedirectToLogin : ComponentBase
    {
        [Inject]
        private NavigationManager Navigation { get; set; }

        /// <summary>
        /// On initialization, navigates to the login route and passes the current full URI,
        /// escaped, as the return address.
        /// </summary>
        protected override void OnInitialized()
        {
            this.Navigation.NavigateTo($"authentication/login?returnUrl={Uri.EscapeDataString(this.Navigation.Uri)}");
        }
    }
}
