// Stand-in registration for the identity provider: puts StandInSignIn in place of the framework's
// remote-authentication service, authentication-state provider and access-token provider.
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace ClientStubs.SignIn
{
    public static class StandInSignInServiceCollectionExtensions
    {
        /// <summary>
        /// Call after AddRemoteAuthentication/AddMsalAuthentication, which keep supplying the paths
        /// provider, SignOutSessionStateManager and the authorization message handlers.
        /// </summary>
        public static IServiceCollection AddStandInSignIn(this IServiceCollection services)
        {
            services.RemoveAll<AuthenticationStateProvider>();
            services.RemoveAll<IRemoteAuthenticationService<RemoteAuthenticationState>>();
            services.RemoveAll<IAccessTokenProvider>();
            services.AddScoped<StandInSignIn>();
            services.AddScoped<AuthenticationStateProvider>(sp => sp.GetRequiredService<StandInSignIn>());
            services.AddScoped<IRemoteAuthenticationService<RemoteAuthenticationState>>(sp => sp.GetRequiredService<StandInSignIn>());
            services.AddScoped<IAccessTokenProvider>(sp => sp.GetRequiredService<StandInSignIn>());
            return services;
        }
    }
}
