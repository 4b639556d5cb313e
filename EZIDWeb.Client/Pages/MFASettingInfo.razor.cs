/*
 * Shows one MFA setting. On first load it reads id, type and provisioningUsername from the query
 * and a subscription ID from the path, then fetches the setting from the backend into
 * _mfaSettingsInfoResult; on failure it shows a dialog and returns to the MFA authenticator list.
 * EditMFADevice hands the loaded setting to the ManageAuthenticator page through its query string.
 * RemoveEZ asks for confirmation before posting the provisioning username for removal.
 */
using System.Text.Json;
using BlazorApplicationInsights.Models;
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
using EZIDWeb.Shared.Models;
using EZIDSharedComponents.Models;

namespace EZIDWeb.Client.Pages
{
	[Authorize]
	[Route("/MFASettingInfo")]
	public partial class MFASettingInfo
	{
		private string _id;
		private string _type;
		private string _subscriptionID;
		private string _provisioningUsername;
		/// <summary>
		/// Null until the fetch succeeds; both EditMFADevice and RemoveEZ read from it.
		/// </summary>
		private MFASettingsInfoResult _mfaSettingsInfoResult;
		private bool _loading;

        [Inject] private NavigationManager _navigationManager { get; set; }
        [Inject] private HTTPClientBackendService _httpService { get; set; }
        [Inject] private AppStoreModel _appStore { get; set; }
        [Inject] private ISnackbar _snackbar { get; set; }
        [Inject] private IApplicationInsights _applicationInsights { get; set; }
		protected override async Task OnInitializedAsync()
		{
			_loading = true;
			_id = GetQueryValue("id", _navigationManager.Uri)!;
			_type = GetQueryValue("type", _navigationManager.Uri)!;
			// Takes the last segment of the path and ignores the query: a path of /x/y gives y.
			_subscriptionID = new Uri(_navigationManager.Uri).AbsolutePath.Split("/").LastOrDefault()!;
			_provisioningUsername = GetQueryValue("provisioningUsername", _navigationManager.Uri)!;
			var result = await _httpService.CallGetApiAsync(_httpService.BackendUrl + "api/SubscriptionHtml/MFASettingForDeviceInfo?subscriptionID=" + _subscriptionID + "&id=" + _id + "&type=" + _type + "&provisioningUsername=" + _provisioningUsername);
			if (result.Success)
			{
				_mfaSettingsInfoResult = JsonSerializer.Deserialize<MFASettingsInfoResult>(result.Message)!;
			}
			else
			{
				// The dialog is awaited before navigating, so the user closes it before leaving
				// the page.
				await _snackbar.ShowMessageBox("Error getting resource information", "Please close this tab and refresh Cyretro", yesText: null, noText: null, cancelText: "Close");
				_navigationManager.NavigateTo("/Authenticators?type=MFA");
			}
			_loading = false;
		}

		private async Task EditMFADevice()
		{
			_navigationManager.NavigateTo($"/ManageAuthenticator?id={_mfaSettingsInfoResult.ProvisioningUsername}&type={_mfaSettingsInfoResult.Type}&errorMessage={_mfaSettingsInfoResult.ErrorMessage}");
		}

		private async Task RemoveEZ()
		{
			bool? result = await _snackbar.ShowMessageBox("Confirm Delete", "Are you sure you want to revoke all Multi factor Authenticator settings for this user?", yesText: "Delete", cancelText: "Cancel");
			// MudBlazor returns true for the Delete button and null for Cancel or dismissal, so
			// only Delete goes on to the backend call.
			if (result != null)
			{
				var response = await _httpService.PostToBackend(_httpService.BackendUrl + "api/SubscriptionResources/RemoveMFASettingRequest", JsonSerializer.Serialize(_mfaSettingsInfoResult.ProvisioningUsername));
				if (response.Success)
				{
					// The reply is a JSON boolean; false keeps the user on this page and shows an
					// error instead of navigating.
					var results = JsonSerializer.Deserialize<bool>(response.Message);
					if (results)
						_navigationManager.NavigateTo("/Authenticators?type=MFA");
					else
						_snackbar.Add("Error deleting resource, please contact your administrator for support.",Severity.Error);
				}
				else
					_snackbar.Add(response.Message, Severity.Error);
			}
		}
	}
}
