using BlazorApplicationInsights.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Logging.Abstractions;

namespace EZIDWeb.Client.Shared
{
	public partial class LogoutComponent
	{
       
	}
}
