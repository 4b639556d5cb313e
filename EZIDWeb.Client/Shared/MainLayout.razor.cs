using BlazorApplicationInsights;
using CyretroUIShared.Models;
using CyretroUIShared.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using SSHCertificatesClientSide.Services;

namespace EZIDWeb.Client.Shared
{
	public partial class MainLayout
	{
		
	}
}
