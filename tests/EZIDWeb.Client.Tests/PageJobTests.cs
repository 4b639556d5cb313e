/*
 * Drives each client page against a server built by WebApplicationFactory<Program> through the
 * PageTestBase helpers. A test usually creates a subscription, fills the page's controls with
 * Fill, clicks with Press, and waits up to Wait for the asynchronous render to settle. Results are
 * checked on the page, in Snackbars, and again through Call, which reads the stored state from the
 * API instead of trusting the page. SignIn switches the user between steps, and Token sets the
 * tenant, makes a named call time out and records the request paths.
 */
using System.Text.Json;
using EZIDSharedComponents.Components;
using EZIDWeb.Client.Pages;
using EZIDWeb.Client.Shared;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Client.Tests
{
    /// <summary>One test per page job, each from the page's own controls to the backend stand-in and back.</summary>
    public class PageJobTests : PageTestBase
    {
        public PageJobTests(WebApplicationFactory<Program> server) : base(server) { }

        /// <summary>
        /// The current address, used to check where a page navigated.
        /// </summary>
        private string Uri => Services.GetRequiredService<NavigationManager>().Uri;

        [Fact]
        public async Task Index_RequestsACardListsItAndDeletesIt()
        {
            await CreateSubscriptionAsync();
            var cut = Render<Pages.Index>();
            // The select offers YK5C only after the page has loaded the subscription's card types.
            cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll($"#SCType option[value='{EZIDConstants.YK5C}']")), Wait);

            await Fill(cut, ("SCType", EZIDConstants.YK5C), ("Country", "United States"), ("Address", "1 Main St"), ("City", "Springfield"),
                ("State", "IL"), ("ZipCode", "62701"), ("ReasonForRequest", "New starter"));
            await cut.Find("#SCRequestForm").SubmitAsync();

            // The list has four cells per row; cells 0 and 2 are the type and the status, so one
            // card gives its type, then "Approved".
            cut.WaitForAssertion(() => Assert.Equal(new[] { EZIDConstants.YK5C, "Approved" },
                cut.FindComponent<SCComponent>().FindAll("tbody td").Select(td => td.TextContent).Where((_, i) => i % 4 == 0 || i % 4 == 2)), Wait);
            // The subscription from CreateSubscriptionAsync approves at once; the review test sets
            // AssignedToUser to get a pending request.
            Assert.Contains(EZIDConstants.SCRequestSuccessAutoApproved, Snackbars);

            await Press(cut, "Delete");
            cut.WaitForAssertion(() => Assert.Contains("No smart cards found", cut.Markup), Wait);
            Assert.Contains(EZIDConstants.SCDeleted, Snackbars);
        }

        [Fact]
        public async Task SignUp_CreatesTheSubscriptionWithAPickedOwner()
        {
            var cut = Render<SignUp>();
            cut.WaitForElement("#SubscriptionID", Wait);
            var picker = cut.FindComponent<MudAutocomplete<AADObjectModel>>();
            // The search function is called directly and must find exactly one match for "ali",
            // which is then set as the value as if picked.
            var hits = await cut.InvokeAsync(() => picker.Instance.SearchFunc("ali", CancellationToken.None));
            await cut.InvokeAsync(() => picker.Instance.ValueChanged.InvokeAsync(Assert.Single(hits)));
            // RegisterBTN stays disabled while the subscription ID is empty.
            Assert.True(cut.FindAll("button").Single(b => b.TextContent.Trim() == "RegisterBTN").HasAttribute("disabled"));

            // Typing the ID after the owners is what enables the button.
            await Fill(cut, ("SubscriptionID", "cert-signup"));
            await Press(cut, "RegisterBTN");

            // A created subscription sends the page to Settings.
            cut.WaitForAssertion(() => Assert.EndsWith("/Settings", Uri), Wait);
            Assert.Contains(EZIDConstants.SUBCREATED, Snackbars);
            var stored = JsonSerializer.Deserialize<SubscriptionModel>(await Call("api/Subscription/GetExistingRegistration"));
            // The typed ID is stored as Certificate, and the picked user is the only owner.
            Assert.Equal(("cert-signup", Alice.Id), (stored.Subscription.Certificate, Assert.Single(stored.Owners).ObjectId));
        }

        [Fact]
        public async Task Settings_LoadsAndSavesATickedKeyType()
        {
            await CreateSubscriptionAsync();
            var cut = Render<Settings>();
            // The YK5 box appears only after the subscription has loaded, and it starts unticked.
            cut.WaitForState(() => cut.FindComponents<MudCheckBox<bool>>().Any(c => c.Instance.Label == EZIDConstants.YK5), Wait);
            var box = cut.FindComponents<MudCheckBox<bool>>().Single(c => c.Instance.Label == EZIDConstants.YK5);
            Assert.False(box.Instance.Value);

            await box.Find("input").ChangeAsync(new ChangeEventArgs { Value = true });
            await Press(cut, "SaveChangesBTN");

            cut.WaitForAssertion(() => Assert.Contains(EZIDConstants.SUBCHANGED, Snackbars), Wait);
            var stored = JsonSerializer.Deserialize<SubscriptionModel>(await Call("api/Subscription/GetExistingRegistration"));
            // YK5 joins the types the subscription already offered; the stored string lists them
            // comma-separated in this order.
            Assert.Equal($"{EZIDConstants.YK5CNANO},{EZIDConstants.YK5},{EZIDConstants.YK5C}", stored.Subscription.AvailableSCTypes);

            // A save that times out says so and gives the button back.
            Token.TimeOut = "EditSubscription";
            await Press(cut, "SaveChangesBTN");
            cut.WaitForAssertion(() => Assert.Contains("Error contacting server, please try again", Snackbars), Wait);
            // With "SavingChangesBTN" gone, the button has left its saving state.
            Assert.DoesNotContain("SavingChangesBTN", cut.Markup);

            // So does a save whose reload times out, and the page comes back.
            Token.TimeOut = "GetExistingRegistration";
            await Press(cut, "SaveChangesBTN");
            // The save goes through but the reload times out, and the page still ends with its
            // save button.
            cut.WaitForAssertion(() => Assert.Contains("SaveChangesBTN", cut.Markup), Wait);
        }

        [Fact]
        public async Task Domains_AddsADomainWithItsCA()
        {
            await CreateSubscriptionAsync();
            var cut = Render<DomainSettingsPage>();
            // The domain fields come first, then the CA fields; "Add CA" puts the CA into the list
            // before the domain is registered.
            await Fill(cut, ("DomainID", "contoso.test"), ("DomainName", "Contoso"), ("AgentURL", "https://ca.contoso.test/agent"),
                ("CAName", "Issuing CA"), ("TemplateName", "SmartCardLogon"));
            await Press(cut, "Add CA");
            await Press(cut, "RegisterDomainBTN");

            // After registering, the page shows an EditDomainComponent for the new domain.
            cut.WaitForAssertion(() => Assert.Equal("contoso.test", cut.FindComponent<EditDomainComponent>().Instance.Domain.DomainSettings.DomainID), Wait);
            Assert.Contains(EZIDConstants.DomainCreated, Snackbars);
            var ca = Assert.Single(cut.FindComponent<EditDomainComponent>().Instance.Domain.CAs);
            // The CA was entered before the domain existed but is stored with the new domain's ID.
            Assert.Equal(("Issuing CA", "contoso.test"), (ca.CAName, ca.DomainID));
        }

        [Fact]
        public async Task Dashboard_ShowsTheFiguresOfTheLast30DaysAndTheInventory()
        {
            await CreateSubscriptionAsync();
            await RequestCardAsync("first");
            await RequestCardAsync("second", EZIDConstants.YK5CNANO);
            // Worked figures: 70 − 2 = 68 available; 2 / 30 ≈ 0.0667 shown as 0.07; 68 / (2 / 30)
            // = 1020 days, so the days come from the unrounded rate, since 68 / 0.07 would give
            // about 971.
            var cut = Render<Dashboard>();

            // 70 cards in the inventory, 2 in use, 2 requests in 30 days.
            cut.WaitForAssertion(() => Assert.Equal(("68", "2", "0.07", "1020"), (cut.Find("#AvailableSCs").TextContent, cut.Find("#UsedSCs").TextContent,
                cut.Find("#AvgSCsReqPerDay").TextContent, cut.Find("#DaysOfStock").TextContent)), Wait);

            await Press(cut, "View Inventory Details");
            // The inventory cards appear in this order, told apart by their images' alt text.
            cut.WaitForAssertion(() => Assert.Equal(new[] { "YubiKey 5 USB A NFC", "YubiKey 5 USB C NFC", "YubiKey 5 USB C Nano", "PIVKey Smart Card" },
                cut.FindAll("img.card-img-top").Select(i => i.GetAttribute("alt"))), Wait);
        }

        [Fact]
        public async Task Audit_ListsTheSmartCardRequests()
        {
            await CreateSubscriptionAsync();
            await RequestCardAsync("first");
            await RequestCardAsync("second");
            var cut = Render<Audit>();
            // The logs load only when the button is pressed.
            await Press(cut, "Get Logs");

            cut.WaitForAssertion(() => Assert.Equal(2, cut.FindAll("tbody tr").Count), Wait);
            // Both requests came from the same user, so every row shows Alice.Upn.
            Assert.All(cut.FindAll("tbody tr"), row => Assert.Contains(Alice.Upn, row.TextContent));
        }

        [Fact]
        public async Task HRInfo_AddsARecordAndListsIt()
        {
            await CreateSubscriptionAsync();
            // Admin(Alice) is saved through SaveHRChanges before the page opens, as the NavMenu
            // test also does before expecting the HRInfo link.
            await Call("api/Subscription/SaveHRChanges", new List<AADObjectModel> { Admin(Alice) });
            var cut = Render<HRInfo>();
            await Fill(cut, ("FirstName", "Dave"), ("LastName", "Jones"), ("Email", "Dave@Contoso.test"), ("Alias", "dave"), ("Clearances", "secret"));
            await Press(cut, "AddUserBTN");

            // The email is stored lowercased, and the fifth column stays empty since nothing was
            // filled for it.
            cut.WaitForAssertion(() => Assert.Equal(new[] { "Dave", "Jones", "dave@contoso.test", "dave", "", "secret" },
                cut.FindAll("tbody td").Take(6).Select(td => td.TextContent)), Wait);
            Assert.Contains("Successfully added dave@contoso.test", Snackbars);
        }

        [Fact]
        public async Task ReviewRequests_ApprovesAPendingRequest()
        {
            // AssignedToUser leaves the request pending, and Carol is added as an SC admin so she
            // can review it.
            await CreateSubscriptionAsync(s => { s.Subscription.AssignedToUser = true; s.SCAdmins.Add(Admin(Carol)); });
            SignIn(Bob);
            await RequestCardAsync("lost my card");
            SignIn(Carol);
            var cut = Render<ReviewRequests>();
            // Waits until Bob's pending request is listed.
            cut.WaitForAssertion(() => Assert.Contains(Bob.Upn, cut.Find("tbody tr").TextContent), Wait);
            await Press(cut, "Approve");

            cut.WaitForAssertion(() => Assert.Contains("No pending requests", cut.Markup), Wait);
            Assert.Contains(EZIDConstants.SCRequestApproved, Snackbars);
            SignIn(Bob);
            // Bob's own card list now shows the request as approved.
            Assert.Equal("Approved", Assert.Single(JsonSerializer.Deserialize<List<SmartcardDetailsModel>>(await Call("api/SmartCard/GetSmartCards"))).Status);
        }

        [Fact]
        public async Task Support_SubmitsARequest()
        {
            await CreateSubscriptionAsync();
            var cut = Render<Support>();
            // Severity "1" answers with the MediumSupport message.
            await Fill(cut, ("SupportQuery", "Reader not found on my laptop"), ("Severity", "1"), ("ContactEmail", "alice@contoso.test"));
            await cut.Find("#SupportForm").SubmitAsync();

            cut.WaitForAssertion(() => Assert.Contains(EZIDConstants.MediumSupport, Snackbars), Wait);
        }

        [Fact]
        public async Task NavMenu_ShowsAdminLinksToTheOwnerOnly()
        {
            await CreateSubscriptionAsync();
            await Call("api/Subscription/SaveHRChanges", new List<AADObjectModel> { Admin(Alice) });
            // The links any signed-in user sees; the owner gets the admin links between them.
            string[] everyone = { "/", "ReviewRequests", "Support", "https://www.product.example/docs/" };

            var owner = Render<NavMenu>();
            owner.WaitForAssertion(() => Assert.Equal(new[] { "/", "dashboard", "Settings", "Domains", "Audit", "HRInfo", "ReviewRequests", "Support", "https://www.product.example/docs/" },
                owner.FindAll("a").Select(a => a.GetAttribute("href"))), Wait);

            SignIn(Bob);
            var user = Render<NavMenu>();
            // Waits until the menu has asked AmIAuditAdmin, so the admin check has finished before
            // the links are compared.
            user.WaitForAssertion(() => Assert.Contains("/api/Subscription/AmIAuditAdmin", Token.Requests), Wait);
            Assert.Equal(everyone, user.FindAll("a").Select(a => a.GetAttribute("href")));
        }

        [Fact]
        public async Task EZSCInfo_ShowsAResourceOfTheDataFileAndOpensItsEditor()
        {
            // The resource pages read their data under DirectoryTenant.
            Token.Tenant = DirectoryTenant;
            NavigateTo("EZSCInfo?id=ezsc-lab-02&type=EZSmartCard");
            var cut = Render<EZSCInfo>();
            cut.WaitForAssertion(() => Assert.Contains("ID: ezsc-lab-02", cut.Markup), Wait);

            await Press(cut, "Edit");
            // Edit keeps id and type and adds an empty provisioningUsername, since the page's
            // query had none.
            Assert.EndsWith("/EditEZResource?id=ezsc-lab-02&type=EZSmartCard&provisioningUsername=", Uri);
        }

        [Fact]
        public async Task EZDeviceInfo_ShowsTheResourceItsQueryNames()
        {
            Token.Tenant = DirectoryTenant;
            NavigateTo("EZDeviceInfo?id=ezsc-lab-02&type=EZSmartCard&provisioningUsername=bob@contoso.test");
            var cut = Render<EZDeviceInfo>();
            cut.WaitForAssertion(() => Assert.Contains("ID: ezsc-lab-02", cut.Markup), Wait);

            // The subscription is the page's last path segment, without its query.
            var sent = QueryHelpers.ParseQuery(new Uri("http://localhost" + Token.Requests.Single(r => r.Contains("EZResourceInfo"))).Query);
            // The path segment "EZDeviceInfo" is sent as subscriptionID, while id and type are
            // passed on from the page's query.
            Assert.Equal(("EZDeviceInfo", "ezsc-lab-02", "EZSmartCard"), (sent["subscriptionID"].Single(), sent["id"].Single(), sent["type"].Single()));
        }

        [Fact]
        public async Task ManageAuthenticator_EnrolsANewSetting()
        {
            NavigateTo("ManageAuthenticator?provisioningUsername=dave@contoso.test");
            var cut = Render<ManageAuthenticator>();
            // Enrol stores a setting for the query's username and opens the MFA list.
            await Press(cut, "Enrol");

            cut.WaitForAssertion(() => Assert.EndsWith("/Authenticators?type=MFA", Uri), Wait);
            var stored = JsonSerializer.Deserialize<MFASettingsInfoResult>(await Call("api/SubscriptionHtml/MFASettingForDeviceInfo?provisioningUsername=dave@contoso.test"));
            Assert.Equal("MFA", stored.Type);
        }

        [Fact]
        public async Task MFASettingInfo_EditOpensTheSettingAndSavesIt()
        {
            // Enrols directly through the API so the info page has a setting to show.
            await Call("api/SubscriptionHtml/EnrollDevice", new MFASettingRequest { SubscriptionID = "sub", ProvisioningUsername = "erin@contoso.test" });
            NavigateTo("MFASettingInfo?provisioningUsername=erin@contoso.test");
            await Press(Render<MFASettingInfo>(), "Edit");
            // Edit opens the editor with the username as id and MFA as type.
            Assert.Contains("/ManageAuthenticator?id=erin@contoso.test&type=MFA", Uri);

            var cut = Render<ManageAuthenticator>();
            // Waits until the editor has loaded the setting into its fields.
            cut.WaitForState(() => cut.FindComponents<MudTextField<string>>().Any(f => f.Instance.Label == "Error message"), Wait);
            await cut.FindComponents<MudTextField<string>>().Single(f => f.Instance.Label == "Error message").Find("input").ChangeAsync(new ChangeEventArgs { Value = "renewed" });
            await Press(cut, "Save");

            cut.WaitForAssertion(() => Assert.EndsWith("/Authenticators?type=MFA", Uri), Wait);
            var stored = JsonSerializer.Deserialize<MFASettingsInfoResult>(await Call("api/SubscriptionHtml/MFASettingForDeviceInfo?provisioningUsername=erin@contoso.test"));
            Assert.Equal("renewed", stored.ErrorMessage);
        }
    }
}
