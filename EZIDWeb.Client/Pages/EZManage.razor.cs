using System.Text.Json;
using EZIDSharedComponents.Models;
using CyretroUIShared.Models;
using CyretroUIShared.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using MudBlazor;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;
using BlazorApplicationInsights.Models;
using EZIDWeb.Client.Shared;
using EZIDWeb.Shared.Models;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/EZManage")]
    public partial class EZManage
    {
        
    }
}
