// Stand-in for the maker's SSHManWeb.Shared.Models.UserInfoFromClaimsModel: the caller read from
// the sign-in claims.
namespace SSHManWeb.Shared.Models
{
    public class UserInfoFromClaimsModel
    {
        public string TenantId { get; set; }
        public string UserGuid { get; set; }
        public string UserName { get; set; }
        public string Type { get; set; }
    }
}
