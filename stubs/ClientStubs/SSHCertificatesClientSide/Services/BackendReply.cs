// Stand-in helper for the maker's client HTTP services: turns an HTTP reply (or a transport failure)
// into the APIResultModel the pages read.
using SSHManWeb.Shared.Models;

namespace SSHCertificatesClientSide.Services
{
    internal static class BackendReply
    {
        // 2xx gives Success with the body text. Any other status gives a failure whose message is the
        // body text, or the status when the body is empty. A transport failure gives its message.
        internal static async Task<APIResultModel> ReadAsync(Func<Task<HttpResponseMessage>> send)
        {
            try
            {
                using HttpResponseMessage response = await send();
                string body = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    return new APIResultModel(true, body);
                }
                return new APIResultModel(false, string.IsNullOrWhiteSpace(body) ? $"{(int)response.StatusCode} {response.ReasonPhrase}" : body);
            }
            catch (HttpRequestException ex)
            {
                return new APIResultModel(false, ex.Message);
            }
        }
    }
}
