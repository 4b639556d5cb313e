/*
 * Exercises the static request validators by giving each one a valid baseline model and then
 * breaking a single field with a lambda or an inline row. Each test builds a fresh model, applies
 * the change and passes two things to Check.Result: the expected failure text (or null for a row
 * expected to pass) and the validator's result. Several tests also assert how the validators
 * rewrite the model. Emails and some fields come back trimmed and lowercased, and '<' characters
 * are removed, but some of these rewrites only show when validation succeeds. Most tests also
 * check null input.
 */
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;

namespace EZIDWebSharedModels.Tests;

public class RequestValidationTests
{
    /// <summary>
    /// Baseline that passes: the email has surrounding spaces and capitals, and the reason holds
    /// angle-bracket markup, so the success test can see both rewritten.
    /// </summary>
    static SCRequestModel SCReq() => new()
    {
        BehalfSomeone = true, SomeOnesEmail = "  Bob@Contoso.TEST ", Address = "1 Main St", City = "Paris",
        State = "IDF", Country = "Narnia", ZipCode = "75001", ReasonForRequest = "new <b>card</b>", SCType = "YubiKey 5"
    };

    [Fact]
    public void ValidateSCReq_Valid_NormalisesEmailAndStripsMarkup()
    {
        var r = SCReq();
        Check.Result(null, EZIDValidationService.ValidateSCReq(r));
        // The email is trimmed and lowercased, and every '<' is dropped from "new <b>card</b>",
        // which leaves "new b>card/b>" with each '>' kept.
        Assert.Equal(("bob@contoso.test", "new b>card/b>"), (r.SomeOnesEmail, r.ReasonForRequest));
    }

    /// <summary>
    /// Each row breaks one field, and a blank, whitespace or null field fails with its own message
    /// fragment. The second row shows the email is only checked when BehalfSomeone is true, so a
    /// malformed address then passes.
    /// </summary>
    public static TheoryData<Action<SCRequestModel>, string> SCCases => new()
    {
        { r => r.SomeOnesEmail = "bob at contoso", "valid email" },
        { r => { r.BehalfSomeone = false; r.SomeOnesEmail = "Bob at Contoso"; }, null },
        { r => r.Address = " ", "valid Address" },
        { r => r.City = null, "valid City" },
        { r => r.State = "", "valid State" },
        { r => r.Country = "", "valid Country" },
        { r => r.ZipCode = null, "valid zip code" },
        { r => r.ReasonForRequest = " ", "reason for requesting" },
        { r => r.SCType = null, "valid Smart Card Type" },
    };

    [Theory]
    [MemberData(nameof(SCCases))]
    public void ValidateSCReq(Action<SCRequestModel> change, string expected)
    {
        var r = SCReq();
        change(r);
        Check.Result(expected, EZIDValidationService.ValidateSCReq(r));
        // With BehalfSomeone false the email is left exactly as set, neither trimmed nor
        // lowercased.
        if (!r.BehalfSomeone) { Assert.Equal("Bob at Contoso", r.SomeOnesEmail); }
    }

    [Fact]
    public void ValidateSCReq_Null_Fails()
    {
        // A null model fails with the generic request message instead of throwing.
        Check.Result("Invalid Request", EZIDValidationService.ValidateSCReq((SCRequestModel)null));
    }

    /// <summary>
    /// Wraps the baseline with a name, a padded mixed-case user email and a certificate; the
    /// default country's odd casing shows the internal country check accepts it.
    /// </summary>
    static InternalSCRequestModel InternalReq(string country = "fRANCE", string name = "Ann", string cert = "CERT") =>
        new(SCReq(), name, " Ann@Contoso.TEST ", cert) { Country = country };

    [Theory]
    [InlineData("fRANCE", "Ann", "CERT", null)]
    [InlineData("Narnia", "Ann", "CERT", "valid Country")]
    [InlineData("France", " ", "CERT", "enter a Name")]
    [InlineData("France", "Ann", "", "Invalid Certificate")]
    public void ValidateSCReq_Internal(string country, string name, string cert, string expected)
    {
        var r = InternalReq(country, name, cert);
        Check.Result(expected, EZIDValidationService.ValidateSCReq(r));
        Assert.Equal("ann@contoso.test", r.UserEmail); // normalised before the later checks run
        // The '<' stripping of ReasonForRequest is seen only when every check passes; with any
        // expected failure the reason keeps its markup.
        Assert.Equal(expected == null ? "new b>card/b>" : "new <b>card</b>", r.ReasonForRequest);
    }

    /// <summary>
    /// HR baseline with padding or capitals in each field the validator rewrites.
    /// </summary>
    static DBHRInfoModel HR() => new() { Email = "Ann@Contoso.TEST ", ManagerEmail = " Boss@Contoso.test", FirstName = "Ann", LastName = "Lee", Alias = " ANN ", Clearances = " TopSecret " };

    [Fact]
    public void ValidateHREntry_Valid_LowercasesAndTrims()
    {
        var h = HR();
        Assert.True(EZIDValidationService.ValidateHREntry(h));
        // Alias, both emails and Clearances come back trimmed and lowercased, so " TopSecret "
        // becomes "topsecret".
        Assert.Equal(("ann", "ann@contoso.test", "boss@contoso.test", "topsecret"), (h.Alias, h.Email, h.ManagerEmail, h.Clearances));
    }

    /// <summary>
    /// An address with no domain fails for either email, but a blank ManagerEmail passes, so the
    /// manager is optional while both names and the alias are required.
    /// </summary>
    public static TheoryData<Action<DBHRInfoModel>, bool> HRCases => new()
    {
        { h => h.Email = "ann", false },
        { h => h.ManagerEmail = "boss@", false },
        { h => h.ManagerEmail = " ", true },
        { h => h.FirstName = "", false },
        { h => h.LastName = null, false },
        { h => h.Alias = " ", false },
    };

    [Theory]
    [MemberData(nameof(HRCases))]
    public void ValidateHREntry(Action<DBHRInfoModel> change, bool valid)
    {
        var h = HR();
        change(h);
        Assert.Equal(valid, EZIDValidationService.ValidateHREntry(h));
        // On failure Clearances keeps its padding and case, so its rewrite is only seen on a
        // passing entry.
        if (!valid) { Assert.Equal(" TopSecret ", h.Clearances); }
        Assert.False(EZIDValidationService.ValidateHREntry(null));
    }

    [Theory]
    [InlineData("France,United States", null)]
    [InlineData("France,germany", "valid Country")] // exact, case-sensitive match
    [InlineData("France,", "Invalid Request")] // null entry
    [InlineData("", "Invalid Request")] // empty list
    public void ValidateCountries(string names, string expected)
    {
        // Turns the comma list into country records: an empty piece becomes a null element, and an
        // empty string gives an empty list.
        var list = names == "" ? new List<DBSupportedCountries>() : names.Split(',').Select(n => n == "" ? null : new DBSupportedCountries(n, "XX")).ToList();
        Check.Result(expected, EZIDValidationService.ValidateCountries(list));
    }

    /// <summary>
    /// The audit type must match exactly, case included, and DateFrom must be before DateTo.
    /// Offsets 0 to 1 and -30 to 0 pass, while equal dates, or a start two days after the end,
    /// fail.
    /// </summary>
    [Theory]
    [InlineData("SmartCard Requests", 0, 1, null)]
    [InlineData("PUK Retrieval", -30, 0, null)]
    [InlineData("smartcard requests", 0, 1, "Invalid audit type")]
    [InlineData(" ", 0, 1, "Invalid audit type")]
    [InlineData("SmartCard Requests", 0, 0, "time period not supported")]
    [InlineData("SmartCard Requests", 2, 1, "time period not supported")]
    public void ValidateAuditRequest(string type, int fromDays, int toDays, string expected)
    {
        // A fixed UTC day keeps the dates independent of the clock; each offset is whole days from
        // it.
        var day = new DateTime(2026, 5, 1, 0, 0, 0, DateTimeKind.Utc);
        var req = new EzidAuditReq { AuditType = type, DateFrom = day.AddDays(fromDays), DateTo = day.AddDays(toDays) };
        Check.Result(expected, EZIDValidationService.ValidateAuditRequest(req));
        Check.Result("Invalid Request", EZIDValidationService.ValidateAuditRequest(null));
    }

    /// <summary>
    /// The query limit is inclusive, so 3000 characters pass and 3001 fail. A null ContactEmail
    /// fails only while CallPrefered is false; with CallPrefered true, a blank ContactPhone fails
    /// instead.
    /// </summary>
    public static TheoryData<Action<InternalSupportRequest>, string> SupportCases => new()
    {
        { s => { }, null },
        { s => s.SupportQuery = new string('x', 3000), null },
        { s => s.ContactEmail = "ann@", "valid email address" },
        { s => s.ContactEmail = null, "valid email address" },
        { s => { s.CallPrefered = true; s.ContactEmail = null; }, null },
        { s => { s.CallPrefered = true; s.ContactPhone = " "; }, "valid phone number" },
        { s => s.SupportQuery = "", "description of the problem" },
        { s => s.SupportQuery = new string('x', 3001), "between 20 and 3000" },
        { s => s.Certificate = null, "authentication certificate" },
    };

    [Theory]
    [MemberData(nameof(SupportCases))]
    public void ValidateInternalSupportReq(Action<InternalSupportRequest> change, string expected)
    {
        // The baseline query is longer than twenty characters, so it meets the minimum before any
        // change.
        var s = new InternalSupportRequest { SupportQuery = "Card locked after three wrong PINs", ContactEmail = "ann@contoso.test", ContactPhone = "+1 555 0100", Certificate = "CERT" };
        change(s);
        Check.Result(expected, EZIDValidationService.ValidateInternalSupportReq(s));
        // Null input gets its own message here, not the generic request message the other
        // validators return.
        Check.Result("cannot be empty or null", EZIDValidationService.ValidateInternalSupportReq(null));
    }

    /// <summary>
    /// An emptied ProvisioningUsers list passes but a null one fails; a single entry with a blank
    /// Username fails the whole resource.
    /// </summary>
    public static TheoryData<Action<DBStoreLocationsEZSCResource>, string> ResourceCases => new()
    {
        { r => { }, null },
        { r => r.ProvisioningUsers.Clear(), null },
        { r => r.ID = " ", "Invalid resource" },
        { r => r.Type = null, "Invalid resource" },
        { r => r.ProvisioningUsers = null, "Invalid provisioning user" },
        { r => r.ProvisioningUsers.Add(new DBEditableProvidedUser { Username = " " }), "Invalid provisioning user" },
    };

    [Theory]
    [MemberData(nameof(ResourceCases))]
    public void ValidateRemoteProvisioningResourceEdit(Action<DBStoreLocationsEZSCResource> change, string expected)
    {
        // The collection initializer adds to the ProvisioningUsers list the model already holds,
        // so the model must create that list itself.
        var r = new DBStoreLocationsEZSCResource { ID = "res1", Type = "EZSC", ProvisioningUsers = { new DBEditableProvidedUser { Username = "ann", Provisioned = true } } };
        change(r);
        Check.Result(expected, EZIDValidationService.ValidateRemoteProvisioningResourceEdit(r));
        Check.Result("Invalid Request", EZIDValidationService.ValidateRemoteProvisioningResourceEdit(null));
    }

    [Theory]
    [InlineData("sub1", " ann ", null)]
    [InlineData(" ", "ann", "Invalid subscription")]
    [InlineData("sub1", null, "Invalid provisioning user")]
    public void ValidateMFASettingRequest(string sub, string user, string expected)
    {
        var m = new MFASettingRequest { SubscriptionID = sub, ProvisioningUsername = user, Action = DBActions.Add };
        Check.Result(expected, EZIDValidationService.ValidateMFASettingRequest(m));
        // On success the username is trimmed, " ann " becoming "ann"; on failure it keeps what was
        // passed, null included.
        Assert.Equal(expected == null ? "ann" : user, m.ProvisioningUsername);
        Check.Result("Invalid Request", EZIDValidationService.ValidateMFASettingRequest(null));
    }
}
