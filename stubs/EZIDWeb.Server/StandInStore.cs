// Stands in for the backend's database and the tenant directory: per-tenant state kept in memory
// for the life of the process, seeded from standin-data.json (directory users and groups, the
// second backend's EZ smart-card resources, the card inventory).
using System.Collections.Concurrent;
using System.Text.Json;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Server
{
    public class DirectoryUser
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public string UserPrincipalName { get; set; }
    }

    public class DirectoryGroup
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public List<string> Members { get; set; } = new();
    }

    public class DirectoryTenant
    {
        public string TenantId { get; set; }
        public List<DirectoryUser> Users { get; set; } = new();
        public List<DirectoryGroup> Groups { get; set; } = new();
        public List<DBStoreLocationsEZSCResource> Resources { get; set; } = new();
    }

    public class InventoryItem
    {
        public string KeyName { get; set; }
        public string ImageUrl { get; set; }
        public int Stock { get; set; }
    }

    public class StandInData
    {
        public List<DirectoryTenant> Tenants { get; set; } = new();
        public List<InventoryItem> Inventory { get; set; } = new();
    }

    /// <summary>A stored card request; the review date is kept beside the client's model and never sent.</summary>
    public class StoredSCRequest : DBSCRequestModel
    {
        public DateTime? DateReviewed { get; set; }
    }

    /// <summary>An authenticator setting of the second backend.</summary>
    public class StoredMFASetting : MFASettingsInfoResult
    {
        public string SubscriptionID { get; set; }
    }

    /// <summary>Everything stored for one tenant. Handlers lock the instance while they read or change it.</summary>
    public class TenantState
    {
        public SubscriptionModel Sub { get; set; }
        public List<AADObjectModel> HRAdmins { get; set; } = new();
        public List<string> BlockedPins { get; } = new();
        public List<StoredSCRequest> Requests { get; } = new();
        public List<DomainDetailsModel> Domains { get; } = new();
        public List<DBHRInfoModel> HR { get; } = new();
        public List<DBSupportReq> SupportRequests { get; } = new();
        public List<DBSmartCardCertificates> CertificateAudit { get; } = new();
        public List<DBPUKRetrievalAudit> PUKRetrievals { get; } = new();
        public List<DBPUKChangedAudit> PUKChanges { get; } = new();
        public List<DBStoreLocationsEZSCResource> Resources { get; set; } = new();
        public List<StoredMFASetting> MFASettings { get; } = new();
    }

    public class StandInStore
    {
        private readonly ConcurrentDictionary<string, TenantState> _tenants = new(StringComparer.OrdinalIgnoreCase);

        public StandInData Data { get; }

        public StandInStore(StandInData data)
        {
            Data = data ?? new StandInData();
        }

        public static StandInStore Load(string path)
        {
            return new StandInStore(JsonSerializer.Deserialize<StandInData>(File.ReadAllText(path)));
        }

        public DirectoryTenant Directory(string tenantId)
        {
            return Data.Tenants.FirstOrDefault(t => Same(t.TenantId, tenantId)) ?? new DirectoryTenant { TenantId = tenantId };
        }

        /// <summary>The tenant's state; a tenant seen for the first time gets its own copy of the file's resources.</summary>
        public TenantState For(string tenantId)
        {
            return _tenants.GetOrAdd(tenantId, id => new TenantState
            {
                Resources = JsonSerializer.Deserialize<List<DBStoreLocationsEZSCResource>>(JsonSerializer.Serialize(Directory(id).Resources))
            });
        }

        /// <summary>Whether the caller is in the list, by object ID directly or through a directory group.</summary>
        public bool IsIn(List<AADObjectModel> list, Caller caller)
        {
            if (list == null)
            {
                return false;
            }
            DirectoryTenant dir = Directory(caller.TenantId);
            return list.Where(o => o != null && !string.IsNullOrWhiteSpace(o.ObjectId)).Any(o =>
                Same(o.ObjectId, caller.Id) ||
                dir.Groups.Any(g => Same(g.Id, o.ObjectId) &&
                                    g.Members.Any(m => Same(m, caller.Id))));
        }

        /// <summary>IDs, names and e-mails are compared without regard to case.</summary>
        public static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        /// <summary>Runs the handler with the caller and the caller's tenant state locked.</summary>
        public static IResult Locked(HttpContext ctx, StandInStore store, Func<Caller, TenantState, IResult> handler)
        {
            Caller c = ctx.Caller();
            TenantState t = store.For(c.TenantId);
            lock (t)
            {
                return handler(c, t);
            }
        }

        public bool IsAdmin(TenantState t, Caller c) => t.Sub != null && IsIn(t.Sub.Owners, c);

        public bool IsApprover(TenantState t, Caller c) => t.Sub != null && IsIn(t.Sub.SCAdmins, c);

        /// <summary>Audit logs are open to the subscription's owners, smart card and PUK administrators.</summary>
        public bool IsAuditAdmin(TenantState t, Caller c) => t.Sub != null && (IsIn(t.Sub.Owners, c) || IsIn(t.Sub.SCAdmins, c) || IsIn(t.Sub.PUKAdmins, c));

        public bool IsHRAdmin(TenantState t, Caller c) => t.Sub != null && IsIn(t.HRAdmins, c);
    }

    /// <summary>
    /// Reply shapes the client reads with default System.Text.Json options (PascalCase, case-sensitive):
    /// bare JSON, or an APIResultModel whose Message holds the payload ("double-wrapped").
    /// </summary>
    public static class Reply
    {
        private static readonly JsonSerializerOptions Plain = new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static string Json(object value) => JsonSerializer.Serialize(value, Plain);

        public static IResult Bare(object value) => Results.Text(Json(value), "application/json");

        public static IResult Wrapped(bool success, string message) => Bare(new APIResultModel(success, message));

        public static IResult WrappedData(object payload) => Wrapped(true, Json(payload));

        public static IResult Denied(string message = EZIDConstants.ACCESSERROR) => Results.Text(message, "text/plain", statusCode: StatusCodes.Status403Forbidden);

        public static IResult Invalid(string message) => Results.Text(message, "text/plain", statusCode: StatusCodes.Status400BadRequest);

        public static IResult NotFound(string message) => Results.Text(message, "text/plain", statusCode: StatusCodes.Status404NotFound);

        /// <summary>A deep copy through JSON, so replies never hand out the stored objects.</summary>
        public static T Copy<T>(T value) => JsonSerializer.Deserialize<T>(Json(value), Plain);
    }
}
