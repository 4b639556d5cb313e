/*
 * Lets an authorized user register a new domain, with its settings, bootstrap rules and
 * certificate authorities, and lists the existing domains for editing. OnInitializedAsync loads
 * the subscription's domains and the tenant ID, which fill _domains, _availableDomains and
 * _tenantID. BuildRenderTree and its helpers build the markup by hand from those fields and from
 * the drafts _newDomain and _newCA. Every input and checkbox writes straight into the drafts
 * through a lambda. SaveDomainAsync folds the checkbox lists into comma-joined strings, validates,
 * posts and then reloads. Most backend replies are wrapped twice: the outer APIResultModel reports
 * the HTTP call, and its Message holds a serialized APIResultModel that carries the real outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SSHManWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using EZIDWeb.Shared.Models;
using Microsoft.AspNetCore.Authorization;
using SSHCertificatesClientSide.Services;
using CyretroUIShared.Components;
using BlazorApplicationInsights.Interfaces;
using BlazorApplicationInsights.Models;
using EZIDSharedComponents.ResourceFiles;
using Microsoft.Extensions.Localization;
using MudBlazor;
using BlazorApplicationInsights;
using EZIDSharedComponents.Components;
using EZIDWeb.Client.Shared;
namespace EZIDWeb.Client.Pages
{
    /// <summary>
    /// Only authenticated users can reach the page, and AuthorizeView in BuildRenderTree picks
    /// which markup they see.
    /// </summary>
    [Authorize]
    [Route("/Domains")]
    public class DomainSettingsPage : ComponentBase
    {
        /// <summary>
        /// RenderCheckBox passes this to every checkbox, and the negative margins pull the stacked
        /// checkboxes closer together.
        /// </summary>
        private const string CheckBoxStyle = "margin-bottom: -12px;margin-top: -10px;margin-left: -8px;";
        private const string BoxStyle = "background-color: rgba(0, 123, 224, 0.07);box-shadow: none; padding: 12px 12px 7px 9px; border-radius: 4px;margin-bottom:15px";
        /// <summary>
        /// Same look as BoxStyle with smaller padding, used for the box that holds the single
        /// custom-mapping checkbox.
        /// </summary>
        private const string CompactBoxStyle = "background-color: rgba(0, 123, 224, 0.07);box-shadow: none; padding: 5px 12px 0px 9px; border-radius: 4px;margin-bottom:15px";

        /// <summary>
        /// While true, RenderAuthorizedContent draws only a spinner; it is set only around the
        /// initial load.
        /// </summary>
        bool _loading = false;
        /// <summary>
        /// Starts false, so the NoAccess heading shows until the domain load or the AmIAdmin check
        /// sets it.
        /// </summary>
        bool _hasAccess = false;
        /// <summary>
        /// While true, the register button is replaced by a disabled spinner button, so a save
        /// cannot start twice from the UI.
        /// </summary>
        bool _saving = false;
        /// <summary>
        /// Set when the subscription's SupportVersion is "0". It disables the GovID checkbox and is
        /// handed to each EditDomainComponent.
        /// </summary>
        bool _blockGovIDs = false;
        /// <summary>
        /// Drives the disabled or spinner state of the test-connection button during
        /// TestCAConnectionAsync.
        /// </summary>
        bool _testingCA = false;
        /// <summary>
        /// Stays empty if the tenant call fails; compared with the draft's DomainID to choose which
        /// owners editor is shown.
        /// </summary>
        string _tenantID = string.Empty;
        /// <summary>
        /// Draft of the domain being registered. GetDomainsInfoAsync replaces it after every
        /// successful load, so a reload throws away unsaved input.
        /// </summary>
        DomainDetailsModel _newDomain = new DomainDetailsModel();
        /// <summary>
        /// Null until a load succeeds; RenderAuthorizedContent stops before any form while it is
        /// null.
        /// </summary>
        DomainsServerResponse? _domains = null;
        /// <summary>
        /// Draft CA bound to the CA form. AddCA moves it into _newDomain.CAs and starts a fresh
        /// one.
        /// </summary>
        DBDomainCAsModel _newCA = new DBDomainCAsModel();

        [Inject]
        HTTPClientBackendService _httpService { get; set; } = null;
        [Inject]
        NavigationManager _navigationManager { get; set; } = null;

        [Inject]
        IApplicationInsights AppInsights { get; set; }
        [Inject]
        ISnackbar Snackbar { get; set; } = null;

        /// <summary>
        /// Each entry reuses APIResultModel as a checkbox: Message holds an existing domain ID and
        /// Success holds whether it is ticked. The list is rebuilt unticked on every load and
        /// passed by reference to each EditDomainComponent.
        /// </summary>
        List<APIResultModel> _availableDomains = new List<APIResultModel>();

        [Inject]
        IStringLocalizer<EZIDSharedComponents.ResourceFiles.Resource> _localizer { get; set; } = null;

        /// <summary>
        /// Init the EZCMS Component
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // Set before the awaits so the first render during loading shows the spinner.
            _loading = true;

            // Domains load first because this call may set _hasAccess through CheckAdminAsync; the
            // tenant ID only matters once the form is drawn.
            await GetDomainsInfoAsync();
            await GetTenantIDAsync();

            _loading = false;
        }

        /// <summary>
        /// Callback from AuthMethodsComponent. It writes the flag into the draft and calls
        /// StateHasChanged so this page re-renders with it.
        /// </summary>
        private void EnableDisableSmartCard(bool enabled)
        {
            _newDomain.DomainSettings.SmartCardEnabled = enabled;
            StateHasChanged();
        }

        private async Task GetDomainsInfoAsync()
        {
            // Success here only means the HTTP call worked; the server's own verdict is inside
            // Message.
            APIResultModel result = await _httpService.CallGetApiAsync(_navigationManager.BaseUri + "api/Subscription/GetExistingDomains");
            if (result.Success)
            {
                // Unwraps the inner result. If deserialization gives null, a failure result with a
                // refresh hint takes its place.
                result = JsonSerializer.Deserialize<APIResultModel>(result.Message) ?? new APIResultModel(false, "Error contacting server, please refresh the page");

                if (result.Success)
                {
                    _hasAccess = true;

                    // On success the inner Message is itself JSON for the domains, their
                    // subscription and the clearance options.
                    _domains = JsonSerializer.Deserialize<DomainsServerResponse>(result.Message);

                    if(_domains != null)
                    {
                        // A fresh draft carrying the subscription ID, which also clears the form
                        // after a successful save.
                        _newDomain = new DomainDetailsModel(_domains.Sub.SubscriptionID);

                        _availableDomains = new List<APIResultModel>();

                        foreach(DomainDetailsModel domain in _domains.Domains)
                        {
                            // Example: existing domains A and B give two unticked entries with
                            // Message "A" and "B", shown as checkboxes under the bootstrap
                            // credentials.
                            _availableDomains.Add(new APIResultModel(false, domain.DomainSettings.DomainID));
                        }

                        // A SupportVersion of "0" blocks government ID bootstrapping; any other
                        // value leaves it allowed.
                        _blockGovIDs = _domains.Sub.SupportVersion == "0";
                    }
                }
                else
                {
                    // The access-error constant means the user may not manage domains, so the
                    // NoAccess heading is shown and no snackbar appears.
                    if (EZIDConstants.ACCESSERROR.Equals(result.Message))
                    {
                        _hasAccess = false;
                    }
                    else
                    {
                        // On any other server error, admin status alone decides _hasAccess.
                        // _domains keeps whatever it held, so with no earlier load the page shows
                        // nothing below the title.
                        await CheckAdminAsync();
                        Snackbar.Add(result.Message, Severity.Error);
                    }
                }
            }
            else
            {
                Snackbar.Add("Error contacting server, please refresh the page", Severity.Error);
            }
        }


        private async Task GetTenantIDAsync()
        {
            // This reply is not double-wrapped: on success the tenant ID is the raw Message.
            APIResultModel result = await _httpService.CallGetApiAsync(_navigationManager.BaseUri + "api/Subscription/GetTenantID");
            if (result.Success)
            {
                _tenantID = result.Message;
            }
        }

        private void AddCA()
        {
            // Checked against the draft domain's ID. On failure the draft CA is kept so the user
            // can correct it.
            APIResultModel result = EZIDValidationService.ValidateDomainCA(_newCA, _newDomain.DomainSettings.DomainID);

            if (result.Success)
            {
                _newDomain.CAs.Add(_newCA);
                // A new object, so the next edits do not change the CA just added to the list.
                _newCA = new DBDomainCAsModel();
            }
            else
            {
                Snackbar.Add(result.Message, Severity.Error);
            }
        }

        private async Task TestCAConnectionAsync()
        {
            // Copies the draft domain ID into the CA so the backend tests it against that domain.
            _newCA.DomainID = _newDomain.DomainSettings.DomainID;
            _testingCA = true;

            // A CA whose agent URL starts with the fixed prefix cannot be tested without a domain
            // ID, so the test stops here and resets the busy flag.
            if (string.IsNullOrWhiteSpace(_newCA.DomainID) && _newCA.AgentURL.StartsWith("https://portal.ca-service.example", StringComparison.InvariantCultureIgnoreCase))
            {
                Snackbar.Add(_localizer["Error please enter the domain ID to test an EZCA CA"], Severity.Error);
                _testingCA = false;
                return;
            }

            // Any other CA is tested with the placeholder domain "testDomain" when no domain ID is
            // entered. The placeholder stays on _newCA.DomainID afterwards.
            if (string.IsNullOrWhiteSpace(_newCA.DomainID)) { _newCA.DomainID = "testDomain"; }

            // Posts the whole serialized draft CA. The outer result again only reports the HTTP
            // call.
            APIResultModel result = await _httpService.PostToBackend(_navigationManager.BaseUri + "api/Subscription/CheckCAConnection", JsonSerializer.Serialize(_newCA));
            if (result.Success)
            {
                result = JsonSerializer.Deserialize<APIResultModel>(result.Message) ?? new APIResultModel(false, "Error contacting server, please try again"); ;

                // Shows the server's inner message, green or red according to the inner Success.
                Snackbar.Add(result.Message, result.Success ? Severity.Success : Severity.Error);
            }
            else
            {
                Snackbar.Add("Error contacting server, please try again", Severity.Error);
            }
            // Clears the busy flag after either branch so the button is enabled again.
            _testingCA = false;
        }

        private void DeleteCA(DBDomainCAsModel ca)
        {
            // Matches by CAName rather than by reference, so only the first CA with that name is
            // removed.
            DBDomainCAsModel model = _newDomain.CAs.FirstOrDefault(i => i.CAName == ca?.CAName);
            if (model != null)
            {
                _newDomain.CAs.Remove(model);

                Snackbar.Add(_localizer["CA Removed Successfully"], Severity.Success);
            }
        }

        private async Task SaveDomainAsync()
        {
            try
            {
                _saving = true;

                // Collects the existing-domain checkboxes the user ticked.
                List<APIResultModel> checkedDomains = _availableDomains.Where(i => i.Success == true).ToList();

                if (checkedDomains.Any())
                {
                    _newDomain.DomainSettings.MFAOtherDomains = true;
                    // Example: with A ticked and B unticked, MFAOtherDomains becomes true and
                    // AllowedOtherDomains "A"; with both ticked it is "A,B".
                    _newDomain.DomainSettings.AllowedOtherDomains = string.Join(',', checkedDomains.Select(x => x.Message));
                }
                else
                {
                    // With nothing ticked both settings are reset, so a value from an earlier
                    // attempt does not survive.
                    _newDomain.DomainSettings.MFAOtherDomains = false;
                    _newDomain.DomainSettings.AllowedOtherDomains = string.Empty;
                }

                if(_domains != null)
                {
                    // Clearance tick state lives on the shared AvailableClearances entries and is
                    // joined the same way. With _domains null this is skipped and the old value
                    // stays.
                    List<APIResultModel> checkedClearances = _domains.AvailableClearances.Where(i => i.Success == true).ToList();
                    if (checkedClearances.Any())
                    {
                        _newDomain.DomainSettings.ClearanceRequirenments = string.Join(',', checkedClearances.Select(x => x.Message));
                    }
                    else
                    {
                        _newDomain.DomainSettings.ClearanceRequirenments = string.Empty;
                    }
                }

                // Client-side validation runs before any network call; its message is shown on
                // failure.
                APIResultModel result = EZIDValidationService.ValidateDomainDetails(_newDomain);
                if (result.Success)
                {
                    result = await _httpService.PostToBackend(_navigationManager.BaseUri + "api/Subscription/AddNewDomain", JsonSerializer.Serialize(_newDomain));
                    if (result.Success)
                    {
                        // Unwraps the server's verdict, falling back to a failure result when
                        // deserialization gives null.
                        result = JsonSerializer.Deserialize<APIResultModel>(result.Message) ?? new APIResultModel(false, "Error contacting server, please try again");

                        if (result != null)
                        {
                            Snackbar.Add(result.Message, result.Success ? Severity.Success : Severity.Error);
                            if (result.Success)
                            {
                                // After a successful save the CA draft is cleared and everything
                                // reloads, which also replaces _newDomain and unticks every domain
                                // checkbox.
                                _newCA = new DBDomainCAsModel();
                                await GetDomainsInfoAsync();
                            }
                        }
                    }
                    else
                    {
                        Snackbar.Add("Error contacting server, please try again", Severity.Error);
                    }
                }
                else
                {
                    Snackbar.Add(result.Message, Severity.Error);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message goes into the telemetry Error, under a fixed name.
                Error error = new Error()
                {
                    Name = "Error saving New Domain",
                    Message = ex.Message,
                };
                await AppInsights.TrackException(new ExceptionTelemetry() { Exception = error, SeverityLevel = SeverityLevel.Error });
                Snackbar.Add("Error contacting server, please try again", Severity.Error);
            }
            // Runs after both the normal path and the catch, so the register button always comes
            // back.
            _saving = false;
        }

        private async Task CheckAdminAsync()
        {
            // The server answers with a JSON boolean in Message, which becomes _hasAccess. On an
            // HTTP failure _hasAccess is left unchanged.
            APIResultModel result = await _httpService.CallGetApiAsync(_navigationManager.BaseUri + "api/Subscription/AmIAdmin");

            if (result.Success)
            {
                _hasAccess = JsonSerializer.Deserialize<bool>(result.Message);
            }
        }

        /// <summary>
        /// Receives the option picked in the key-type dropdown; the page re-renders because the
        /// callback targets this component.
        /// </summary>
        private void KeyTypeChanged(string keyType)
        {
            _newDomain.DomainSettings.KeyType = keyType;
        }


        /// <summary>
        /// OwnersChanged handler for both owners editors. The owners edit
        /// _newDomain.BootstrapAdmins themselves, and because the callback is created on this
        /// component, Blazor re-renders the page after it runs.
        /// </summary>
        private void SCAdminsChanged()
        {

        }

        /// <summary>
        /// Callback from each EditDomainComponent. It reloads everything; the bool argument is not
        /// read.
        /// </summary>
        private async Task RefreshDomainsAysnc(bool refresh)
        {
            await GetDomainsInfoAsync();
        }

        /// <summary>
        /// Renders the page title, then an AuthorizeView that shows either the page content or
        /// NotAuthorizedComponent.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(2, "EZCMS: ");
                title.AddContent(3, _localizer["ManageDomainsTitle"].Value);
            }));
            builder.CloseComponent();

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "pt-lg-4 px-lg-4 px-2 pt-2");
            builder.OpenComponent<AuthorizeView>(6);
            // The authentication state is not used; the authorized content is drawn only from this
            // component's fields.
            builder.AddComponentParameter(7, "Authorized", (RenderFragment<AuthenticationState>)(authContext => RenderAuthorizedContent));
            builder.AddComponentParameter(8, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorized =>
            {
                notAuthorized.OpenComponent<NotAuthorizedComponent>(9);
                notAuthorized.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void RenderAuthorizedContent(RenderTreeBuilder builder)
        {
            // Three guards in order: loading shows a spinner, no access shows a red heading, and
            // missing data shows nothing.
            if (_loading)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "loadingCenterHardHeight");
                builder.OpenComponent<MudProgressCircular>(2);
                builder.AddComponentParameter(3, "Color", Color.Info);
                builder.AddComponentParameter(4, "Size", Size.Large);
                builder.AddComponentParameter(5, "Indeterminate", true);
                builder.CloseComponent();
                builder.CloseElement();
                return;
            }

            if (!_hasAccess)
            {
                builder.OpenElement(6, "h1");
                builder.AddAttribute(7, "style", "color: firebrick");
                builder.AddContent(8, _localizer["NoAccess"].Value);
                builder.CloseElement();
                return;
            }

            if (_domains == null)
            {
                return;
            }

            builder.OpenElement(9, "h1");
            builder.AddContent(10, _localizer["ManageDomainsTitle"].Value);
            builder.CloseElement();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "card mb-3");
            builder.AddAttribute(13, "style", "border-radius: 10px;");

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "card-header");
            builder.AddAttribute(16, "style", "background-color: transparent;");
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "row");
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "col-sm-6 col-lg-6 col-md-6");
            builder.OpenElement(21, "h4");
            builder.AddAttribute(22, "style", "margin-top: 8px;margin-bottom: .5rem;");
            builder.AddContent(23, _localizer["NewDomainTitle"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "col-sm-6 col-lg-6 col-md-6");
            // The button swaps on _saving, which SaveDomainAsync sets and clears.
            if (_saving)
            {
                builder.OpenElement(26, "button");
                builder.AddAttribute(27, "disabled");
                builder.AddAttribute(28, "class", "btn btn-primary float-right");
                builder.AddMarkupContent(29, "<span class='fa-left fas fa-sync-alt spinning'></span>");
                builder.AddContent(30, _localizer["RegisterDomainBTNLoading"].Value);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(31, "button");
                // Created with this as receiver, so the page re-renders when the save finishes and
                // the spinner is swapped back.
                builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveDomainAsync));
                builder.AddAttribute(33, "class", "btn btn-primary float-right");
                builder.AddContent(34, _localizer["RegisterDomainBTN"].Value);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "card-body");
            builder.OpenElement(37, "h5");
            builder.AddContent(38, _localizer["Domain Details"].Value);
            builder.CloseElement();
            builder.OpenComponent<EditForm>(39);
            // The form model is only DomainSettings; the CAs and admins of _newDomain are edited
            // outside this EditForm.
            builder.AddComponentParameter(40, "Model", _newDomain.DomainSettings);
            builder.AddComponentParameter(41, "ChildContent", (RenderFragment<EditContext>)(editContext => RenderDomainForm));
            builder.CloseComponent();

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "row");
            builder.OpenElement(44, "h5");
            builder.AddContent(45, _localizer["BootstrapingRequirenments"].Value);
            builder.CloseElement();
            // The clearance column appears only when the subscription offers clearances.
            if (_domains.AvailableClearances.Any())
            {
                builder.OpenElement(46, "div");
                builder.AddAttribute(47, "class", "col-sm-6 col-lg-6 col-md-6");
                builder.OpenElement(48, "label");
                builder.AddAttribute(49, "for", "Clearance");
                builder.AddContent(50, _localizer["Clearance"].Value);
                builder.CloseElement();
                builder.OpenElement(51, "div");
                builder.AddAttribute(52, "class", "box");
                builder.AddAttribute(53, "style", BoxStyle);
                foreach (APIResultModel clearance in _domains.AvailableClearances)
                {
                    builder.OpenElement(54, "div");
                    // The foreach variable is fresh on every pass, so each lambda writes the
                    // Success flag of its own clearance entry.
                    RenderCheckBox(builder, 55, clearance.Message, clearance.Success, value => clearance.Success = value);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "class", "col-sm-6 col-lg-6 col-md-6");
            builder.OpenElement(58, "label");
            builder.AddAttribute(59, "for", "AllowedCredentials");
            builder.AddContent(60, _localizer["Allowed BootStrapping Credentials"].Value);
            builder.CloseElement();
            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "box");
            builder.AddAttribute(63, "style", BoxStyle);
            builder.OpenElement(64, "div");
            // Disabled when the subscription blocks government IDs, but its current value is still
            // shown.
            RenderCheckBox(builder, 65, _localizer["GovIDDescription"].Value, _newDomain.DomainSettings.GovID, value => _newDomain.DomainSettings.GovID = value, _blockGovIDs);
            builder.CloseElement();
            builder.OpenElement(66, "div");
            RenderCheckBox(builder, 67, _localizer["CurrentDomainMFA"].Value, _newDomain.DomainSettings.MFAExistingDomain, value => _newDomain.DomainSettings.MFAExistingDomain = value);
            builder.CloseElement();
            foreach (APIResultModel availableDomain in _availableDomains)
            {
                builder.OpenElement(68, "div");
                RenderCheckBox(builder, 69, availableDomain.Message, availableDomain.Success, value => availableDomain.Success = value);
                builder.CloseElement();
            }
            builder.OpenElement(70, "div");
            RenderCheckBox(builder, 71, _localizer["EnableITBootstrap"].Value, _newDomain.DomainSettings.ITDeskBootstrap, value => _newDomain.DomainSettings.ITDeskBootstrap = value);
            // The bootstrap-admin editor appears when either IT desk bootstrap or the
            // ManualIDCheck setting is on.
            if (_newDomain.DomainSettings.ITDeskBootstrap || _newDomain.DomainSettings.ManualIDCheck)
            {
                // When the draft domain ID equals the tenant ID, OwnersComponent is used with a
                // user-or-group prompt. Otherwise DumbOwnersComponent takes an object ID and a
                // type from ValidAdminTypes. Both edit the same BootstrapAdmins list.
                if (_tenantID.Equals(_newDomain.DomainSettings.DomainID))
                {
                    builder.OpenComponent<OwnersComponent>(72);
                    builder.AddComponentParameter(73, "IsEdit", true);
                    builder.AddComponentParameter(74, "Owners", _newDomain.BootstrapAdmins);
                    builder.AddComponentParameter(75, "TitleLabel", _localizer["SCITDesk"].Value);
                    builder.AddComponentParameter(76, "TooltipText", _localizer["SCITDeskDescription"].Value);
                    builder.AddComponentParameter(77, "NoOwnersMessege", _localizer["SCNoAdmins"].Value);
                    builder.AddComponentParameter(78, "PlaceHolder", _localizer["EnterUserGroup"].Value);
                    builder.AddComponentParameter(79, "OwnersChanged", EventCallback.Factory.Create<bool>(this, SCAdminsChanged));
                    builder.CloseComponent();
                }
                else
                {
                    builder.OpenComponent<DumbOwnersComponent>(80);
                    builder.AddComponentParameter(81, "IsEdit", true);
                    builder.AddComponentParameter(82, "Owners", _newDomain.BootstrapAdmins);
                    builder.AddComponentParameter(83, "TitleLabel", _localizer["Object ID"].Value);
                    builder.AddComponentParameter(84, "DropDownTitle", _localizer["Object Type"].Value);
                    builder.AddComponentParameter(85, "PlaceHolder", _localizer["EnterUserGroupID"].Value);
                    builder.AddComponentParameter(86, "DropDownOptions", EZIDConstants.ValidAdminTypes);
                    builder.AddComponentParameter(87, "ButtonText", _localizer["Add Administrator"].Value);
                    builder.AddComponentParameter(88, "TooltipText", _localizer["SCITDeskDescription"].Value);
                    builder.AddComponentParameter(89, "NoOwnersMessege", _localizer["SCNoAdmins"].Value);
                    builder.AddComponentParameter(90, "OwnersChanged", EventCallback.Factory.Create<bool>(this, SCAdminsChanged));
                    builder.CloseComponent();
                }
            }
            // Closes, in order, the IT desk div, the credentials box, its column and the
            // bootstrapping row.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(91, "h5");
            builder.AddContent(92, _localizer["Domain Security Settings"].Value);
            builder.CloseElement();
            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "class", "row");
            builder.OpenElement(95, "div");
            builder.AddAttribute(96, "class", "col-sm-6 col-lg-6 col-md-6");
            builder.OpenElement(97, "label");
            builder.AddAttribute(98, "for", "Custom Mapping");
            builder.AddContent(99, _localizer["Custom User Mapping"].Value);
            builder.CloseElement();
            builder.OpenElement(100, "div");
            builder.AddAttribute(101, "class", "box");
            builder.AddAttribute(102, "style", CompactBoxStyle);
            builder.OpenElement(103, "div");
            RenderCheckBox(builder, 104, _localizer["Use custom UPNs for this domain"].Value, _newDomain.DomainSettings.UserMappingEnabled, value => _newDomain.DomainSettings.UserMappingEnabled = value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(105, "div");
            builder.AddAttribute(106, "class", "col-sm-6 col-lg-6 col-md-6");
            // The dropdown starts at the draft's key type and reports changes through
            // KeyTypeChanged; the options come from AvailableCryptoKeys.
            builder.OpenComponent<GenericDropdownComponent>(107);
            builder.AddComponentParameter(108, "OptionSelected", EventCallback.Factory.Create<string>(this, KeyTypeChanged));
            builder.AddComponentParameter(109, "DefaultValue", _newDomain.DomainSettings.KeyType);
            builder.AddComponentParameter(110, "AvailableOptions", EZIDConstants.AvailableCryptoKeys);
            builder.AddComponentParameter(111, "Title", _localizer["Smart Card Key Type"].Value);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Edits the auth methods directly on DomainSettings; smart card toggling goes back
            // through EnableDisableSmartCard.
            builder.OpenComponent<AuthMethodsComponent>(112);
            builder.AddComponentParameter(113, "Domain", _newDomain.DomainSettings);
            builder.AddComponentParameter(114, "EnableDisableSmartCard", EventCallback.Factory.Create<bool>(this, EnableDisableSmartCard));
            builder.CloseComponent();

            builder.OpenElement(115, "div");
            builder.AddAttribute(116, "class", "card mb-3 mt-4");
            builder.AddAttribute(117, "style", "border-radius: 10px;");
            builder.OpenElement(118, "div");
            builder.AddAttribute(119, "class", "card-header");
            builder.AddAttribute(120, "style", "background-color: transparent;");
            builder.OpenElement(121, "div");
            builder.AddAttribute(122, "class", "row");
            builder.OpenElement(123, "div");
            builder.AddAttribute(124, "class", "col-sm-6 col-lg-6 col-md-6");
            builder.OpenElement(125, "h4");
            builder.AddAttribute(126, "style", "margin-top: 8px;margin-bottom: .5rem;");
            builder.AddContent(127, _localizer["New CA"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(128, "div");
            builder.AddAttribute(129, "class", "col-sm-6 col-lg-6 col-md-6");
            builder.OpenElement(130, "button");
            // Adds the draft CA only after AddCA validation; no server call is made.
            builder.AddAttribute(131, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddCA));
            builder.AddAttribute(132, "class", "btn btn-primary float-right");
            builder.AddContent(133, _localizer["Add CA"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(134, "div");
            builder.AddAttribute(135, "class", "card-body");
            builder.OpenElement(136, "h5");
            builder.AddContent(137, _localizer["CA Details"].Value);
            builder.CloseElement();
            builder.OpenComponent<EditForm>(138);
            // Bound to the current _newCA object. After AddCA replaces it, the next render binds
            // the empty one.
            builder.AddComponentParameter(139, "Model", _newCA);
            builder.AddComponentParameter(140, "ChildContent", (RenderFragment<EditContext>)(editContext => RenderCAForm));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Lists CAs already attached to the draft domain, each deletable through DeleteCA, or
            // a red warning when there are none.
            if (_newDomain.CAs.Any())
            {
                foreach (DBDomainCAsModel ca in _newDomain.CAs)
                {
                    builder.OpenComponent<EditDomainCAComponent>(141);
                    builder.AddComponentParameter(142, "CA", ca);
                    builder.AddComponentParameter(143, "DeleteCA", EventCallback.Factory.Create<DBDomainCAsModel>(this, DeleteCA));
                    builder.CloseComponent();
                }
            }
            else
            {
                builder.OpenElement(144, "h4");
                builder.AddAttribute(145, "style", "color: firebrick");
                builder.AddContent(146, _localizer["NoCAError"].Value);
                builder.CloseElement();
            }
            // Closes the card body and card opened for the new domain, so the CA card and CA list
            // sit inside that card.
            builder.CloseElement();
            builder.CloseElement();

            // Every existing domain gets its own editor, which shares the clearance list and the
            // _availableDomains list by reference.
            if (_domains.Domains.Any())
            {
                foreach (DomainDetailsModel domain in _domains.Domains)
                {
                    builder.OpenComponent<EditDomainComponent>(147);
                    builder.AddComponentParameter(148, "Domain", domain);
                    builder.AddComponentParameter(149, "RefreshDomains", EventCallback.Factory.Create<bool>(this, RefreshDomainsAysnc));
                    builder.AddComponentParameter(150, "BlockGovIDs", _blockGovIDs);
                    builder.AddComponentParameter(151, "AvailableClearances", _domains.AvailableClearances);
                    builder.AddComponentParameter(152, "AvailableDomains", _availableDomains);
                    builder.AddComponentParameter(153, "TenantID", _tenantID);
                    builder.CloseComponent();
                }
            }
        }

        /// <summary>
        /// Domain ID and domain name inputs, both writing straight into DomainSettings.
        /// </summary>
        private void RenderDomainForm(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            // The value expression tells InputText which model field it edits, so the EditForm can
            // track it.
            RenderTextInput(builder, 2, "col-sm-6 col-lg-6 col-md-6", "DomainID", _localizer["Domain ID"].Value, _localizer["EnterDomainID"].Value,
                _newDomain.DomainSettings.DomainID, value => _newDomain.DomainSettings.DomainID = value, () => _newDomain.DomainSettings.DomainID);
            RenderTextInput(builder, 3, "col-sm-6 col-lg-6 col-md-6", "DomainName", _localizer["DomainName"].Value, _localizer["EnterDomainName"].Value,
                _newDomain.DomainSettings.DomainName, value => _newDomain.DomainSettings.DomainName = value, () => _newDomain.DomainSettings.DomainName);
            builder.CloseElement();
        }

        /// <summary>
        /// The CA fields depend on AgentURL. With it empty, only the URL input shows. A URL with
        /// the fixed prefix shows a CA ID input and a test button on one row. Any other URL shows a
        /// CA name input and a second row with the template name and the test button.
        /// </summary>
        private void RenderCAForm(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            RenderTextInput(builder, 2, "col-sm-12 col-lg-6 col-md-6", "AgentURL", _localizer["Agent URL"].Value, _localizer["Enter Agent URL"].Value,
                _newCA.AgentURL, value => _newCA.AgentURL = value, () => _newCA.AgentURL);
            if (!string.IsNullOrWhiteSpace(_newCA.AgentURL))
            {
                if (!_newCA.AgentURL.StartsWith("https://portal.ca-service.example", StringComparison.InvariantCultureIgnoreCase))
                {
                    RenderTextInput(builder, 3, "col-sm-12 col-lg-6 col-md-6", "CAName", _localizer["CA Name"].Value, _localizer["Enter CA Name"].Value,
                        _newCA.CAName, value => _newCA.CAName = value, () => _newCA.CAName);
                }
                else
                {
                    RenderTextInput(builder, 4, "col-sm-12 col-lg-3 col-md-3", "CAName", _localizer["CA ID"].Value, _localizer["Enter CA Name EZCA"].Value,
                        _newCA.CAName, value => _newCA.CAName = value, () => _newCA.CAName);
                    builder.OpenElement(5, "div");
                    builder.AddAttribute(6, "class", "col-sm-12 col-lg-3 col-md-3");
                    RenderTestConnectionButton(builder, 7);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            // Same prefix test as above, so the template row appears exactly when the plain CA
            // name input does.
            if (!string.IsNullOrWhiteSpace(_newCA.AgentURL) && !_newCA.AgentURL.StartsWith("https://portal.ca-service.example", StringComparison.InvariantCultureIgnoreCase))
            {
                builder.OpenElement(8, "div");
                builder.AddAttribute(9, "class", "row");
                RenderTextInput(builder, 10, "col-sm-12 col-lg-6 col-md-6", "TemplateName", _localizer["Template Name"].Value, _localizer["Enter Template Name"].Value,
                    _newCA.TemplateName, value => _newCA.TemplateName = value, () => _newCA.TemplateName);
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "col-sm-12 col-lg-6 col-md-6");
                RenderTestConnectionButton(builder, 13);
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Draws a labelled InputText in a column div. The value is passed in and written back by
        /// valueChanged, and the page re-render supplies the new value.
        /// </summary>
        private void RenderTextInput(RenderTreeBuilder builder, int sequence, string columnClass, string id, string label, string placeholder,
            string value, Action<string> valueChanged, Expression<Func<string>> valueExpression)
        {
            // The region gives each call its own sequence range, so the fixed numbers 0 to 15
            // inside do not clash between calls made at different outer sequences.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", columnClass);
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "form-group");
            builder.OpenElement(4, "label");
            builder.AddAttribute(5, "for", id);
            builder.AddContent(6, label);
            builder.CloseElement();
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "row");
            builder.OpenComponent<InputText>(9);
            builder.AddComponentParameter(10, "id", id);
            builder.AddComponentParameter(11, "class", "form-control");
            builder.AddComponentParameter(12, "Placeholder", placeholder);
            builder.AddComponentParameter(13, "Value", value);
            // Because the callback targets this component, each edit re-renders the page, which is
            // how the CA form reacts to a changed AgentURL.
            builder.AddComponentParameter(14, "ValueChanged", EventCallback.Factory.Create<string>(this, valueChanged));
            builder.AddComponentParameter(15, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void RenderTestConnectionButton(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "button");
            // While a test runs, the button is disabled and gets no click handler, so no second
            // test can start from it.
            if (_testingCA)
            {
                builder.AddAttribute(1, "disabled");
            }
            else
            {
                builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TestCAConnectionAsync));
            }
            builder.AddAttribute(3, "style", "margin-top: 32px;");
            builder.AddAttribute(4, "class", "btn btn-primary float-left");
            if (_testingCA)
            {
                builder.AddMarkupContent(5, "<span class='fa-left fas fa-sync-alt spinning'></span>");
                builder.AddContent(6, _localizer["TestingConnection"].Value);
            }
            else
            {
                builder.AddContent(7, _localizer["TestConnection"].Value);
            }
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// A MudCheckBox with a one-way value and a write-back lambda, optionally disabled, in its
        /// own sequence region like RenderTextInput.
        /// </summary>
        private void RenderCheckBox(RenderTreeBuilder builder, int sequence, string label, bool value, Action<bool> valueChanged, bool disabled = false)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<MudCheckBox<bool>>(0);
            builder.AddComponentParameter(1, "Disabled", disabled);
            builder.AddComponentParameter(2, "Style", CheckBoxStyle);
            builder.AddComponentParameter(3, "Color", Color.Primary);
            builder.AddComponentParameter(4, "Label", label);
            builder.AddComponentParameter(5, "Value", value);
            builder.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<bool>(this, valueChanged));
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}
