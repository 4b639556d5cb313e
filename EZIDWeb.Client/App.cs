/*
 * Builds one light-palette theme in the constructor and keeps it in a private field. Only the
 * primary, surface, table-line, striped-row and input-line colors are set, so every other theme
 * value keeps the MudBlazor default.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Services;
using Microsoft.Extensions.Localization;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;
using SSHManWeb.Shared.Models.Enums;
using System.Net.Http.Headers;
using System.Text.Json;
using BlazorApplicationInsights;
using BlazorApplicationInsights.Interfaces;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using Microsoft.JSInterop;
using SSHCertificatesClientSide.Models;
namespace EZIDWeb.Client
{
    public partial class App
    {
        private MudTheme ezsshTheme;

        public App()
        {
            // The table-line color has an alpha of zero, so table lines are fully transparent.
            ezsshTheme = new MudTheme { PaletteLight = new PaletteLight { Primary = "#0a8ce5", Surface = "#f6f8fe", TableLines = "rgba(0,0,0, 0)", TableStriped = "#ffffff", LinesInputs = "#ced4da" } };
        }
    }
}
