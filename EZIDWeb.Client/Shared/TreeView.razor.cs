using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using SSHCertificatesClientSide.Services;
using CyretroUIShared.Models;
using Microsoft.AspNetCore.Components.Web;
using CyretroCore.Core.Processor.Models;
using BlazorApplicationInsights.Models;
using Microsoft.Extensions.Localization;
using MudBlazor;
using CyretroCore.Core.Processor.Services;
using EZIDSharedComponents.ResourceFiles;
using EZIDWeb.Shared.Services;
using EZIDWeb.Shared.Models;

namespace EZIDWeb.Client.Shared
{
	public partial class TreeView
	{
        
	}
}
