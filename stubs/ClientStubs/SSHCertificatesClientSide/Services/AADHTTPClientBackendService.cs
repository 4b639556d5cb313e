// Stand-in for the maker's SSHCertificatesClientSide.Services.AADHTTPClientBackendService: GET calls to
// the directory (Microsoft Graph) relative to the HttpClient's base address.
using SSHManWeb.Shared.Models;

namespace SSHCertificatesClientSide.Services
{
    public class AADHTTPClientBackendService
    {
        private readonly HttpClient _http;

        public AADHTTPClientBackendService(HttpClient http)
        {
            _http = http;
        }

        public Task<APIResultModel> CallGetApiAsync(string relativeUrl)
        {
            return BackendReply.ReadAsync(() => _http.GetAsync(relativeUrl));
        }
    }
}
