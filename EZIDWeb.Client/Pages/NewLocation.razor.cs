using System.Text.Json;
using BlazorApplicationInsights.Models;
using EZIDSharedComponents.Models;
using EZIDSharedComponents.ResourceFiles;
using EZIDWeb.Client.Shared;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using CyretroCore.Core.Abstraction;
using CyretroCore.Core.Processor.Models;
using CyretroCore.Core.Processor.Services;
using CyretroCore.Core.Storage.Models.Base;
using CyretroUIShared.Components;
using CyretroUIShared.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/NewLocation")]
    public partial class NewLocation
    {
        
    }
}
