using System.Text.Json;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using MudBlazor;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using CyretroCore.Core.Models;
using Microsoft.AspNetCore.Components.Web;
using CyretroUIShared.Models;
using Microsoft.AspNetCore.Components.Authorization;
using EZIDWeb.Client.Shared;
using EZIDSharedComponents.ResourceFiles;
using BlazorApplicationInsights;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/Register")]
    public partial class Register
    {
        
    }
}
