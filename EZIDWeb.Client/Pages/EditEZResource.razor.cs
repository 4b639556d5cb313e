/*
 * Edits a provisioning resource. On first render it fetches the resource by the subscription ID
 * from the path and the id and type from the query. It then fills the resource's provisioning-user
 * list from the shared tree in AppStoreModel and filters out users who are already provisioned.
 * Saving validates the object locally, posts it as JSON to the EditEZResource endpoint and, on
 * success, opens the resource's info page. A failed save is reported in a snackbar, and a failed
 * load shows a dialog and then returns to /EZManage. The user list is built only at load, so the
 * app store's tree must already be populated by then.
 */
using System.Text.Json;
using BlazorApplicationInsights.Models;
using CyretroCore.Core.Abstraction;
using CyretroCore.Core.Processor.Services;
using CyretroUIShared.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.WebUtilities;
using MudBlazor;
using SSHCertificatesClientSide.Services;
using SSHCertificatesClientSide.Core.Processor.Services;
using EZIDSharedComponents.Models;
using SSHManWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using EZIDWeb.Shared.Models;
using EZIDWeb.Client.Shared;
using CyretroUIShared.Components;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/EditEZResource")]
    public partial class EditEZResource
    {
        private string _id;
        private string _type;
        private DBStoreLocationsEZSCResource _EZSCResourceObj;
        private string _subscriptionID;
        private string _provisioningUsername;
        private bool _loading;

        [Inject] private NavigationManager _navigationManager { get; set; }
        [Inject] private HTTPClientBackendService _httpService { get; set; }
        [Inject] private AADHTTPClientBackendService _aadHttpService { get; set; }
        [Inject] private AppStoreModel _appStore { get; set; }
        [Inject] private ISnackbar _snackbar { get; set; }
        [Inject] private IApplicationInsights _applicationInsights { get; set; }

        /// <summary>
        /// The subscription ID is taken as the last path segment of the current URI, and query
        /// parameters are read from the same URI.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            _loading = true;
            _subscriptionID = new Uri(_navigationManager.Uri).AbsolutePath.Split("/").LastOrDefault()!;
            _type = GetQueryValue("type", _navigationManager.Uri)!;
            _id = GetQueryValue("id", _navigationManager.Uri)!;
            _provisioningUsername = GetQueryValue("provisioningUsername", _navigationManager.Uri)!;
            // Unlike the info pages, this request does not send provisioningUsername. The field is
            // still read from the query but is not part of this call.
            var result = await _httpService.CallGetApiAsync(_httpService.BackendUrl + "api/SubscriptionHtml/GetResourceToEdit?subscriptionID=" + _subscriptionID + "&id=" + _id + "&type=" + _type);
            if (result.Success) {
                _EZSCResourceObj = JsonSerializer.Deserialize<DBStoreLocationsEZSCResource>(result.Message)!;
                // This runs only on success because it writes into _EZSCResourceObj, which is null
                // until it has been deserialised.
                GetProvidedUsers();
                _loading = false;
            } else {
                _loading = false;
                await _snackbar.ShowMessageBox("Error getting resource information", "Please close this tab and refresh Cyretro", yesText: null, noText: null, cancelText: "Close");
                _navigationManager.NavigateTo("/EZManage");
            }
        }

        /// <summary>
        /// Adds every visible user under the Users nodes of the shared tree as a candidate. Those
        /// already provisioned are then filtered out, so the order of these two steps matters.
        /// </summary>
        private void GetProvidedUsers()
        {
            // Only nodes of type Users are walked, and only one level of their SubTree, so deeper
            // nodes are not visited.
            foreach (var node in _appStore!.TreeViewList!) {
                if (node.Type == TreeViewNodeTypes.Users) {
                    foreach (var userNode in node.SubTree!) {
                        // Hidden users are skipped. Each new entry receives the same
                        // ProvisioningUsers list it is being added to.
                        if (userNode.Visible)
                            _EZSCResourceObj!.ProvisioningUsers!.Add(new DBEditableProvidedUser(userNode.Username!, _EZSCResourceObj.ProvisioningUsers));
                    }
                }
            }

            _EZSCResourceObj!.RemoveAlreadyProvisionedUsers();
        }

        /// <summary>
        /// Validation runs on the client first. Only a valid object is posted, and success opens
        /// that resource's info page.
        /// </summary>
        private async Task SaveEZResource()
        {
            var resp = EZIDValidationService.ValidateRemoteProvisioningResourceEdit(_EZSCResourceObj);
            if (resp.Success)
            {
                // The whole object, including the user list built at load, is serialised as the
                // request body.
                var result = await _httpService.PostToBackend(_httpService.BackendUrl + "api/SubscriptionResources/EditEZResource", JsonSerializer.Serialize(_EZSCResourceObj));
                // The info page receives only id and type, not the subscription ID or the
                // provisioning username.
                if (result.Success)
                    _navigationManager.NavigateTo($"/EZResourceInfo?id={_EZSCResourceObj.ID}&type={_EZSCResourceObj.Type}");
                else
                    _snackbar.Add(result.Message, Severity.Error);
            }
            else
                _snackbar.Add(resp.Message, Severity.Error);
        }
    }
}
