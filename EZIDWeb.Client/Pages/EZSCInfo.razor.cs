/*
 * Displays a stored resource by loading it once from the EZResourceInfo backend endpoint. The
 * request uses the query parameters id, type and provisioningUsername plus a subscription ID taken
 * from the path. EZDeviceInfo calls the same endpoint, but here the reply is read as the broader
 * StorageLocation type. On failure a closeable dialog is shown before returning to /EZManage. The
 * edit action hands the loaded resource's ID and type to EditEZResource.
 */
using System.Text.Json;
using BlazorApplicationInsights.Models;
using CyretroCore.Core.Processor.Services;
using MudBlazor;
using CyretroUIShared.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;
using SSHCertificatesClientSide.Services;
using EZIDSharedComponents.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components.Authorization;
using CyretroCore.Core.Processor.Models;
using SSHManWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using EZIDWeb.Shared.Models;
using EZIDWeb.Client.Shared;
using EZIDSharedComponents.ResourceFiles;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/EZSCInfo")]
    public partial class EZSCInfo
    {
        private string _id;
        private string _type;
        private string _subscriptionID;
        private string _provisioningUsername;
        private StorageLocation _storageLocation;
        private bool _loading;

		[Inject] private NavigationManager _navigationManager { get; set; }
		[Inject] private HTTPClientBackendService _httpService { get; set; }
		[Inject] private AppStoreModel _appStore { get; set; }
		[Inject] private ISnackbar _snackbar { get; set; }
		[Inject] private IApplicationInsights _applicationInsights { get; set; }
        /// <summary>
        /// The subscription ID is the last path segment. The resource is fetched as a generic
        /// StorageLocation.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            _loading = true;
            _id = GetQueryValue("id", _navigationManager.Uri)!;
            _type = GetQueryValue("type", _navigationManager.Uri)!;
            _subscriptionID = new Uri(_navigationManager.Uri).AbsolutePath.Split("/").LastOrDefault()!;
            _provisioningUsername = GetQueryValue("provisioningUsername", _navigationManager.Uri)!;
            // Values are concatenated into the query string without URL encoding.
            var result = await _httpService.CallGetApiAsync(_httpService.BackendUrl + "api/SubscriptionHtml/EZResourceInfo?subscriptionID=" + _subscriptionID + "&id=" + _id + "&type=" + _type + "&provisioningUsername=" + _provisioningUsername);
			if (result.Success)
			{
				// If the body is not valid JSON for StorageLocation, Deserialize throws, and the
				// failure branch below is not reached.
				_storageLocation = JsonSerializer.Deserialize<StorageLocation>(result.Message)!;
				_loading = false;
			}
			else
			{
				_loading = false;
				// yesText and noText are passed as null, so Close is the only choice offered.
				// Because the dialog is awaited, navigation waits until it is closed.
				await _snackbar.ShowMessageBox("Error getting resource information", "Please close this tab and refresh Cyretro", yesText: null, noText: null, cancelText: "Close");
				_navigationManager.NavigateTo("/EZManage");
			}
            // Repeats the assignments in both branches, so loading always ends false.
            _loading = false;
        }

        /// <summary>
        /// Carries the provisioning username through to the edit page, which reads it from the
        /// query.
        /// </summary>
        private async Task EditEZSC()
        {
            // This needs _storageLocation to be loaded. EditEZResource reads these three values
            // back from its own query.
            _navigationManager.NavigateTo($"/EditEZResource?id={_storageLocation.ID}&type={_storageLocation.Type}&provisioningUsername={_provisioningUsername}" );
        }
    }
}
