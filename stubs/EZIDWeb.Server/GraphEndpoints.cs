// Stands in for Microsoft Graph's directory search (v1.0/users and v1.0/groups with
// $filter=startswith(displayName,'…')), answered from the directory in standin-data.json.
using System.Text.RegularExpressions;

namespace EZIDWeb.Server
{
    public static class GraphEndpoints
    {
        private static readonly Regex StartsWith = new(@"^\s*startswith\(\s*displayName\s*,\s*'((?:[^']|'')*)'\s*\)\s*$", RegexOptions.IgnoreCase);

        public static void Map(IEndpointRouteBuilder app)
        {
            RouteGroupBuilder g = app.MapGroup("/graph/v1.0");

            g.MapGet("/users", (HttpContext ctx, StandInStore store) => Search(ctx, store.Data.Tenants.SelectMany(t => t.Users)
                .Select(u => new GraphObject(u.Id, u.DisplayName, u.UserPrincipalName))));

            g.MapGet("/groups", (HttpContext ctx, StandInStore store) => Search(ctx, store.Data.Tenants.SelectMany(t => t.Groups)
                .Select(gr => new GraphObject(gr.Id, gr.DisplayName, null))));
        }

        private record GraphObject(string id, string displayName, string userPrincipalName);

        /// <summary>Case-insensitive display-name prefix match; no $filter lists everything.</summary>
        private static IResult Search(HttpContext ctx, IEnumerable<GraphObject> objects)
        {
            string filter = ctx.Request.Query["$filter"].ToString();
            if (!string.IsNullOrWhiteSpace(filter))
            {
                Match m = StartsWith.Match(filter);
                if (!m.Success)
                {
                    return Results.Json(new { error = new { code = "BadRequest", message = "Unsupported $filter; only startswith(displayName,'…') is served." } }, statusCode: StatusCodes.Status400BadRequest);
                }
                string prefix = m.Groups[1].Value.Replace("''", "'");
                objects = objects.Where(o => o.displayName != null && o.displayName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
            }
            // Microsoft Graph honours $top and $select and pages its results, but this stub
            // ignores those options and returns every match in one reply, sorted by display name.
            return Reply.Bare(new { value = objects.OrderBy(o => o.displayName).ToList() });
        }
    }
}
