using BlazorApplicationInsights.Interfaces;
using EZIDWeb.Client.Shared;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using CyretroCore.Core.Processor.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using System.Text.Json;

namespace EZIDWeb.Client.Pages
{
    [Authorize]
    [Route("/Callback")]
    public partial class Callback
    {
		
    }
}
