/*
 * Renders the display and form components on their own: dashboard figures, the support form, the
 * client download and the smart-card defaults. Only the support test talks to the recording
 * backend; the others check the markup or the model the component changed in place.
 */
using System.Text.Json;
using EZIDSharedComponents.Components;
using EZIDWeb.Shared.Models;
using SSHManWeb.Shared.Models;

namespace EZIDSharedComponents.Tests
{
    public class PageComponentTests : ComponentTestBase
    {
        [Fact]
        public void YKDashboard_ShowsFiguresErrorOrNothing()
        {
            var info = new SCDashboardModel { AvailableSCs = 12, UsedSCs = 5, AvgSCsReqPerDay = 1.5, DaysOfStock = 8 };
            info.OnboardingMethods = new PieChartDataModel { GraphData = new[] { 3.0, 2.0 }, Labels = new[] { "Self", "IT Desk" } };
            var cut = Render<YKDashboardComponent>(ps => ps.Add(p => p.DashboardInfo, info));
            Assert.Equal(("12", "5", "1.5", "8"), (cut.Find("#AvailableSCs").TextContent, cut.Find("#UsedSCs").TextContent,
                cut.Find("#AvgSCsReqPerDay").TextContent, cut.Find("#DaysOfStock").TextContent));

            // A model built from an error message shows that message in place of the figures.
            cut.Render(ps => ps.Add(p => p.DashboardInfo, new SCDashboardModel("Error contacting server, please try again")));
            Assert.Contains("Error contacting server, please try again", cut.Markup);
            Assert.Empty(cut.FindAll("#AvailableSCs"));

            // A null model renders no markup at all.
            cut.Render(ps => ps.Add(p => p.DashboardInfo, null));
            Assert.Equal(string.Empty, cut.Markup.Trim());
        }

        [Fact]
        public void Support_PostsTheFormWithItsSeverityAndShowsTheInnerMessage()
        {
            // The snackbar must show the message inside the reply, so the reply carries a known
            // constant to look for.
            Backend.Reply = new APIResultModel(true, EZIDConstants.BusinessCriticalSupport);
            var cut = Render<SupportComponent>();

            cut.Find("#SupportQuery").Change("Card reader fails");
            // The severity goes into the query as supportType, not into the body.
            cut.Find("#Severity").Change("2");
            cut.Find("#ContactEmail").Change("alice@contoso.test");
            cut.Find("#CallPrefered").Change(true);
            cut.Find("#ContactPhone").Change("555-0100");
            cut.Find("form").Submit();

            var request = Assert.Single(Backend.Requests);
            Assert.Equal((HttpMethod.Post, "http://localhost/api/Support/CreateSupportRequest?supportType=2"), (request.Method, request.Url));
            var sent = JsonSerializer.Deserialize<SupportRequestModel>(request.Body);
            Assert.Equal(("Card reader fails", "alice@contoso.test", "555-0100", true), (sent.SupportQuery, sent.ContactEmail, sent.ContactPhone, sent.CallPrefered));
            Assert.Contains(EZIDConstants.BusinessCriticalSupport, SnackbarMessages);
            // A successful send clears the query field; a missing value attribute counts as empty.
            Assert.Equal(string.Empty, cut.Find("#SupportQuery").GetAttribute("value") ?? string.Empty);
        }

        [Fact]
        public void Download_ShowsTheVersionAndTheInstallerSetting()
        {
            var cut = Render<DownloadEZSmartCardComponent>();
            // The link target comes from InstallerUrl in the configuration ComponentTestBase
            // registers.
            Assert.Equal(EZIDConstants.VersionNumber, cut.Find("#ClientVersion").TextContent);
            Assert.Equal("downloads/EZSmartCardSetup.msi", cut.Find("#InstallerLink").GetAttribute("href"));
        }

        [Fact]
        public void SCDefault_EditsTheDefaultsInPlace()
        {
            var defaults = new DBLegacySCDefaults(EZIDConstants.PivKeySmartCard, "000000", "0");
            var cut = Render<SCDefaultComponent>(ps => ps.Add(p => p.SCDefaults, defaults));
            // The first input is the pin and the second the administrator key, and both write
            // straight into the model passed in.
            cut.FindAll("input")[0].Change("123456");
            cut.FindAll("input")[1].Change("abc");
            Assert.Equal(("123456", "abc"), (defaults.Pin, defaults.AdministratorKey));
        }
    }
}
