/*
 * Backs an authorized HR page that loads HR user records from the backend, lets the user add or
 * delete a record, and filters the table by a search string. On load, GetHRInfoAsync fetches every
 * record; if that call fails, it falls back to asking the backend whether the current user is an
 * HR admin. Add and delete post JSON to the backend, unwrap a nested result model from the
 * response message, report outcomes in snackbars, then reload the list. The _addingUser and
 * _elementDeleting fields mark an operation as in progress while its request runs.
 */
using System.Text.Json;
using BlazorApplicationInsights.Interfaces;
using EZIDSharedComponents.ResourceFiles;
using EZIDWeb.Shared.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Localization;
using MudBlazor;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Client.Pages;

[Authorize]
[Route("/HRInfo")]
public partial class HRInfo
{
    #region Code/Markup Separation Vars

    //Dependency Injections
    [Inject]
    private NavigationManager _navigationManager { get; set; }

    [Inject]
    private HTTPClientBackendService _httpService { get; set; }

    [Inject]
    private IApplicationInsights AppInsights { get; set; }

    [Inject]
    private ISnackbar Snackbar { get; set; }

    [Inject]
    private IStringLocalizer<Resource> _localizer { get; set; }

    #endregion Code/Markup Separation Vars

    /// <summary>
    /// Null until the first successful load, and left unchanged when a later load fails.
    /// </summary>
    private HRResponseModel _hrUsers;
    private bool _loading;
    /// <summary>
    /// Set true by a successful list load; otherwise it takes the answer from the admin check, and
    /// it stays false if both calls fail.
    /// </summary>
    private bool _hasAccess;
    private bool _addingUser;
    /// <summary>
    /// Holds the record being deleted until its request finishes, then goes back to null.
    /// </summary>
    private DBHRInfoModel _elementDeleting;
    #region Filters

    #region Form

    private DBHRInfoModel _newUser = new();

    #endregion

    #region Table

    private string _tableSearch = "";

    #endregion
    #endregion
    protected override async Task OnInitializedAsync()
    {
        // Replaces the field initializer so that a new form record starts with Active set to true.
        _newUser = new DBHRInfoModel
        {
            Active = true
        };
        _loading = true;
        await GetHRInfoAsync();
        _loading = false;
    }
    
    private async Task GetHRInfoAsync()
    {
        APIResultModel response = await _httpService.CallGetApiAsync($"{_navigationManager.BaseUri}api/HR/GetAllHRUsers");
        if (response.Success)
        {
            _hrUsers = JsonSerializer.Deserialize<HRResponseModel>(response.Message);
            _hasAccess = true;
        }
        else
        {
            // When the list call fails, access is decided by the admin check instead, and _hrUsers
            // keeps its previous value.
            await CheckHRAdminAsync();
        }
    }

    private async Task AddUserAsync()
    {
        _addingUser = true;
        // The endpoint takes a list, so the single form record is sent as a one-element list.
        APIResultModel response = await _httpService.PostToBackend($"{_navigationManager.BaseUri}api/HR/AddHRUsers", JsonSerializer.Serialize(new List<DBHRInfoModel>{_newUser}));
        if (response.Success)
        {
            // The outer Message holds a second serialized APIResultModel. A JSON null turns into a
            // failure result with a fixed message.
            response = JsonSerializer.Deserialize<APIResultModel>(response.Message) ?? new APIResultModel(false, "Error contacting server, please try again");
            if (response.Success)
            {
                // The inner Message splits the outcome into Added, Updated and Invalid lists, and
                // each entry is reported by its email.
                HRAddResponseModel responseModel = JsonSerializer.Deserialize<HRAddResponseModel>(response.Message);
                if (responseModel is not null)
                {
                    foreach (var responseAdded in responseModel.Added)
                    {
                        Snackbar.Add($"{_localizer["Successfully added"]} {responseAdded.Email}", Severity.Success);
                    }
                    foreach (var updated in responseModel.Updated)
                    {
                        Snackbar.Add($"{_localizer["Successfully updated"]} {updated.Email}", Severity.Success);
                    }
                    foreach (var invalid in responseModel.Invalid)
                    {
                        Snackbar.Add($"{invalid.Email} {_localizer["was invalid"]}", Severity.Error);
                    }
                }
            }
            else
            {
                // In this branch response.Success is false, so the severity is always Error.
                Snackbar.Add(response.Message, response.Success ? Severity.Success : Severity.Error);
            }
            // Reloads after any reply from the server, even when the inner result reports failure.
            await GetHRInfoAsync();
        }
        else
        {
            Snackbar.Add(response.Message, Severity.Error);
        }
        _addingUser = false;
    }

    private async Task DeleteUserAsync(DBHRInfoModel deletedElement)
    {
        _elementDeleting = deletedElement;
        // The record is identified to the backend only by its email, sent as a one-element list.
        APIResultModel response = await _httpService.PostToBackend($"{_navigationManager.BaseUri}api/HR/DeleteHRUsers", JsonSerializer.Serialize(new List<string>{deletedElement.Email}));
        if (response.Success)
        {
            response = JsonSerializer.Deserialize<APIResultModel>(response.Message) ?? new APIResultModel(false, "Error contacting server, please try again");
            Snackbar.Add(response.Message, response.Success ? Severity.Success : Severity.Error);
            await GetHRInfoAsync();
        }
        else
        {
            Snackbar.Add(response.Message, Severity.Error);
        }
        _elementDeleting = null;
    }

    /// <summary>
    /// An empty or whitespace search matches every row. Otherwise the search is a case-insensitive
    /// substring test over FirstName, LastName, Email, Alias, ManagerEmail and then Clearances, so
    /// "smi" matches LastName "Smith".
    /// </summary>
    private bool FilterFunc(DBHRInfoModel element)
    {
        if (string.IsNullOrWhiteSpace(_tableSearch))
        {
            return true;
        }

        if (element.FirstName.Contains(_tableSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        if (element.LastName.Contains(_tableSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        if (element.Email.Contains(_tableSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        if (element.Alias.Contains(_tableSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        if (element.ManagerEmail.Contains(_tableSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        return element.Clearances.Contains(_tableSearch, StringComparison.OrdinalIgnoreCase);
    }

    private async Task CheckHRAdminAsync()
    {
        APIResultModel response = await _httpService.CallGetApiAsync($"{_navigationManager.BaseUri}api/HR/AmIAdmin");
        if (response.Success)
        {
            // On success, the message body is a JSON boolean such as true or false.
            _hasAccess = JsonSerializer.Deserialize<bool>(response.Message);
        }
        else
        {
            // Uses the default severity and leaves _hasAccess at its previous value.
            Snackbar.Add("Error contacting server, please refresh the page");
        }
    }
}
