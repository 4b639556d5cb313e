// Stands in for the second backend (api/SubscriptionHtml/* and api/SubscriptionResources/*): the
// EZ smart-card resources read from standin-data.json and the authenticator (MFA) settings.
// The subscriptionID query value is not used: the pages build it from their own URL, and the
// caller's tenant already picks the state.
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using Microsoft.AspNetCore.Mvc;
using SSHManWeb.Shared.Models;
using static EZIDWeb.Server.Reply;
using static EZIDWeb.Server.StandInStore;

namespace EZIDWeb.Server
{
    public static class ResourceEndpoints
    {
        /// <summary>The Type of stored authenticator settings; GetResourceToEdit answers a setting for it.</summary>
        public const string MFAType = "MFA";

        public static void Map(RouteGroupBuilder api)
        {
            RouteGroupBuilder html = api.MapGroup("/SubscriptionHtml");
            RouteGroupBuilder resources = api.MapGroup("/SubscriptionResources");

            html.MapGet("/EZResourceInfo", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) =>
            {
                DBStoreLocationsEZSCResource r = FindResource(t, Query(ctx, "id"), Query(ctx, "type"));
                return r == null ? NotFound(ResourceNotFound) : Bare(new StorageLocationEZSC { ID = r.ID, Type = r.Type });
            }));

            html.MapGet("/GetResourceToEdit", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) =>
            {
                string id = Query(ctx, "id"), type = Query(ctx, "type");
                if (Same(type, MFAType))
                {
                    StoredMFASetting s = FindSetting(t, id, null);
                    return s == null ? NotFound(ResourceNotFound) : Bare(new MFASettingRequest
                    {
                        SubscriptionID = s.SubscriptionID,
                        ProvisioningUsername = s.ProvisioningUsername,
                        ErrorMessage = s.ErrorMessage,
                        Action = DBActions.Modify
                    });
                }
                DBStoreLocationsEZSCResource r = FindResource(t, id, type);
                return r == null ? NotFound(ResourceNotFound) : Bare(r);
            }));

            resources.MapPost("/EditEZResource", (HttpContext ctx, StandInStore store, DBStoreLocationsEZSCResource posted) => Locked(ctx, store, (c, t) =>
            {
                APIResultModel check = EZIDValidationService.ValidateRemoteProvisioningResourceEdit(posted);
                if (!check.Success) return Invalid(check.Message);
                int index = t.Resources.FindIndex(r => Same(r.ID, posted.ID) && Same(r.Type, posted.Type));
                if (index < 0) return NotFound(ResourceNotFound);
                t.Resources[index] = Copy(posted);
                return Bare(true);
            }));

            // Adds a setting for a user who has none, or modifies the user's setting when Action is Modify; false otherwise.
            html.MapPost("/EnrollDevice", (HttpContext ctx, StandInStore store, MFASettingRequest req) => Locked(ctx, store, (c, t) =>
            {
                APIResultModel check = EZIDValidationService.ValidateMFASettingRequest(req);
                if (!check.Success) return Invalid(check.Message);
                StoredMFASetting existing = FindSetting(t, null, req.ProvisioningUsername);
                if (req.Action == DBActions.Modify)
                {
                    if (existing == null) return Bare(false);
                    existing.SubscriptionID = req.SubscriptionID;
                    existing.ErrorMessage = req.ErrorMessage;
                    return Bare(true);
                }
                if (existing != null) return Bare(false);
                t.MFASettings.Add(new StoredMFASetting
                {
                    ID = Guid.NewGuid().ToString(),
                    Type = MFAType,
                    SubscriptionID = req.SubscriptionID,
                    ProvisioningUsername = req.ProvisioningUsername,
                    ErrorMessage = req.ErrorMessage
                });
                return Bare(true);
            }));

            html.MapGet("/MFASettingForDeviceInfo", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) =>
            {
                StoredMFASetting s = FindSetting(t, Query(ctx, "id"), Query(ctx, "provisioningUsername"));
                return s == null ? NotFound(ResourceNotFound) : Bare(new MFASettingsInfoResult
                {
                    ID = s.ID,
                    Type = s.Type,
                    ProvisioningUsername = s.ProvisioningUsername,
                    ErrorMessage = s.ErrorMessage
                });
            }));

            // The body is the provisioning username as a JSON string; true when a setting was removed.
            resources.MapPost("/RemoveMFASettingRequest", (HttpContext ctx, StandInStore store, [FromBody] string provisioningUsername) => Locked(ctx, store, (c, t) =>
                Bare(!string.IsNullOrWhiteSpace(provisioningUsername) && t.MFASettings.RemoveAll(s => Same(s.ProvisioningUsername, provisioningUsername.Trim())) > 0)));
        }

        private const string ResourceNotFound = "Error: resource not found";

        /// <summary>The last non-empty value of a query key (the pages may repeat keys).</summary>
        private static string Query(HttpContext ctx, string key) =>
            ctx.Request.Query[key].LastOrDefault(v => !string.IsNullOrWhiteSpace(v))?.Trim();

        private static DBStoreLocationsEZSCResource FindResource(TenantState t, string id, string type) =>
            t.Resources.FirstOrDefault(r => Same(r.ID, id) && (string.IsNullOrWhiteSpace(type) || Same(r.Type, type)));

        /// <summary>A setting by its ID or provisioning username (the pages pass either as id).</summary>
        private static StoredMFASetting FindSetting(TenantState t, string id, string username) =>
            t.MFASettings.FirstOrDefault(s => (id != null && (Same(s.ID, id) || Same(s.ProvisioningUsername, id))) || (username != null && Same(s.ProvisioningUsername, username)));
    }
}
