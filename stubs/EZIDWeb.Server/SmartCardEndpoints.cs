// Stands in for the backend's api/SmartCard/*, api/HR/* and api/Audit/* endpoints: card requests
// and their approval, the HR directory and the audit logs.
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using SSHManWeb.Shared.Models;
using static EZIDWeb.Server.Reply;
using static EZIDWeb.Server.StandInStore;

namespace EZIDWeb.Server
{
    /// <summary>
    /// The smart-card, HR and audit routes each run through Locked, which takes the caller's
    /// TenantState and holds its lock while the handler reads or changes its in-memory lists. A
    /// card request is stored pending (Approved null) unless the subscription's AssignedToUser is
    /// false, when it is approved at once. ApproveDenySCRequest decides a pending request only
    /// once, and deleting a request marks it Deleted rather than removing it. HR entries are
    /// matched by e-mail, and deleting one only flags it. Role checks come from the store, and
    /// replies are bare JSON, an APIResultModel wrapper, or plain-text 400 or 403 text.
    /// </summary>
    public static class SmartCardEndpoints
    {
        public static void Map(RouteGroupBuilder api)
        {
            RouteGroupBuilder g = api.MapGroup("/SmartCard");

            g.MapGet("/GetAvailableSmartCards", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) => Bare(CardTypes(t))));

            g.MapGet("/GetAvailableCountries", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) =>
                t.Sub == null ? Wrapped(false, EZIDConstants.SUBDOESNTEXIST) : WrappedData(t.Sub.Countries)));

            g.MapGet("/GetBlockedPins", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) =>
                store.IsAdmin(t, c) ? Bare(t.BlockedPins) : Denied()));

            // Pending approval when the subscription requires assignment by its smart card administrators, otherwise auto-approved.
            g.MapPost("/RequestSmartCard", (HttpContext ctx, StandInStore store, SCRequestModel req) => Locked(ctx, store, (c, t) =>
            {
                APIResultModel check = EZIDValidationService.ValidateSCReq(req);
                if (!check.Success) return Wrapped(false, check.Message);
                if (t.Sub == null) return Wrapped(false, EZIDConstants.SUBDOESNTEXIST);
                if (!CardTypes(t).Contains(req.SCType)) return Wrapped(false, EZIDConstants.ErrorInvaildSCType);
                if (!t.Sub.Countries.Any(x => Same(x.CountryName, req.Country?.Trim()))) return Wrapped(false, EZIDConstants.InvalidRegion);
                string assignedTo = req.BehalfSomeone ? req.SomeOnesEmail : c.Upn.ToLowerInvariant();
                int active = t.Requests.Count(r => Same(r.SCAssignedTo, assignedTo) && r.Deleted != true && r.Approved != false);
                if (active >= t.Sub.Subscription.MaximumNumberOfYubis) return Wrapped(false, EZIDConstants.EMPLOYEEMAXYUBIS);
                DBHRInfoModel hr = t.HR.FirstOrDefault(h => !h.Deleted && Same(h.Email, assignedTo));
                StoredSCRequest stored = new()
                {
                    DateRequested = DateTime.UtcNow,
                    SCAssignedTo = assignedTo,
                    FullName = req.BehalfSomeone ? (hr != null ? $"{hr.FirstName} {hr.LastName}" : assignedTo) : c.DisplayName,
                    ReasonForRequest = req.ReasonForRequest,
                    SCType = req.SCType,
                    Requester = c.Upn
                };
                if (!t.Sub.Subscription.AssignedToUser)
                {
                    stored.Approved = true;
                    stored.Approver = EZIDConstants.AutoApproved;
                    stored.DateReviewed = stored.DateRequested;
                }
                t.Requests.Add(stored);
                return Wrapped(true, stored.Approved == true ? EZIDConstants.SCRequestSuccessAutoApproved : EZIDConstants.SCRequestApprovalNeeded);
            }));

            // The caller's own requests (made by or for the caller) that are not deleted.
            g.MapGet("/GetSmartCards", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) =>
            {
                if (t.Sub == null) return Wrapped(false, EZIDConstants.SUBDOESNTEXIST);
                List<SmartcardDetailsModel> mine = t.Requests
                    .Where(r => r.Deleted != true && (Same(r.Requester, c.Upn) || Same(r.SCAssignedTo, c.Upn)))
                    .OrderByDescending(r => r.DateRequested)
                    .Select(r => new SmartcardDetailsModel
                    {
                        RequestID = r.RequestID,
                        SCType = r.SCType,
                        DateRequested = r.DateRequested,
                        Status = r.Approved == null ? "Pending approval" : r.Approved == true ? "Approved" : "Denied"
                    }).ToList();
                return WrappedData(mine);
            }));

            g.MapDelete("/DeleteSmartCard", (HttpContext ctx, StandInStore store, string requestID) => Locked(ctx, store, (c, t) =>
            {
                StoredSCRequest r = t.Requests.FirstOrDefault(x => x.RequestID == requestID && x.Deleted != true);
                if (r == null) return Wrapped(false, EZIDConstants.ErrorSCReqNotFound);
                if (!Same(r.Requester, c.Upn) && !Same(r.SCAssignedTo, c.Upn) && !store.IsAdmin(t, c)) return Wrapped(false, EZIDConstants.ActionACCESSERROR);
                r.Deleted = true;
                r.DeletedBy = c.Upn;
                return Wrapped(true, EZIDConstants.SCDeleted);
            }));

            g.MapGet("/GetPendingRequests", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) =>
            {
                if (!store.IsApprover(t, c)) return Wrapped(false, EZIDConstants.ACCESSERROR);
                return WrappedData(t.Requests.Where(r => r.Approved == null && r.Deleted != true).OrderBy(r => r.DateRequested).Cast<DBSCRequestModel>().ToList());
            }));

            g.MapPost("/ApproveDenySCRequest", (HttpContext ctx, StandInStore store, DBSCRequestModel decision) => Locked(ctx, store, (c, t) =>
            {
                if (!store.IsApprover(t, c)) return Wrapped(false, EZIDConstants.ActionACCESSERROR);
                if (decision?.Approved == null || string.IsNullOrWhiteSpace(decision.RequestID)) return Wrapped(false, EZIDConstants.INVALIDREQUEST);
                StoredSCRequest r = t.Requests.FirstOrDefault(x => x.RequestID == decision.RequestID && x.Deleted != true);
                if (r == null) return Wrapped(false, EZIDConstants.ErrorSCReqNotFound);
                if (r.Approved != null) return Wrapped(false, EZIDConstants.ErrorReqAlreadyApprovedDenied);
                r.Approved = decision.Approved;
                r.Approver = c.Upn;
                r.DateReviewed = DateTime.UtcNow;
                return Wrapped(true, r.Approved == true ? EZIDConstants.SCRequestApproved : EZIDConstants.SCRequestDenied);
            }));

            MapHR(api.MapGroup("/HR"));

            api.MapPost("/Audit/GetAuditLogs", (HttpContext ctx, StandInStore store, EzidAuditReq req) => Locked(ctx, store, (c, t) =>
            {
                if (!store.IsAuditAdmin(t, c)) return Denied();
                APIResultModel check = EZIDValidationService.ValidateAuditRequest(req);
                if (!check.Success) return Invalid(check.Message);
                // The To date counts whole: the pickers give midnight, and a range ending today includes today.
                bool InRange(DateTime d) => d >= req.DateFrom && d < req.DateTo.Value.Date.AddDays(1);
                return req.AuditType switch
                {
                    EZIDConstants.SCReqAudit => Bare(t.Requests.Where(r => InRange(r.DateRequested)).OrderByDescending(r => r.DateRequested).Cast<DBSCRequestModel>().ToList()),
                    EZIDConstants.CertificateCreatedAudit => Bare(t.CertificateAudit.Where(r => InRange(r.RequestDate)).ToList()),
                    EZIDConstants.PUKRetrievalAudit => Bare(t.PUKRetrievals.Where(r => InRange(r.DateAccessed)).ToList()),
                    _ => Bare(t.PUKChanges.Where(r => InRange(r.DateChanged)).ToList())
                };
            }));
        }

        private static void MapHR(RouteGroupBuilder g)
        {
            g.MapGet("/AmIAdmin", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) => Bare(store.IsHRAdmin(t, c))));

            g.MapGet("/GetAllHRUsers", (HttpContext ctx, StandInStore store) => Locked(ctx, store, (c, t) =>
            {
                if (!store.IsHRAdmin(t, c)) return Denied();
                HRResponseModel page = new(0) { HREntries = Copy(t.HR.Where(h => !h.Deleted).OrderBy(h => h.Email).ToList()) };
                return Bare(page);
            }));

            // Adds or updates by e-mail; a previously deleted entry comes back as updated.
            g.MapPost("/AddHRUsers", (HttpContext ctx, StandInStore store, ILogger<TenantState> log, List<DBHRInfoModel> entries) => Locked(ctx, store, (c, t) =>
            {
                if (!store.IsHRAdmin(t, c)) return Wrapped(false, EZIDConstants.ActionACCESSERROR);
                if (entries == null || entries.Count == 0) return Wrapped(false, EZIDConstants.InvalidHRUsers);
                HRAddResponseModel result = new();
                foreach (DBHRInfoModel entry in entries)
                {
                    if (!EZIDValidationService.ValidateHREntry(entry))
                    {
                        result.Invalid.Add(entry ?? new DBHRInfoModel());
                        continue;
                    }
                    entry.Deleted = false;
                    entry.DeleteTime = null;
                    entry.LastUpdated = DateTime.UtcNow;
                    int index = t.HR.FindIndex(h => h.Email == entry.Email);
                    if (index < 0)
                    {
                        t.HR.Add(entry);
                        result.Added.Add(entry);
                    }
                    else
                    {
                        t.HR[index] = entry;
                        result.Updated.Add(entry);
                    }
                }
                log.LogInformation("{Tenant}: {Summary}", c.TenantId, EZIDConstants.HRADDED.Replace("$ADDED$", result.Added.Count.ToString())
                    .Replace("$UPDATED$", result.Updated.Count.ToString()).Replace("$FAILED$", result.Invalid.Count.ToString()));
                return WrappedData(result);
            }));

            g.MapPost("/DeleteHRUsers", (HttpContext ctx, StandInStore store, List<string> emails) => Locked(ctx, store, (c, t) =>
            {
                if (!store.IsHRAdmin(t, c)) return Wrapped(false, EZIDConstants.ActionACCESSERROR);
                if (emails == null || emails.Count == 0) return Wrapped(false, EZIDConstants.InvalidHRUsers);
                HRDeleteResponseModel result = new();
                foreach (string email in emails)
                {
                    DBHRInfoModel entry = EZIDValidationService.isValidEmail(email) ? t.HR.FirstOrDefault(h => h.Email == email.Trim().ToLowerInvariant()) : null;
                    if (entry == null)
                    {
                        result.NotFound.Add(email);
                    }
                    else if (entry.Deleted)
                    {
                        result.AlreadyDeleted.Add(entry.Email);
                    }
                    else
                    {
                        entry.Deleted = true;
                        entry.Active = false;
                        entry.DeleteTime = DateTime.UtcNow;
                        result.Deleted.Add(entry.Email);
                    }
                }
                string text = EZIDConstants.HRDELETED.Replace("$ADDED$", result.Deleted.Count.ToString())
                    .Replace("$ALREADYDELETED$", result.AlreadyDeleted.Count.ToString()).Replace("$FAILED$", result.NotFound.Count.ToString());
                return Wrapped(result.Deleted.Count > 0 || result.AlreadyDeleted.Count > 0, text.Trim());
            }));
        }

        /// <summary>The subscription's AvailableSCTypes, stored as one comma-joined string.</summary>
        private static List<string> CardTypes(TenantState t) =>
            t.Sub == null ? new List<string>() : (t.Sub.Subscription.AvailableSCTypes ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
    }
}
