/*
 * Shows the MFA settings of one device. On first render it queries the MFASettingForDeviceInfo
 * endpoint with the query's id and type and a subscription ID taken from the path, and keeps the
 * reply as an MFASettingsInfoResult. A failed call shows a dialog and then returns to the MFA
 * authenticators list. The edit action forwards the loaded ID, type and error message to
 * ManageAuthenticator.
 */
using System.Text.Json;
using BlazorApplicationInsights.Models;
using EZIDSharedComponents.Models;
using CyretroCore.Core.Processor.Services;
using CyretroUIShared.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.WebUtilities;
using MudBlazor;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;
using EZIDSharedComponents.ResourceFiles;
using EZIDWeb.Client.Shared;
using CyretroCore.Core.Processor.Models;
using EZIDWeb.Shared.Services;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/MFADeviceInfo")]
    public partial class MFADeviceInfo
    {
        private string _id;
        private string _type;
        private string _subscriptionID;
        private string _provisioningUsername;
        private MFASettingsInfoResult _mfaSettingsInfoResult;
        private bool _loading;

		[Inject] private NavigationManager _navigationManager { get; set; }
		[Inject] private HTTPClientBackendService _httpService { get; set; }
		[Inject] private AppStoreModel _appStore { get; set; }
		[Inject] private ISnackbar _snackbar { get; set; }
		[Inject] private IApplicationInsights _applicationInsights { get; set; }
        /// <summary>
        /// _provisioningUsername is never read from the query here, so it is sent as null in the
        /// request URL.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            _loading = true;
			_id = GetQueryValue("id", _navigationManager.Uri)!;
			_type = GetQueryValue("type", _navigationManager.Uri)!;
			// Splitting on "/" gives an empty first element for the leading slash, and
			// LastOrDefault takes the final segment of the path.
			_subscriptionID = new Uri(_navigationManager.Uri).AbsolutePath.Split("/").LastOrDefault()!;
			var result = await _httpService.CallGetApiAsync(_httpService.BackendUrl + "api/SubscriptionHtml/MFASettingForDeviceInfo?subscriptionID=" + _subscriptionID + "&id=" + _id + "&type=" + _type + "&provisioningUsername=" + _provisioningUsername);
			if (result.Success)
			{
				_mfaSettingsInfoResult = JsonSerializer.Deserialize<MFASettingsInfoResult>(result.Message)!;
				// There is no reset after the if/else, so each branch clears _loading itself.
				_loading = false;
			}
			else
			{
				_loading = false;
				await _snackbar.ShowMessageBox("Error getting resource information", "Please close this tab and refresh Cyretro", yesText: null, noText: null, cancelText: "Close");
				// Unlike the smart-card pages, a failure here returns to the MFA authenticators
				// list rather than to /EZManage.
				_navigationManager.NavigateTo("/Authenticators?type=MFA");
			}
        }

        /// <summary>
        /// Opens the edit page with the loaded setting's id, type and stored error message.
        /// </summary>
        private async Task EditMFADevice()
        {
            // A non-empty type puts ManageAuthenticator in edit mode, where it reloads the setting
            // by id and type instead of starting a blank one.
            _navigationManager.NavigateTo($"/ManageAuthenticator?id={_mfaSettingsInfoResult.ID}&type={_mfaSettingsInfoResult.Type}&errorMessage={_mfaSettingsInfoResult.ErrorMessage}");
        }
    }
}
