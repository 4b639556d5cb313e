/*
 * Code-behind for a dashboard page that fetches subscription dashboard figures for one of three
 * periods and keeps each period's result in its own field, so switching back to a period already
 * loaded makes no further request. On first render it loads the 30-day figures under the full-page
 * loading flag, while later period switches use the smaller loading flag. A separate view shows
 * the smartcard inventory, and GoBack returns to the dashboard view without clearing any cached
 * data. Both fetches call backend GET endpoints under the app's base URI and report failures
 * through the snackbar with localized text.
 */
using EZIDWeb.Shared.Models;
using Microsoft.Extensions.Localization;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;
using MudBlazor;
using EZIDSharedComponents.Models;
using EZIDSharedComponents.ResourceFiles;
using CyretroUIShared.Components;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using System.Text.Json;

namespace EZIDWeb.Client.Pages
{
    public partial class Dashboard
    {
        [Inject]
        private IStringLocalizer<Resource> _localizer { get; set; } = default!;

        [Inject]
        private NavigationManager _navigationManager { get; set; } = default!;

        [Inject]
        private HTTPClientBackendService _httpService { get; set; } = default!;

        [Inject]
        private ISnackbar Snackbar { get; set; } = default!;


        /// <summary>
        /// Each period cache starts null despite default!, and null means "not fetched yet" to the
        /// matching Get method. A failed fetch stores the non-null error model from
        /// GetDashboardInfoAsync, so that period is not requested again while the page lives.
        /// </summary>
        private EZIDWeb.Shared.Models.SCDashboardModel _dashboardInfo30 { get; set; } = default!;
        private EZIDWeb.Shared.Models.SCDashboardModel _dashboardInfo7 { get; set; } = default!;
        private EZIDWeb.Shared.Models.SCDashboardModel _dashboardInfoLastYear { get; set; } = default!;

        private bool _loading = false;
        /// <summary>
        /// True shows the inventory view instead of the dashboard; GetInventoryDetailsAsync sets it
        /// and GoBack clears it.
        /// </summary>
        private bool _inventoryDetails = false;
        private string _selectedValue = EZIDConstants.Last30Days;
        /// <summary>
        /// Set only around a single period fetch, separate from _loading, which covers first load
        /// and the inventory fetch.
        /// </summary>
        private bool _miniLoading = false;
        /// <summary>
        /// Starts empty, and GetInventoryDetailsAsync fetches whenever it is null or empty, so an
        /// empty list from the server is requested again on the next visit.
        /// </summary>
        private List<EZIDSharedComponents.Models.SCImageModel> _scTypeInventory = new List<SCImageModel>();

        protected override async Task OnInitializedAsync()
        {
            // Show the last 30 days at the start
            _loading = true;
            _selectedValue = EZIDConstants.Last30Days;
            await GetLast30Async();
            _loading = false;
        }

        /// <summary>
        /// A value matching none of the three constants only updates _selectedValue and loads
        /// nothing.
        /// </summary>
        private async Task DashboardChanged(string newValue)
        {
            _selectedValue = newValue;

            // Loads the data for the selected period
            if (_selectedValue == EZIDConstants.Last7Days)
                await GetLast7Async();
            else if (_selectedValue == EZIDConstants.Last30Days)
                await GetLast30Async();
            else if (_selectedValue == EZIDConstants.LastYear)
                await GetLastYearAsync();

        }

        private async Task GetLast7Async()
        {
            if (_dashboardInfo7 != null)
                // We already have that information, don't need to get it again
                return;

            _miniLoading = true;
            _dashboardInfo7 = await GetDashboardInfoAsync(EZIDConstants.Last7Days);
            _miniLoading = false;
        }

        private async Task GetLastYearAsync()
        {
            if (_dashboardInfoLastYear != null)
                // We already have that information, don't need to get it again
                return;

            _miniLoading = true;
            _dashboardInfoLastYear = await GetDashboardInfoAsync(EZIDConstants.LastYear);
            _miniLoading = false;
        }

        private async Task GetLast30Async()
        {
            if (_dashboardInfo30 != null)
                // We already have that information, don't need to get it again
                return;

            _miniLoading = true;
            _dashboardInfo30 = await GetDashboardInfoAsync(EZIDConstants.Last30Days);
            _miniLoading = false;
        }

        private async Task GetInventoryDetailsAsync()
        {
            // Changes the screen to show the smartcard inventory instead

            _inventoryDetails = true;
            _loading = true;

            if (_scTypeInventory == null || !_scTypeInventory.Any())
            {
                // We don't have the info yet, let's download it
                var result = await _httpService.CallGetApiAsync(_navigationManager.BaseUri + "api/Subscription/GetInventoryDetails");

                // The reply is wrapped twice: the transport result's Message holds a serialized
                // APIResultModel, whose own Message holds either the JSON list or an error text
                // used as a localizer key.
                if (result.Success)
                {
                    // Got a good result
                    result = JsonSerializer.Deserialize<APIResultModel>(result.Message) ?? new APIResultModel(false, "Error contacting server, please try again");

                    // Save the info in the object if it is a success
                    if (result.Success) _scTypeInventory = JsonSerializer.Deserialize<List<SCImageModel>>(result.Message) ?? new List<SCImageModel>();
                    else Snackbar.Add(_localizer[result.Message], Severity.Error);
                }
                else
                {
                    // Got a bad result
                    Snackbar.Add(_localizer["Error contacting server, please try again"], Severity.Error);
                }
            }

            // Cleared on every path, but _inventoryDetails stays true, so the inventory view
            // remains shown even after an error.
            _loading = false;
        }

        private void GoBack()
        {
            // Restores the screen to the default view
            _inventoryDetails = false;
        }

        private async Task<SCDashboardModel> GetDashboardInfoAsync(string period)
        {
            // The period constant goes straight into the timeLength query value.
            var result = await _httpService.CallGetApiAsync(_navigationManager.BaseUri + "api/Subscription/GetDashboard?timeLength=" + period);

            if (result.Success)
            {
                // If the body deserializes to null, null is returned and stored, so the caller's
                // null check lets that period be fetched again later.
                return JsonSerializer.Deserialize<SCDashboardModel>(result.Message)!;
            }
            else
            {
                Snackbar.Add(_localizer["Error contacting server, please try again"], Severity.Error);
                return new SCDashboardModel("Error contacting server, please try again");
            }
        }

    }
}
