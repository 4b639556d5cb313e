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
	[Route("/DeviceInfo")]
	public partial class DeviceInfo
	{
		
	}
}
