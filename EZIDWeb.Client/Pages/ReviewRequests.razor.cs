/*
 * Pending smart card requests are fetched when the page initializes and passed to
 * ApprovalComponent, which sends each decision back through an event callback. ApproveDenyAsync
 * posts that decision and, on success, calls the same loading method again to refresh the list.
 * The shared _loading flag decides whether the authorized view shows a spinner or the approval
 * component. Each server reply holds two layers of APIResultModel: the transport result, then an
 * inner result serialized in its Message.
 */
using System.Text.Json;
using EZIDSharedComponents.Components;
using EZIDSharedComponents.ResourceFiles;
using EZIDWeb.Client.Shared;
using EZIDWeb.Shared.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Client.Pages
{
    /// <summary>
    /// Page where reviewers see pending smart card requests and approve or deny them through
    /// ApprovalComponent.
    /// </summary>
    [Authorize]
    [Route("/ReviewRequests")]
    public class ReviewRequests : ComponentBase
    {
        #region Fields

        /// <summary>
        /// Starts empty so ApprovalComponent gets a non-null list before the first load finishes.
        /// Loading replaces the whole list by assignment rather than changing it in place.
        /// </summary>
        private List<DBSCRequestModel> _pendingRequests = new List<DBSCRequestModel>();

        /// <summary>
        /// Read only by RenderAuthorizedContent. It is set and cleared by GetPendingReqsAsync,
        /// including the reload after each decision.
        /// </summary>
        private bool _loading;

        #endregion Fields

        #region Injectables

        [Inject]
        NavigationManager _navigationManager { get; set; } = null!;
        [Inject]
        HTTPClientBackendService _httpService { get; set; } = null!;
        [Inject]
        private ISnackbar Snackbar { get; set; } = null!;
		[Inject] private IStringLocalizer<Resource> _localizer { get; set; } = null!;
		#endregion Injectables

		#region Life Cycle Methods

		/// <summary>
		/// The list is fetched once here and refreshed only after a successful decision, not when
		/// parameters change.
		/// </summary>
		protected override async Task OnInitializedAsync()
        {
            await GetPendingReqsAsync();
        }

        #endregion Life Cycle Methods

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(2, "EZCMS: ");
                title.AddContent(3, _localizer["Pending Requests"].Value);
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(4, "\n\n");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "pt-lg-4 px-lg-4 px-2 pt-2");
            builder.OpenComponent<AuthorizeView>(7);
            builder.AddComponentParameter(8, "Authorized",
                (RenderFragment<AuthenticationState>)(authContext => RenderAuthorizedContent));
            // Sequence number 18 follows the 9 to 17 used in RenderAuthorizedContent, keeping
            // every number in the component unique.
            builder.AddComponentParameter(18, "NotAuthorized",
                (RenderFragment<AuthenticationState>)(context => RenderNotAuthorizedContent));
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void RenderAuthorizedContent(RenderTreeBuilder builder)
        {
            // The early return means the spinner fully replaces ApprovalComponent, and sequence
            // numbers 15 to 17 are not emitted on that render.
            if (_loading)
            {
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "loadingCenterHardHeight");
                builder.OpenComponent<MudProgressCircular>(11);
                builder.AddComponentParameter(12, "Color", Color.Info);
                builder.AddComponentParameter(13, "Size", Size.Large);
                builder.AddComponentParameter(14, "Indeterminate", true);
                builder.CloseComponent();
                builder.CloseElement();
                return;
            }

            builder.OpenComponent<ApprovalComponent>(15);
            builder.AddComponentParameter(16, "PendingRequests", _pendingRequests);
            // Creating the callback with this as receiver makes the framework re-render this page
            // once ApproveDenyAsync completes, so the refreshed list is shown.
            builder.AddComponentParameter(17, "ApproveDeny",
                EventCallback.Factory.Create<DBSCRequestModel>(this, ApproveDenyAsync));
            builder.CloseComponent();
        }

        private static void RenderNotAuthorizedContent(RenderTreeBuilder builder)
        {
            // Sequence 19 follows the 18 used for the NotAuthorized parameter.
            builder.OpenComponent<NotAuthorizedComponent>(19);
            builder.CloseComponent();
        }

        #endregion Rendering

        #region Methods

        /// <summary>
        /// Shows the spinner while loading and clears it on every path. The payload is unwrapped
        /// twice: the transport result, then an inner APIResultModel. An inner failure keeps the
        /// previous list in place.
        /// </summary>
        private async Task GetPendingReqsAsync()
        {
            _loading = true;
            APIResultModel results = await _httpService.CallGetApiAsync(_navigationManager.BaseUri + "api/SmartCard/GetPendingRequests");
            if (results.Success)
            {
                // A JSON null body becomes a failure with the generic message, so the error branch
                // below shows it instead of a null reference occurring.
                results = (JsonSerializer.Deserialize<APIResultModel>(results.Message) ??
                    new(false, "Error contacting server, please refresh the page"));
                if (results.Success)
                {
                    // A null list becomes an empty one, so the component never receives null.
                    _pendingRequests = JsonSerializer.Deserialize<List<DBSCRequestModel>>(results.Message) ?? new List<DBSCRequestModel>();
                }
                else
                {
                    // The inner message is shown as sent by the server, without localization.
                    Snackbar.Add(results.Message, Severity.Error);
                }
            }
            else
            {
                Snackbar.Add("Error contacting server, please refresh the page", Severity.Error);
            }

            _loading = false;
        }

        /// <summary>
        /// The request is sent back as-is, so the approve or deny decision must already be set on
        /// the model by ApprovalComponent. After a successful decision, the pending list is
        /// reloaded so the handled request disappears.
        /// </summary>
        private async Task ApproveDenyAsync(DBSCRequestModel request)
        {
            // The whole model is serialized, so every field on the request travels with the
            // decision.
            APIResultModel results = await _httpService.PostToBackend(_navigationManager.BaseUri + "api/SmartCard/ApproveDenySCRequest", 
                JsonSerializer.Serialize(request));

            if (results.Success)
            {
                results = JsonSerializer.Deserialize<APIResultModel>(results.Message) ??
                    new(false, "Error contacting server, please try again");

                // The inner message is shown on both outcomes, and only its severity depends on
                // the inner Success flag.
                Snackbar.Add(results.Message, results.Success ? Severity.Success : Severity.Error);
                if (results.Success)
                {
                    // Reusing the loader toggles _loading and replaces _pendingRequests. An inner
                    // failure there leaves the old list, so the handled request can still appear.
                    await GetPendingReqsAsync();
                }
            }
            else
                Snackbar.Add("Error contacting server, please try again", Severity.Error);
        }

        #endregion Methods
    }
}
