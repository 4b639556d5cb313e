// Stands in for the backend's sign-in check: reads the caller from the stand-in access token
// ("Bearer stub.<base64url JSON of claims>") into the claims OktaClaimService reads.
using System.Security.Claims;
using System.Text;
using System.Text.Json;
using EZIDWeb.Shared.Services;
using Microsoft.AspNetCore.WebUtilities;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Server
{
    /// <summary>The signed-in caller: the claims OktaClaimService returns, plus the display name.</summary>
    public record Caller(UserInfoFromClaimsModel Info, string DisplayName)
    {
        public string TenantId => Info.TenantId;
        public string Id => Info.UserGuid;
        public string Upn => Info.UserName;
    }

    public static class StandInAuth
    {
        private const string Prefix = "Bearer stub.";

        /// <summary>The caller named by the Authorization header, or null when it is missing or invalid.</summary>
        public static Caller ReadCaller(HttpContext ctx)
        {
            string header = ctx.Request.Headers.Authorization.ToString();
            if (!header.StartsWith(Prefix, StringComparison.Ordinal))
            {
                return null;
            }
            try
            {
                byte[] json = Base64UrlTextEncoder.Decode(header.Substring(Prefix.Length).Trim());
                using JsonDocument doc = JsonDocument.Parse(Encoding.UTF8.GetString(json));
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                {
                    return null;
                }
                List<Claim> claims = doc.RootElement.EnumerateObject()
                    .Where(p => p.Value.ValueKind == JsonValueKind.String)
                    .Select(p => new Claim(p.Name, p.Value.GetString()))
                    .ToList();
                ClaimsPrincipal user = new(new ClaimsIdentity(claims, "stub"));
                UserInfoFromClaimsModel info = OktaClaimService.GetClaimUserInfo(user);
                return info == null ? null : new Caller(info, user.FindFirst("name")?.Value ?? info.UserName);
            }
            catch (Exception ex) when (ex is FormatException or JsonException or ArgumentException)
            {
                return null;
            }
        }

        /// <summary>Answers 401 unless the request carries a valid token; the caller is kept for the handler.</summary>
        public static RouteGroupBuilder RequireCaller(this RouteGroupBuilder group)
        {
            group.AddEndpointFilter(async (context, next) =>
            {
                Caller caller = ReadCaller(context.HttpContext);
                if (caller == null)
                {
                    return Results.Text("Unauthorized: missing or invalid access token", "text/plain", statusCode: StatusCodes.Status401Unauthorized);
                }
                context.HttpContext.Items[typeof(Caller)] = caller;
                return await next(context);
            });
            return group;
        }

        public static Caller Caller(this HttpContext ctx) => (Caller)ctx.Items[typeof(Caller)];
    }
}
