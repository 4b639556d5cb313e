/*
 * Runs an audit-log page for audit administrators: it checks access at startup, lets the user pick
 * a log category and a date range, fetches that category's records from the backend, and shows
 * them in a sortable, searchable, paged table that can be downloaded as CSV. OnInitializedAsync
 * asks the backend whether the user is an audit admin and stores the answer in _hasAccess. The Get
 * Logs button posts _requestModel, and DeserializeResult stores the reply in one of four
 * per-category lists. The render tree is built in code: RenderAuthorizedContent picks a table by
 * the current category and hands a list, a filter overload and column descriptors to the generic
 * RenderLogs. The _loading, _error and _search fields are shared by fetching, rendering and
 * filtering.
 */
using EZIDWeb.Shared;
using EZIDWeb.Shared.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared;
using SSHManWeb.Shared.Models;
using BlazorApplicationInsights.Interfaces;
using MudBlazor;
using System.Text.Json;
using SSHManWeb.Shared.Helpers;
using EZIDSharedComponents.ResourceFiles;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using System.Text;
using CyretroUIShared.Services;
using EZIDWeb.Client.Shared;


namespace EZIDWeb.Client.Pages
{
    /// <summary>
    /// Routing to /Audit needs an authenticated user, while audit-admin rights are checked
    /// separately by the backend call made at startup.
    /// </summary>
    [Authorize]
    [Route("/Audit")]
    public class Audit : ComponentBase
    {
        /// <summary>
        /// Adds a 12% max-width cap to the ellipsis truncation, and is used by the two eight-column
        /// tables (certificates and requests), while the narrower PUK tables use ColumnStyle.
        /// </summary>
        private const string WideColumnStyle = "overflow: hidden; text-overflow: ellipsis; max-width: 12%; white-space: nowrap;";
        private const string ColumnStyle = "overflow: hidden; text-overflow: ellipsis; white-space: nowrap;";
        /// <summary>
        /// SVG path markup handed to the search field as its adornment icon.
        /// </summary>
        private const string SearchIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M15.5 14h-.79l-.28-.27C15.41 12.59 16 11.11 16 9.5 16 5.91 13.09 3 9.5 3S3 5.91 3 9.5 5.91 16 9.5 16c1.61 0 3.09-.59 4.23-1.57l.27.28v.79l5 4.99L20.49 19l-4.99-5zm-6 0C7.01 14 5 11.99 5 9.5S7.01 5 9.5 5 14 7.01 14 9.5 11.99 14 9.5 14z\"/>";

        /// <summary>
        /// Holds the category and both dates; the select and date pickers write into it, and the
        /// whole object is serialized on Get Logs. AuditType is dereferenced with Equals while
        /// rendering the authorized view, so it must be non-null by then.
        /// </summary>
        private EzidAuditReq _requestModel = new EzidAuditReq();

        /// <summary>
        /// True while the access check or a log fetch is running; it selects the spinner branches
        /// in RenderAuthorizedContent.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Stays false until the backend explicitly answers true, so a failed check leaves the page
        /// showing the no-access heading.
        /// </summary>
        private bool _hasAccess;

        /// <summary>
        /// A non-empty value replaces the table with a red heading. GetAuditLogsAsync clears it at
        /// the start of each fetch.
        /// </summary>
        private string _error = string.Empty;

        /// <summary>
        /// BaseUri is used as the prefix for every backend API URL on this page.
        /// </summary>
        [Inject]
        private NavigationManager _navigationManager { get; set; }
        /// <summary>
        /// Performs the GET and POST calls; each call returns an APIResultModel whose Success flag
        /// and Message text are all this page reads.
        /// </summary>
        [Inject]
        private HTTPClientBackendService _httpService { get; set; }
        [Inject]
        private IApplicationInsights AppInsights { get; set; }
        [Inject]
        private ISnackbar Snackbar { get; set; }
        [Inject]
        private IStringLocalizer<Resource> _localizer { get; set; }
        /// <summary>
        /// Passed to FileUtil.SaveAs so the CSV bytes can be offered as a browser download.
        /// </summary>
        [Inject]
        private IJSRuntime js { get; set; }
        /// <summary>
        /// Blazor renders once when this method first awaits, so _loading is already true at that
        /// point and the first render shows a spinner rather than the no-access heading.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            _loading = true;

            await CheckAdminAsync();

            _loading = false;

        }

        /// <summary>
        /// The Message of a successful call is parsed as a JSON boolean, for example "true" gives
        /// true. When Success is false, _hasAccess keeps its current value. A Message that is not a
        /// JSON boolean makes Deserialize throw.
        /// </summary>
        private async Task CheckAdminAsync()
        {
            APIResultModel check = await _httpService.CallGetApiAsync(_navigationManager.BaseUri + "api/Subscription/AmIAuditAdmin");
            if (check.Success)
            {
                _hasAccess = JsonSerializer.Deserialize<bool>(check.Message);
            }
        }

        /// <summary>
        /// Bound to the Get Logs button through an EventCallback, so Blazor re-renders at the first
        /// await (showing the spinner) and again when the method completes.
        /// </summary>
        private async Task GetAuditLogsAsync()
        {
            _loading = true;
            // Clearing the previous error first lets a successful retry show its table instead of
            // the old message.
            _error = string.Empty;

            // The type is captured before the await so the response is parsed by the category that
            // was requested, even if the select changes while the call is in flight.
            string requestedType = _requestModel.AuditType;

            // The body carries the category and the From and To dates; the Message of a successful
            // reply is expected to be a JSON array of that category's record type.
            APIResultModel res = await _httpService.PostToBackend(_navigationManager.BaseUri + "api/Audit/GetAuditLogs", JsonSerializer.Serialize(_requestModel));
            if (res.Success)
            {
                if (res.Success)
                {
                    DeserializeResult(requestedType, res.Message);
                }
            }
            else
            {
                // The text is passed through the localizer by RenderHeading, and with no matching
                // resource it is shown exactly as written.
                _error = "Error contacting server, please try again";
            }

            // Reset on both the success and the failure path, so the table or the error heading
            // replaces the spinner.
            _loading = false;
        }

        /// <summary>
        /// Only the list for the requested category is replaced; the other lists keep whatever was
        /// loaded earlier. An unrecognised type leaves every list unchanged.
        /// </summary>
        private void DeserializeResult(string requestedType, string result)
        {
            // These strings must match the entries in EZIDConstants.AuditTypes exactly, since
            // Equals here is ordinal and case-sensitive, and the same strings are tested again
            // when rendering.
            if (requestedType.Equals(EZIDConstants.CertificateCreatedAudit))
            {
                // A reply of [] yields an empty list, which RenderLogs shows as the no-logs-found
                // message rather than the selection prompt.
                _certAudit = JsonSerializer.Deserialize<List<DBSmartCardCertificates>>(result);
            }
            else if (requestedType.Equals(EZIDConstants.SCReqAudit))
            {
                _scAudit = JsonSerializer.Deserialize<List<DBSCRequestModel>>(result);
            }
            else if (requestedType.Equals(EZIDConstants.PUKRetrievalAudit))
            {
                _pukAudit = JsonSerializer.Deserialize<List<DBPUKRetrievalAudit>>(result);
            }
            else if (requestedType.Equals(EZIDConstants.PUKChangesAudit))
            {
                _pukChanges = JsonSerializer.Deserialize<List<DBPUKChangedAudit>>(result);
            }
        }
        #region Certificate Logs

        /// <summary>
        /// Null until a certificate fetch succeeds. It is replaced only by another certificate
        /// fetch.
        /// </summary>
        private List<DBSmartCardCertificates> _certAudit;

        /// <summary>
        /// An empty or whitespace search matches every row. The fields tested here are dereferenced
        /// without a null check, so each must be non-null on every record.
        /// </summary>
        protected bool FilterFunc(DBSmartCardCertificates element)
        {
            // With no search text, every row passes, so the table shows the full list.
            if (string.IsNullOrWhiteSpace(_search))
                return true;
            // Matching is a case-insensitive substring test, for example a search of "ab12"
            // matches a serial number of "XXAB12YY". The first field that matches ends the check.
            if (element.SCSerialNumber.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            if (element.CAName.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            if (element.AuthType.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            if (element.RequesterTenantID.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            // Reached only when none of the four fields contains the search text.
            return false;
        }

        /// <summary>
        /// A null list means no certificate logs have been loaded, so there is nothing to export
        /// and an error is shown instead.
        /// </summary>
        private async Task SaveCertLogsAsync()
        {
            // Only a null list is rejected, so an empty list loaded earlier is still handed to
            // GetCSVString and saved.
            if (_certAudit != null)
            {
                // SaveCsvAsync appends the extension, so the download is named
                // SC_Certificates_Audit_Logs.csv.
                await SaveCsvAsync(FileUtil.GetCSVString(_certAudit), "SC_Certificates_Audit_Logs");
            }
            else
            {
                Snackbar.Add(_localizer["Error downloading the logs"], Severity.Error);
            }
        }
        #endregion


        #region Request Logs

        /// <summary>
        /// Null until a request-log fetch succeeds, which is what makes RenderLogs show the
        /// selection prompt for this category.
        /// </summary>
        private List<DBSCRequestModel> _scAudit;

        /// <summary>
        /// Approver is the only field checked for null or whitespace before matching; the other
        /// fields are assumed present.
        /// </summary>
        protected bool FilterFunc(DBSCRequestModel element)
        {
            // An empty or whitespace search matches every request row.
            if (string.IsNullOrWhiteSpace(_search))
                return true;
            // Owner, full name, reason, card type and requester are dereferenced directly, so each
            // must be non-null on every record.
            if (element.SCAssignedTo.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            if (element.FullName.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            if (element.ReasonForRequest.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            if (element.SCType.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            if (element.Requester.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            // Unapproved requests can have no approver, so this field is skipped when empty
            // instead of failing the whole filter.
            if ((!string.IsNullOrWhiteSpace(element.Approver)) && element.Approver.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            return false;
        }

        /// <summary>
        /// Mirrors the certificate export: null gives a localized error snackbar, otherwise the
        /// list is written to SC_Request_Audit_Logs.csv.
        /// </summary>
        private async Task SaveSCLogsAsync()
        {
            if (_scAudit != null)
            {
                await SaveCsvAsync(FileUtil.GetCSVString(_scAudit), "SC_Request_Audit_Logs");
            }
            else
            {
                Snackbar.Add(_localizer["Error downloading the logs"], Severity.Error);

            }
        }
        #endregion

        #region PUK Logs
        /// <summary>
        /// Null until a PUK retrieval fetch succeeds.
        /// </summary>
        private List<DBPUKRetrievalAudit> _pukAudit;

        /// <summary>
        /// A null list gives the shared error snackbar; otherwise the records become
        /// PUK_Retrieval_Audit_Logs.csv.
        /// </summary>
        private async Task SavePUKLogsAsync()
        {
            if (_pukAudit != null)
            {
                await SaveCsvAsync(FileUtil.GetCSVString(_pukAudit), "PUK_Retrieval_Audit_Logs");
            }
            else
            {
                Snackbar.Add(_localizer["Error downloading the logs"], Severity.Error);

            }
        }
        /// <summary>
        /// Exports the PUK change list to PUK_Changes_Audit_Logs.csv, or shows the shared error
        /// snackbar when nothing has been loaded.
        /// </summary>
        private async Task SavePUKChangesLogsAsync()
        {
            if (_pukChanges != null)
            {
                await SaveCsvAsync(FileUtil.GetCSVString(_pukChanges), "PUK_Changes_Audit_Logs");
            }
            else
            {
                Snackbar.Add(_localizer["Error downloading the logs"], Severity.Error);

            }
        }

        /// <summary>
        /// Matches the search, case-insensitively, against the owner ID, owner name or serial
        /// number. All three are dereferenced without a null check.
        /// </summary>
        protected bool FilterFunc(DBPUKRetrievalAudit element)
        {
            if (string.IsNullOrWhiteSpace(_search))
                return true;
            if (element.OwnerID.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            if (element.OwnerFriendlyName.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            if (element.SerialNumber.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            return false;
        }
        /// <summary>
        /// Only the alias and the serial number are searched for PUK changes, and both must be
        /// non-null on every record.
        /// </summary>
        protected bool FilterFunc(DBPUKChangedAudit element)
        {
            if (string.IsNullOrWhiteSpace(_search))
                return true;
            if (element.AssignedAlias.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            if (element.SerialNumber.Contains(_search, StringComparison.OrdinalIgnoreCase))
                return true;
            return false;
        }
        #endregion

        /// <summary>
        /// The CSV text is encoded as UTF-8 and the ".csv" extension is appended here, so callers
        /// pass only the base file name.
        /// </summary>
        private async Task SaveCsvAsync(string content, string fileName)
        {

            // The UTF-8 bytes and the final name are handed to FileUtil.SaveAs together with the
            // JS runtime.
            await FileUtil.SaveAs(js, fileName + ".csv", Encoding.UTF8.GetBytes(content));
        }

        #region Layout

        /// <summary>
        /// Sequence numbers are written by hand because Blazor diffs renders by them; each call
        /// site must keep a fixed number. The page title becomes the literal prefix followed by the
        /// localized Audit Logs text.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(0, "EZCMS: ");
                title.AddContent(1, _localizer["Audit Logs"]);
            }));
            builder.CloseComponent();

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "pt-lg-4 px-lg-4 px-2 pt-2");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "accordion");
            // AuthorizeView picks the Authorized or NotAuthorized fragment from the current
            // authentication state.
            builder.OpenComponent<AuthorizeView>(6);
            // The authorized fragment ignores the authentication state; access to the logs is
            // gated separately by _hasAccess from the backend check.
            builder.AddAttribute(7, "Authorized", (RenderFragment<AuthenticationState>)(authContext => RenderAuthorizedContent));
            // Unauthenticated users see only the NotAuthorizedComponent, with none of the filters
            // or tables.
            builder.AddAttribute(8, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorized =>
            {
                notAuthorized.OpenComponent<NotAuthorizedComponent>(0);
                notAuthorized.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Order matters here: access and loading are tested before the filters render, then
        /// loading and error before any table, so at most one of spinner, error or table follows
        /// the filters.
        /// </summary>
        private void RenderAuthorizedContent(RenderTreeBuilder builder)
        {
            // While the access check is still running, _hasAccess is false, so this branch shows a
            // spinner instead of flashing the no-access heading.
            if (!_hasAccess && _loading)
            {
                RenderLoading(builder);
                return;
            }
            // Reached once loading has finished without access, including when the AmIAuditAdmin
            // call failed, because _hasAccess then keeps its default of false.
            if (!_hasAccess)
            {
                RenderHeading(builder, "h1", "NoAccess", "color: firebrick");
                return;
            }

            // The heading and filters render only for users the backend confirmed as audit admins.
            RenderHeading(builder, "h1", "Audit Logs");
            RenderFilters(builder);
            builder.AddMarkupContent(0, "<br>");

            // The filters stay visible while loading so the heading and controls do not jump; only
            // the table area is replaced by the spinner.
            if (_loading)
            {
                RenderLoading(builder);
                return;
            }
            if (!string.IsNullOrWhiteSpace(_error))
            {
                RenderHeading(builder, "h4", _error, "color: firebrick");
                return;
            }

            // Chooses the table by the current select value, not by the category last fetched.
            // After the select changes, the other category's stored list is shown, or the prompt
            // if it is still null.
            if (_requestModel.AuditType.Equals(EZIDConstants.CertificateCreatedAudit))
            {
                // Generic inference takes T from the list and the columns, and the FilterFunc
                // method group then resolves to the overload whose parameter is that record type.
                RenderLogs(builder, _certAudit, "Certificate Logs", SaveCertLogsAsync, FilterFunc, "Request Date", WideColumnStyle,
                    new AuditColumn<DBSmartCardCertificates>("Request Date", x => x.RequestDate),
                    new AuditColumn<DBSmartCardCertificates>("Expiry Date", x => x.ExpiryDate),
                    new AuditColumn<DBSmartCardCertificates>("Smart Card Serial Number", x => x.SCSerialNumber),
                    new AuditColumn<DBSmartCardCertificates>("Certificate", x => x.Certificate),
                    new AuditColumn<DBSmartCardCertificates>("Revoked", x => x.Revoked),
                    new AuditColumn<DBSmartCardCertificates>("CA Name", x => x.CAName),
                    new AuditColumn<DBSmartCardCertificates>("Authentication Type", x => x.AuthType),
                    new AuditColumn<DBSmartCardCertificates>("Requester Tenant ID", x => x.RequesterTenantID));
            }
            else if (_requestModel.AuditType.Equals(EZIDConstants.SCReqAudit))
            {
                RenderLogs(builder, _scAudit, "SmartCard Requests", SaveSCLogsAsync, FilterFunc, "Date Requested", WideColumnStyle,
                    new AuditColumn<DBSCRequestModel>("Request Date", x => x.DateRequested),
                    new AuditColumn<DBSCRequestModel>("SmartCard Owner", x => x.SCAssignedTo),
                    new AuditColumn<DBSCRequestModel>("Requester", x => x.Requester),
                    new AuditColumn<DBSCRequestModel>("Approver", x => x.Approver),
                    new AuditColumn<DBSCRequestModel>("Approved", x => x.Approved.GetValueOrDefault(), x => x.Approved),
                    new AuditColumn<DBSCRequestModel>("Serial Number", x => x.SerialNumber ?? string.Empty, x => x.SerialNumber),
                    new AuditColumn<DBSCRequestModel>("Deleted", x => x.Deleted.GetValueOrDefault(), x => x.Deleted),
                    new AuditColumn<DBSCRequestModel>("Deleted By", x => x.DeletedBy ?? string.Empty, x => x.DeletedBy));
            }
            else if (_requestModel.AuditType.Equals(EZIDConstants.PUKRetrievalAudit))
            {
                // These last two categories use ColumnStyle with no width cap, because they have
                // only four and three columns.
                RenderLogs(builder, _pukAudit, "PUK Retrievals", SavePUKLogsAsync, FilterFunc, "Date Requested", ColumnStyle,
                    new AuditColumn<DBPUKRetrievalAudit>("Request Date", x => x.DateAccessed),
                    new AuditColumn<DBPUKRetrievalAudit>("Smart Card Serial Number", x => x.SerialNumber),
                    new AuditColumn<DBPUKRetrievalAudit>("User Object ID", x => x.OwnerID),
                    new AuditColumn<DBPUKRetrievalAudit>("User Name", x => x.OwnerFriendlyName));
            }
            else if (_requestModel.AuditType.Equals(EZIDConstants.PUKChangesAudit))
            {
                RenderLogs(builder, _pukChanges, "PUK Changes", SavePUKChangesLogsAsync, FilterFunc, "Date Requested", ColumnStyle,
                    new AuditColumn<DBPUKChangedAudit>("Request Date", x => x.DateChanged),
                    new AuditColumn<DBPUKChangedAudit>("Smart Card Serial Number", x => x.SerialNumber),
                    new AuditColumn<DBPUKChangedAudit>("User Alias", x => x.AssignedAlias));
            }
        }

        /// <summary>
        /// The controls only write into _requestModel and nothing is fetched until Get Logs is
        /// pressed, but the category select also switches the table shown at once, because
        /// rendering reads the live AuditType.
        /// </summary>
        private void RenderFilters(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            builder.AddAttribute(2, "style", "background: rgba(0, 123, 224, 0.07); border-radius: 16px; padding: 19px 10px; margin-bottom:10px;");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "col-sm-3 col-lg-3 col-md-3");
            builder.OpenElement(5, "label");
            builder.AddContent(6, _localizer["Audit Category"]);
            builder.CloseElement();
            builder.OpenComponent<MudSelect<string>>(7);
            builder.AddAttribute(8, "Style", "margin-top: -1px;");
            builder.AddAttribute(9, "Strict", true);
            builder.AddAttribute(10, "Variant", Variant.Outlined);
            builder.AddAttribute(11, "Format", "F2");
            builder.AddAttribute(12, "Value", _requestModel.AuditType);
            // Updates the category immediately; the matching list, if any was loaded earlier, is
            // shown without a new fetch.
            builder.AddAttribute(13, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { _requestModel.AuditType = value; }));
            builder.AddAttribute(14, "ChildContent", (RenderFragment)(items =>
            {
                // Each option shows a localized label but keeps the raw constant as its value,
                // which is the string DeserializeResult and the render branches compare.
                foreach (string item in EZIDConstants.AuditTypes)
                {
                    items.OpenComponent<MudSelectItem<string>>(0);
                    items.AddAttribute(1, "Value", item);
                    items.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, _localizer[item])));
                    items.CloseComponent();
                }
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "col-sm-3 col-lg-3 col-md-3");
            builder.OpenElement(17, "label");
            builder.AddContent(18, _localizer["From"]);
            builder.CloseElement();
            builder.OpenComponent<MudDatePicker>(19);
            builder.AddAttribute(20, "Style", "margin-top: -7px;padding:3px ");
            // The From date may be at most two days before today, while To may be today.
            builder.AddAttribute(21, "MaxDate", (DateTime?)DateTime.Today.AddDays(-2));
            builder.AddAttribute(22, "DateFormat", "MM/dd/yyyy");
            builder.AddAttribute(23, "Date", _requestModel.DateFrom);
            builder.AddAttribute(24, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, value => { _requestModel.DateFrom = value; }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "col-sm-3 col-lg-3 col-md-3");
            builder.OpenElement(27, "label");
            builder.AddContent(28, _localizer["To"]);
            builder.CloseElement();
            builder.OpenComponent<MudDatePicker>(29);
            builder.AddAttribute(30, "Style", "margin-top: -7px;padding:3px ");
            // The To date can be at most today, two days later than the From limit.
            builder.AddAttribute(31, "MaxDate", (DateTime?)DateTime.Today);
            builder.AddAttribute(32, "DateFormat", "MM/dd/yyyy");
            builder.AddAttribute(33, "Date", _requestModel.DateTo);
            builder.AddAttribute(34, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, value => { _requestModel.DateTo = value; }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "col-sm-3 col-lg-3 col-md-3");
            builder.OpenElement(37, "button");
            // The button starts GetAuditLogsAsync with the current category and dates.
            builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GetAuditLogsAsync));
            builder.AddAttribute(39, "class", "btn btn-primary");
            builder.AddAttribute(40, "style", " margin-top: 30px; ");
            builder.AddContent(41, _localizer["Get Logs"]);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// A null list means nothing has been fetched for this category yet, and an empty list
        /// means the fetch returned no rows; each gets its own message.
        /// </summary>
        private void RenderLogs<T>(RenderTreeBuilder builder, List<T> logs, string title, Func<Task> onDownload, Func<T, bool> filter, string imageAlt, string columnStyle, params AuditColumn<T>[] columns)
        {
            if (logs == null)
            {
                RenderHeading(builder, "h3", "Please select the type and time line for your logs");
                return;
            }
            if (!logs.Any())
            {
                RenderHeading(builder, "h3", "No logs were found for the selected time period");
                return;
            }

            // The card header carries the localized title and a Download button wired to the save
            // method for this category.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card box p-0 mb-2");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header  p-2 pl-5");
            builder.AddAttribute(4, "id", "faqhead1");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "row");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-sm-6 col-lg-6 col-md-6");
            builder.OpenElement(9, "h4");
            builder.AddAttribute(10, "style", "margin-top: 8px;margin-bottom: .5rem;");
            builder.AddContent(11, _localizer[title]);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "col-sm-6 col-lg-6 col-md-6");
            builder.OpenElement(14, "button");
            builder.AddAttribute(15, "class", "btn btn-primary float-right");
            // onDownload is the category's save method, so the button exports the whole stored
            // list, not just the rows that pass the current search.
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onDownload));
            builder.AddAttribute(17, "style", "padding: .1rem .75rem; border-radius: 8px  !important; margin-top: 6px");
            builder.AddContent(18, _localizer["Download"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "id", "faq1");
            builder.AddAttribute(21, "class", "collapse show");
            builder.AddAttribute(22, "aria-labelledby", "faqhead1");
            builder.AddAttribute(23, "data-parent", "#faq");
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "card-body");
            builder.OpenElement(26, "div");

            // MudTable applies the filter to each item of Items, so the search narrows the rows
            // shown and paged without changing the stored list.
            builder.OpenComponent<MudTable<T>>(27);
            builder.AddAttribute(28, "Items", logs);
            builder.AddAttribute(29, "Dense", false);
            builder.AddAttribute(30, "Hover", true);
            builder.AddAttribute(31, "SortLabel", "Sort By");
            builder.AddAttribute(32, "Elevation", 0);
            builder.AddAttribute(33, "Filter", filter);
            // The toolbar search field writes into _search, which the filter reads on the next
            // render.
            builder.AddAttribute(34, "ToolBarContent", (RenderFragment)RenderSearchField);
            // The first column gets the descending initial sort and the calendar icon, so each
            // column list puts its date column first to open newest first.
            builder.AddAttribute(35, "HeaderContent", (RenderFragment)(header => RenderHeaders(header, imageAlt, columnStyle, columns)));
            // The row fragment closes over the same column array as the headers, so cells line up
            // with headers by position.
            builder.AddAttribute(36, "RowTemplate", (RenderFragment<T>)(context => row => RenderRow(row, context, columnStyle, columns)));
            // Paging is applied after filtering, so the pager counts only rows that match the
            // search.
            builder.AddAttribute(37, "PagerContent", (RenderFragment)RenderPager);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Each value change stores the text in _search through an EventCallback, which re-renders
        /// the page so the table filters again.
        /// </summary>
        private void RenderSearchField(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudTextField<string>>(0);
            builder.AddAttribute(1, "Placeholder", "Search");
            builder.AddAttribute(2, "Adornment", Adornment.Start);
            builder.AddAttribute(3, "AdornmentIcon", SearchIcon);
            builder.AddAttribute(4, "IconSize", Size.Medium);
            builder.AddAttribute(5, "Class", "mt-0");
            builder.AddAttribute(6, "Value", _search);
            builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { _search = value; }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds one sortable header cell per column in array order, and each header sorts by that
        /// column's SortBy delegate.
        /// </summary>
        private void RenderHeaders<T>(RenderTreeBuilder builder, string imageAlt, string columnStyle, AuditColumn<T>[] columns)
        {
            for (int i = 0; i < columns.Length; i++)
            {
                AuditColumn<T> column = columns[i];
                // Only column 0 is treated specially; the flag is captured per iteration for use
                // inside the nested fragments.
                bool isFirst = i == 0;

                builder.OpenComponent<MudTh>(0);
                builder.AddAttribute(1, "style", columnStyle);
                builder.AddAttribute(2, "ChildContent", (RenderFragment)(label =>
                {
                    label.OpenComponent<MudTableSortLabel<T>>(0);
                    if (isFirst)
                    {
                        label.AddAttribute(1, "InitialDirection", SortDirection.Descending);
                    }
                    // Sorting uses the SortBy delegate, which may differ from the displayed Value,
                    // as in the nullable columns.
                    label.AddAttribute(2, "SortBy", column.SortBy);
                    label.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
                    {
                        if (isFirst)
                        {
                            // imageAlt is concatenated into raw markup, so it must not contain a
                            // double quote.
                            content.AddMarkupContent(0, "<img style=\"margin-right: 5px; margin-top: -4px;\" src=\"/images/app/calender.png\" alt=\"" + imageAlt + "\"> ");
                        }
                        // Column titles are localized here, while RenderRow uses the raw title as
                        // the cell's DataLabel.
                        content.AddContent(1, _localizer[column.Title]);
                    }));
                    label.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Emits one cell per column in the same order as RenderHeaders, so cell i always sits
        /// under header i.
        /// </summary>
        private void RenderRow<T>(RenderTreeBuilder builder, T item, string columnStyle, AuditColumn<T>[] columns)
        {
            foreach (AuditColumn<T> column in columns)
            {
                builder.OpenComponent<MudTd>(0);
                builder.AddAttribute(1, "style", columnStyle);
                builder.AddAttribute(2, "DataLabel", column.Title);
                // Value falls back to SortBy when no display delegate was given, so most columns
                // show exactly what they sort by.
                builder.AddAttribute(3, "ChildContent", (RenderFragment)(cell => cell.AddContent(0, column.Value(item))));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// The pager sits below the table and drives MudTable's paging over the filtered rows.
        /// </summary>
        private void RenderPager(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudTablePager>(0);
            // The table's page size choices are 10, 50 or 100 rows.
            builder.AddAttribute(1, "PageSizeOptions", new int[] { 10, 50, 100 });
            builder.CloseComponent();
        }

        /// <summary>
        /// An indeterminate circular spinner inside the loadingCenterHardHeight container stands in
        /// for content whose load has not finished.
        /// </summary>
        private void RenderLoading(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "loadingCenterHardHeight");
            builder.OpenComponent<MudProgressCircular>(2);
            builder.AddAttribute(3, "Color", Color.Info);
            builder.AddAttribute(4, "Size", Size.Large);
            builder.AddAttribute(5, "Indeterminate", true);
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// textKey goes through the localizer; a key with no resource entry is shown as written,
        /// which is how raw error text and headings render.
        /// </summary>
        private void RenderHeading(RenderTreeBuilder builder, string tag, string textKey, string style = null)
        {
            // The style attribute is written only when one is given, so plain headings carry no
            // empty style.
            builder.OpenElement(0, tag);
            if (style != null)
            {
                builder.AddAttribute(1, "style", style);
            }
            builder.AddContent(2, _localizer[textKey]);
            builder.CloseElement();
        }

        /// <summary>
        /// Pairs a header title with the key used for sorting and the value shown in the cell. When
        /// no separate value is given, the sort key is also displayed.
        /// </summary>
        private sealed class AuditColumn<T>
        {
            /// <summary>
            /// When value is null, the sort delegate is reused for display, for example the
            /// certificate Expiry Date column both sorts and shows x.ExpiryDate.
            /// </summary>
            public AuditColumn(string title, Func<T, object> sortBy, Func<T, object> value = null)
            {
                Title = title;
                SortBy = sortBy;
                Value = value ?? sortBy;
            }

            public string Title { get; }
            public Func<T, object> SortBy { get; }
            public Func<T, object> Value { get; }
        }

        #endregion

        /// <summary>
        /// Shared by all four tables, so a search typed in one category still filters the next one
        /// shown.
        /// </summary>
        private string _search = string.Empty;
        /// <summary>
        /// Null until a PUK change fetch succeeds, and replaced only by the next successful fetch
        /// of that category.
        /// </summary>
        private List<DBPUKChangedAudit> _pukChanges;
    }
}
