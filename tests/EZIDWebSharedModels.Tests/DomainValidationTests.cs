/*
 * Tests EZIDValidationService's checks on a domain and its certificate authorities. Domain() and
 * CA() build a valid baseline with spaces around the text and a mixed-case agent URL, and each
 * case changes one thing. Check.Result compares the outcome with an expected message fragment,
 * where null means the input was accepted. On success the validator is expected to trim the
 * domain, lowercase its URL and stamp its id onto every CA, while input it rejects stays as it was
 * sent.
 */
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using SSHManWeb.Shared.Models;

namespace EZIDWebSharedModels.Tests;

public class DomainValidationTests
{
    const string Guid1 = "a1a1a1a1-0000-4000-8000-000000000001";

    /// <summary>
    /// DomainID "other" lets the tests see it replaced by the domain's id.
    /// </summary>
    static DBDomainCAsModel CA() => new() { DomainID = "other", CAName = " Contoso CA ", TemplateName = " SmartCard ", AgentURL = "https://ca.contoso.test/ " };

    static DomainDetailsModel Domain() => new()
    {
        DomainSettings = new DBDomainInfo
        {
            SubscriptionID = " sub1 ", DomainID = " dom1 ", DomainName = " Contoso ", AgentURL = "HTTPS://Agent.Contoso.TEST/Api",
            ClearanceRequirenments = " secret ", MFAOtherDomains = true, AllowedOtherDomains = " dom2 ", KeyType = "ECC P256"
        },
        CAs = { CA() }
    };

    [Fact]
    public void ValidateDomainDetails_Valid_NormalisesDomainAndTiesCAsToIt()
    {
        var d = Domain();
        Check.Result(null, EZIDValidationService.ValidateDomainDetails(d));
        var s = d.DomainSettings;
        Assert.Equal(("sub1", "dom1", "Contoso", "https://agent.contoso.test/api", "secret", "dom2"),
            (s.SubscriptionID, s.DomainID, s.DomainName, s.AgentURL, s.ClearanceRequirenments, s.AllowedOtherDomains));
        var ca = d.CAs[0];
        // The CA takes the domain's trimmed id, dom1, in place of its own "other", and its URL
        // loses only the trailing space.
        Assert.Equal(("dom1", "Contoso CA", "SmartCard", "https://ca.contoso.test/"), (ca.DomainID, ca.CAName, ca.TemplateName, ca.AgentURL));
    }

    /// <summary>
    /// Each entry changes the valid baseline, and the string is the expected error fragment, or
    /// null when the change should be accepted.
    /// </summary>
    public static TheoryData<Action<DomainDetailsModel>, string> DomainCases => new()
    {
        { d => d.DomainSettings = null, "Domain details cannot be null" },
        { d => d.DomainSettings.DomainID = " ", "Domain ID cannot be null" },
        { d => d.DomainSettings.DomainName = null, "Domain name cannot be null" },
        { d => d.DomainSettings.AgentURL = "http://agent.contoso.test", "valid agent URL" },
        { d => d.DomainSettings.AgentURL = "/agent", "valid agent URL" },
        { d => d.DomainSettings.AllowedOtherDomains = "", "authorized domain ID" },
        { d => { d.DomainSettings.MFAOtherDomains = false; d.DomainSettings.AllowedOtherDomains = null; }, null },
        { d => d.DomainSettings.KeyType = "RSA 4096", "cryptographic key type" },
        { d => { d.DomainSettings.ITDeskBootstrap = true; d.BootstrapAdmins = new() { null }; }, "Bootstrap admin" },
        { d => { d.DomainSettings.ITDeskBootstrap = true; d.BootstrapAdmins = new() { new("u", "U", "User") }; }, null },
        { d => { d.DomainSettings.SmartCardEnabled = false; d.DomainSettings.FIDO2KeyEnabled = false; }, "at least one authentication method" },
        { d => d.CAs.Clear(), "At least one CA" },
        { d => { d.CAs = null; d.DomainSettings.SmartCardEnabled = false; }, null },
        { d => d.CAs.Add(new DBDomainCAsModel { CAName = "CA2", AgentURL = "https://x" }), "CA template name" },
    };

    [Theory]
    [MemberData(nameof(DomainCases))]
    public void ValidateDomainDetails(Action<DomainDetailsModel> change, string expected)
    {
        var d = Domain();
        change(d);
        Check.Result(expected, EZIDValidationService.ValidateDomainDetails(d));
    }

    [Fact]
    public void ValidateDomainDetails_NullOrRejectedSettings_LeftAsSent()
    {
        Check.Result("Domain details cannot be null", EZIDValidationService.ValidateDomainDetails(null));
        var d = Domain();
        d.DomainSettings.KeyType = "";
        Check.Result("cryptographic key type", EZIDValidationService.ValidateDomainDetails(d));
        // The rejected domain keeps its spaces and capitals, just as it was sent.
        Assert.Equal((" dom1 ", "HTTPS://Agent.Contoso.TEST/Api"), (d.DomainSettings.DomainID, d.DomainSettings.AgentURL));
    }

    /// <summary>
    /// A CA whose name is Guid1 is accepted without a template name, while a missing or ftp agent
    /// URL is refused.
    /// </summary>
    public static TheoryData<Action<DBDomainCAsModel>, string> CACases => new()
    {
        { c => c.CAName = "", "Invalid CA name" },
        { c => c.TemplateName = " ", "Invalid CA template name" },
        { c => { c.CAName = Guid1; c.TemplateName = null; }, null },
        { c => c.AgentURL = null, "valid agent URL" },
        { c => c.AgentURL = "ftp://ca.contoso.test", "valid agent URL" },
    };

    [Theory]
    [MemberData(nameof(CACases))]
    public void ValidateDomainCA(Action<DBDomainCAsModel> change, string expected)
    {
        var ca = CA();
        change(ca);
        Check.Result(expected, EZIDValidationService.ValidateDomainCA(ca));
    }

    [Theory]
    [InlineData("dom9", " old ", "dom9")]
    [InlineData(" ", " old ", "old")]
    public void ValidateDomainCA_DomainIdOverridesCAsOwn(string domainId, string caDomain, string expected)
    {
        // A non-blank domainId replaces the CA's own id, and a blank one keeps the CA's id,
        // trimmed to "old".
        var ca = CA();
        ca.DomainID = caDomain;
        Check.Result(null, EZIDValidationService.ValidateDomainCA(ca, domainId));
        Assert.Equal(expected, ca.DomainID);
    }

    [Fact]
    public void ValidateDomainCAs_StopsAtFirstInvalidCA()
    {
        // Validation walks the list in order: the first CA is stamped with dom1, the null second
        // one fails, and the third is never reached, so its DomainID stays null.
        var cas = new List<DBDomainCAsModel> { CA(), null, new DBDomainCAsModel() };
        Check.Result("Domain CA cannot be null", EZIDValidationService.ValidateDomainCAs(cas, "dom1"));
        Assert.Equal("dom1", cas[0].DomainID);
        Assert.Null(cas[2].DomainID);
    }
}
