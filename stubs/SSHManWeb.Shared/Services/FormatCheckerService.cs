// Stand-in for the maker's SSHManWeb.Shared.Services.FormatCheckerService.
namespace SSHManWeb.Shared.Services
{
    public static class FormatCheckerService
    {
        public static bool IsGuid(string value)
        {
            return Guid.TryParse(value, out _);
        }
    }
}
