/*
 * Renders and drives the subscription sign-up form. On first load it asks the app host whether the
 * user is already registered and redirects to Settings if so, then builds an empty
 * SubscriptionModel with one default country. The owner list and the Subscription ID input both
 * write into that model and call checkSubmit, which reruns the shared validation to enable or
 * disable the register button. RegisterSubAsync validates again, posts the model and moves to
 * Settings on success. The render tree is built by hand, and helper methods continue the caller's
 * sequence numbers so each frame keeps a fixed, distinct number.
 */
using System.Linq.Expressions;
using System.Text.Json;
using EZIDWeb.Client.Shared;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using CyretroUIShared.Components;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/SignUp")]
    public class SignUp : ComponentBase
    {
        [Inject] private NavigationManager _navigationManager { get; set; }
        [Inject] private HTTPClientBackendService _httpService { get; set; }
        [Inject] private ISnackbar Snackbar { get; set; }
        [Inject] private IStringLocalizer<EZIDSharedComponents.ResourceFiles.Resource> _localizer { get; set; }

        /// <summary>
        /// _canSubmit starts false, so the register button stays disabled until the first owner
        /// change or input edit runs checkSubmit.
        /// </summary>
        private bool _loading = false;
        private bool _registered = false;
        private bool _canSubmit = false;
        private bool _registering = false;

        /// <summary>
        /// Null until OnInitializedAsync creates it after the registration check; _loading keeps
        /// the first render on the spinner so nothing reads it before then.
        /// </summary>
        private SubscriptionModel _subscription;

        protected async override Task OnInitializedAsync()
        {
            _loading = true;
            // The check runs before the model exists; when the user is already registered it
            // starts navigation to Settings, but the model is still created after it returns.
            await CheckFirstTimeAsync();
            _subscription = new SubscriptionModel();
            _subscription.Countries.Add(new DBSupportedCountries("United States", "US"));
            _loading = false;
        }

        private async Task CheckFirstTimeAsync()
        {
            // Uses the app's own base URI rather than the backend URL, so this request goes to the
            // host that serves the client.
            var RegResults = await _httpService.CallGetApiAsync(_navigationManager.BaseUri + "api/Subscription/IsRegistered");

            if (RegResults.Success)
            {
                // The reply body is a JSON boolean; a failed call leaves _registered false and
                // only shows an error, so the form still loads.
                _registered = JsonSerializer.Deserialize<bool>(RegResults.Message);

                if (_registered)
                    _navigationManager.NavigateTo("Settings", false, false);
            }
            else
                Snackbar.Add("Error contacting server, please try again", Severity.Error);
        }

        private async Task RegisterSubAsync()
        {
            _registering = true;
            // Validation runs again here, even though checkSubmit controls the button, so a stale
            // _canSubmit cannot post an invalid model.
            var validationResult = EZIDValidationService.ValidateSubRequest(_subscription);
            if (validationResult.Success)
            {
                var registerResults = await _httpService.PostToBackend(_navigationManager.BaseUri + "api/Subscription/CreateSubscription", JsonSerializer.Serialize(_subscription));
                if (registerResults.Success)
                {
                    // A JSON null body becomes a failed result with the generic message, so the
                    // branch below always has a result to read.
                    var result = JsonSerializer.Deserialize<APIResultModel>(registerResults.Message) ?? new APIResultModel(false, "Error contacting server, please try again");
                    if (result.Success)
                    {
                        Snackbar.Add(result.Message, Severity.Success);
                        // On success the server's message is shown and the page moves to Settings;
                        // on any failure the user stays on the form and _registering is reset
                        // below.
                        _navigationManager.NavigateTo("Settings", false, false);
                    }
                    else
                        Snackbar.Add(result.Message, Severity.Error);
                }
                else
                    Snackbar.Add("Error contacting server, please try again", Severity.Error);
            }
            else
                Snackbar.Add(validationResult.Message, Severity.Error);
            _registering = false;
        }

        private void OwnersChanged(bool changed)
        {
            checkSubmit();
        }

        /// <summary>
        /// Owner changes and edits of the Subscription ID field call this to refresh _canSubmit.
        /// </summary>
        private void checkSubmit()
        {
            // Recomputed only when one of its callbacks fires, not continuously, so the button
            // reflects the model as of the last owner or input change.
            _canSubmit = EZIDValidationService.ValidateSubRequest(_subscription).Success;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The tab title joins the fixed "EZCMS: " prefix with the localized SignupTitle.
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(2, "EZCMS: ");
                title.AddContent(3, _localizer["SignupTitle"].Value);
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(4, "\n\n");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "pt-lg-4 px-lg-4 px-2 pt-2");
            builder.OpenComponent<AuthorizeView>(7);
            // The method group BuildAuthorizedContent becomes the fragment for every
            // authentication state; the state argument is not used.
            builder.AddAttribute(8, "Authorized", (RenderFragment<AuthenticationState>)(authContext => BuildAuthorizedContent));
            // Numbers 100 and 101 sit above every number used by the authorized helpers, keeping
            // sequence numbers distinct across the whole component.
            builder.AddAttribute(100, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorized =>
            {
                notAuthorized.OpenComponent<NotAuthorizedComponent>(101);
                notAuthorized.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void BuildAuthorizedContent(RenderTreeBuilder builder)
        {
            // While loading, only a spinner renders and the method returns, so the still-null
            // _subscription is never read during the first render.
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

            builder.OpenElement(15, "h1");
            builder.AddContent(16, _localizer["SignupTitle"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(17, "\n                ");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "card mb-3");
            builder.AddAttribute(20, "style", "border-radius: 10px; margin-left: 10px;");

            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "card-header");
            builder.AddAttribute(23, "id", "faqhead1");
            builder.AddAttribute(24, "style", "background-color:transparent;");
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "row");
            builder.AddAttribute(27, "style", "padding-top: 5px;");
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "col-sm-6 col-lg-6 col-md-6");
            builder.OpenElement(30, "h4");
            builder.AddAttribute(31, "style", "margin-top: 8px;margin-bottom: .5rem;");
            builder.AddContent(32, _localizer["NewSubscription"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(33, "\n                            ");
            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "col-sm-6 col-lg-6 col-md-6");
            // The button helper uses numbers 36 to 48, which is why the next frame here starts at
            // 49.
            BuildRegisterButton(builder);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(49, "\n                    ");
            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "id", "faq1");
            builder.AddAttribute(52, "class", "collapse show");
            builder.AddAttribute(53, "aria-labelledby", "faqhead1");
            builder.AddAttribute(54, "data-parent", "#faq");
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "card-body");

            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "style", "margin-bottom:10px");
            builder.OpenComponent<MudAlert>(59);
            builder.AddComponentParameter(60, "Severity", Severity.Info);
            builder.AddComponentParameter(61, "Dense", true);
            builder.AddComponentParameter(62, "Class", "my-2");
            builder.AddAttribute(63, "ChildContent", (RenderFragment)(alert => alert.AddContent(64, _localizer["TipNoOwners"].Value)));
            builder.CloseComponent();
            builder.AddMarkupContent(65, "\n\n                                ");
            builder.OpenComponent<OwnersComponent>(66);
            builder.AddComponentParameter(67, "IsEdit", true);
            builder.AddComponentParameter(68, "Owners", _subscription.Owners);
            builder.AddComponentParameter(69, "TitleLabel", _localizer["Administrators"].Value);
            builder.AddComponentParameter(70, "TooltipText", _localizer["AdministratorsDescription"].Value);
            // Owner edits come back through OwnersChanged, which ignores its bool argument and
            // only reruns checkSubmit.
            builder.AddComponentParameter(71, "OwnersChanged", EventCallback.Factory.Create<bool>(this, OwnersChanged));
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(72, "\n                            ");
            builder.OpenElement(73, "h6");
            builder.AddContent(74, _localizer["Subscription Details"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(75, "\n                            ");
            builder.OpenElement(76, "div");
            builder.AddAttribute(77, "style", " margin-left: 6px;");
            builder.OpenComponent<EditForm>(78);
            builder.AddComponentParameter(79, "Model", _subscription.Subscription);
            // The form's model is the inner Subscription object, and BuildSubscriptionFields
            // supplies its fields.
            builder.AddAttribute(80, "ChildContent", (RenderFragment<EditContext>)(editContext => BuildSubscriptionFields));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void BuildRegisterButton(RenderTreeBuilder builder)
        {
            // Three states in priority order: a disabled spinner button while a post is in
            // progress, an active button when the model validates, and otherwise a disabled
            // button. For example, _registering true wins even when _canSubmit is also true.
            if (_registering)
            {
                builder.OpenElement(36, "button");
                builder.AddAttribute(37, "disabled");
                builder.AddAttribute(38, "class", "btn btn-primary float-right");
                builder.AddMarkupContent(39, "<span class='fa-left fas fa-sync-alt spinning'></span>");
                builder.AddContent(40, _localizer["RegisterBTNLoading"].Value);
                builder.CloseElement();
            }
            else if (_canSubmit)
            {
                builder.OpenElement(41, "button");
                // The click runs RegisterSubAsync through a callback bound to this component, so
                // the page re-renders when the post completes.
                builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RegisterSubAsync));
                builder.AddAttribute(43, "class", "btn btn-primary float-right");
                builder.AddContent(44, _localizer["RegisterBTN"].Value);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(45, "button");
                builder.AddAttribute(46, "disabled");
                builder.AddAttribute(47, "class", "btn btn-primary float-right");
                builder.AddContent(48, _localizer["RegisterBTN"].Value);
                builder.CloseElement();
            }
        }

        private void BuildSubscriptionFields(RenderTreeBuilder builder)
        {
            builder.OpenElement(81, "div");
            builder.AddAttribute(82, "class", "row");
            builder.OpenElement(83, "div");
            builder.AddAttribute(84, "class", "col-sm-6 col-lg-6 col-md-6");
            builder.OpenElement(85, "div");
            builder.AddAttribute(86, "class", "form-group");
            builder.OpenElement(87, "label");
            builder.AddAttribute(88, "for", "SubscriptionID");
            builder.AddContent(89, _localizer["Subscription ID"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(90, "\n                                                    ");
            builder.OpenElement(91, "div");
            builder.AddAttribute(92, "class", "row");
            builder.OpenComponent<InputText>(93);
            builder.AddComponentParameter(94, "id", "SubscriptionID");
            builder.AddComponentParameter(95, "class", "form-control");
            builder.AddComponentParameter(96, "Placeholder", _localizer["Enter Subscription ID"]);
            // The field labelled Subscription ID reads and writes
            // _subscription.Subscription.Certificate.
            builder.AddComponentParameter(97, "Value", _subscription.Subscription.Certificate);
            // Binding is written out by hand so that each change both stores the new text and
            // reruns checkSubmit.
            builder.AddComponentParameter(98, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { _subscription.Subscription.Certificate = value; checkSubmit(); }));
            // InputText requires ValueExpression to identify the bound field for the enclosing
            // EditForm's validation state.
            builder.AddComponentParameter(99, "ValueExpression", (Expression<Func<string>>)(() => _subscription.Subscription.Certificate));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
