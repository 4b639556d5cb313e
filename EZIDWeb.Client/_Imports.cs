using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using EZIDWeb.Client;
using EZIDWeb.Client.Shared;
using System.Net.Http;
using Microsoft.Extensions.Localization;
using System.Text.Json.Serialization;
using System.Text.Json;
