using System.Text.Json;
using BlazorApplicationInsights.Models;
using EZIDSharedComponents.Models;
using CyretroCore.Core.Processor.Services;
using CyretroUIShared.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using MudBlazor;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;
using EZIDWeb.Client.Shared;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/ManageAuthenticators")]
    public partial class ManageAuthenticators
    {
        
    }
}
