/*
 * Declares the state of this partial component: injected navigation, backend HTTP, app store,
 * snackbar and telemetry services, the cascaded authentication state, two opt-out flags and a
 * loading flag. The code here only declares them and does not act on them.
 */
using System.Text.Json;
using BlazorApplicationInsights.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using EZIDSharedComponents.Models;
using EZIDSharedComponents.ResourceFiles;
using CyretroCore.Core.Processor.Models;
using CyretroCore.Core.Processor.Services;
using Microsoft.Extensions.Localization;
using MudBlazor;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using EZIDWeb.Client.Shared;

namespace EZIDWeb.Client.Pages
{
	public partial class EZFilter
	{
		[Inject] private NavigationManager _navigationManager { get; set; }
		[Inject] private HTTPClientBackendService _httpService { get; set; }
		[Inject] private AppStoreModel _appStore { get; set; }
		[Inject] private ISnackbar _snackbar { get; set; }
		[Inject] private IApplicationInsights _applicationInsights { get; set; }

		[CascadingParameter]
		private Task<AuthenticationState> AuthenticationStateTask { get; set; }

		/// <summary>
		/// Both flags are component parameters that default to false, so a parent switches them on
		/// only by passing true.
		/// </summary>
		[Parameter] public bool disableAddNewGroup { get; set; } = false;
		[Parameter] public bool disableAddNewUser { get; set; } = false;

		private bool _loading = false;

	}
}
