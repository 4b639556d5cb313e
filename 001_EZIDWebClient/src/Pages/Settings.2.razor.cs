using System.Text.Json;
using CyretroUIShared.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using MudBlazor;
using SSHCertificatesClientSide.Services;
using EZIDSharedComponents.Models;
using SSHManWeb.Shared.Models;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using CyretroUIShared.Components;
using EZIDWeb.Client.Shared;
using CyretroCore.Core.Processor.Models;
using Microsoft.AspNetCore.Components.Web;
using BlazorApplicationInsights.Models;

namespace EZIDWeb.Client.Pages
{
    public partial class Settings
    {
       
    }
}
