/*
 * Tests the smart-card request form, the card list and the approval list by their callbacks alone.
 * Each test fills or clicks the rendered controls and checks the model instance its EventCallback
 * receives. No backend request is involved, so a failure points at the component's own binding.
 */
using EZIDSharedComponents.Components;
using EZIDWeb.Shared.Models;
using EZIDWeb.Shared.Services;

namespace EZIDSharedComponents.Tests
{
    public class RequestComponentTests : ComponentTestBase
    {
        [Fact]
        public void RequestSC_SubmitRaisesCreateSCWithTheFilledModel()
        {
            SCRequestModel raised = null;
            var cut = Render<RequestSCComponent>(ps => ps
                .Add(p => p.AvailableSCs, new List<string> { "YubiKey 5 USB A NFC", "PIVKey Smart Card" })
                .Add(p => p.Countries, EZIDConstants.Countries)
                .Add(p => p.CreateSC, (SCRequestModel m) => raised = m));

            // The select's options are the AvailableSCs strings, and the country list is
            // EZIDConstants.Countries.
            cut.Find("#SCType").Change("PIVKey Smart Card");
            cut.Find("#Country").Change("Austria");
            cut.Find("#Address").Change("1 Main St");
            cut.Find("#City").Change("Vienna");
            cut.Find("#State").Change("W");
            cut.Find("#ZipCode").Change("1010");
            cut.Find("#ReasonForRequest").Change("new hire");
            // The email field exists only once BehalfSomeone is ticked.
            Assert.Empty(cut.FindAll("#SomeOnesEmail"));
            cut.Find("#BehalfSomeone").Change(true);
            cut.Find("#SomeOnesEmail").Change("bob@contoso.test");
            cut.Find("form").Submit();

            Assert.NotNull(raised);
            Assert.Equal(("PIVKey Smart Card", "Austria", "1 Main St", "Vienna", "W", "1010", "new hire"),
                (raised.SCType, raised.Country, raised.Address, raised.City, raised.State, raised.ZipCode, raised.ReasonForRequest));
            Assert.True(raised.BehalfSomeone);
            Assert.Equal("bob@contoso.test", raised.SomeOnesEmail);
            // The filled model must also pass the shared request validation.
            Assert.True(EZIDValidationService.ValidateSCReq(raised).Success);
        }

        [Fact]
        public void SCComponent_ListsStatusAndDeleteRaisesDeleteSCWithTheRow()
        {
            var rows = new List<SmartcardDetailsModel>
            {
                new() { RequestID = "r1", SCType = "PIVKey Smart Card", Status = "Pending" },
                new() { RequestID = "r2", SCType = "YubiKey 5 USB C NFC", Status = "Approved" }
            };
            SmartcardDetailsModel deleted = null;
            var cut = Render<SCComponent>(ps => ps
                .Add(p => p.ExistingSCs, rows)
                .Add(p => p.DeleteSC, (SmartcardDetailsModel m) => deleted = m));

            // Rows follow the list's order, so the second row shows the second card's status.
            Assert.Contains("Approved", cut.FindAll("tbody tr")[1].TextContent);
            // Each row has one button, so index 1 is the second row's delete.
            cut.FindAll("tbody button")[1].Click();

            Assert.Same(rows[1], deleted);
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(1, false)]
        public void Approval_SetsTheDecisionOnTheModelAndRaisesApproveDeny(int buttonIndex, bool approved)
        {
            var request = new DBSCRequestModel { FullName = "Bob Requester", Requester = "bob@contoso.test", SCType = "PIVKey Smart Card" };
            DBSCRequestModel raised = null;
            // Approved is read inside the callback, so it must already be set when ApproveDeny is
            // raised.
            bool? approvedWhenRaised = null;
            var cut = Render<ApprovalComponent>(ps => ps
                .Add(p => p.PendingRequests, new List<DBSCRequestModel> { request })
                .Add(p => p.ApproveDeny, (DBSCRequestModel m) => { raised = m; approvedWhenRaised = m.Approved; }));

            // Button 0 approves and button 1 denies, as the theory data pairs them.
            cut.FindAll("tbody button")[buttonIndex].Click();

            Assert.Same(request, raised);
            Assert.Equal(approved, approvedWhenRaised);
        }
    }
}
