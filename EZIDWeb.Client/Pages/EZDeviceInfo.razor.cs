/*
 * Shows one smart-card resource. On first render it reads id, type and provisioningUsername from
 * the query and a subscription ID from the path, fetches the resource from the backend and
 * deserialises it as StorageLocationEZSC. A failed fetch shows a dialog and then returns to
 * /EZManage. The edit action forwards the loaded resource's ID and type, plus the query's
 * provisioning username, to EditEZResource.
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
using EZIDSharedComponents.ResourceFiles;
using EZIDWeb.Client.Shared;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/EZDeviceInfo")]
    public partial class EZDeviceInfo
    {
        private string _id;
        private string _type;
        private string _subscriptionID;
        private string _provisioningUsername;
        private StorageLocationEZSC _storageLocationEZSC;
        private bool _loading;
        private int pin = 123456;

		[Inject] private NavigationManager _navigationManager { get; set; }
		[Inject] private HTTPClientBackendService _httpService { get; set; }
		[Inject] private AppStoreModel _appStore { get; set; }
		[Inject] private ISnackbar _snackbar { get; set; }
		[Inject] private IApplicationInsights _applicationInsights { get; set; }

	    /// <summary>
	    /// Loads the smart-card resource for this subscription, id, type and provisioning user.
	    /// </summary>
	    protected override async Task OnInitializedAsync()
        {
            _loading = true;
            _id = GetQueryValue("id", _navigationManager.Uri)!;
            _type = GetQueryValue("type", _navigationManager.Uri)!;
            // AbsolutePath leaves out the query string, so for a URI ending /a/b?id=1 the split
            // gives "", "a" and "b", and b is taken. A trailing slash would make the last segment
            // empty.
            _subscriptionID = new Uri(_navigationManager.Uri).AbsolutePath.Split("/").LastOrDefault()!;
            _provisioningUsername = GetQueryValue("provisioningUsername", _navigationManager.Uri)!;
            var result = await _httpService.CallGetApiAsync(_httpService.BackendUrl + "api/SubscriptionHtml/EZResourceInfo?subscriptionID=" + _subscriptionID+ "&id="+_id+ "&type=" + _type + "&provisioningUsername=" + _provisioningUsername);
			if (result.Success)
			{
				// The null-forgiving operator only silences the compiler. A response body of JSON
				// null still leaves the field null.
				_storageLocationEZSC = JsonSerializer.Deserialize<StorageLocationEZSC>(result.Message)!;
				_loading = false;
			}
			else
			{
				_loading = false;
				// The dialog is awaited, so the page navigates away only after the user closes it.
				await _snackbar.ShowMessageBox("Error getting resource information", "Please close this tab and refresh Cyretro", yesText: null, noText: null, cancelText: "Close");
				_navigationManager.NavigateTo("/EZManage");
			}
            _loading = false;
        }

        /// <summary>
        /// Passes id, type and provisioning username on to the edit page.
        /// </summary>
        private async Task EditEZSC()
        {
            // ID and type come from the loaded object rather than from the query fields, so this
            // needs a successful load first.
            _navigationManager.NavigateTo($"/EditEZResource?id={_storageLocationEZSC.ID}&type={_storageLocationEZSC.Type}&provisioningUsername={_provisioningUsername}" );
        }
    }
}
