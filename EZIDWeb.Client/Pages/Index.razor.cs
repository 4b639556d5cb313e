/*
 * Defines the root page, which only signed-in users can reach. It lets a user request a new smart
 * card and manage their existing ones on two tabs. On first load it asks the backend whether the
 * user is registered and sends unregistered users to SignUp, then loads the card types and
 * countries offered for a new request. Each time parameters are set it reloads the user's existing
 * cards. The child components raise callbacks that post or delete through the backend service and,
 * when that succeeds, fetch the card list again. Several endpoints wrap their reply twice: the
 * outer APIResultModel reports whether the HTTP call worked, and its Message holds a
 * JSON-serialized inner APIResultModel with the real result.
 */
using System.Text.Json;
using EZIDSharedComponents.Components;
using EZIDSharedComponents.ResourceFiles;
using EZIDWeb.Client.Shared;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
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
    /// Markup is built by hand in BuildRenderTree instead of from a template, so the attributes
    /// here are the only routing and authorization declarations for the page.
    /// </summary>
    [Authorize]
    [Route("/")]
    public class Index : ComponentBase
    {
        #region Fields

        private List<SmartcardDetailsModel> _existingSCs = new List<SmartcardDetailsModel>();
        private List<string> _availableSCTypes = new List<string>();
        /// <summary>
        /// Starts as the built-in country list so the request form has options before the server
        /// replies, and is reused when the server's list deserializes to null.
        /// </summary>
        private List<DBSupportedCountries> _supportedCountries = EZIDConstants.Countries;

        /// <summary>
        /// Shows the spinner in place of the tabs, so the tabs and their reference are not rendered
        /// while this is true.
        /// </summary>
        private bool _loading;
        private bool _firstTime;
        /// <summary>
        /// Filled by the reference capture in RenderAuthorizedContent and left null until the tabs
        /// have rendered once, so anything that switches tabs must check for null first.
        /// </summary>
        private MudTabs? _mudTabs;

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
        /// The spinner covers only the registration check; card types and countries load after it
        /// clears, so the form briefly renders with an empty type list and the built-in countries.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            _loading = true;
            await CheckFirstTimeAsync();
            _loading = false;
            await GetAvailableSCsAsync();
            await GetCountries();
        }

        /// <summary>
        /// Runs after initialization and again whenever parameters change, so the card list is
        /// fetched on every parameter update, not just once.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            await GetExistingSCsAsync();
        }

        #endregion Life Cycle Methods

        #region Rendering

        /// <summary>
        /// The sequence numbers are fixed literals that the renderer uses to diff; each source
        /// position must keep its number, and new content needs numbers not already used in this
        /// file, such as those past 39.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(2, "EZCMS: ");
                title.AddContent(3, _localizer["RegisterKeyTitle"].Value);
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(4, "\n\n");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "pt-lg-4 px-lg-4 px-2 pt-2");
            builder.OpenComponent<AuthorizeView>(7);
            // The authentication state passed in is ignored; the fragment just hands the builder
            // to RenderAuthorizedContent.
            builder.AddComponentParameter(8, "Authorized",
                (RenderFragment<AuthenticationState>)(authContext => RenderAuthorizedContent));
            builder.AddComponentParameter(38, "NotAuthorized",
                (RenderFragment<AuthenticationState>)(context => RenderNotAuthorizedContent));
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void RenderAuthorizedContent(RenderTreeBuilder builder)
        {
            // Returning early here means MudTabs is not rendered, so _mudTabs stays null or keeps
            // its old value until loading ends.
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

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "style", "--mdc-theme-primary: #007BE0");
            builder.OpenComponent<MudTabs>(17);
            builder.AddComponentParameter(18, "Elevation", 0);
            builder.AddComponentParameter(19, "Centered", true);
            builder.AddComponentParameter(20, "Rounded", false);
            builder.AddComponentParameter(21, "PanelClass", "pa-6");
            builder.AddComponentParameter(22, "ChildContent", (RenderFragment)RenderTabPanels);
            // Updates _mudTabs on every render, which GetExistingSCsAsync uses to switch to the
            // manage tab.
            builder.AddComponentReferenceCapture(37, component => _mudTabs = (MudTabs)component);
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void RenderTabPanels(RenderTreeBuilder builder)
        {
            // Panel order matters: request is index 0 and manage is index 1, the index
            // GetExistingSCsAsync activates.
            builder.OpenComponent<MudTabPanel>(23);
            builder.AddComponentParameter(24, "Text", _localizer["Request New Smart Card"].Value);
            builder.AddComponentParameter(25, "ChildContent", (RenderFragment)(panel =>
            {
                panel.OpenComponent<RequestSCComponent>(26);
                panel.AddComponentParameter(27, "AvailableSCs", _availableSCTypes);
                panel.AddComponentParameter(28, "Countries", _supportedCountries);
                // The callback is created with this page as receiver, so the page re-renders after
                // RequestNewSCAsync finishes and the refreshed lists appear.
                panel.AddComponentParameter(29, "CreateSC",
                    EventCallback.Factory.Create<SCRequestModel>(this, RequestNewSCAsync));
                panel.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(30, "\n                        ");
            builder.OpenComponent<MudTabPanel>(31);
            builder.AddComponentParameter(32, "Text", _localizer["Manage Smart Cards"].Value);
            builder.AddComponentParameter(33, "ChildContent", (RenderFragment)(panel =>
            {
                panel.OpenComponent<SCComponent>(34);
                panel.AddComponentParameter(35, "ExistingSCs", _existingSCs);
                panel.AddComponentParameter(36, "DeleteSC",
                    EventCallback.Factory.Create<SmartcardDetailsModel>(this, DeleteSCAsync));
                panel.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private static void RenderNotAuthorizedContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<NotAuthorizedComponent>(39);
            builder.CloseComponent();
        }

        #endregion Rendering

        #region Methods

        /// <summary>
        /// The endpoint's Message is a bare JSON boolean, not a wrapped result; false means
        /// unregistered, which sets _firstTime and requests navigation to SignUp, though the caller
        /// still goes on with its other loading calls.
        /// </summary>
        private async Task CheckFirstTimeAsync()
        {
            _loading = true;

            APIResultModel results = await _httpService.CallGetApiAsync(_navigationManager.BaseUri + "api/Subscription/IsRegistered"); ;
            if (results.Success)
            {
                _firstTime = !JsonSerializer.Deserialize<bool>(results.Message);
                if (_firstTime)
                {
                    _navigationManager.NavigateTo("SignUp");
                }
            }
            else
            {
                // On failure _firstTime stays false, so the user stays on this page and only sees
                // the error.
                Snackbar.Add("Error contacting server, please refresh the page", Severity.Error);
            }

            _loading = false;
        }

        /// <summary>
        /// A null inner result becomes a failure whose Message is used as a localizer key; a failed
        /// inner result likewise shows its Message through the localizer rather than as raw text.
        /// </summary>
        private async Task GetCountries()
        {
            APIResultModel results = await _httpService.CallGetApiAsync(_navigationManager.BaseUri + "api/SmartCard/GetAvailableCountries"); ;
            if (results.Success)
            {
                results = JsonSerializer.Deserialize<APIResultModel>(results.Message) ?? new(false);
                if(results.Success)
                {
                    // When the list deserializes to null, the built-in country list is kept.
                    _supportedCountries = JsonSerializer.Deserialize<List<DBSupportedCountries>>(results.Message) ?? EZIDConstants.Countries;
                }
                else
                {
                    Snackbar.Add(_localizer[results.Message], Severity.Error);
                }
            }
            else
            {
                Snackbar.Add(_localizer["Error contacting server, please refresh the page"], Severity.Error);
            }
        }

        private async Task GetExistingSCsAsync()
        {
            APIResultModel results = await _httpService.CallGetApiAsync(_navigationManager.BaseUri + "api/SmartCard/GetSmartCards");
            if (results.Success)
            {
                // A null inner result is turned into a failure carrying the standard error text,
                // so it goes to the snackbar branch below.
                results = (JsonSerializer.Deserialize<APIResultModel>(results.Message) ??
                    new(false, "Error contacting server, please refresh the page"));
                if (results.Success)
                {
                    _existingSCs = JsonSerializer.Deserialize<List<SmartcardDetailsModel>>(results.Message) ?? new List<SmartcardDetailsModel>();
                    // Any card at all moves the view to the manage tab; for example, after a
                    // successful request, the refreshed non-empty list switches the user to that
                    // tab.
                    if (_existingSCs.Any() && _mudTabs != null)
                    {
                        _mudTabs.ActivatePanel(1, false);
                    }
                }
                else if (!EZIDConstants.SUBDOESNTEXIST.Equals(results.Message)) //don't explain that they haven't registered yet
                {
                    Snackbar.Add(results.Message, Severity.Error);
                }
            }
            else
            {
                Snackbar.Add("Error contacting server, please refresh the page", Severity.Error);
            }
        }

        private async Task RequestNewSCAsync(SCRequestModel newSC)
        {
            // Checks the request locally first, so an invalid request never reaches the backend
            // and the validator's message is shown instead.
            APIResultModel results = EZIDValidationService.ValidateSCReq(newSC);
            if (!results.Success)
            {
                Snackbar.Add(results.Message, Severity.Error);
                return;
            }

            results = await _httpService.PostToBackend(_navigationManager.BaseUri + "api/SmartCard/RequestSmartCard",
                JsonSerializer.Serialize(newSC));

            if (results.Success)
            {
                results = JsonSerializer.Deserialize<APIResultModel>(results.Message) ??
                    new(false, "Error contacting server, please try again");

                // The inner message is shown either way; only its severity depends on whether the
                // backend accepted the request.
                Snackbar.Add(results.Message, results.Success ? Severity.Success : Severity.Error);
                if (results.Success)
                {
                    // Fetches the list again so the new card appears; because the list is then
                    // non-empty, the page also switches to the manage tab.
                    await GetExistingSCsAsync();
                }
            }
            else
                Snackbar.Add("Error contacting server, please try again", Severity.Error);
        }

        private async Task DeleteSCAsync(SmartcardDetailsModel scRequest)
        {
            // The card is identified only by its RequestID, placed directly in the query string.
            APIResultModel results = await _httpService.SendDelete(_navigationManager.BaseUri 
                + $"api/SmartCard/DeleteSmartCard?requestID={scRequest.RequestID}");

            if (results.Success)
            {
                results = JsonSerializer.Deserialize<APIResultModel>(results.Message) ??
                    new(false, "Error contacting server, please try again");

                Snackbar.Add(results.Message, results.Success ? Severity.Success : Severity.Error);
                if (results.Success)
                {
                    // Reloading after a delete does not switch back to the request tab when the
                    // list becomes empty, since GetExistingSCsAsync only activates the manage tab.
                    await GetExistingSCsAsync();
                }
            }
            else
                Snackbar.Add("Error contacting server, please try again", Severity.Error);
        }

        private async Task GetAvailableSCsAsync()
        {
            APIResultModel results = await _httpService.CallGetApiAsync(_navigationManager.BaseUri + "api/SmartCard/GetAvailableSmartCards");

            if (results.Success)
            {
                // Unlike the other smart card endpoints, this reply is wrapped once: the outer
                // Message is the JSON list of type names itself.
                _availableSCTypes = JsonSerializer.Deserialize<List<string>>(results.Message) ?? new List<string>();
            }
            else
            {
                Snackbar.Add("Error contacting server, please refresh the page", Severity.Error);
            }
        }

        #endregion Methods
    }
}
