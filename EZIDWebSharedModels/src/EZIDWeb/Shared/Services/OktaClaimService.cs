/*
 * Reads three claims from a ClaimsPrincipal into a UserInfoFromClaimsModel: "uid" as the user
 * GUID, "iss" as the tenant ID and the nameidentifier claim as the user name.
 */
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Web;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Shared.Services
{

    public static class OktaClaimService
    {

        public static UserInfoFromClaimsModel GetClaimUserInfo(ClaimsPrincipal user)
        {
            UserInfoFromClaimsModel userInfo = new()
            {
                TenantId = OktaClaimService.GetTenantID(user),
                UserGuid = OktaClaimService.GetUserObjectID(user),
                UserName = OktaClaimService.GetUserUPN(user),
                Type = "User"
            };

            // A missing uid or iss claim gives null and a missing nameidentifier gives "", and
            // this check rejects both. For example, a principal with uid and iss but no
            // nameidentifier returns null.
            if (string.IsNullOrWhiteSpace(userInfo.UserName) || string.IsNullOrWhiteSpace(userInfo.TenantId) || string.IsNullOrWhiteSpace(userInfo.UserGuid))
            {
                return null;
            }
            return userInfo;
        }


        /// <summary>
        /// aka Objectid
        /// </summary>
        public static string GetUserObjectID(ClaimsPrincipal user)
        {

            // FindFirst takes the first matching claim, and the null-conditional turns a missing
            // claim into null.
            return user.FindFirst(c => c.Type == "uid")?.Value;
        }

        private static string GetUserUPN(ClaimsPrincipal user)
        {
            return user.FindFirst("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier")?.Value ?? "";
        }

        private static string GetTenantID(ClaimsPrincipal user)
        {
            return user.FindFirst(c => c.Type == "iss")?.Value;
        }

    }
}
