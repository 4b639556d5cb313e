using System.Text.Json;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using SSHManWeb.Shared.Models;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using EZIDWeb.Client.Shared;
using MudBlazor;
using MudBlazor.Charts;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/Subscription")]
    public partial class Subscription
    {
       
    }
}
