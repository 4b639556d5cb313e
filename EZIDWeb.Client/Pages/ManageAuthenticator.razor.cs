/*
 * Creates or edits an MFA device setting. Initialization reads the subscription ID from the last
 * path segment and type, id, provisioningUsername and errorMessage from the query. An empty type
 * starts a new MFASettingRequest seeded from those values; a non-empty type loads the existing
 * request from the backend. ProvisionDevice and EditMFADevice both validate _NewDevice locally,
 * post it to the same EnrollDevice endpoint and navigate according to the boolean reply.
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
    [Route("/ManageAuthenticator")]
    public partial class ManageAuthenticator
    {
        private string _subscriptionId;
        private string _type;
        private string _id;
        private string _provUser;
        private string _errorMessage;
        /// <summary>
        /// The request both submit methods validate and post; it remains null if loading an
        /// existing request fails.
        /// </summary>
        private MFASettingRequest _NewDevice;
        private bool _canSubmit;
        private bool _loading;
        private bool _registering;
        private bool _showNewDevice = false;

        [Inject] private NavigationManager _navigationManager { get; set; }
        [Inject] private HTTPClientBackendService _httpService { get; set; }
        [Inject] private AppStoreModel _appStore { get; set; }
        [Inject] private ISnackbar _snackbar { get; set; }
        [Inject] private IApplicationInsights _applicationInsights { get; set; }

        protected override async Task OnInitializedAsync() {
            _loading = true;
            _subscriptionId = new Uri(_navigationManager.Uri).AbsolutePath.Split("/").LastOrDefault()!;
			_type = GetQueryValue("type",_navigationManager.Uri)!;
            _id = GetQueryValue("id",_navigationManager.Uri)!;
            _provUser = GetQueryValue("provisioningUsername", _navigationManager.Uri)!;
            _errorMessage = GetQueryValue("errorMessage", _navigationManager.Uri)!;
			// A missing or blank type marks a new device, for example a URL that carries only
			// provisioningUsername and errorMessage.
			if (string.IsNullOrWhiteSpace(_type)) {//new resource, blank slate
				_NewDevice = new MFASettingRequest();
				_NewDevice.SubscriptionID = _subscriptionId;
                _NewDevice.ProvisioningUsername = _provUser;
				_NewDevice.ErrorMessage = _errorMessage;
			} else {//editing
				var result = await _httpService.CallGetApiAsync(_httpService.BackendUrl + "api/SubscriptionHtml/GetResourceToEdit?subscriptionID=" + _subscriptionId + "&id=" + _id + "&type=" + _type);
				if (result.Success) {
					_NewDevice = JsonSerializer.Deserialize<MFASettingRequest>(result.Message)!;
				}
				else {
					_loading = false;
					await _snackbar.ShowMessageBox("Error getting resource information", "Please close this tab and refresh Cyretro", yesText: null, noText: null, cancelText: "Close");
					_navigationManager.NavigateTo("/EZManage"); 
				}

			}
            _loading = false;
        }

        private async Task ProvisionDevice()
        {
            // _registering stays true through validation and the post, and every branch falls
            // through to the reset at the end of the method.
            _registering = true;
            var resp = EZIDValidationService.ValidateMFASettingRequest(_NewDevice);
            if (resp.Success)
            {
                var result = await _httpService.PostToBackend(_httpService.BackendUrl + "api/SubscriptionHtml/EnrollDevice", JsonSerializer.Serialize(_NewDevice));
                if (result.Success)
                {

                    var results = JsonSerializer.Deserialize<bool>(result.Message);
                    // A true reply goes to the authenticator list; false sends the user to
                    // ManageAuthenticators instead of showing an error.
                    if (results)
                        _navigationManager.NavigateTo("/Authenticators?type=MFA");
                    else
                        _navigationManager.NavigateTo("/ManageAuthenticators?type=MFA");
                }
                else
                    _snackbar.Add(result.Message, Severity.Error);
            }
            else
                _snackbar.Add(resp.Message, Severity.Error);
            _registering = false;
        }

         private async Task EditMFADevice()
        {
            _registering = true;
            var resp = EZIDValidationService.ValidateMFASettingRequest(_NewDevice);
            if (resp.Success)
            {
                // This is the only step that differs from ProvisionDevice: the request is marked
                // DBActions.Modify before it is posted to the same endpoint.
                _NewDevice.Action = DBActions.Modify;
                var result = await _httpService.PostToBackend(_httpService.BackendUrl + "api/SubscriptionHtml/EnrollDevice", JsonSerializer.Serialize(_NewDevice));
                if (result.Success)
                {

                    var results = JsonSerializer.Deserialize<bool>(result.Message);
                    if (results)
                        _navigationManager.NavigateTo("/Authenticators?type=MFA");
                    else
                        _navigationManager.NavigateTo("/ManageAuthenticators?type=MFA");
                }
                else
                    _snackbar.Add(result.Message, Severity.Error);
            }
            else
                _snackbar.Add(resp.Message, Severity.Error);
            _registering = false;
        }
    }
}
