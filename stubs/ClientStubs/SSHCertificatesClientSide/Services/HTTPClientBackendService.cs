// Stand-in for the maker's SSHCertificatesClientSide.Services.HTTPClientBackendService: GET, POST and
// DELETE calls to the backends through an HttpClient that carries the signed-in user's access token.
using Microsoft.Extensions.Configuration;
using SSHManWeb.Shared.Models;

namespace SSHCertificatesClientSide.Services
{
    public class HTTPClientBackendService
    {
        private readonly HttpClient _http;

        public HTTPClientBackendService(HttpClient http, IConfiguration config)
        {
            _http = http;
            // The "BackendUrl" setting is resolved against the client's base address, so "/" or ""
            // names the app's own origin.
            string setting = config["BackendUrl"] ?? string.Empty;
            string url = (_http.BaseAddress != null ? new Uri(_http.BaseAddress, setting) : new Uri(setting)).ToString();
            BackendUrl = url.EndsWith('/') ? url : url + "/";
        }

        /// <summary>Base address of the second backend, ending in "/".</summary>
        public string BackendUrl { get; }

        public Task<APIResultModel> CallGetApiAsync(string url)
        {
            return BackendReply.ReadAsync(() => _http.GetAsync(url));
        }

        public Task<APIResultModel> PostToBackend(string url, string json)
        {
            return BackendReply.ReadAsync(() => _http.PostAsync(url, new StringContent(json ?? string.Empty, System.Text.Encoding.UTF8, "application/json")));
        }

        public Task<APIResultModel> SendDelete(string url)
        {
            return BackendReply.ReadAsync(() => _http.DeleteAsync(url));
        }
    }
}
