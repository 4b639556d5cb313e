using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Localization;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Client.Shared
{
	public partial class LoginComponent
	{
		
	}
}
