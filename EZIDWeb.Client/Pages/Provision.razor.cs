using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.WebUtilities;
using MudBlazor;
using CyretroCore.Core.Processor.Services;
using BlazorApplicationInsights.Models;
using CyretroCore.Core.Processor.Models;
using SSHCertificatesClientSide.Services;
using Microsoft.Extensions.Localization;
using EZIDSharedComponents.Models;
using SSHManWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using EZIDWeb.Shared.Models;
using EZIDWeb.Client.Shared;
using EZIDSharedComponents.ResourceFiles;

namespace EZIDWeb.Client.Pages
{
    [Route("/Provision")]
    public partial class Provision
    {
        
    }
}
