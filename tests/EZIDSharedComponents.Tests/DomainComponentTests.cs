/*
 * Tests the domain administration components: the owner list editor, the authentication method
 * boxes, one CA row and the domain editor. The owner, auth and CA tests only watch the callbacks
 * and the lists or models the component changes in place. The domain editor tests also read the
 * recording backend, checking the URL, the JSON body, the refresh callback and the snackbars.
 * Domain() builds a new model on each call, so a test can change it freely.
 */
using System.Text.Json;
using EZIDSharedComponents.Components;
using EZIDWeb.Shared.Models;
using SSHManWeb.Shared.Models;

namespace EZIDSharedComponents.Tests
{
    public class DomainComponentTests : ComponentTestBase
    {
        /// <summary>
        /// The duplicate test stores this ID uppercased, so a lowercase add must be caught without
        /// regard to case.
        /// </summary>
        private const string AdminID = "0f8fad5b-d9cb-469f-a165-70867728950e";

        /// <summary>
        /// Owners is changed in place, and each OwnersChanged raise appends to changes, so its
        /// count tells how many raises happened.
        /// </summary>
        private IRenderedComponent<DumbOwnersComponent> RenderOwners(List<AADObjectModel> owners, List<bool> changes) =>
            Render<DumbOwnersComponent>(ps => ps
                .Add(p => p.IsEdit, true)
                .Add(p => p.Owners, owners)
                .Add(p => p.DropDownOptions, EZIDConstants.ValidAdminTypes)
                .Add(p => p.NoOwnersMessege, "No admins")
                .Add(p => p.OwnersChanged, (bool b) => changes.Add(b)));

        [Fact]
        public void DumbOwners_AddsByObjectIdAndTypeThenRemoves()
        {
            var owners = new List<AADObjectModel>();
            var changes = new List<bool>();
            var cut = RenderOwners(owners, changes);
            Assert.Contains("No admins", cut.Markup);

            // The spaces around the ID check that the component trims it before checking and
            // storing it.
            cut.Find("#OwnerObjectID").Change(" " + AdminID + " ");
            cut.Find("#AddOwner").Click();

            var added = Assert.Single(owners);
            // No type was picked, so the test expects "User" as the component's default.
            Assert.Equal((AdminID, "User"), (added.ObjectId, added.ObjectType));
            Assert.Single(changes);

            // With one owner, the first button in the table body is its remove button.
            cut.Find("tbody button").Click();
            Assert.Empty(owners);
            // The add and the remove each raise OwnersChanged once.
            Assert.Equal(2, changes.Count);
        }

        [Theory]
        [InlineData("not-a-guid")]
        [InlineData(AdminID)]
        public void DumbOwners_RejectsNonGuidsAndDuplicates(string objectId)
        {
            // For the AdminID case the only difference from this owner is letter case, so it is
            // rejected only if the duplicate check ignores case.
            var owners = new List<AADObjectModel> { new AADObjectModel(AdminID.ToUpper(), "x", "Group") };
            var changes = new List<bool>();
            var cut = RenderOwners(owners, changes);

            cut.Find("#OwnerObjectID").Change(objectId);
            cut.Find("#AddOwner").Click();

            Assert.Single(owners);
            // Rejected input must add nothing, raise nothing and still show a snackbar.
            Assert.Empty(changes);
            Assert.NotEmpty(SnackbarMessages);
        }

        [Fact]
        public void AuthMethods_SmartCardGoesThroughTheCallbackOthersChangeTheDomain()
        {
            var domain = new DBDomainInfo();
            var raised = new List<bool>();
            var cut = Render<AuthMethodsComponent>(ps => ps
                .Add(p => p.Domain, domain)
                .Add(p => p.EnableDisableSmartCard, (bool b) => raised.Add(b)));

            // The first box goes only through EnableDisableSmartCard, so SmartCardEnabled keeps
            // its default, asserted as true; the third box sets PhoneEnabled on the domain
            // directly.
            var boxes = cut.FindAll("input[type=checkbox]");
            boxes[0].Change(false);
            // The boxes are found again because the render after the first change can replace
            // them.
            cut.FindAll("input[type=checkbox]")[2].Change(true);

            Assert.Equal(new[] { false }, raised);
            Assert.True(domain.SmartCardEnabled);
            Assert.True(domain.PhoneEnabled);
        }

        [Fact]
        public void EditDomainCA_DeleteRaisesDeleteCAWithTheCA()
        {
            var ca = new DBDomainCAsModel { CAName = "Issuing CA", AgentURL = "https://ca.contoso.test" };
            DBDomainCAsModel raised = null;
            var cut = Render<EditDomainCAComponent>(ps => ps.Add(p => p.CA, ca).Add(p => p.DeleteCA, (DBDomainCAsModel m) => raised = m));

            Assert.Contains("Issuing CA", cut.Markup);
            // The first button is delete, and the callback must get the same instance, not a copy.
            cut.Find("button").Click();
            Assert.Same(ca, raised);
        }

        /// <summary>
        /// dom-1 is the domain itself and dom-2 is already listed in AllowedOtherDomains, which the
        /// edit test relies on.
        /// </summary>
        private static DomainDetailsModel Domain() => new DomainDetailsModel(
            new DBDomainInfo { SubscriptionID = "sub1", DomainID = "dom-1", DomainName = "Contoso", AgentURL = "https://graph.microsoft.com", MFAOtherDomains = true, AllowedOtherDomains = "dom-2", ClearanceRequirenments = "Secret" },
            new List<DBDomainCAsModel> { new DBDomainCAsModel { DomainID = "dom-1", CAName = "Issuing CA", AgentURL = "https://ca.contoso.test", TemplateName = "SC" } },
            new List<DBBootstrapAdmins>());

        /// <summary>
        /// The lists are passed by reference, and the component writes each entry's tick state into
        /// its Success flag.
        /// </summary>
        private IRenderedComponent<EditDomainComponent> RenderEditDomain(DomainDetailsModel domain, List<APIResultModel> domains, List<APIResultModel> clearances, List<bool> refreshes) =>
            Render<EditDomainComponent>(ps => ps
                .Add(p => p.Domain, domain)
                .Add(p => p.AvailableDomains, domains)
                .Add(p => p.AvailableClearances, clearances)
                .Add(p => p.TenantID, "tenant")
                .Add(p => p.RefreshDomains, (bool b) => refreshes.Add(b)));

        [Fact]
        public void EditDomain_EditLoadsSharedTicksAndSavePostsTheEditedCopy()
        {
            var domain = Domain();
            var domains = new List<APIResultModel> { new(false, "dom-1"), new(false, "dom-2"), new(false, "dom-3") };
            var clearances = new List<APIResultModel> { new(false, "Secret"), new(true, "TopSecret") };
            var refreshes = new List<bool>();
            var cut = RenderEditDomain(domain, domains, clearances, refreshes);

            // Opening the editor sets the ticks from the saved settings: only dom-2 of the
            // domains, and only "Secret" of the clearances, though "TopSecret" came in ticked.
            cut.Find("#EditDomain").Click();
            Assert.Equal(new[] { false, true, false }, domains.Select(d => d.Success));
            Assert.Equal(new[] { true, false }, clearances.Select(c => c.Success));
            // The domain's own ID must not be offered as a choice.
            var labels = cut.FindAll("label").Select(l => l.TextContent).ToList();
            Assert.Contains(labels, l => l.Contains("dom-2"));
            Assert.DoesNotContain(labels, l => l.Contains("dom-1"));

            // The name field's ID is "DomainName" followed by the domain ID.
            cut.Find("#DomainNamedom-1").Change("Contoso EU");
            // dom-3 is ticked through the shared list, which the component reads when saving.
            domains[2].Success = true;
            cut.Find("#SaveDomain").Click();

            var request = Assert.Single(Backend.Requests);
            Assert.Equal((HttpMethod.Post, "http://localhost/api/Subscription/EditDomain"), (request.Method, request.Url));
            // The body carries the edited copy: the new name, the ticked IDs joined in list order
            // as "dom-2,dom-3", and the ticked clearance.
            var sent = JsonSerializer.Deserialize<DomainDetailsModel>(request.Body);
            Assert.Equal(("Contoso EU", "dom-2,dom-3", true, "Secret"),
                (sent.DomainSettings.DomainName, sent.DomainSettings.AllowedOtherDomains, sent.DomainSettings.MFAOtherDomains, sent.DomainSettings.ClearanceRequirenments));
            // The model passed in keeps its old name, so edits stay on a copy.
            Assert.Equal("Contoso", domain.DomainSettings.DomainName);
            // A successful reply gives one refresh with true and shows the reply's message.
            Assert.Equal(new[] { true }, refreshes);
            Assert.Contains("Done", SnackbarMessages);
        }

        [Fact]
        public void EditDomain_InvalidOrRefusedSaveDoesNotRefresh()
        {
            var refreshes = new List<bool>();
            var cut = RenderEditDomain(Domain(), new List<APIResultModel>(), new List<APIResultModel>(), refreshes);

            cut.Find("#EditDomain").Click();
            // A name of only spaces fails validation, so nothing is sent.
            cut.Find("#DomainNamedom-1").Change(" ");
            cut.Find("#SaveDomain").Click();
            Assert.Empty(Backend.Requests);
            Assert.Contains("Error: Domain name cannot be null", SnackbarMessages);

            // This time the name is valid but the backend refuses: the request goes out, its
            // message is shown, and no refresh is raised.
            Backend.Reply = new APIResultModel(false, "Error: not allowed");
            cut.Find("#DomainNamedom-1").Change("Contoso");
            cut.Find("#SaveDomain").Click();
            Assert.Single(Backend.Requests);
            Assert.Contains("Error: not allowed", SnackbarMessages);
            Assert.Empty(refreshes);
        }

        [Fact]
        public void EditDomain_DeleteAfterConfirmSendsTheEscapedIdAndRefreshes()
        {
            var domain = Domain();
            // The space and slash check that the ID is escaped in the query: "dom 1/x" becomes
            // dom%201%2Fx.
            domain.DomainSettings.DomainID = "dom 1/x";
            var refreshes = new List<bool>();
            var cut = RenderEditDomain(domain, new List<APIResultModel>(), new List<APIResultModel>(), refreshes);

            // The first click only asks for confirmation; the request waits for ConfirmDelete.
            cut.Find("#DeleteDomain").Click();
            Assert.Empty(Backend.Requests);
            cut.Find("#ConfirmDelete").Click();

            var request = Assert.Single(Backend.Requests);
            Assert.Equal(HttpMethod.Delete, request.Method);
            Assert.Equal("http://localhost/api/Subscription/DeleteDomain?domainID=dom%201%2Fx", request.Url);
            Assert.Equal(new[] { true }, refreshes);
        }
    }
}
