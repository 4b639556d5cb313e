// Stand-in for the maker's SSHManWeb.Shared.Models.AppConstants: the SIEM providers that Settings
// and EZIDValidationService compare exactly.
namespace SSHManWeb.Shared.Models
{
    public static class AppConstants
    {
        public static List<string> SIEMTYPES = new() { "Sentinel", "Crowd Strike LogScale" };
    }
}

namespace SSHManWeb.Shared.Models.Enums
{
}
