/*
 * Checks the model constructors that convert request forms, stored rows and client replies into
 * one another. Each test builds a model from sample input and compares the fields that are copied,
 * cleaned or given defaults. This covers input that is empty, missing or cannot be parsed. Tuples
 * keep related fields in one assertion, so a failure shows them side by side.
 */
using System.Text.Json;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using SSHManWeb.Shared.Models;

namespace EZIDWebSharedModels.Tests;

public class ModelConstructorTests
{
    /// <summary>
    /// Shared AAD object (id a1, name Ann, type User), reused as owner, PUK admin and bootstrap
    /// admin.
    /// </summary>
    static readonly AADObjectModel Ann = new("a1", "Ann", "User");

    [Theory]
    [InlineData("MIIB AB\r\n\tCD \n", "MIIBABCD")]
    [InlineData(" \r\n", "")]
    public void DBSmartCardModel_StripsWhitespaceFromCertificate(string cert, string stored)
    {
        // Every space, tab, CR and LF is removed from the certificate, so "MIIB AB\r\n\tCD \n"
        // becomes "MIIBABCD" and whitespace alone becomes "".
        var card = new DBSmartCardModel("ann", new SCAssignModel { SerialNumber = "123", SmartCardCertificate = cert }, "YubiKey 5");
        Assert.Equal(("123", stored, "ann", "YubiKey 5"), (card.SerialNumber, card.AttestationCert, card.AssignedAlias, card.SCType));
    }

    [Fact]
    public void InternalSCRequestModel_CopiesRequestAndArguments()
    {
        var sc = new SCRequestModel { Address = "1 Main", City = "Paris", State = "IDF", Country = "France", ZipCode = "75001", ReasonForRequest = "lost", SCType = "YubiKey 5", SomeOnesEmail = "x@y.z" };
        // SomeOnesEmail is set on the request, but only the email argument is expected on the
        // result.
        var r = new InternalSCRequestModel(sc, "Ann Lee", "ann@contoso.test", "CERT");
        Assert.Equal(("Ann Lee", "ann@contoso.test", "CERT"), (r.FullName, r.UserEmail, r.AuthCert));
        Assert.Equal((sc.Address, sc.City, sc.State, sc.Country, sc.ZipCode, sc.ReasonForRequest, sc.SCType),
            (r.Address, r.City, r.State, r.Country, r.ZipCode, r.ReasonForRequest, r.SCType));
    }

    [Fact]
    public void DBSupportReq_StripsMarkupAndParsesSeverity_ThenInternalRequestCopiesIt()
    {
        var form = new SupportRequestModel { SupportQuery = "a<b>c<", ContactEmail = "ann@contoso.test", ContactPhone = "555", CallPrefered = true };
        // Every '<' is removed while '>' stays, so "a<b>c<" becomes "ab>c". Severity arrives as
        // text and is parsed, so "2" gives 2, and the requester comes from the claims' user name.
        var db = new DBSupportReq(form, new UserInfoFromClaimsModel { UserName = "ann@contoso.test" }, "2");
        Assert.Equal(("ab>c", "ann@contoso.test", 2, "ann@contoso.test", "555", true),
            (db.SupportQuery, db.Requester, db.Severity, db.ContactEmail, db.ContactPhone, db.CallPrefered));
        // "high" is not an integer, so parsing it throws FormatException out of the constructor.
        Assert.Throws<FormatException>(() => new DBSupportReq(form, new UserInfoFromClaimsModel(), "high"));

        // Set after construction to show that the internal request strips '<' again: "x<y" becomes
        // "xy".
        db.SupportQuery = "x<y";
        var internalReq = new InternalSupportRequest(db, "CERT");
        Assert.Equal(("xy", "ann@contoso.test", 2, "555", true, "CERT"),
            (internalReq.SupportQuery, internalReq.Requester, internalReq.Severity, internalReq.ContactPhone, internalReq.CallPrefered, internalReq.Certificate));
    }

    /// <summary>
    /// The email falls back to the UPN when it is empty or null, and the alias is the part of the
    /// UPN before '@', or the whole UPN when it has no '@'.
    /// </summary>
    [Theory]
    [InlineData("ann.lee@contoso.test", "", "ann.lee@contoso.test", "ann.lee")]
    [InlineData("ann.lee@contoso.test", "ann@mail.test", "ann@mail.test", "ann.lee")]
    [InlineData("annlee", null, "annlee", "annlee")]
    public void DBHRInfoModel_FallsBackToUpnAndTakesAliasFromIt(string upn, string email, string storedEmail, string alias)
    {
        var hr = new DBHRInfoModel("Ann", "Lee", upn, email, "boss@contoso.test");
        Assert.Equal((storedEmail, alias, true), (hr.Email, hr.Alias, hr.Active));
    }

    [Theory]
    [InlineData(true, "")]
    [InlineData(false, "vault/key")]
    public void SubscriptionModel_ConvertsAdminRowsAndClearsSIEMKey(bool clear, string key)
    {
        var countries = new List<DBSupportedCountries> { new("France", "FR") };
        var legacy = new List<DBLegacySCDefaults>();
        // With clear true, SIEMKeyLocation becomes "" rather than null. Owner, card admin and PUK
        // admin rows come back as AAD objects with their id, name and type.
        var m = new SubscriptionModel(new DBSubModel { SIEMKeyLocation = "vault/key" }, new() { new DBSubOwners(Ann, "s1") },
            new() { new DBSmartCardAdmin(new("g1", "Admins", "Group"), "s1") }, new() { new DBPUKAdmin(Ann, "s1") }, countries, clear, legacy);
        Assert.Equal(key, m.Subscription.SIEMKeyLocation);
        Assert.Equal(("a1", "Ann", "User"), (m.Owners.Single().ObjectId, m.Owners[0].FriendlyName, m.Owners[0].ObjectType));
        Assert.Equal(("g1", "Admins", "Group"), (m.SCAdmins.Single().ObjectId, m.SCAdmins[0].FriendlyName, m.SCAdmins[0].ObjectType));
        Assert.Equal("a1", m.PUKAdmins.Single().ObjectId);
        // Countries and legacy defaults are kept as the same instances, not copied.
        Assert.Same(countries, m.Countries);
        Assert.Same(legacy, m.LegacyDefaults);

        // Without a legacy list, the model falls back to the shared EZIDConstants.LegacySCDefaults
        // instance.
        var owned = new SubscriptionModel(new DBSubModel(), new() { new DBSubOwners(Ann, "s1") });
        Assert.Equal("Ann", owned.Owners.Single().FriendlyName);
        Assert.Same(EZIDConstants.LegacySCDefaults, owned.LegacyDefaults);
    }

    [Fact]
    public void DomainDetailsModel_ConvertsBootstrapAdminRows()
    {
        var cas = new List<DBDomainCAsModel>();
        var d = new DomainDetailsModel(new DBDomainInfo { DomainID = "dom1" }, cas, new() { new DBBootstrapAdmins(Ann, "dom1") });
        Assert.Equal(("a1", "Ann", "User"), (d.BootstrapAdmins.Single().ObjectId, d.BootstrapAdmins[0].FriendlyName, d.BootstrapAdmins[0].ObjectType));
        Assert.Same(cas, d.CAs);
        // The string constructor starts an empty domain that only carries its subscription id.
        Assert.Equal("sub7", new DomainDetailsModel("sub7").DomainSettings.SubscriptionID);
    }

    [Fact]
    public void SubscriptionAndDomainCopies_KeepEverySetting()
    {
        var sub = new DBSubModel { CertificateLocation = "vault/cert", AutomaticallyFromAAD = true, HRSourceGroupID = "g1", HRSourceTenantID = "t1", AllAADUsers = false };
        // Comparing the JSON covers every public property, so any property the copy constructor
        // skips shows up as a difference.
        Assert.Equal(JsonSerializer.Serialize(sub), JsonSerializer.Serialize(new DBSubModel(sub)));
        var domain = new DBDomainInfo { SmartCardEnabled = false, FIDO2KeyEnabled = false, PhoneEnabled = true };
        Assert.Equal(JsonSerializer.Serialize(domain), JsonSerializer.Serialize(new DBDomainInfo(domain)));
    }

    [Fact]
    public void DomainsServerResponse_WrapsClearancesAsUnselectedOptions()
    {
        // Each clearance becomes an option whose Message is its name and whose Success is false.
        var r = new DomainsServerResponse(new(), new DBSubModel(), new() { "Secret", "Top Secret" });
        Assert.Equal(new[] { "Secret", "Top Secret" }, r.AvailableClearances.Select(c => c.Message));
        Assert.All(r.AvailableClearances, c => Assert.False(c.Success));
    }

    [Theory]
    [InlineData("", 1, "has not been assigned")]
    [InlineData("ann", 0, "no domains available")]
    [InlineData("ann", 1, null)]
    public void AssingSCDetails_NeedsAssignedCardAndDomains(string alias, int domains, string error)
    {
        // The error cases are an empty alias, meaning the card is not assigned, and an empty
        // domain list, which leaves nothing to assign the card to.
        var card = new DBSmartCardModel(alias, "123") { ManagementKey = "KEY" };
        var sub = new DBSubModel { PinRetries = 8, TouchPolicy = "Never", PinPolicy = "Once" };
        var list = Enumerable.Range(0, domains).Select(i => new DomainInfo { DomainID = "dom" + i }).ToList();
        var d = new AssingSCDetails(card, sub, list);
        if (error == null) { Assert.Null(d.ErrorMessage); } else { Assert.Contains(error, d.ErrorMessage); }
        // On error the subscription settings are not taken: PIN retries are 4, both policies are
        // "Always", the management key is empty and there is no domain list. On success the
        // subscription's 8, "Never" and "Once" and the card's key come through.
        Assert.Equal(error == null ? (8, "Never", "Once", "KEY") : (4, "Always", "Always", ""), (d.PinRetries, d.TouchPolicy, d.PinPolicy, d.ManagementKey));
        Assert.Equal(error == null ? list : null, d.AvailableDomains);
    }

    [Theory]
    [InlineData(true, "Approved")]
    [InlineData(false, "Rejected")]
    public void DBIDAuthModel_StatusFromDecision(bool approved, string status)
    {
        // An approved decision maps to "Approved" and a refused one to "Rejected", and the HR
        // email and document id are copied.
        var m = new DBIDAuthModel(new DBHRInfoModel { FirstName = "Ann", Email = "ann@contoso.test" }, "id1", "D123", approved, "1990-01-01");
        Assert.Equal((status, "ann@contoso.test", "D123"), (m.Status, m.HREmail, m.DocumentID));
    }

    [Fact]
    public void DBStoreLocationsEZSCResource_DropsUsersAlreadyProvisioned()
    {
        var existing = new List<DBEditableProvidedUser> { new() { Username = "ann" } };
        // Each user is checked against the existing list when it is built: ann is found, bob is
        // not, and carol's null list counts as not provisioned.
        var r = new DBStoreLocationsEZSCResource { ProvisioningUsers = { new("ann", existing), new("bob", existing), new("carol", null) } };
        Assert.True(r.ProvisioningUsers[0].AlreadyProvisioned);
        // Removal keeps the remaining users in their original order.
        r.RemoveAlreadyProvisionedUsers();
        Assert.Equal(new[] { "bob", "carol" }, r.ProvisioningUsers.Select(u => u.Username));
    }
}
