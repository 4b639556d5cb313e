// Stand-in for the maker's SSHManWeb.Shared.Helpers.FileUtil: CSV text of a list's public
// properties, and a browser download through the page's "saveAsFile" script.
using System.Reflection;
using System.Text;
using Microsoft.JSInterop;

namespace SSHManWeb.Shared.Helpers
{
    public static class FileUtil
    {
        public static string GetCSVString<T>(List<T> items)
        {
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            StringBuilder sb = new();
            sb.AppendLine(string.Join(",", props.Select(p => Escape(p.Name))));
            foreach (T item in items ?? new List<T>())
            {
                sb.AppendLine(string.Join(",", props.Select(p => Escape(Convert.ToString(p.GetValue(item))))));
            }
            return sb.ToString();
        }

        public static async Task SaveAs(IJSRuntime js, string fileName, byte[] content)
        {
            await js.InvokeVoidAsync("saveAsFile", fileName, Convert.ToBase64String(content));
        }

        private static string Escape(string value)
        {
            value ??= string.Empty;
            return value.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? $"\"{value.Replace("\"", "\"\"")}\"" : value;
        }
    }
}
