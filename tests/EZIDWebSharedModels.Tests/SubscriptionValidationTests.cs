/*
 * Checks subscription validation and SIEM settings validation against one baseline subscription.
 * The baseline has a certificate, an owner, a smart card admin, a PUK admin group and a country,
 * so every rule is met. Each row changes that baseline and compares the result with an expected
 * message fragment, or null for a pass, through Check.Result. ValidateSIEMInfo also takes an
 * earlier result and a flag that turns key checking on. The last test shows it returns the earlier
 * result untouched when SIEMConnected is false.
 */
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using SSHManWeb.Shared.Models;

namespace EZIDWebSharedModels.Tests;

public class SubscriptionValidationTests
{
    /// <summary>
    /// GUID-form value used wherever a field must hold a well-formed ID; the short non-GUID strings
    /// in the rows fail.
    /// </summary>
    const string Tenant = "7d3c1b2a-4e5f-4a6b-8c9d-0e1f2a3b4c5d";

    /// <summary>
    /// AssignedToUser and PUKRecovery are on; the second case shows that turning both off lets
    /// SCAdmins be null and PUKAdmins be empty.
    /// </summary>
    static SubscriptionModel Sub() => new()
    {
        Subscription = new DBSubModel { Certificate = "CERT", AssignedToUser = true, PUKRecovery = true },
        Owners = { new AADObjectModel("o1", "Owner", "User") },
        SCAdmins = { new AADObjectModel("a1", "Admin", "User") },
        PUKAdmins = { new AADObjectModel("p1", "PUK", "Group") },
        Countries = { new DBSupportedCountries("France", "FR") }
    };

    /// <summary>
    /// With AutomaticallyFromAAD on, HRSourceTenantID must be GUID-form, and a GUID-form TenantID
    /// does not stand in for it. With AllAADUsers false, HRSourceGroupID must be GUID-form as well.
    /// </summary>
    public static TheoryData<Action<SubscriptionModel>, string> SubCases => new()
    {
        { s => { }, null },
        { s => { s.Subscription.AssignedToUser = false; s.Subscription.PUKRecovery = false; s.SCAdmins = null; s.PUKAdmins.Clear(); }, null },
        { s => s.Owners.Clear(), "At least one valid owner" },
        { s => s.Owners = null, "At least one valid owner" },
        { s => s.SCAdmins.Clear(), "smart card administrator" },
        { s => s.PUKAdmins = null, "PUK administrator" },
        { s => s.Countries.Clear(), "valid country" },
        { s => s.Subscription = null, "Subscription cannot be null" },
        { s => s.Subscription.Certificate = " ", "certificate for this subscription" },
        { s => { s.Subscription.AutomaticallyFromAAD = true; s.Subscription.TenantID = Tenant; s.Subscription.HRSourceTenantID = "contoso"; }, "source tenant ID" },
        { s => { s.Subscription.AutomaticallyFromAAD = true; s.Subscription.HRSourceTenantID = Tenant; }, null },
        { s => { s.Subscription.AutomaticallyFromAAD = true; s.Subscription.HRSourceTenantID = Tenant; s.Subscription.AllAADUsers = false; s.Subscription.HRSourceGroupID = "hr"; }, "source group ID" },
        { s => { s.Subscription.AutomaticallyFromAAD = true; s.Subscription.HRSourceTenantID = Tenant; s.Subscription.AllAADUsers = false; s.Subscription.HRSourceGroupID = Tenant; }, null },
    };

    [Theory]
    [MemberData(nameof(SubCases))]
    public void ValidateSubRequest(Action<SubscriptionModel> change, string expected)
    {
        var s = Sub();
        change(s);
        Check.Result(expected, EZIDValidationService.ValidateSubRequest(s));
    }

    [Fact]
    public void ValidateSubRequest_Null_Fails()
    {
        // A null model reports the same message as a model whose Subscription is null.
        Check.Result("Subscription cannot be null", EZIDValidationService.ValidateSubRequest(null));
    }

    /// <summary>
    /// Provider names match case-sensitively, and null fails. For the workspace provider, SIEMID
    /// must be GUID-form. For the ingestion-host provider, it must be a lowercase host under that
    /// provider's domain, and an empty host fails. With checkKey false, an empty or blank key is
    /// not checked.
    /// </summary>
    [Theory]
    [InlineData("Sentinel", Tenant, "key", true, null)]
    [InlineData("Sentinel", "workspace", "key", true, "Invalid SIEM Workspace ID")]
    [InlineData("Sentinel", Tenant, "", true, "Invalid Workspace Key")]
    [InlineData("Sentinel", Tenant, "", false, null)]
    [InlineData("Sentinel", "workspace", "", true, "Invalid Workspace Key")] // last failure's text wins
    [InlineData("Crowd Strike LogScale", "cloud.us.crowdstrike.com", "token", true, null)]
    [InlineData("Crowd Strike LogScale", "CLOUD.CROWDSTRIKE.COM", "token", true, "Invalid Ingestion Host Name")]
    [InlineData("Crowd Strike LogScale", "", "token", true, "Invalid Ingestion Host Name")]
    [InlineData("Crowd Strike LogScale", "x.crowdstrike.com", " ", true, "Invalid Ingestion Token")]
    [InlineData("Crowd Strike LogScale", "x.crowdstrike.com", " ", false, null)]
    [InlineData("sentinel", Tenant, "key", true, "Invalid SIEM provider")]
    [InlineData(null, Tenant, "key", true, "Invalid SIEM provider")]
    public void ValidateSIEMInfo(string type, string id, string key, bool checkKey, string expected)
    {
        var s = Sub();
        s.Subscription.SIEMConnected = true;
        s.Subscription.SIEMType = type;
        s.Subscription.SIEMID = id;
        s.Subscription.SIEMKeyLocation = key;
        // The incoming result starts as a success, so any failure text must come from
        // ValidateSIEMInfo itself.
        Check.Result(expected, EZIDValidationService.ValidateSIEMInfo(s, new APIResultModel(true), checkKey));
    }

    [Fact]
    public void ValidateSIEMInfo_NotConnected_ReturnsIncomingResult()
    {
        var s = Sub();
        s.Subscription.SIEMType = "unknown";
        var earlier = new APIResultModel(false, "earlier");
        // With SIEMConnected left off, even an unknown provider is not examined, and the very same
        // result object comes back with its message unchanged.
        Assert.Same(earlier, EZIDValidationService.ValidateSIEMInfo(s, earlier, true));
        Assert.Equal("earlier", earlier.Message);
    }
}
