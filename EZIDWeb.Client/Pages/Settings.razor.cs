/*
 * Settings page component that loads a tenant's subscription, its HR administrators and its
 * blocked PINs from the backend, then renders them as editable cards built directly with
 * RenderTreeBuilder. OnInitializedAsync runs the three loaders one after another, and the fields
 * they fill are the shared state that the render helpers read and that the event handlers change
 * in place. Four cards each have their own request path: SaveChangesAsync posts the whole
 * subscription, the SIEM card posts the same object to other endpoints, the HR card posts the
 * administrator list, and blocked PINs are added or deleted one request at a time. Busy flags swap
 * each button for a disabled spinner version while its request runs.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using SSHManWeb.Shared.Models;
using EZIDWeb.Shared.Models;
using EZIDWeb.Client.Shared;
using SSHCertificatesClientSide.Services;
using System.Linq.Expressions;
using System.Text.Json;
using BlazorApplicationInsights.Interfaces;
using BlazorApplicationInsights.Models;
using EZIDSharedComponents.Components;
using EZIDSharedComponents.ResourceFiles;
using CyretroUIShared.Components;
using Microsoft.Extensions.Localization;
using CyretroUIShared.Models;
using EZIDSharedComponents.Models;
using EZIDWeb.Shared.Services;
using CyretroCore.Core.Processor.Models;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/Settings")]
    public partial class Settings : ComponentBase
    {
        /// <summary>
        /// BoxStyle and WideBoxStyle differ only in bottom padding. BoxStyle wraps the HR
        /// connection and requirements boxes, and WideBoxStyle wraps the settings and distribution
        /// boxes.
        /// </summary>
        private const string BoxStyle = "background-color: rgba(0, 123, 224, 0.07);box-shadow: none; padding: 12px 12px 7px 9px; border-radius: 4px;margin-bottom:15px";
        private const string WideBoxStyle = "background-color: rgba(0, 123, 224, 0.07);box-shadow: none; padding: 12px 12px 12px 12px; border-radius: 4px;margin-bottom:15px";
        /// <summary>
        /// The two checkbox styles differ only in left margin, -8px against 0. The indented one is
        /// used for top-level options inside a box, and the plain one for nested rows and the
        /// key-type list.
        /// </summary>
        private const string IndentedCheckBoxStyle = "margin-bottom: -12px;margin-top: -10px;margin-left: -8px;";
        private const string CheckBoxStyle = "margin-bottom: -12px;margin-top: -10px;margin-left: 0;";
        /// <summary>
        /// CellStyle is applied to every body cell and to the first header column, and
        /// HeaderCellStyle to the second header column. Both clip long text to one line with an
        /// ellipsis.
        /// </summary>
        private const string CellStyle = "overflow: hidden; text-overflow: ellipsis;white-space: nowrap;";
        private const string HeaderCellStyle = "overflow: hidden; text-overflow: ellipsis; white-space: nowrap;";
        private const string DeleteButtonStyle = "border-width: 0; background-color: transparent; margin: 10px; color:#E74D4D";
        /// <summary>
        /// Inserted with AddMarkupContent, so it is emitted as raw HTML rather than escaped text.
        /// It is shared by the save, test and add buttons while they are busy.
        /// </summary>
        private const string SpinnerMarkup = "<span class='fa-left fas fa-sync-alt spinning'></span>";

        /// <summary>
        /// Set only by the subscription load path and cleared at the start of each load.
        /// RenderAuthorized shows it only while _subscription is null.
        /// </summary>
        private string _error = string.Empty;
        /// <summary>
        /// True for the whole of GetSubscriptionAsync. While it is set, RenderAuthorized renders
        /// only a progress circle.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Each busy flag belongs to one button: _registering to the subscription save,
        /// _testingSIEM and _savingSIEM to the SIEM card, _savingHR to the HR save and _addingPin
        /// to the blocked-PIN add. Each is set before its request and cleared after it.
        /// </summary>
        private bool _registering;
        private bool _testingSIEM;
        private bool _savingSIEM;
        private bool _savingHR;
        private bool _addingPin;
        /// <summary>
        /// Null until a load succeeds, and also null when the server returns no subscription. Every
        /// render helper below dereferences it with the null-forgiving operator and is reached only
        /// after RenderAuthorized has checked it for null.
        /// </summary>
        private SubscriptionModel? _subscription;
        /// <summary>
        /// Text of the blocked-PIN input, which may hold several PINs separated by commas. It is
        /// cleared only after a successful add.
        /// </summary>
        private string _newPin = string.Empty;
        /// <summary>
        /// First throws on an empty sequence, so this initializer requires EZIDConstants.Countries
        /// to have at least one entry.
        /// </summary>
        private string _selectedCountry = EZIDConstants.Countries.First().CountryName;
        private DBClientVersionNumber _blockedPinFormModel = new();
        /// <summary>
        /// Checkbox rows for the key types. The list is rebuilt from constants on each subscription
        /// load and each distribution change.
        /// </summary>
        private List<APIResultModel> _availableSCTypes = new();
        /// <summary>
        /// Handed to OwnersComponent, which edits it directly. SaveHRAdminsAsync posts it as a
        /// whole.
        /// </summary>
        private List<AADObjectModel> _hrAdmins = new();
        /// <summary>
        /// Source of the blocked-PIN table. It is changed locally only after the server reports
        /// success for an add or a delete.
        /// </summary>
        private List<string> _blockedPins = new();

        /// <summary>
        /// The injected members are nullable but are used with the null-forgiving operator, because
        /// injection sets them before OnInitializedAsync runs.
        /// </summary>
        [Inject] private NavigationManager? _navigationManager { get; set; }
        [Inject] private HTTPClientBackendService? _httpService { get; set; }
        [Inject] private IApplicationInsights? AppInsights { get; set; }
        [Inject] private ISnackbar? Snackbar { get; set; }
        [Inject] private IStringLocalizer<Resource>? _localizer { get; set; }

        /// <summary>
        /// The subscription is loaded first, then the PINs and administrators. The later two calls
        /// run whatever the first call's outcome was, even after CheckFirstTimeAsync has started a
        /// navigation. ComponentBase renders once when the first await yields and again when this
        /// method completes, so the tables appear with data only after all three calls finish.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await GetSubscriptionAsync();
            // Resets the add-PIN flag, which is already false on a new instance, before the PIN
            // list is fetched.
            _addingPin = false;
            await GetBlockedPinsAsync();
            await GetHRAdminsAsync();
        }

        /// <summary>
        /// Called from OnInitializedAsync and again after a successful SaveChangesAsync. A reload
        /// replaces _subscription and rebuilds _availableSCTypes from what the server returns,
        /// which drops any unsaved edits.
        /// </summary>
        private async Task GetSubscriptionAsync()
        {
            // Clearing the error first keeps a message from an earlier load from showing if this
            // load ends without a subscription and without a new error.
            _error = string.Empty;
            _loading = true;

            // Two-layer response: the transport result's Message carries a serialized
            // APIResultModel, whose own Message carries the serialized SubscriptionModel. Both
            // Success flags must be true before the subscription is read.
            var result = await _httpService!.CallGetApiAsync(_navigationManager!.BaseUri + "api/Subscription/GetExistingRegistration");
            if (result.Success)
            {
                // When the inner JSON is the literal null, Deserialize returns null, so a failure
                // model with a fixed message is used instead and is reported by the else branch
                // below.
                result = JsonSerializer.Deserialize<APIResultModel>(result.Message) ?? new APIResultModel(false, "Error contacting server, please refresh the page");

                if (result.Success)
                {
                    // A null here means the server answered successfully but returned no
                    // subscription for this tenant, which is handled as a not-yet-registered or
                    // not-permitted case rather than an error.
                    _subscription = JsonSerializer.Deserialize<SubscriptionModel>(result.Message);
                    if (_subscription is null)
                    {
                        // Runs a second request to decide between an error message and the sign-up
                        // redirect.
                        await CheckFirstTimeAsync();
                    }
                    else
                    {
                        // AvailableSCTypes is stored as one comma-joined string, e.g. "A,B".
                        // Splitting it gives the set of key types that start out ticked; an empty
                        // or whitespace value leaves nothing ticked.
                        List<string> selected = new();
                        if (!string.IsNullOrWhiteSpace(_subscription.Subscription.AvailableSCTypes))
                        {
                            // Split does not trim, so a stored "A, B" gives "A" and " B", and a
                            // key named "B" then matches nothing and is not ticked.
                            selected = _subscription.Subscription.AvailableSCTypes.Split(",").ToList();
                        }

                        // Each APIResultModel here is reused as a checkbox row: Message holds the
                        // key type name and Success holds whether it is ticked. SaveChangesAsync
                        // joins the ticked names back into the comma string.
                        _availableSCTypes = new();
                        // The distribution type is matched by its full display sentence. Any
                        // other value, including null, falls through to the self-distribution key
                        // list.
                        if (EZIDConstants.KeyDistributionCyretro.Equals(_subscription.Subscription.SCDistribution))
                        {
                            // Only names in the list for the current distribution type are shown.
                            // A stored type that is not in that list is dropped from the
                            // checkboxes and is lost on the next save.
                            foreach (var key in EZIDConstants.VALIDKEYTOSDISTRIBUTIONKEYS)
                            {
                                // Contains is an exact, case-sensitive match between the stored
                                // names and the constant key names.
                                _availableSCTypes.Add(new APIResultModel(selected.Contains(key), key));
                            }
                        }
                        else if (EZIDConstants.KeyDistributionYubico.Equals(_subscription.Subscription.SCDistribution))
                        {
                            foreach (var key in EZIDConstants.VALIDYUBICODISTRIBUTIONKEYS)
                            {
                                _availableSCTypes.Add(new APIResultModel(selected.Contains(key), key));
                            }
                        }
                        else
                        {
                            foreach (var key in EZIDConstants.VALIDSELFDISTRIBUTIONKEYS)
                            {
                                _availableSCTypes.Add(new APIResultModel(selected.Contains(key), key));
                            }
                        }


                    }
                }
                else
                {
                    // Unlike the save handlers, the server message here is shown and stored as it
                    // arrived, without passing through the localizer.
                    Snackbar!.Add(result.Message, Severity.Error);
                    _error = result.Message;
                }
            }
            else
            {
                // Only a snackbar is shown and _error stays empty. With no subscription loaded,
                // the page body then stays blank apart from the snackbar.
                Snackbar!.Add("Error contacting server, please refresh the page", Severity.Error);
            }
            // _loading is only cleared on a normal return. An exception from the HTTP call or the
            // deserializers leaves the spinner showing, unless the save that reloads clears it.
            _loading = false;
        }

        /// <summary>
        /// Tells apart a tenant that is registered but whose subscription this user may not read
        /// (shows an error) from an unregistered tenant (sends the user to sign-up).
        /// </summary>
        private async Task CheckFirstTimeAsync()
        {
            // This endpoint's body is read as a bare JSON boolean rather than through the
            // APIResultModel envelope the other loaders use.
            var result = await _httpService!.CallGetApiAsync(_navigationManager!.BaseUri + "api/Subscription/IsRegistered");
            if (result.Success)
            {
                var alreadyRegisteredTenant = JsonSerializer.Deserialize<bool>(result.Message);
                if (alreadyRegisteredTenant)
                {
                    // The localizer's LocalizedString converts implicitly to the string stored in
                    // _error.
                    _error = _localizer!["Error: You do not have permission to view this page"];
                }
                else
                {
                    // A relative path resolved against the base URI. With forceLoad false, the
                    // move is a client-side navigation rather than a full page reload.
                    _navigationManager.NavigateTo("SignUp", false);
                }
            }
            else
            {
                // _error is not set here, so the page shows nothing under the title apart from
                // this snackbar.
                Snackbar!.Add("Error contacting server, please try again", Severity.Error);
            }
        }

        /// <summary>
        /// Has the same empty-list guard as GetHRAdminsAsync, so it fetches on the first call and
        /// on any later call made while the list is still empty.
        /// </summary>
        private async Task GetBlockedPinsAsync()
        {
            // Fetches only while the list is empty, so a reload keeps pins already held in memory
            // and does not fetch them again.
            if (_blockedPins is null || !_blockedPins.Any())
            {
                var result = await _httpService!.CallGetApiAsync(_navigationManager!.BaseUri + "api/SmartCard/GetBlockedPins");
                if (result.Success)
                {
                    // Unlike the other loaders, the body is read directly as a list of strings,
                    // not wrapped in an APIResultModel. A null result leaves _blockedPins null,
                    // and the null-forgiving uses later depend on it being set.
                    _blockedPins = JsonSerializer.Deserialize<List<string>>(result.Message);
                }
                else
                {
                    // A failed request leaves an empty list, so the table still receives a
                    // non-null collection.
                    _blockedPins = new();
                }
            }
        }

        /// <summary>
        /// Loads the HR administrator list through the two-layer envelope. Because of the
        /// empty-list guard, the server is asked again only while no administrators are held.
        /// </summary>
        private async Task GetHRAdminsAsync()
        {
            if (_hrAdmins is null || !_hrAdmins.Any())
            {
                var result = await _httpService!.CallGetApiAsync(_navigationManager!.BaseUri + "api/Subscription/GetHRAdmins");
                if (result.Success)
                {
                    // Same two-layer envelope as the subscription load. When the inner call fails,
                    // _hrAdmins keeps its previous value and only a message is shown.
                    result = JsonSerializer.Deserialize<APIResultModel>(result.Message) ?? new APIResultModel(false, "Error contacting server, please refresh the page");
                    if (result.Success)
                    {
                        // Deserializing the literal null yields null, and the list is then null
                        // when it reaches OwnersComponent and SaveHRAdminsAsync.
                        _hrAdmins = JsonSerializer.Deserialize<List<AADObjectModel>>(result.Message);
                    }
                    else
                    {
                        // The server message is used as the localization key, so a message with no
                        // resource entry is shown unchanged.
                        Snackbar!.Add(_localizer![result.Message], Severity.Error);
                    }
                }
                else
                {
                    // On a transport failure no message is shown and an empty list is used.
                    _hrAdmins = new();
                }
            }
        }

        /// <summary>
        /// Non-numeric input is ignored and the previous value is kept, so the model only ever
        /// holds parsed integers.
        /// </summary>
        private void PinRetriesChanged(string pinRetries)
        {
            // Receives the option text picked in the retries dropdown, e.g. "3", which sets
            // PinRetries to 3. Nothing is sent until the subscription is saved.
            if (_subscription is not null && int.TryParse(pinRetries, out var parsed))
            {
                _subscription.Subscription.PinRetries = parsed;
            }
        }

        /// <summary>
        /// Same pattern as PinRetriesChanged, for MinPinLength. Its options come from
        /// EZIDConstants.AvailablePinLength.
        /// </summary>
        private void PinLengthChanged(string pinLength)
        {
            if (_subscription is not null && int.TryParse(pinLength, out var parsed))
            {
                _subscription.Subscription.MinPinLength = parsed;
            }
        }

        /// <summary>
        /// The stored name decides which credential fields RenderSIEMCard shows. SIEMID and
        /// SIEMKeyLocation keep their values when the provider changes.
        /// </summary>
        private void SIEMTypeSelected(string siemType)
        {
            if (_subscription is not null)
            {
                _subscription.Subscription.SIEMType = siemType;
            }
        }

        /// <summary>
        /// Called by a table row's delete button with that row's PIN string. A blank or whitespace
        /// PIN does nothing and sends no request.
        /// </summary>
        private async Task DeletePinAsync(string pin)
        {
            if (!string.IsNullOrWhiteSpace(pin))
            {
                try
                {
                    // The PIN is escaped because it goes into the query string and may contain
                    // characters such as '&' or '#'.
                    var result = await _httpService!.SendDelete($"{_navigationManager!.BaseUri}api/Subscription/DeleteBlockedPin?pin={Uri.EscapeDataString(pin)}");
                    // Sent as an HTTP DELETE. A transport success whose body deserializes to null
                    // changes nothing and shows no message.
                    if (result.Success)
                    {
                        var deserialized = JsonSerializer.Deserialize<APIResultModel>(result.Message);
                        if (deserialized is not null)
                        {
                            if (deserialized.Success)
                            {
                                // The server's message is used as the localization key, the same
                                // way as in the other PIN and save handlers.
                                Snackbar!.Add(_localizer![deserialized.Message], Severity.Success);
                                // The local list is only changed after the server reports success,
                                // so the table shows what the server holds.
                                _blockedPins!.Remove(pin);
                            }
                            else
                            {
                                Snackbar!.Add(_localizer![deserialized.Message], Severity.Error);
                            }
                        }
                    }
                    else
                    {
                        // The transport-level message is passed through the localizer before it is
                        // shown.
                        Snackbar!.Add(_localizer![result.Message], Severity.Error);
                    }
                }
                catch (Exception ex)
                {
                    // Only a fixed name and the exception's message are put into the tracked error
                    // object. The exception type and stack trace are not included.
                    var error = new Error()
                    {
                        Name = "Error deleting PIN",
                        Message = ex.Message
                    };

                    // Telemetry is sent before the snackbar, and the snackbar text is fixed rather
                    // than the exception message.
                    await AppInsights!.TrackException(new() { Exception = error, SeverityLevel = SeverityLevel.Error, });
                    Snackbar!.Add("Error contacting server, please try again", Severity.Error);
                }
            }
        }

        /// <summary>
        /// Sends the PIN input to the server and, on success, appends the sent strings to the local
        /// table. The busy flag is cleared at the end on every path, whether the input was empty,
        /// the server refused, or an exception was caught.
        /// </summary>
        private async Task AddPinAsync()
        {
            // This flag drives the "Adding" spinner on the blocked-PIN button. It is set before
            // validation, so even an empty-input click briefly disables the button.
            _addingPin = true;
            if (!string.IsNullOrWhiteSpace(_newPin))
            {
                // Comma-separated input adds several PINs at once, e.g. "1234, 0000" becomes two
                // trimmed entries. Entries are not checked for duplicates.
                var pins = _newPin.Split(",", StringSplitOptions.TrimEntries).ToList();

                try
                {
                    // The list is posted as a JSON array of strings, e.g. ["1234","0000"].
                    var result = await _httpService!.PostToBackend($"{_navigationManager!.BaseUri}api/Subscription/AddBlockedPins", JsonSerializer.Serialize(pins));
                    if (result.Success)
                    {
                        var deserialized = JsonSerializer.Deserialize<APIResultModel>(result.Message);
                        if (deserialized is not null)
                        {
                            if (deserialized.Success)
                            {
                                Snackbar!.Add(_localizer![deserialized.Message], Severity.Success);
                                // The exact strings that were sent are appended locally rather
                                // than reloaded, so the table can hold duplicates if the server
                                // merges them.
                                _blockedPins!.AddRange(pins);
                                // The input is cleared only on success, so rejected text stays in
                                // the field to be edited.
                                _newPin = string.Empty;
                            }
                            else
                            {
                                Snackbar!.Add(_localizer![deserialized.Message], Severity.Error);
                            }
                        }
                    }
                    else
                    {
                        Snackbar!.Add(_localizer![result.Message], Severity.Error);
                    }
                }
                catch (Exception ex)
                {
                    var error = new Error()
                    {
                        Name = "Error adding PIN",
                        Message = ex.Message
                    };

                    await AppInsights!.TrackException(new() { Exception = error, SeverityLevel = SeverityLevel.Error, });
                    Snackbar!.Add("Error contacting server, please try again", Severity.Error);
                }
            }
            else
            {
                // Blank input shows this message and sends no request.
                Snackbar!.Add(_localizer!["Error: Invalid PIN"], Severity.Error);
            }
            _addingPin = false;
        }

        /// <summary>
        /// Reached only from the enabled test button, which RenderTestConnectionButton shows when
        /// both SIEMID and SIEMKeyLocation are non-blank and no test is running.
        /// </summary>
        private async Task TestSIEMConnectionAsync()
        {
            try
            {
                _testingSIEM = true;
                // The whole subscription is posted, including unsaved edits, so a test uses the
                // values currently in the form rather than the stored ones.
                var result = await _httpService!.PostToBackend($"{_navigationManager!.BaseUri}api/Subscription/TestSIEMConnection", JsonSerializer.Serialize(_subscription));
                if (result.Success)
                {
                    var deserialized = JsonSerializer.Deserialize<APIResultModel>(result.Message);
                    if (deserialized is not null)
                    {
                        // The inner message is shown as the server sent it, and the inner Success
                        // flag chooses between a success and an error snackbar.
                        Snackbar!.Add(deserialized.Message, deserialized.Success ? Severity.Success : Severity.Error);

                    }
                }
                else
                {
                    // Here the transport message is localized, while the inner message above is
                    // not.
                    Snackbar!.Add(_localizer![result.Message], Severity.Error);
                }
            }
            catch (Exception ex)
            {
                var error = new Error()
                {
                    Name = "Error testing SIEM Connection",
                    Message = ex.Message
                };

                await AppInsights!.TrackException(new() { Exception = error, SeverityLevel = SeverityLevel.Error, });
                Snackbar!.Add("Error contacting server, please try again", Severity.Error);
            }
            // Cleared after both a normal return and a caught exception, which restores the
            // clickable test button.
            _testingSIEM = false;
        }

        /// <summary>
        /// Stores the SIEM settings through their own endpoint. Like TestSIEMConnectionAsync, it
        /// shows the inner server message as sent, with the severity chosen by its Success flag.
        /// </summary>
        private async Task SaveSIEMConnectionAsync()
        {
            try
            {
                _savingSIEM = true;
                // Posts the whole subscription, so any pending edits in the subscription card are
                // sent along with the SIEM settings.
                var result = await _httpService!.PostToBackend($"{_navigationManager!.BaseUri}api/Subscription/SaveSIEMConnection", JsonSerializer.Serialize(_subscription));
                if (result.Success)
                {
                    var deserialized = JsonSerializer.Deserialize<APIResultModel>(result.Message);
                    if (deserialized is not null)
                    {
                        Snackbar!.Add(deserialized.Message, deserialized.Success ? Severity.Success : Severity.Error);
                    }
                }
                else
                {
                    // A transport failure shows a fixed text rather than the transport message.
                    Snackbar!.Add("Error contacting server, please try again", Severity.Error);
                }
            }
            catch (Exception ex)
            {
                var error = new Error()
                {
                    Name = "Error saving SIEM Connection",
                    Message = ex.Message
                };

                await AppInsights!.TrackException(new() { Exception = error, SeverityLevel = SeverityLevel.Error, });
                Snackbar!.Add("Error contacting server, please try again", Severity.Error);
            }
            _savingSIEM = false;
        }

        /// <summary>
        /// Runs when the Add button beside the country dropdown is clicked, using the name last
        /// picked in that dropdown. The change stays local until the subscription is saved.
        /// </summary>
        private void AddCountry()
        {
            if (!string.IsNullOrWhiteSpace(_selectedCountry))
            {
                // Only names found in EZIDConstants.Countries are accepted; the constant entry
                // object itself is added to the subscription.
                var countrySelected = EZIDConstants.Countries.FirstOrDefault(i => i.CountryName == _selectedCountry);
                if (countrySelected is not null && _subscription is not null)
                {
                    // Duplicates are detected by exact, case-sensitive name, and a duplicate shows
                    // a message without adding anything.
                    if (_subscription.Countries.FirstOrDefault(i => i.CountryName.Equals(countrySelected.CountryName)) is not null)
                    {
                        // Returns early so that a duplicate adds nothing.
                        Snackbar!.Add(_localizer!["Country Exists"], Severity.Error);
                        return;
                    }
                    _subscription.Countries.Add(countrySelected);
                }
            }
        }

        /// <summary>
        /// Invoked from the delete button in a country row; the list change is only sent with the
        /// next subscription save.
        /// </summary>
        private void DeleteCountry(DBSupportedCountries country)
        {
            // Removal uses reference equality unless DBSupportedCountries overrides Equals; the
            // rows passed in come from this same list.
            _subscription?.Countries.Remove(country);
        }

        /// <summary>
        /// Only remembers the picked name. Nothing is added until AddCountry runs.
        /// </summary>
        private void CountrySelected(string country)
        {
            _selectedCountry = country;
        }

        /// <summary>
        /// Posts only the HR administrator list, which is not part of the subscription object that
        /// SaveChangesAsync posts. Each card therefore has to be saved on its own.
        /// </summary>
        private async Task SaveHRAdminsAsync()
        {
            try
            {
                _savingHR = true;
                // Sends the full current HR administrator list, so the server receives a
                // replacement set rather than a change list.
                var result = await _httpService!.PostToBackend($"{_navigationManager!.BaseUri}api/Subscription/SaveHRChanges", JsonSerializer.Serialize(_hrAdmins));
                if (result.Success)
                {
                    var deserialized = JsonSerializer.Deserialize<APIResultModel>(result.Message);
                    if (deserialized is not null)
                    {
                        Snackbar!.Add(deserialized.Message, deserialized.Success ? Severity.Success : Severity.Error);
                    }
                }
                else
                {
                    // A transport failure shows a fixed text. The inner server message is not read
                    // in this case.
                    Snackbar!.Add("Error contacting server, please try again", Severity.Error);
                }
            }
            catch (Exception ex)
            {
                var error = new Error()
                {
                    Name = "Error saving hr objects",
                    Message = ex.Message
                };

                await AppInsights!.TrackException(new() { Exception = error, SeverityLevel = SeverityLevel.Error, });
                Snackbar!.Add("Error contacting server, please try again", Severity.Error);
            }
            _savingHR = false;
        }

        /// <summary>
        /// Sets MaximumNumberOfYubis from the dropdown text, e.g. "2" becomes 2. Non-numeric text
        /// is ignored, as in the PIN handlers.
        /// </summary>
        private void NumberOfKeysChanged(string numberOfKeys)
        {
            if (_subscription is not null && int.TryParse(numberOfKeys, out var parsed))
            {
                _subscription.Subscription.MaximumNumberOfYubis = parsed;
            }
        }

        /// <summary>
        /// The chosen option text is stored as given. The options come from
        /// EZIDConstants.VALIDTOUCHTYPES.
        /// </summary>
        private void TouchPolicyChanged(string touchPolicy)
        {
            if (_subscription is not null)
            {
                _subscription.Subscription.TouchPolicy = touchPolicy;
            }
        }

        /// <summary>
        /// Stores the option text from EZIDConstants.VALIDPINPOLICYTYPES as given.
        /// </summary>
        private void PinPolicyChanged(string pinPolicy)
        {
            if (_subscription is not null)
            {
                _subscription.Subscription.PinPolicy = pinPolicy;
            }
        }

        /// <summary>
        /// Stores the new distribution type and rebuilds the key-type checkboxes for it, using the
        /// same three-way choice as the subscription load but with every row unticked.
        /// </summary>
        private void DistributionTypeChanged(string distributionType)
        {
            if (_subscription is not null)
            {
                _subscription.Subscription.SCDistribution = distributionType;
                // Switching distribution type clears all stored key-type choices, because the
                // valid keys differ per type. Every checkbox is rebuilt unticked.
                _subscription.Subscription.AvailableSCTypes = string.Empty;

                _availableSCTypes = new();
                // A blank value, or one matching neither named type, falls to the
                // self-distribution list, as it does when the page loads.
                if (!string.IsNullOrWhiteSpace(distributionType) && EZIDConstants.KeyDistributionCyretro.Equals(_subscription.Subscription.SCDistribution))
                {
                    foreach (var key in EZIDConstants.VALIDKEYTOSDISTRIBUTIONKEYS)
                    {
                        _availableSCTypes.Add(new APIResultModel(false, key));
                    }
                }
                else if (!string.IsNullOrWhiteSpace(distributionType) && EZIDConstants.KeyDistributionYubico.Equals(_subscription.Subscription.SCDistribution))
                {
                    foreach (var key in EZIDConstants.VALIDYUBICODISTRIBUTIONKEYS)
                    {
                        _availableSCTypes.Add(new APIResultModel(false, key));
                    }
                }
                else
                {
                    foreach (var key in EZIDConstants.VALIDSELFDISTRIBUTIONKEYS)
                    {
                        _availableSCTypes.Add(new APIResultModel(false, key));
                    }
                }
            }
        }

        /// <summary>
        /// Handlers must exist because OwnersComponent is given this callback. Owner edits change
        /// the passed lists directly and are sent on the next save.
        /// </summary>
        private void OwnersChanged(bool changed)
        {

        }

        /// <summary>
        /// Flattens the ticked key types into the subscription and posts the whole subscription. On
        /// success it reloads from the server. Owner lists, country changes, legacy defaults and
        /// every checkbox edit made on the card travel in this one post.
        /// </summary>
        private async Task SaveChangesAsync()
        {
            // _registering drives the subscription card's save spinner. It is cleared after the
            // save, whether it succeeded, failed or threw.
            _registering = true;

            if (_subscription is not null)
            {
                // Ticked key types are flattened back to the stored comma form, e.g. ticked A and
                // C give "A,C"; none ticked gives an empty string.
                if (_availableSCTypes.Any(i => i.Success))
                {
                    // Only ticked rows are joined, in list order, with no spaces, so the next
                    // load's Split gives back the exact key names.
                    _subscription.Subscription.AvailableSCTypes = string.Join(",", _availableSCTypes.Where(i => i.Success).Select(x => x.Message));
                }
                else
                {
                    _subscription.Subscription.AvailableSCTypes = string.Empty;
                }
            }

            try
            {
                // This runs even when _subscription is null, in which case "null" is posted.
                var result = await _httpService!.PostToBackend($"{_navigationManager!.BaseUri}api/Subscription/EditSubscription", JsonSerializer.Serialize(_subscription));
                if (result.Success)
                {
                    // A null inner result becomes a localized failure, which the else branch below
                    // then shows.
                    result = JsonSerializer.Deserialize<APIResultModel>(result.Message) ?? new APIResultModel(false, _localizer!["Error contacting server, please try again"]);
                    if (result.Success)
                    {
                        // The reload that follows sets _loading, so the whole card is replaced by
                        // the spinner until the fresh data arrives.
                        Snackbar!.Add(_localizer![result.Message], Severity.Success);
                        // A reload after success resets the checkboxes and lists to what the server
                        // stored.
                        await GetSubscriptionAsync();
                    }
                    else
                    {
                        // A server-side refusal keeps the local edits in place, because no reload
                        // happens on this path.
                        Snackbar!.Add(_localizer![result.Message], Severity.Error);
                    }
                }
                else
                {
                    // The message for a transport failure is localized.
                    Snackbar!.Add(_localizer!["Error contacting server, please try again"], Severity.Error);
                }
            }
            catch (Exception ex)
            {
                var error = new Error()
                {
                    Name = "Error saving subscription",
                    Message = ex.Message
                };

                await AppInsights!.TrackException(new() { Exception = error, SeverityLevel = SeverityLevel.Error, });
                Snackbar!.Add(_localizer!["Error contacting server, please try again"], Severity.Error);
                // A reload that threw has left its spinner in place of the page.
                _loading = false;
            }
            // Reached after both a normal return and a caught exception, which brings back the
            // clickable save button.
            _registering = false;
        }

        /// <summary>
        /// Shorthand used by every render helper to fetch the localized text for a key.
        /// </summary>
        private string Text(string key) => _localizer![key];

        /// <summary>
        /// Hand-written render tree. Each call site uses a fixed literal sequence number, so
        /// Blazor's diffing can match frames between renders, and the helpers below wrap their
        /// content in regions to keep their own numbering.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            // The title text is the fixed prefix followed by the localized word for Settings.
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(0, "EZCMS: ");
                title.AddContent(1, Text("Settings"));
            }));
            builder.CloseComponent();

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "pt-lg-4 px-lg-4 px-2 pt-2");
            // AuthorizeView chooses between the two fragments below from the current
            // authentication state.
            builder.OpenComponent<AuthorizeView>(4);
            // Page content is rendered only for authenticated users; others get
            // NotAuthorizedComponent. This is on top of the [Authorize] route attribute.
            builder.AddAttribute(5, "Authorized", (RenderFragment<AuthenticationState>)(authContext => content => RenderAuthorized(content)));
            // The authentication state parameter is not used. The fragment only renders
            // NotAuthorizedComponent.
            builder.AddAttribute(6, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => content =>
            {
                content.OpenComponent<NotAuthorizedComponent>(0);
                content.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders one of three exclusive states: the loading spinner, the four cards, or the error
        /// heading. When none of these applies, it renders nothing.
        /// </summary>
        private void RenderAuthorized(RenderTreeBuilder builder)
        {
            // While loading, nothing else is shown, including any earlier error.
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

            // The four cards appear in this fixed order. Each helper gets its own sequence number
            // and opens its own region.
            if (_subscription is not null)
            {
                builder.OpenElement(6, "h1");
                builder.AddContent(7, Text("Settings"));
                builder.CloseElement();
                RenderSubscriptionCard(builder, 8);
                RenderSIEMCard(builder, 9);
                RenderHRAdminsCard(builder, 10);
                RenderBlockedPinsCard(builder, 11);
                return;
            }

            // The error is shown only when no subscription loaded, so a load failure after an
            // earlier success still shows the old data.
            if (!string.IsNullOrWhiteSpace(_error))
            {
                builder.OpenElement(12, "h1");
                builder.AddAttribute(13, "style", "color: firebrick");
                builder.AddContent(14, _error);
                builder.CloseElement();
            }
        }

        private void RenderSubscriptionCard(RenderTreeBuilder builder, int sequence)
        {
            var subscription = _subscription!.Subscription;
            // Each section helper opens its own region, so the sequence numbers inside it start at
            // 0 without clashing with the caller's numbers.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card mb-3");
            builder.AddAttribute(2, "style", "border-radius: 10px; margin-left: 10px;");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "card-header");
            // The card-header and collapse attributes follow Bootstrap's collapse markup, and
            // "collapse show" makes the body start expanded.
            builder.AddAttribute(5, "id", "faqhead1");
            builder.AddAttribute(6, "style", "background-color:transparent;");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "row");
            builder.AddAttribute(9, "style", "padding-top: 5px;");
            RenderHeaderTitle(builder, 10, Text("ExistingSub"));
            // The subscription card builds its own header instead of using RenderCardHeader
            // because it needs extra row padding. The save button runs SaveChangesAsync.
            RenderSaveButton(builder, 11, _registering, SaveChangesAsync);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "id", "faq1");
            builder.AddAttribute(14, "class", "collapse show");
            builder.AddAttribute(15, "aria-labelledby", "faqhead1");
            builder.AddAttribute(16, "data-parent", "#faq");
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "card-body");

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "form-group");
            builder.OpenElement(21, "label");
            builder.AddContent(22, Text("Subscription ID"));
            builder.CloseElement();
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "row");
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "col-sm-12 col-lg-6 col-md-6");
            builder.AddAttribute(27, "style", "padding-left:0");
            builder.OpenElement(28, "input");
            // AddAttribute with only a name adds a boolean attribute, so the input is rendered
            // read-only.
            builder.AddAttribute(29, "readonly");
            // The subscription ID is shown but cannot be edited.
            builder.AddAttribute(30, "value", subscription.SubscriptionID);
            builder.AddAttribute(31, "class", "form-control");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "style", "margin-bottom:10px");
            // The owners list is passed by reference, so the component's edits land in
            // _subscription.Owners and are posted by SaveChangesAsync.
            RenderOwners(builder, 34, _subscription.Owners, Text("Administrators"), Text("AdministratorsDescription"));
            builder.CloseElement();

            // The subscription card's sections appear in this order, each under its own sequence
            // number.
            RenderHRConnection(builder, 35);
            RenderSmartCardRequirements(builder, 36);
            RenderSmartCardSettings(builder, 37);
            RenderDistribution(builder, 38);
            RenderCountries(builder, 39);

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders the HR lifecycle options: one checkbox, the tenant field, a second checkbox and
        /// the group field. Which fields appear depends on the two checkbox values at render time.
        /// </summary>
        private void RenderHRConnection(RenderTreeBuilder builder, int sequence)
        {
            var subscription = _subscription!.Subscription;
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "h5");
            builder.AddContent(1, Text("HR Connection"));
            builder.CloseElement();
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "box");
            builder.AddAttribute(4, "style", BoxStyle);
            builder.OpenElement(5, "div");
            // The lambda writes the new value into the model. The re-render triggered by the
            // callback then shows or hides the dependent fields.
            RenderCheckBox(builder, 6, IndentedCheckBoxStyle, Text("Automatically Lifecycle Users From AAD"), subscription.AutomaticallyFromAAD, value => subscription.AutomaticallyFromAAD = value);
            builder.CloseElement();
            // The source tenant and group fields appear only when the matching checkbox allows
            // them. Unticking hides the fields but does not clear their values, so the values are
            // still sent on save.
            if (subscription.AutomaticallyFromAAD)
            {
                RenderSourceField(builder, 7, Text("Source Tenant ID"), "hrTenantID", Text("EnterSourceTenantID"), subscription.HRSourceTenantID, value => subscription.HRSourceTenantID = value, () => subscription.HRSourceTenantID);
                builder.OpenElement(8, "div");
                RenderCheckBox(builder, 9, IndentedCheckBoxStyle, Text("Import All AAD Users"), subscription.AllAADUsers, value => subscription.AllAADUsers = value);
                // The group field appears only when not all users are imported, e.g. ticking
                // import-all hides it but keeps its value.
                if (!subscription.AllAADUsers)
                {
                    RenderSourceField(builder, 10, Text("Source Group ID"), "EnterSourceGroupID", Text("EnterSourceGroupID"), subscription.HRSourceGroupID, value => subscription.HRSourceGroupID = value, () => subscription.HRSourceGroupID);
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders the two requirement checkboxes. The SC administrator picker appears under the
        /// second one.
        /// </summary>
        private void RenderSmartCardRequirements(RenderTreeBuilder builder, int sequence)
        {
            var subscription = _subscription!.Subscription;
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "h5");
            builder.AddContent(1, Text("SCReqTitle"));
            builder.CloseElement();
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "box");
            builder.AddAttribute(4, "style", BoxStyle);
            builder.OpenElement(5, "div");
            RenderCheckBox(builder, 6, IndentedCheckBoxStyle, Text("SCDescription"), subscription.CompanyBought, value => subscription.CompanyBought = value);
            builder.CloseElement();
            builder.OpenElement(7, "div");
            RenderCheckBox(builder, 8, IndentedCheckBoxStyle, Text("SCAssignedDescription"), subscription.AssignedToUser, value => subscription.AssignedToUser = value);
            if (subscription.AssignedToUser)
            {
                // The SC administrator picker appears only while AssignedToUser is ticked. When it
                // is hidden, the list remains in the subscription and is still posted on save.
                RenderOwners(builder, 9, _subscription.SCAdmins, Text("SCAdmins"), Text("SCAdminsDescription"), Text("SCNoAdmins"));
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders the key-count, touch, PIN-policy, retries and length dropdowns, then the PIN
        /// character-class and PUK checkboxes. Every control writes straight into the subscription,
        /// which is sent on the next save.
        /// </summary>
        private void RenderSmartCardSettings(RenderTreeBuilder builder, int sequence)
        {
            var subscription = _subscription!.Subscription;
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "h5");
            builder.AddContent(1, Text("SCSettingsTitle"));
            builder.CloseElement();
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "box");
            builder.AddAttribute(4, "style", WideBoxStyle);
            // The key-count dropdown reuses the PIN-retries option list, so both offer the same
            // numbers.
            RenderDropdown(builder, 5, NumberOfKeysChanged, subscription.MaximumNumberOfYubis.ToString(), EZIDConstants.AvailablePinRetries, Text("NoOfKeys"));

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "style", "margin-top:10px");
            // Touch and PIN policies are strings, so the stored value is passed directly as the
            // dropdown's default.
            RenderDropdown(builder, 8, TouchPolicyChanged, subscription.TouchPolicy, EZIDConstants.VALIDTOUCHTYPES, Text("SCTouchPolicy"));
            builder.CloseElement();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "style", "margin-top:10px");
            RenderDropdown(builder, 11, PinPolicyChanged, subscription.PinPolicy, EZIDConstants.VALIDPINPOLICYTYPES, Text("PinPolicy"));
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "style", "margin-top:10px");
            // The integer is turned into text so it can match the option strings, e.g. 3 becomes
            // "3".
            RenderDropdown(builder, 14, PinRetriesChanged, subscription.PinRetries.ToString(), EZIDConstants.AvailablePinRetries, Text("PinRetries"));
            builder.CloseElement();

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "style", "margin-top:10px");
            RenderDropdown(builder, 17, PinLengthChanged, subscription.MinPinLength.ToString(), EZIDConstants.AvailablePinLength, Text("PinLength"));
            builder.CloseElement();

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "style", "margin-top:10px");
            builder.OpenElement(20, "label");
            builder.AddContent(21, Text("AllowedPinTitle"));
            builder.CloseElement();
            builder.OpenElement(22, "div");
            // Four separate flags, one for each character class allowed in a PIN.
            RenderCheckBoxRow(builder, 23, Text("Numbers"), subscription.NumbersPin, value => subscription.NumbersPin = value);
            RenderCheckBoxRow(builder, 24, Text("LowerCase"), subscription.LowerCasePin, value => subscription.LowerCasePin = value);
            RenderCheckBoxRow(builder, 25, Text("UpperCase"), subscription.UpperCasePin, value => subscription.UpperCasePin = value);
            RenderCheckBoxRow(builder, 26, Text("SpecialCharacters"), subscription.SpecialCharactersPin, value => subscription.SpecialCharactersPin = value);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "style", "margin-top:10px");
            builder.OpenElement(29, "label");
            builder.AddContent(30, Text("PUKSettings"));
            builder.CloseElement();
            builder.OpenElement(31, "div");
            RenderCheckBoxRow(builder, 32, Text("EmailPUK"), subscription.EmailPUK, value => subscription.EmailPUK = value);
            RenderCheckBoxRow(builder, 33, Text("AllowPUKRecovery"), subscription.PUKRecovery, value => subscription.PUKRecovery = value);
            // The PUK administrator picker appears only while PUKRecovery is ticked, in the same
            // way as the SC administrators.
            if (subscription.PUKRecovery)
            {
                RenderOwners(builder, 34, _subscription.PUKAdmins, Text("PUK Recovery Administrators"), Text("PUKAdminsDescription"), Text("NoPUKAdmins"));
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders the distribution dropdown, one checkbox for each entry in _availableSCTypes, and
        /// the default-configuration editors for ticked legacy types.
        /// </summary>
        private void RenderDistribution(RenderTreeBuilder builder, int sequence)
        {
            var subscription = _subscription!.Subscription;
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "h5");
            builder.AddContent(1, Text("DistributionMethod"));
            builder.CloseElement();
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "box");
            builder.AddAttribute(4, "style", WideBoxStyle);
            // Picking a type runs DistributionTypeChanged, which replaces the checkbox list before
            // the next render.
            RenderDropdown(builder, 5, DistributionTypeChanged, subscription.SCDistribution, EZIDConstants.VALIDDISTRIBUTIONTYPES, Text("DistributionMethod"));
            builder.OpenElement(6, "label");
            builder.AddContent(7, Text("AvailableKeyTypes"));
            builder.CloseElement();
            // Each checkbox writes back into its row's Success field, and SaveChangesAsync later
            // reads that field.
            foreach (var scType in _availableSCTypes)
            {
                builder.OpenElement(8, "div");
                // The key name is used as the label as it is, without going through the localizer.
                RenderCheckBox(builder, 9, CheckBoxStyle, scType.Message, scType.Success, value => scType.Success = value);
                // Matched by exact display name to show a warning while that type is ticked.
                if (EZIDConstants.PivKeySmartCard.Equals(scType.Message) && scType.Success)
                {
                    builder.OpenComponent<MudAlert>(10);
                    builder.AddComponentParameter(11, "Severity", Severity.Error);
                    builder.AddAttribute(12, "ChildContent", (RenderFragment)(alert => alert.AddContent(0, Text("PivKeyLegacyAlert"))));
                    builder.CloseComponent();
                }
                builder.CloseElement();
            }
            builder.CloseElement();

            // Default settings are shown only for ticked types listed in LegacySmartCards, and
            // only for those that have an entry in LegacyDefaults.
            if (_availableSCTypes.Any(i => i.Success && EZIDConstants.LegacySmartCards.Contains(i.Message)))
            {
                // For example, ticked rows A and B with only B in LegacySmartCards give ["B"], so
                // only B's defaults are shown.
                var selectedLegacyTypes = _availableSCTypes.Where(i => i.Success && EZIDConstants.LegacySmartCards.Contains(i.Message)).Select(i => i.Message).ToList();
                builder.OpenElement(13, "h6");
                builder.AddContent(14, Text("Legacy SmartCard Default Configuration"));
                builder.CloseElement();
                builder.OpenElement(15, "div");
                // SCDefaultComponent gets the default object itself, so edits made there are
                // carried in the subscription posted on save.
                foreach (var defaults in _subscription.LegacyDefaults.Where(i => selectedLegacyTypes.Contains(i.SCProvider)))
                {
                    // Each default set is headed by its provider name in bold, followed by its
                    // editor.
                    builder.OpenElement(16, "label");
                    builder.OpenElement(17, "b");
                    builder.AddContent(18, defaults.SCProvider);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.OpenComponent<SCDefaultComponent>(19);
                    builder.AddComponentParameter(20, "SCDefaults", defaults);
                    builder.CloseComponent();
                }
                builder.CloseElement();
            }
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders the country picker with its Add button, then either the table of allowed
        /// countries or a warning when there are none.
        /// </summary>
        private void RenderCountries(RenderTreeBuilder builder, int sequence)
        {
            var subscription = _subscription!;
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "h6");
            builder.AddContent(1, Text("Allowed Countries"));
            builder.CloseElement();
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row");
            builder.AddAttribute(4, "style", "margin-bottom: 20px;");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-sm-6 col-lg-6 col-md-6");
            // Options are sorted by name for display, while _selectedCountry starts as the first
            // country in constant order.
            RenderDropdown(builder, 7, CountrySelected, _selectedCountry, EZIDConstants.Countries.Select(i => i.CountryName).OrderBy(s => s).ToList(), Text("Country"));
            builder.CloseElement();
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "col-sm-6 col-lg-6 col-md-6");
            builder.OpenElement(10, "button");
            // The Add button runs AddCountry, which reads _selectedCountry as set by the dropdown.
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddCountry));
            builder.AddAttribute(12, "class", "btn btn-primary float-left");
            builder.AddAttribute(13, "style", "margin-top: 32px;");
            builder.AddContent(14, Text("Add"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // An empty country list replaces the table with a warning; the save is not blocked
            // here.
            if (subscription.Countries.Any())
            {
                // The header has two columns, Country and Delete, and no sort label.
                RenderFragment header = head =>
                {
                    RenderHeaderCell(head, 0, CellStyle, content => content.AddContent(0, Text("Country")));
                    RenderHeaderCell(head, 1, HeaderCellStyle, content => content.AddContent(0, Text("Delete")));
                };
                RenderFragment<DBSupportedCountries> row = context => cells =>
                {
                    RenderCell(cells, 0, "Country", content => content.AddContent(0, context.CountryName));
                    // The closure captures this row's own object, which DeleteCountry then removes
                    // from the list.
                    RenderCell(cells, 1, "Delete", DeleteButton(EventCallback.Factory.Create<MouseEventArgs>(this, () => DeleteCountry(context))));
                };
                // The subscription's own list is handed to the table, so adds and deletes show up
                // on the next render.
                RenderTable(builder, 15, subscription.Countries, header, row);
            }
            else
            {
                builder.OpenElement(16, "h4");
                builder.AddAttribute(17, "style", "color: firebrick");
                builder.AddContent(18, Text("At Least one country"));
                builder.CloseElement();
            }
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders the SIEM card: a connect checkbox and, while it is ticked, the provider
        /// dropdown, plus credential fields for the two named providers.
        /// </summary>
        private void RenderSIEMCard(RenderTreeBuilder builder, int sequence)
        {
            var subscription = _subscription!.Subscription;
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card mb-3");
            builder.AddAttribute(2, "style", "border-radius: 10px;");
            // Uses the shared card header, whose save button runs SaveSIEMConnectionAsync.
            RenderCardHeader(builder, 3, Text("SIEMConnectionTitle"), _savingSIEM, SaveSIEMConnectionAsync);
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "card-body");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row");
            builder.AddAttribute(8, "style", " margin-top: 11px;");

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "col-sm-12 col-lg-3 col-md-3");
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "form-group");
            builder.OpenElement(13, "label");
            builder.AddContent(14, Text("ConntectToSIEM"));
            builder.AddContent(15, " ");
            builder.OpenElement(16, "a");
            builder.AddAttribute(17, "href", "https://docs.vendor.example/passwordless-onboarding/connect-to-siem/");
            // The help link opens in a new browser tab.
            builder.AddAttribute(18, "target", "_blank");
            builder.AddContent(19, Text("learnMore"));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(20, "<br>");
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "box");
            builder.AddAttribute(23, "style", "background-color: rgba(0, 123, 224, 0.07);box-shadow: none; padding: 10px 8px 0 9px; border-radius: 4px;");
            // This checkbox uses its own inline style, with a wider negative left margin than
            // IndentedCheckBoxStyle.
            RenderCheckBox(builder, 24, "margin-bottom: -12px; margin-top: -10px; margin-left: -13px;", Text("sendtoSIEM"), subscription.SIEMConnected, value => subscription.SIEMConnected = value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Unticking hides the provider and credential controls, but their values stay in the
            // model and are posted with the next save.
            if (subscription.SIEMConnected)
            {
                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "col-sm-12 col-lg-3 col-md-3");
                // The provider options come from AppConstants.SIEMTYPES rather than EZIDConstants.
                RenderDropdown(builder, 27, SIEMTypeSelected, subscription.SIEMType, AppConstants.SIEMTYPES, Text("SIEMProvider"));
                builder.CloseElement();

                // Provider names are compared exactly to the SIEMTYPES entries. Any other provider,
                // or none, shows no credential fields or test button.
                if ("Sentinel".Equals(subscription.SIEMType))
                {
                    // Using separate sequence numbers, 28 and 29, makes switching providers
                    // replace one region with another instead of updating it in place.
                    RenderSIEMFields(builder, 28, Text("WorkspaceID"), Text("EnterWorkspaceID"), Text("WorkspaceKey"), Text("EnterWorkspaceKey"));
                }
                else if ("Crowd Strike LogScale".Equals(subscription.SIEMType))
                {
                    RenderSIEMFields(builder, 29, Text("Ingestion Endpoint"), Text("EnterIngestion"), Text("Ingestion Token"), Text("EnterIngestionToken"));
                }
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders the ID and key inputs in an EditForm, with the test button beside them. The
        /// labels differ by provider, but the same two model fields are used each time.
        /// </summary>
        private void RenderSIEMFields(RenderTreeBuilder builder, int sequence, string idLabel, string idPlaceholder, string keyLabel, string keyPlaceholder)
        {
            var subscription = _subscription!.Subscription;
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-sm-10 col-lg-9 col-md-9");
            builder.OpenComponent<EditForm>(2);
            // EditForm needs a Model. The subscription is given here, so the InputText fields bind
            // into it through their value expressions.
            builder.AddComponentParameter(3, "Model", subscription);
            builder.AddAttribute(4, "ChildContent", (RenderFragment<EditContext>)(editContext => form =>
            {
                form.OpenElement(0, "div");
                form.AddAttribute(1, "class", "row");
                // The SIEM ID and key fields are used for both providers; only their labels
                // change.
                RenderFormField(form, 2, "WORKID", idLabel, idPlaceholder, subscription.SIEMID, value => subscription.SIEMID = value, () => subscription.SIEMID);
                RenderFormField(form, 3, "SIEMKEY", keyLabel, keyPlaceholder, subscription.SIEMKeyLocation, value => subscription.SIEMKeyLocation = value, () => subscription.SIEMKeyLocation);
                form.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            // The test button is placed after the EditForm closes, outside the form but inside the
            // same row.
            RenderTestConnectionButton(builder, 5);
            builder.CloseRegion();
        }

        /// <summary>
        /// Shows a spinner button while a test runs, an enabled button when both credentials are
        /// filled in, and a button that looks disabled otherwise.
        /// </summary>
        private void RenderTestConnectionButton(RenderTreeBuilder builder, int sequence)
        {
            var subscription = _subscription!.Subscription;
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-sm-2 col-lg-2 col-md-2");
            if (_testingSIEM)
            {
                builder.OpenElement(2, "button");
                builder.AddAttribute(3, "class", "btn btn-primary disabled");
                builder.AddAttribute(4, "disabled");
                builder.AddAttribute(5, "style", "margin-top: 32px;font-size: 1rem; padding: .375rem .75rem;");
                builder.AddMarkupContent(6, SpinnerMarkup);
                builder.AddContent(7, Text("TestingConnection"));
                builder.CloseElement();
            }
            else if (!string.IsNullOrWhiteSpace(subscription.SIEMID) && !string.IsNullOrWhiteSpace(subscription.SIEMKeyLocation))
            {
                // This is the only one of the three states that has an onclick handler.
                builder.OpenElement(8, "button");
                builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TestSIEMConnectionAsync));
                builder.AddAttribute(10, "style", "margin-top: 32px; font-size: 1rem; padding: .375rem .75rem;");
                builder.AddAttribute(11, "class", " btn-primary");
                builder.AddContent(12, Text("TestConnection"));
                builder.CloseElement();
            }
            else
            {
                // It is disabled only through its CSS class. It has no onclick, so a click does
                // nothing.
                builder.OpenElement(13, "button");
                builder.AddAttribute(14, "style", "margin-top: 32px;font-size: 1rem; padding: .375rem .75rem;");
                builder.AddAttribute(15, "class", " btn-primary disabled");
                builder.AddContent(16, Text("TestConnection"));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The HR card holds only the administrator picker, and its save button runs
        /// SaveHRAdminsAsync.
        /// </summary>
        private void RenderHRAdminsCard(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card mb-3");
            builder.AddAttribute(2, "style", "border-radius: 10px;");
            RenderCardHeader(builder, 3, Text("HR Administrators"), _savingHR, SaveHRAdminsAsync);
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "card-body");
            // The last argument sets AllObjects to true, which only this card does.
            RenderOwners(builder, 6, _hrAdmins, Text("HR Administrators"), Text("HRAdminsDescription"), Text("NoHRAdmins"), true);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders the blocked-PIN card: an input with an Add button, then a sortable, paged table
        /// with one delete button per PIN.
        /// </summary>
        private void RenderBlockedPinsCard(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card mb-3");
            builder.AddAttribute(2, "style", "border-radius: 10px;");
            // Passing a null save callback renders an empty column in place of a save button,
            // because blocked PINs are added and deleted one at a time.
            RenderCardHeader(builder, 3, Text("Blocked Pins"), false, null);
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "card-body");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row");
            builder.AddAttribute(8, "style", " margin-top: 11px;");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "col-sm-12 col-lg-12 col-md-12");
            builder.OpenComponent<EditForm>(11);
            // _blockedPinFormModel is only a placeholder model that EditForm requires. The PIN
            // input is bound to _newPin instead.
            builder.AddComponentParameter(12, "Model", _blockedPinFormModel);
            builder.AddAttribute(13, "ChildContent", (RenderFragment<EditContext>)(editContext => form =>
            {
                form.OpenElement(0, "div");
                form.AddAttribute(1, "class", "row");
                // The field is bound to _newPin through its setter lambda and value expression.
                RenderFormField(form, 2, "BlockedPin", Text("Pin"), Text("Enter new blocked pin"), _newPin, value => _newPin = value, () => _newPin);
                form.OpenElement(3, "div");
                form.AddAttribute(4, "class", "col-sm-6 col-lg-6 col-md-6");
                // While an add is running, a disabled spinner button without onclick replaces the
                // Add button.
                if (_addingPin)
                {
                    form.OpenElement(5, "button");
                    form.AddAttribute(6, "disabled");
                    form.AddAttribute(7, "class", "btn btn-primary float-right");
                    form.AddAttribute(8, "style", "margin-top: 31px;");
                    form.AddMarkupContent(9, SpinnerMarkup);
                    form.AddContent(10, Text("Adding"));
                    form.CloseElement();
                }
                else
                {
                    form.OpenElement(11, "button");
                    // The Add button runs AddPinAsync, which reads _newPin.
                    form.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddPinAsync));
                    form.AddAttribute(13, "class", "btn btn-primary float-right");
                    form.AddAttribute(14, "style", "margin-top: 31px;");
                    form.AddContent(15, Text("Add"));
                    form.CloseElement();
                }
                form.CloseElement();
                form.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            RenderFragment header = head =>
            {
                // The PIN column header holds a sort label; the Delete column cannot be sorted.
                RenderHeaderCell(head, 0, CellStyle, content =>
                {
                    content.OpenComponent<MudTableSortLabel<string>>(0);
                    content.AddComponentParameter(1, "InitialDirection", SortDirection.Descending);
                    // Sorts by the PIN string itself, so order is by string comparison, e.g. "10"
                    // sorts before "9". The column starts descending.
                    content.AddComponentParameter(2, "SortBy", new Func<string, object>(x => x));
                    content.AddComponentParameter(3, "ChildContent", (RenderFragment)(label => label.AddContent(0, Text("Pin"))));
                    content.CloseComponent();
                });
                RenderHeaderCell(head, 1, HeaderCellStyle, content => content.AddContent(0, Text("Delete")));
            };
            RenderFragment<string> row = context => cells =>
            {
                // The PIN is added as text content, so Blazor escapes it.
                RenderCell(cells, 0, "PIN", content => content.AddContent(0, context));
                // The closure captures this row's PIN string and passes it to DeletePinAsync.
                RenderCell(cells, 1, "Delete", DeleteButton(EventCallback.Factory.Create<MouseEventArgs>(this, () => DeletePinAsync(context))));
            };
            // If the PIN fetch deserialized to null, _blockedPins is null when it is passed to the
            // table.
            RenderTable(builder, 14, _blockedPins, header, row);

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Builds a two-column card header: the title on the left and either a save button or an
        /// empty column on the right.
        /// </summary>
        private void RenderCardHeader(RenderTreeBuilder builder, int sequence, string title, bool saving, Func<Task>? onSave)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-header");
            builder.AddAttribute(2, "style", "background-color: transparent;");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row");
            RenderHeaderTitle(builder, 5, title);
            if (onSave is not null)
            {
                RenderSaveButton(builder, 6, saving, onSave);
            }
            else
            {
                // An empty column keeps the header row's two-column layout when there is no save
                // button.
                builder.AddMarkupContent(7, "<div class=\"col-sm-6 col-lg-6 col-md-6\"></div>");
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Static because it reads no instance state. It fills the left half of a header row.
        /// </summary>
        private static void RenderHeaderTitle(RenderTreeBuilder builder, int sequence, string title)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-sm-6 col-lg-6 col-md-6");
            builder.OpenElement(2, "h4");
            builder.AddAttribute(3, "style", "margin-top: 8px;margin-bottom: .5rem;");
            builder.AddContent(4, title);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Fills the right half of a header row. While saving is true, the button has no onclick
        /// handler, so a second click cannot start another save.
        /// </summary>
        private void RenderSaveButton(RenderTreeBuilder builder, int sequence, bool saving, Func<Task> onSave)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-sm-6 col-lg-6 col-md-6");
            if (saving)
            {
                builder.OpenElement(2, "button");
                builder.AddAttribute(3, "disabled");
                builder.AddAttribute(4, "class", "btn btn-primary float-right");
                builder.AddMarkupContent(5, SpinnerMarkup);
                builder.AddContent(6, Text("SavingChangesBTN"));
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(7, "button");
                // The callback is created from this component, so it triggers a re-render here
                // after the save task completes.
                builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onSave));
                builder.AddAttribute(9, "class", "btn btn-primary float-right");
                builder.AddContent(10, Text("SaveChangesBTN"));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Shared MudCheckBox setup. The caller supplies the current value and a lambda that writes
        /// the new value back into the model.
        /// </summary>
        private void RenderCheckBox(RenderTreeBuilder builder, int sequence, string style, string label, bool value, Action<bool> valueChanged)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<MudCheckBox<bool>>(0);
            builder.AddComponentParameter(1, "style", style);
            builder.AddComponentParameter(2, "Color", Color.Primary);
            builder.AddComponentParameter(3, "Label", label);
            builder.AddComponentParameter(4, "Value", value);
            // The checkbox only reports changes; the lambda writes the new value into the model,
            // and the re-render passes that value back in.
            builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<bool>(this, valueChanged));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Wraps one plain-style checkbox in its own div, so that rows stack vertically.
        /// </summary>
        private void RenderCheckBoxRow(RenderTreeBuilder builder, int sequence, string label, bool value, Action<bool> valueChanged)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            RenderCheckBox(builder, 1, CheckBoxStyle, label, value, valueChanged);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Connects the dropdown's selection callback to a handler on this page. DefaultValue is
        /// the current model value as text.
        /// </summary>
        private void RenderDropdown(RenderTreeBuilder builder, int sequence, Action<string> optionSelected, string defaultValue, List<string> availableOptions, string title)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<GenericDropdownComponent>(0);
            builder.AddComponentParameter(1, "OptionSelected", EventCallback.Factory.Create<string>(this, optionSelected));
            builder.AddComponentParameter(2, "DefaultValue", defaultValue);
            builder.AddComponentParameter(3, "AvailableOptions", availableOptions);
            builder.AddComponentParameter(4, "Title", title);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Shared OwnersComponent setup. It is always in edit mode, and the optional arguments add
        /// parameters only when they are supplied.
        /// </summary>
        private void RenderOwners(RenderTreeBuilder builder, int sequence, List<AADObjectModel> owners, string titleLabel, string tooltipText, string? noOwnersMessage = null, bool allObjects = false)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<OwnersComponent>(0);
            builder.AddComponentParameter(1, "IsEdit", true);
            if (allObjects)
            {
                // AllObjects is only set when true, so the component's own default applies
                // otherwise.
                builder.AddComponentParameter(2, "AllObjects", true);
            }
            builder.AddComponentParameter(3, "Owners", owners);
            builder.AddComponentParameter(4, "TitleLabel", titleLabel);
            builder.AddComponentParameter(5, "TooltipText", tooltipText);
            if (noOwnersMessage is not null)
            {
                // The parameter name is spelled as the component declares it, so it must not be
                // corrected here alone.
                builder.AddComponentParameter(6, "NoOwnersMessege", noOwnersMessage);
            }
            // The callback points to the empty OwnersChanged handler.
            builder.AddComponentParameter(7, "OwnersChanged", EventCallback.Factory.Create<bool>(this, OwnersChanged));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Shared InputText setup. Value and ValueChanged act as a manual two-way binding that the
        /// caller wires to a model field.
        /// </summary>
        private void RenderInputText(RenderTreeBuilder builder, int sequence, string id, string placeholder, string value, Action<string> valueChanged, Expression<Func<string>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<InputText>(0);
            builder.AddComponentParameter(1, "id", id);
            builder.AddComponentParameter(2, "class", "form-control");
            builder.AddComponentParameter(3, "Placeholder", placeholder);
            builder.AddComponentParameter(4, "Value", value);
            // Created from this component, so each keystroke commit re-renders the page.
            builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<string>(this, valueChanged));
            // ValueExpression is needed by InputText inside an EditForm to find the field for
            // validation; leaving it out makes InputText throw.
            builder.AddComponentParameter(6, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// A labelled input spanning the full row width, used for the HR source tenant and group
        /// IDs.
        /// </summary>
        private void RenderSourceField(RenderTreeBuilder builder, int sequence, string label, string id, string placeholder, string value, Action<string> valueChanged, Expression<Func<string>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "padding:10px");
            builder.OpenElement(2, "label");
            builder.AddContent(3, label);
            builder.CloseElement();
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "col-sm-12 col-lg-12 col-md-12");
            builder.AddAttribute(8, "style", "padding-left:0");
            RenderInputText(builder, 9, id, placeholder, value, valueChanged, valueExpression);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// A labelled input spanning half the row width, used for the SIEM credentials and the
        /// blocked-PIN field.
        /// </summary>
        private void RenderFormField(RenderTreeBuilder builder, int sequence, string id, string label, string placeholder, string value, Action<string> valueChanged, Expression<Func<string>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-sm-6 col-lg-6 col-md-6");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "form-group");
            builder.OpenElement(4, "label");
            builder.AddAttribute(5, "for", id);
            builder.AddContent(6, label);
            builder.CloseElement();
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "row");
            RenderInputText(builder, 9, id, placeholder, value, valueChanged, valueExpression);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Generic MudTable wrapper shared by the country and PIN tables. The callers supply the
        /// header and row templates, and the table reads items directly from the list it is given.
        /// </summary>
        private static void RenderTable<T>(RenderTreeBuilder builder, int sequence, IEnumerable<T> items, RenderFragment headerContent, RenderFragment<T> rowTemplate)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<MudTable<T>>(0);
            builder.AddComponentParameter(1, "Items", items);
            builder.AddComponentParameter(2, "Dense", false);
            builder.AddComponentParameter(3, "Hover", true);
            // SortLabel is the tooltip text for sorting. Only the PIN table has a sortable column.
            builder.AddComponentParameter(4, "SortLabel", "Sort By");
            builder.AddComponentParameter(5, "Elevation", 0);
            builder.AddComponentParameter(6, "HeaderContent", headerContent);
            builder.AddComponentParameter(7, "RowTemplate", rowTemplate);
            builder.AddComponentParameter(8, "PagerContent", (RenderFragment)(pager =>
            {
                pager.OpenComponent<MudTablePager>(0);
                // The first option, 10, is the page size the table starts with.
                pager.AddComponentParameter(1, "PageSizeOptions", new int[] { 10, 50, 100 });
                pager.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders one header cell. The style is passed as a component parameter and the content as
        /// its child content.
        /// </summary>
        private static void RenderHeaderCell(RenderTreeBuilder builder, int sequence, string style, RenderFragment content)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<MudTh>(0);
            builder.AddComponentParameter(1, "style", style);
            builder.AddAttribute(2, "ChildContent", content);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// DataLabel labels the cell when MudTable shows rows in its narrow, stacked layout.
        /// </summary>
        private static void RenderCell(RenderTreeBuilder builder, int sequence, string dataLabel, RenderFragment content)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<MudTd>(0);
            builder.AddComponentParameter(1, "style", CellStyle);
            builder.AddComponentParameter(2, "DataLabel", dataLabel);
            builder.AddAttribute(3, "ChildContent", content);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Returns a fragment rather than rendering directly, so each row's cell can include it as
        /// child content with that row's callback.
        /// </summary>
        private static RenderFragment DeleteButton(EventCallback<MouseEventArgs> onClick) => builder =>
        {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "onclick", onClick);
            builder.AddAttribute(2, "style", DeleteButtonStyle);
            builder.AddMarkupContent(3, "<i class=\"far fa-trash-alt\"></i>");
            builder.CloseElement();
        };
    }
}
