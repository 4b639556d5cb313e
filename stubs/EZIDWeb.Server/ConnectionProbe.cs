// Stands in for the backend's calls to other machines (a SIEM ingestion endpoint, a CA agent):
// it makes a real HTTP request to the address it is given and reports whether anything answered.
using System.Net;

namespace EZIDWeb.Server
{
    public static class ConnectionProbe
    {
        private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(5) };

        /// <summary>
        /// An absolute http(s) URL is used as given. A bare host[:port][/path] gets http:// when the
        /// host is this machine (localhost or a loopback address), https:// otherwise. Null when it
        /// cannot be made into a URL.
        /// </summary>
        public static Uri BuildUrl(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                return null;
            }
            address = address.Trim();
            if (Uri.TryCreate(address, UriKind.Absolute, out Uri absolute) && (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps))
            {
                return absolute;
            }
            if (address.Contains("://") || !Uri.TryCreate("http://" + address, UriKind.Absolute, out Uri local))
            {
                return null;
            }
            bool loopback = local.IsLoopback || (IPAddress.TryParse(local.DnsSafeHost, out IPAddress ip) && IPAddress.IsLoopback(ip));
            return loopback ? local : new UriBuilder(local) { Scheme = Uri.UriSchemeHttps, Port = local.IsDefaultPort ? -1 : local.Port }.Uri;
        }

        /// <summary>Any HTTP answer counts as reachable; the error text is returned when nothing answered.</summary>
        public static async Task<(bool Reached, string Detail)> ProbeAsync(Uri url)
        {
            try
            {
                using HttpResponseMessage response = await Http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
                return (true, $"HTTP {(int)response.StatusCode}");
            }
            catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException)
            {
                return (false, ex is TaskCanceledException ? "no answer within 5 seconds" : ex.Message);
            }
        }
    }
}
