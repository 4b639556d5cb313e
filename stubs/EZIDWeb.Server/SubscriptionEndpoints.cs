// Stands in for the backend's api/Subscription/* and api/Support/* endpoints: the subscription,
// its owners and settings, SIEM and CA connection tests, domains, the dashboard and support requests.
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using SSHManWeb.Shared.Models;
using static EZIDWeb.Server.Reply;
using static EZIDWeb.Server.StandInStore;

namespace EZIDWeb.Server
{
    /// <summary>
    /// The subscription, domain, dashboard and support routes keep their data in the caller's
    /// TenantState. Most run through Locked, and IsRegistered and GetTenantID read without the
    /// lock. The two connection tests check access under the tenant lock and release it before
    /// awaiting the outbound ConnectionProbe call. The subscription is stored as a JSON copy of the
    /// posted model, and an edit carries over the stored IDs, expiry, certificate and SIEM fields,
    /// so after creation only SaveSIEMConnection changes the SIEM values. Replies that carry the
    /// subscription blank its SIEM key location first. The dashboard weighs the tenant's requests
    /// against the shared inventory from standin-data.json.
    /// </summary>
    public static class SubscriptionEndpoints
    {
        public static void Map(RouteGroupBuilder api)
        {
            RouteGroupBuilder g = api.MapGroup("/Subscription");

            g.MapGet("/IsRegistered", (HttpContext ctx, StandInStore store) => Bare(store.For(ctx.Caller().TenantId).Sub != null));

            g.MapGet("/AmIAdmin", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) => Bare(store.IsAdmin(t, c))));

            g.MapGet("/AmIAuditAdmin", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) => Bare(store.IsAuditAdmin(t, c))));

            g.MapGet("/GetTenantID", (HttpContext ctx) => Results.Text(ctx.Caller().TenantId, "text/plain"));

            g.MapPost("/CreateSubscription", (HttpContext ctx, StandInStore store, SubscriptionModel sub) => Locked(ctx, store, (c, t) =>
            {
                APIResultModel check = EZIDValidationService.ValidateSubRequest(sub);
                if (!check.Success) return Wrapped(false, check.Message);
                if (t.Sub != null) return Wrapped(false, EZIDConstants.SUBEXISTS);
                if (!Guid.TryParse(sub.Subscription.SubscriptionID, out _)) sub.Subscription.SubscriptionID = Guid.NewGuid().ToString();
                if (string.IsNullOrWhiteSpace(sub.Subscription.TenantID)) sub.Subscription.TenantID = c.TenantId;
                t.Sub = Copy(sub);
                return Wrapped(true, EZIDConstants.SUBCREATED);
            }));

            // Administrators get the stored subscription without its SIEM key; others an inner success carrying null.
            g.MapGet("/GetExistingRegistration", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) =>
            {
                if (!store.IsAdmin(t, c)) return Wrapped(true, Json(null));
                SubscriptionModel reply = Copy(t.Sub);
                reply.Subscription.SIEMKeyLocation = string.Empty;
                return WrappedData(reply);
            }));

            // Saves the subscription settings; SIEM settings, IDs, certificate and expiry keep their stored values.
            g.MapPost("/EditSubscription", (HttpContext ctx, StandInStore store, SubscriptionModel sub) => Locked(ctx, store, (c, t) =>
            {
                if (t.Sub == null) return Wrapped(false, EZIDConstants.SUBDOESNTEXIST);
                if (!store.IsAdmin(t, c)) return Wrapped(false, EZIDConstants.ActionACCESSERROR);
                if (sub?.Subscription != null) sub.Subscription.Certificate = t.Sub.Subscription.Certificate;
                APIResultModel check = EZIDValidationService.ValidateSubRequest(sub);
                if (!check.Success) return Wrapped(false, check.Message);
                DBSubModel old = t.Sub.Subscription, s = sub.Subscription;
                s.SubscriptionID = old.SubscriptionID;
                s.CertificateLocation = old.CertificateLocation;
                s.ExpiryDate = old.ExpiryDate;
                s.SupportVersion = old.SupportVersion;
                s.SIEMConnected = old.SIEMConnected;
                s.SIEMType = old.SIEMType;
                s.SIEMID = old.SIEMID;
                s.SIEMURL = old.SIEMURL;
                s.SIEMKeyLocation = old.SIEMKeyLocation;
                t.Sub = Copy(sub);
                return Wrapped(true, EZIDConstants.SUBCHANGED);
            }));

            g.MapPost("/SaveSIEMConnection", (HttpContext ctx, StandInStore store, SubscriptionModel sub) => Locked(ctx, store, (c, t) =>
            {
                if (t.Sub == null) return Wrapped(false, EZIDConstants.SUBDOESNTEXIST);
                if (!store.IsAdmin(t, c)) return Wrapped(false, EZIDConstants.ActionACCESSERROR);
                if (sub?.Subscription == null) return Wrapped(false, EZIDConstants.SUBCANTBENULL);
                DBSubModel stored = t.Sub.Subscription, posted = sub.Subscription;
                posted.SIEMType ??= string.Empty;
                // A blank key keeps the stored one, which is only possible for the same provider.
                bool keepKey = string.IsNullOrWhiteSpace(posted.SIEMKeyLocation) && !string.IsNullOrWhiteSpace(stored.SIEMKeyLocation) && posted.SIEMType == stored.SIEMType;
                APIResultModel check = EZIDValidationService.ValidateSIEMInfo(sub, new APIResultModel(true), !keepKey);
                if (!check.Success) return Wrapped(false, check.Message);
                stored.SIEMConnected = posted.SIEMConnected;
                stored.SIEMType = posted.SIEMConnected ? posted.SIEMType : string.Empty;
                stored.SIEMID = posted.SIEMConnected ? posted.SIEMID?.Trim() : string.Empty;
                stored.SIEMURL = posted.SIEMConnected ? posted.SIEMURL : string.Empty;
                stored.SIEMKeyLocation = !posted.SIEMConnected ? string.Empty : keepKey ? stored.SIEMKeyLocation : posted.SIEMKeyLocation;
                return Wrapped(true, EZIDConstants.SAVEDSIEM);
            }));

            // Calls the posted SIEM address (SIEMID: a Sentinel workspace ID, or an ingestion host / URL).
            // The host-format rules are not applied here, so a test can point at this machine.
            g.MapPost("/TestSIEMConnection", async (HttpContext ctx, StandInStore store, SubscriptionModel sub) =>
            {
                Caller c = ctx.Caller();
                TenantState t = store.For(c.TenantId);
                lock (t)
                {
                    if (t.Sub == null) return Wrapped(false, EZIDConstants.SUBDOESNTEXIST);
                    if (!store.IsAdmin(t, c)) return Wrapped(false, EZIDConstants.ActionACCESSERROR);
                    if (sub?.Subscription == null) return Wrapped(false, EZIDConstants.SUBCANTBENULL);
                    if (string.IsNullOrWhiteSpace(sub.Subscription.SIEMKeyLocation) && sub.Subscription.SIEMType == t.Sub.Subscription.SIEMType)
                    {
                        sub.Subscription.SIEMKeyLocation = t.Sub.Subscription.SIEMKeyLocation;
                    }
                }
                DBSubModel s = sub.Subscription;
                s.SIEMType ??= string.Empty;
                if (!s.SIEMConnected) return Wrapped(false, EZIDConstants.INVALIDSIEMPROVIDER);
                APIResultModel check = EZIDValidationService.ValidateSIEMInfo(sub, new APIResultModel(true), true);
                if (!check.Success && check.Message != EZIDConstants.INVALIDSIEMPWORKSPACEID && check.Message != EZIDConstants.InvalidCrowdStrikeURL)
                {
                    return Wrapped(false, check.Message);
                }
                Uri url = s.SIEMType == "Sentinel" && Guid.TryParse(s.SIEMID, out Guid workspace)
                    ? new Uri($"https://{workspace}.ods.opinsights.azure.com/api/logs?api-version=2016-04-01")
                    : ConnectionProbe.BuildUrl(s.SIEMID);
                if (url == null) return Wrapped(false, check.Message ?? EZIDConstants.ERRORTESTINGSIEM);
                (bool reached, string detail) = await ConnectionProbe.ProbeAsync(url);
                return reached
                    ? Wrapped(true, $"Successfully connected to SIEM at {url} ({detail})")
                    : Wrapped(false, $"{EZIDConstants.ERRORTESTINGSIEM} ({url}: {detail})");
            });

            // Calls the posted CA agent URL. Any scheme is accepted here (the domain save still requires https).
            g.MapPost("/CheckCAConnection", async (HttpContext ctx, StandInStore store, DBDomainCAsModel ca) =>
            {
                Caller c = ctx.Caller();
                TenantState t = store.For(c.TenantId);
                lock (t)
                {
                    if (!store.IsAdmin(t, c)) return Wrapped(false, EZIDConstants.ActionACCESSERROR);
                }
                APIResultModel check = EZIDValidationService.ValidateDomainCA(ca);
                if (!check.Success && check.Message != EZIDConstants.InvalidAgentURL) return Wrapped(false, check.Message);
                Uri url = ConnectionProbe.BuildUrl(ca.AgentURL);
                if (url == null) return Wrapped(false, EZIDConstants.InvalidAgentURL);
                (bool reached, string detail) = await ConnectionProbe.ProbeAsync(url);
                return reached ? Wrapped(true, EZIDConstants.GoodCATest) : Wrapped(false, $"Error: Could not connect to the CA agent at {url} ({detail})");
            });

            g.MapPost("/AddBlockedPins", (HttpContext ctx, StandInStore store, List<string> pins) => Locked(ctx, store, (c, t) =>
            {
                if (!store.IsAdmin(t, c)) return Wrapped(false, EZIDConstants.ActionACCESSERROR);
                if (pins == null || pins.Count == 0 || pins.Any(string.IsNullOrWhiteSpace)) return Wrapped(false, "Error: Invalid PIN");
                t.BlockedPins.AddRange(pins.Where(p => !t.BlockedPins.Contains(p)).Distinct());
                return Wrapped(true, EZIDConstants.PinsAddedSuccess);
            }));

            g.MapDelete("/DeleteBlockedPin", (HttpContext ctx, StandInStore store, string pin) => Locked(ctx, store, (c, t) =>
            {
                if (!store.IsAdmin(t, c)) return Wrapped(false, EZIDConstants.ActionACCESSERROR);
                return t.BlockedPins.Remove(pin ?? string.Empty) ? Wrapped(true, EZIDConstants.PinsDeletedSuccess) : Wrapped(false, EZIDConstants.ErrorPinNotFound);
            }));

            g.MapGet("/GetHRAdmins", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) =>
                store.IsAdmin(t, c) ? WrappedData(t.HRAdmins) : Wrapped(false, EZIDConstants.ACCESSERROR)));

            g.MapPost("/SaveHRChanges", (HttpContext ctx, StandInStore store, List<AADObjectModel> admins) => Locked(ctx, store, (c, t) =>
            {
                if (!store.IsAdmin(t, c)) return Wrapped(false, EZIDConstants.ActionACCESSERROR);
                if (admins == null || admins.Any(a => a == null || string.IsNullOrWhiteSpace(a.ObjectId) || !EZIDConstants.ValidAdminTypes.Contains(a.ObjectType)))
                {
                    return Wrapped(false, EZIDConstants.InvalidHRUsers);
                }
                t.HRAdmins = Copy(admins);
                return Wrapped(true, EZIDConstants.ChangesSaved);
            }));

            MapDomains(g);
            MapDashboard(g);

            api.MapPost("/Support/CreateSupportRequest", (HttpContext ctx, StandInStore store, string supportType, SupportRequestModel req) => Locked(ctx, store, (c, t) =>
            {
                if (t.Sub == null) return Wrapped(false, EZIDConstants.SUBDOESNTEXIST);
                string[] replies = { EZIDConstants.BasicSupport, EZIDConstants.MediumSupport, EZIDConstants.BusinessCriticalSupport };
                if (!int.TryParse(supportType, out int severity) || severity < 0 || severity >= replies.Length) return Wrapped(false, EZIDConstants.InvalidSupportType);
                if (req == null) return Wrapped(false, "Support request cannot be empty or null");
                req.SupportQuery ??= string.Empty;
                DBSupportReq dbReq = new(req, c.Info, severity.ToString());
                APIResultModel check = EZIDValidationService.ValidateInternalSupportReq(new InternalSupportRequest(dbReq, t.Sub.Subscription.Certificate));
                if (!check.Success) return Wrapped(false, check.Message);
                t.SupportRequests.Add(dbReq);
                return Wrapped(true, replies[severity]);
            }));
        }

        private static void MapDomains(RouteGroupBuilder g)
        {
            g.MapGet("/GetExistingDomains", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) =>
            {
                if (t.Sub == null) return Wrapped(false, EZIDConstants.SUBDOESNTEXIST);
                if (!store.IsAdmin(t, c)) return Wrapped(false, EZIDConstants.ACCESSERROR);
                List<string> clearances = t.HR.Where(h => !h.Deleted && !string.IsNullOrWhiteSpace(h.Clearances))
                    .SelectMany(h => h.Clearances.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                    .Distinct().OrderBy(x => x).ToList();
                DBSubModel sub = Copy(t.Sub.Subscription);
                sub.SIEMKeyLocation = string.Empty;
                return WrappedData(new DomainsServerResponse(Copy(t.Domains), sub, clearances));
            }));

            g.MapPost("/AddNewDomain", (HttpContext ctx, StandInStore store, DomainDetailsModel domain) => Locked(ctx, store, (c, t) =>
            {
                IResult refused = CheckDomain(store, t, c, domain);
                if (refused != null) return refused;
                if (t.Domains.Any(d => SameDomain(d, domain.DomainSettings.DomainID))) return Wrapped(false, EZIDConstants.DomainAlreadyExists);
                t.Domains.Add(Copy(domain));
                return Wrapped(true, EZIDConstants.DomainCreated);
            }));

            g.MapPost("/EditDomain", (HttpContext ctx, StandInStore store, DomainDetailsModel domain) => Locked(ctx, store, (c, t) =>
            {
                IResult refused = CheckDomain(store, t, c, domain);
                if (refused != null) return refused;
                int index = t.Domains.FindIndex(d => SameDomain(d, domain.DomainSettings.DomainID));
                if (index < 0) return Wrapped(false, EZIDConstants.DomainDoesntExist);
                t.Domains[index] = Copy(domain);
                return Wrapped(true, EZIDConstants.DomainUpdated);
            }));

            g.MapDelete("/DeleteDomain", (HttpContext ctx, StandInStore store, string domainID) => Locked(ctx, store, (c, t) =>
            {
                if (t.Sub == null) return Wrapped(false, EZIDConstants.SUBDOESNTEXIST);
                if (!store.IsAdmin(t, c)) return Wrapped(false, EZIDConstants.ActionACCESSERROR);
                if (string.IsNullOrWhiteSpace(domainID)) return Wrapped(false, EZIDConstants.DOMAINIDCANTBENULL);
                return t.Domains.RemoveAll(d => SameDomain(d, domainID.Trim())) > 0 ? Wrapped(true, EZIDConstants.DomainDeleted) : Wrapped(false, EZIDConstants.DomainDoesntExist);
            }));
        }

        /// <summary>Admin and validation checks shared by domain add and edit; null when the domain may be stored.</summary>
        private static IResult CheckDomain(StandInStore store, TenantState t, Caller c, DomainDetailsModel domain)
        {
            if (t.Sub == null) return Wrapped(false, EZIDConstants.SUBDOESNTEXIST);
            if (!store.IsAdmin(t, c)) return Wrapped(false, EZIDConstants.ActionACCESSERROR);
            if (domain?.DomainSettings != null)
            {
                domain.DomainSettings.SubscriptionID = t.Sub.Subscription.SubscriptionID;
            }
            APIResultModel check = EZIDValidationService.ValidateDomainDetails(domain);
            return check.Success ? null : Wrapped(false, check.Message);
        }

        private static bool SameDomain(DomainDetailsModel d, string domainID) => Same(d.DomainSettings.DomainID, domainID);

        private static void MapDashboard(RouteGroupBuilder g)
        {
            g.MapGet("/GetDashboard", (HttpContext ctx, StandInStore store, string timeLength) => Locked(ctx, store, (c, t) =>
            {
                int days = timeLength switch
                {
                    EZIDConstants.Last7Days => 7,
                    EZIDConstants.Last30Days => 30,
                    EZIDConstants.LastYear => 365,
                    _ => 0
                };
                if (days == 0) return Bare(new SCDashboardModel(EZIDConstants.ErrorTimePeriodNotSupported));
                if (t.Sub == null) return Bare(new SCDashboardModel(EZIDConstants.SUBDOESNTEXIST));
                if (!store.IsAdmin(t, c)) return Bare(new SCDashboardModel(EZIDConstants.ACCESSERROR));

                DateTime start = DateTime.UtcNow.Date.AddDays(1 - days);
                List<StoredSCRequest> inPeriod = t.Requests.Where(r => r.DateRequested >= start).ToList();
                List<StoredSCRequest> inUse = InUse(t).ToList();
                SCDashboardModel model = new()
                {
                    AvailableSCs = Math.Max(0, store.Data.Inventory.Sum(i => i.Stock) - inUse.Count),
                    UsedSCs = inUse.Count(r => (r.DateReviewed ?? r.DateRequested) >= start),
                    AvgSCsReqPerDay = Math.Round(inPeriod.Count / (double)days, 2),
                    OnboardingMethods = new PieChartDataModel
                    {
                        Labels = new[] { "Requested for self", "Requested on behalf of someone" },
                        GraphData = new double[]
                        {
                            inPeriod.Count(r => Same(r.Requester, r.SCAssignedTo)),
                            inPeriod.Count(r => !Same(r.Requester, r.SCAssignedTo))
                        }
                    },
                    PUKRecoveries = PerDay(start, days, EZIDConstants.NumberPUKAccess, t.PUKRetrievals.Select(p => p.DateAccessed)),
                    SCsRequested = PerDay(start, days, EZIDConstants.NumberSCReqs, inPeriod.Select(r => r.DateRequested))
                };
                // With no requests in the period the stock never runs out; 0 is reported then.
                model.DaysOfStock = inPeriod.Count > 0 ? (int)(model.AvailableSCs * days / (double)inPeriod.Count) : 0;
                return Bare(model);
            }));

            // The inventory's card types that still have stock after the tenant's cards in use.
            g.MapGet("/GetInventoryDetails", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) =>
            {
                if (t.Sub == null) return Wrapped(false, EZIDConstants.SUBDOESNTEXIST);
                if (!store.IsAdmin(t, c)) return Wrapped(false, EZIDConstants.ACCESSERROR);
                var inStock = store.Data.Inventory
                    .Where(i => i.Stock > InUse(t).Count(r => r.SCType == i.KeyName))
                    .Select(i => new { i.KeyName, i.ImageUrl })
                    .ToList();
                return WrappedData(inStock);
            }));
        }

        /// <summary>The tenant's cards in use: approved and not deleted.</summary>
        private static IEnumerable<StoredSCRequest> InUse(TenantState t) => t.Requests.Where(r => r.Approved == true && r.Deleted != true);

        private static LineGraphDataModel PerDay(DateTime start, int days, string series, IEnumerable<DateTime> dates)
        {
            LineGraphDataModel graph = new(days) { SeriesName = series };
            for (int i = 0; i < days; i++)
            {
                graph.XAxis[i] = start.AddDays(i).ToString("MM/dd");
            }
            foreach (DateTime d in dates)
            {
                int i = (int)(d.ToUniversalTime().Date - start).TotalDays;
                if (i >= 0 && i < days) graph.GraphData[i]++;
            }
            return graph;
        }
    }
}
