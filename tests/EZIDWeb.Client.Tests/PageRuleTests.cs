/*
 * Drives the client pages (Settings, HRInfo, Audit, Dashboard and Index) as rendered components
 * against a test server, acting only through their dropdowns, check boxes, search boxes, date
 * pickers and forms. Each test seeds data with the base class helpers (CreateSubscriptionAsync,
 * RequestCardAsync and Call) and chooses the signed-in user with SignIn. It then renders a page
 * and waits on its markup, because the pages load their data over HTTP after the first render.
 * Request counts come from the list in Token.Requests, which lets a test show that a page answered
 * a choice from data it had already loaded instead of asking the server again.
 */
using System.Text;
using System.Text.Json;
using CyretroUIShared.Components;
using EZIDWeb.Client.Pages;
using EZIDWeb.Shared.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using SSHManWeb.Shared.Models;

namespace EZIDWeb.Client.Tests
{
    /// <summary>The page rules the jobs rest on, each through the page's own controls.</summary>
    public class PageRuleTests : PageTestBase
    {
        public PageRuleTests(WebApplicationFactory<Program> server) : base(server) { }

        /// <summary>
        /// Counts recorded requests whose text contains the path anywhere, so a fragment such as
        /// "RequestSmartCard" matches the full route.
        /// </summary>
        private int RequestsTo(string path) => Token.Requests.Count(r => r.Contains(path));

        [Theory]
        [InlineData(EZIDConstants.KeyDistributionSelf)]
        [InlineData(EZIDConstants.KeyDistributionCyretro)]
        [InlineData(EZIDConstants.KeyDistributionYubico)]
        public async Task Settings_KeyTypesFollowTheDistributionType(string distribution)
        {
            // The check boxes expected for the distribution under test, in the order the page
            // should list them.
            List<string> keys = distribution == EZIDConstants.KeyDistributionSelf ? EZIDConstants.VALIDSELFDISTRIBUTIONKEYS
                : distribution == EZIDConstants.KeyDistributionCyretro ? EZIDConstants.VALIDKEYTOSDISTRIBUTIONKEYS : EZIDConstants.VALIDYUBICODISTRIBUTIONKEYS;
            // The stored subscription offers exactly two types, YK5C and PivKeySmartCard, so those
            // are the only boxes that can start ticked.
            await CreateSubscriptionAsync(s => { s.Subscription.SCDistribution = distribution; s.Subscription.AvailableSCTypes = $"{EZIDConstants.YK5C},{EZIDConstants.PivKeySmartCard}"; });
            var cut = Render<Settings>();
            // The page loads asynchronously, and the dropdown appearing shows that the settings
            // have arrived.
            cut.WaitForState(() => cut.FindComponents<GenericDropdownComponent>().Any(), Wait);
            // Reads every bool check box as (label, ticked) and keeps only those labelled with a
            // type from VALIDSELFDISTRIBUTIONKEYS, so other boxes on the page stay out of the
            // comparison.
            List<(string, bool)> Boxes() => cut.FindComponents<MudCheckBox<bool>>().Select(c => (c.Instance.Label, c.Instance.Value))
                .Where(b => EZIDConstants.VALIDSELFDISTRIBUTIONKEYS.Contains(b.Label)).ToList();

            // Stored types are ticked only where the distribution offers them; a ticked legacy card shows its defaults.
            Assert.Equal(keys.Select(k => (k, k == EZIDConstants.YK5C || k == EZIDConstants.PivKeySmartCard)), Boxes());
            // The alert and the defaults section are expected exactly when the distribution offers
            // PivKeySmartCard, because that type is then also ticked.
            bool piv = keys.Contains(EZIDConstants.PivKeySmartCard);
            Assert.Equal((piv, piv), (cut.Markup.Contains("PivKeyLegacyAlert"), cut.Markup.Contains("Legacy SmartCard Default Configuration")));

            // Choosing a distribution rebuilds its list with nothing ticked.
            var dropdown = cut.FindComponents<GenericDropdownComponent>().Single(d => d.Instance.Title == "DistributionMethod");
            // Invokes the dropdown's callback as a user's choice would, even when Yubico is
            // already the current distribution.
            await cut.InvokeAsync(() => dropdown.Instance.OptionSelected.InvokeAsync(EZIDConstants.KeyDistributionYubico));
            Assert.Equal(EZIDConstants.VALIDYUBICODISTRIBUTIONKEYS.Select(k => (k, false)), Boxes());
            Assert.DoesNotContain("Legacy SmartCard Default Configuration", cut.Markup);
        }

        [Fact]
        public async Task Settings_SendsANewTenantToSignUpAndRefusesANonOwner()
        {
            // No subscription exists yet, so the page should redirect; the assertion is retried
            // until the navigation manager's URI ends with /SignUp.
            var fresh = Render<Settings>();
            fresh.WaitForAssertion(() => Assert.EndsWith("/SignUp", Services.GetRequiredService<NavigationManager>().Uri), Wait);

            await CreateSubscriptionAsync();
            // Bob is expected to be refused, and the page reports this through its h1 instead of
            // navigating away.
            SignIn(Bob);
            var cut = Render<Settings>();
            cut.WaitForAssertion(() => Assert.Equal(EZIDConstants.ACCESSERROR, cut.Find("h1").TextContent), Wait);
        }

        /// <summary>
        /// Each case pairs a search with the sorted, comma-joined emails expected: "SECRET" hits
        /// Dave's lower-case clearance, "max@" hits Erin's manager email, "smi" hits her last name,
        /// "contoso" hits both emails, and "nobody" leaves an empty string.
        /// </summary>
        [Theory]
        [InlineData("SECRET", "dave@contoso.test")]
        [InlineData("max@", "erin@contoso.test")]
        [InlineData("smi", "erin@contoso.test")]
        [InlineData("contoso", "dave@contoso.test,erin@contoso.test")]
        [InlineData("nobody", "")]
        public async Task HRInfo_SearchMatchesAnyTextColumn(string search, string expected)
        {
            await CreateSubscriptionAsync();
            await Call("api/Subscription/SaveHRChanges", new List<AADObjectModel> { Admin(Alice) });
            await Call("api/HR/AddHRUsers", new List<DBHRInfoModel>
            {
                new() { FirstName = "Dave", LastName = "Jones", Email = "dave@contoso.test", Alias = "dj", ManagerEmail = "mia@contoso.test", Clearances = "secret" },
                new() { FirstName = "Erin", LastName = "Smith", Email = "erin@contoso.test", Alias = "es", ManagerEmail = "max@contoso.test" }
            });
            var cut = Render<HRInfo>();
            // Both rows must be shown before searching, or an empty result could come from data
            // that had not loaded yet.
            cut.WaitForState(() => cut.FindAll("td[data-label=Email]").Count == 2, Wait);

            await cut.Find(".mud-table-toolbar input").ChangeAsync(new ChangeEventArgs { Value = search });
            cut.WaitForAssertion(() => Assert.Equal(expected, string.Join(",", cut.FindAll("td[data-label=Email]").Select(td => td.TextContent).Order())), Wait);
        }

        [Fact]
        public async Task Audit_ParsesEachTypeIntoItsOwnTableSearchesAndExportsCsv()
        {
            await CreateSubscriptionAsync();
            // Alice requests the first card and Bob the second, so the two audit rows can be told
            // apart by who they are for.
            await RequestCardAsync("first card");
            SignIn(Bob);
            await RequestCardAsync("second card");
            SignIn(Alice);
            // The download goes through the JavaScript function saveAsFile, and the stub records
            // its arguments so the file name and content can be checked below.
            JSInterop.SetupVoid("saveAsFile", _ => true).SetVoidResult();
            var cut = Render<Audit>();
            // Picks an audit type by invoking the select's ValueChanged callback.
            async Task Choose(string type) => await cut.InvokeAsync(() => cut.FindComponent<MudSelect<string>>().Instance.ValueChanged.InvokeAsync(type));
            // Dates as the pickers give them: whole days, the last one today.
            cut.WaitForState(() => cut.FindComponents<MudDatePicker>().Count == 2, Wait);
            var pickers = cut.FindComponents<MudDatePicker>();
            // A range from two days back to today covers both requests made at the start of the
            // test.
            await cut.InvokeAsync(() => pickers[0].Instance.DateChanged.InvokeAsync(DateTime.Today.AddDays(-2)));
            await cut.InvokeAsync(() => pickers[1].Instance.DateChanged.InvokeAsync(DateTime.Today));
            await Press(cut, "Get Logs");
            cut.WaitForState(() => cut.FindAll("tbody tr").Count == 2, Wait);

            // "SECOND" matches only Bob's "second card" row, which shows that the search ignores
            // case.
            await cut.Find(".mud-table-toolbar input").ChangeAsync(new ChangeEventArgs { Value = "SECOND" });
            Assert.Contains(Bob.Upn, cut.FindAll("tbody tr").Single().TextContent);

            // The CSV holds every loaded row, not only the ones the search shows.
            await Press(cut, "Download");
            var args = JSInterop.VerifyInvoke("saveAsFile").Arguments;
            Assert.Equal("SC_Request_Audit_Logs.csv", args[0]);
            // The second argument is the file as base64 of UTF-8 text. Trimming the final newline
            // before splitting leaves one header line plus one line per loaded row, 3 lines in
            // all.
            string[] lines = Encoding.UTF8.GetString(Convert.FromBase64String((string)args[1])).TrimEnd().Split(Environment.NewLine);
            Assert.Equal(3, lines.Length);
            Assert.Contains("SCAssignedTo", lines[0]);
            Assert.Single(lines, l => l.Contains("first card"));
            Assert.Single(lines, l => l.Contains("second card"));

            // Another type shows its own list: the prompt until fetched, then its (empty) reply.
            await Choose(EZIDConstants.PUKRetrievalAudit);
            Assert.Contains("Please select the type and time line for your logs", cut.Markup);
            await Press(cut, "Get Logs");
            cut.WaitForAssertion(() => Assert.Contains("No logs were found for the selected time period", cut.Markup), Wait);

            // Going back shows the requests loaded before (the search still applies), without asking again.
            await Choose(EZIDConstants.SCReqAudit);
            Assert.Single(cut.FindAll("tbody tr"));
            // Two fetches in all, one for card requests and one for PUK retrievals; going back to
            // SCReqAudit adds none.
            Assert.Equal(2, RequestsTo("api/Audit/GetAuditLogs"));
        }

        [Fact]
        public async Task Dashboard_FetchesEachPeriodOnce()
        {
            await CreateSubscriptionAsync();
            await RequestCardAsync("first");
            var cut = Render<Dashboard>();
            // One card has been requested, so the used count reads 1 once the first period has
            // loaded.
            cut.WaitForAssertion(() => Assert.Equal("1", cut.Find("#UsedSCs").TextContent), Wait);
            async Task Choose(string period) => await cut.InvokeAsync(() => cut.FindComponent<GenericDropdownComponent>().Instance.OptionSelected.InvokeAsync(period));

            await Choose(EZIDConstants.Last7Days);
            // One request averaged over each period: 1 / 7 = 0.142… is shown as 0.14, and 1 / 30 =
            // 0.033… is shown as 0.03.
            cut.WaitForAssertion(() => Assert.Equal("0.14", cut.Find("#AvgSCsReqPerDay").TextContent), Wait);
            await Choose(EZIDConstants.Last30Days);
            Assert.Equal("0.03", cut.Find("#AvgSCsReqPerDay").TextContent);
            await Choose(EZIDConstants.Last7Days);
            Assert.Equal("0.14", cut.Find("#AvgSCsReqPerDay").TextContent);
            // Three choices produce only two fetches: the first load already covered one of the
            // two periods, the other period was fetched once, and returning to 7 days reused the
            // stored figures.
            Assert.Equal(2, RequestsTo("api/Subscription/GetDashboard"));
        }

        [Fact]
        public async Task Index_RejectsAnIncompleteRequestBeforeTheServer()
        {
            await CreateSubscriptionAsync();
            var cut = Render<Pages.Index>();
            // Waits until the YK5C option is in the SCType list so that Fill can select it.
            cut.WaitForState(() => cut.FindAll($"#SCType option[value='{EZIDConstants.YK5C}']").Any(), Wait);
            await Fill(cut, ("SCType", EZIDConstants.YK5C));
            // Only the card type is filled, and the address and the other fields stay empty.
            await cut.Find("#SCRequestForm").SubmitAsync();

            Assert.Contains("Error: please enter a valid Address", Snackbars);
            // Zero requests means the form's own validation stopped the submit before any call
            // went out.
            Assert.Equal(0, RequestsTo("RequestSmartCard"));
        }
    }
}
