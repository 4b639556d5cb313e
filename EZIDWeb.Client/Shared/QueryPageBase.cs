using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;

namespace EZIDWeb.Client.Shared
{
    /// <summary>
    /// Base of the remote-resource pages, which read their parameters from the query string.
    /// </summary>
    public class QueryPageBase : ComponentBase
    {
        /// <summary>
        /// The first value of key in uri's query, or null when it is absent.
        /// </summary>
        protected static string GetQueryValue(string key, string uri)
        {
            return QueryHelpers.ParseQuery(new Uri(uri).Query).TryGetValue(key, out var value) ? value.FirstOrDefault() : null;
        }
    }
}
