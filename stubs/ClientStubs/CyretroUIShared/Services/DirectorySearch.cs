// Stand-in for the maker's CyretroUIShared directory lookup: searches users (and groups) by the start
// of their display name through the Graph client and turns the hits into AADObjectModel entries.
using System.Text.Json;
using SSHCertificatesClientSide.Services;
using SSHManWeb.Shared.Models;

namespace CyretroUIShared.Services
{
    public static class DirectorySearch
    {
        public static async Task<List<AADObjectModel>> SearchAsync(AADHTTPClientBackendService graph, string text, bool includeGroups)
        {
            List<AADObjectModel> found = new();
            if (string.IsNullOrWhiteSpace(text))
            {
                return found;
            }
            // OData doubles a quote inside a string literal.
            string filter = Uri.EscapeDataString($"startswith(displayName,'{text.Trim().Replace("'", "''")}')");
            await AddHitsAsync(graph, $"v1.0/users?$filter={filter}", "User", found);
            if (includeGroups)
            {
                await AddHitsAsync(graph, $"v1.0/groups?$filter={filter}", "Group", found);
            }
            return found;
        }

        // Reads Graph's {"value":[{"id","displayName",...}]} reply; a failed call adds nothing.
        private static async Task AddHitsAsync(AADHTTPClientBackendService graph, string url, string objectType, List<AADObjectModel> found)
        {
            APIResultModel result = await graph.CallGetApiAsync(url);
            if (!result.Success)
            {
                return;
            }
            using JsonDocument doc = JsonDocument.Parse(result.Message);
            if (!doc.RootElement.TryGetProperty("value", out JsonElement items))
            {
                return;
            }
            foreach (JsonElement item in items.EnumerateArray())
            {
                found.Add(new AADObjectModel(item.GetProperty("id").GetString(), item.GetProperty("displayName").GetString(), objectType));
            }
        }
    }
}
