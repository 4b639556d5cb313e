/*
 * Controls a collapsible navigation menu and works out which admin sections the signed-in user may
 * see. Each time parameters are set, the awaited cascading authentication state decides whether
 * the server is queried at all, and anonymous users get all three flags cleared. The general admin
 * check runs first, and its answer decides the follow-up. Admins are then checked for HR admin
 * rights and are given audit admin rights directly. Non-admins have HR admin cleared and are
 * checked for audit admin rights.
 */
using Microsoft.JSInterop;
using SSHCertificatesClientSide.Services;
using System.Threading.Tasks;
using System.Text.Json;
using SSHManWeb.Shared.Models;
using Microsoft.AspNetCore.Components.Authorization;
using CyretroUIShared.Services;
using Microsoft.AspNetCore.Components;
namespace EZIDWeb.Client.Shared
{
    public class NavMenuBase : ComponentBase
    {
        /// <summary>
        /// These flags persist between parameter updates. A failed request leaves its flag at the
        /// previous value.
        /// </summary>
        protected bool isAdmin;
        protected bool isHRAdmin;
        protected bool isAuditAdmin;
        protected bool collapseNavMenu = true;

        [Inject]
        private HTTPClientBackendService _httpService { get; set; }

        [Inject]
        private NavigationManager _navigationManager { get; set; }

        [CascadingParameter]
        private Task<AuthenticationState> authenticationStateTask { get; set; }

        protected string NavMenuCssClass => collapseNavMenu ? "collapse" : null;

        protected void ToggleNavMenu()
        {
            collapseNavMenu = !collapseNavMenu;
        }

        protected override async Task OnParametersSetAsync()
        {
            await CheckAdminAsync();
        }

        private async Task CheckAdminAsync()
        {
            var authState = await authenticationStateTask;
            var user = authState.User;

            // Anonymous users make no requests and have all flags cleared.
            if (user.Identity != null && user.Identity.IsAuthenticated == true)
            {
                var _apiResult = await _httpService.CallGetApiAsync($"{_navigationManager.BaseUri}api/Subscription/AmIAdmin");
                if (_apiResult.Success)
                    {
                    // The response message is read as a JSON boolean, for example "true". A body
                    // that is not a boolean makes Deserialize throw.
                    isAdmin = JsonSerializer.Deserialize<bool>(_apiResult.Message);
                    if (isAdmin)
                    {
                        await CheckHRAdminAsync();
                        // Admins get audit admin rights with no separate request.
                        isAuditAdmin = true;

                    }
                    else
                    {
                        isHRAdmin = false;
                        await CheckAuditAdminAsync();
                    }
                }

            }
            else
            {
                isAdmin = isHRAdmin = isAuditAdmin = false;
            }
        }
        private async Task CheckAuditAdminAsync()
        {
            // Awaiting the same completed cascading task again returns the same state without
            // redoing any work.
            var authState = await authenticationStateTask;
            var user = authState.User;

            if (user.Identity != null && user.Identity.IsAuthenticated)
            {
                var _apiResult = await _httpService.CallGetApiAsync($"{_navigationManager.BaseUri}api/Subscription/AmIAuditAdmin");
                if (_apiResult.Success)
                {
                    isAuditAdmin = JsonSerializer.Deserialize<bool>(_apiResult.Message);
                }

            }
        }


        private async Task CheckHRAdminAsync()
        {
            var authState = await authenticationStateTask;
            var user = authState.User;

            if (user.Identity != null && user.Identity.IsAuthenticated)
            {
                var _apiResult = await _httpService.CallGetApiAsync($"{_navigationManager.BaseUri}api/HR/AmIAdmin");
                if (_apiResult.Success)
                {
                    isHRAdmin = JsonSerializer.Deserialize<bool>(_apiResult.Message);
                }

            }
        }
    }
}
