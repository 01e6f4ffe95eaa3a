/*
 * Calls ClientsCode directly against the portal on port 5080 and checks its replies and its token
 * handling. Each call takes the latest refresh token and hands back a new one through an out
 * parameter, so the tests keep reassigning rf and pass it on to the next call. A call reports
 * success as a bool and puts the JSON or an error word ("login", "invalid_grant", "error", "no
 * data") in its result. The DES test needs no portal.
 */
using CodeClient;
using CodeClient.AppCode;
using DomainClasses;
using Newtonsoft.Json;
using Xunit;

namespace DordeVan.Tests
{
    public class CodeClientTests
    {
        const string PortalName = "http://localhost:5080";

        /// <summary>
        /// Asserts the call succeeded, using the reply as the failure message, then deserializes it
        /// as T.
        /// </summary>
        static T Read<T>(bool ok, string json)
        {
            Assert.True(ok, json);
            return JsonConvert.DeserializeObject<T>(json);
        }

        [Fact]
        public void EncryptDES_then_DecryptDES_gives_the_text_back()
        {
            string cipher = Authenticating.EncryptDES("21229");
            Assert.NotEqual("21229", cipher);
            Assert.Equal("21229", Authenticating.DecryptDES(cipher));
        }

        [Fact]
        public void L1_every_call_of_ClientsCode_works_against_the_portal()
        {
            using var phone = new Phone();
            IClientsCode c = new ClientsCode(PortalName);
            string r, s, f;
            Assert.Equal("علی", Read<List<StudentInformationViewModel>>(c.CheckLogin("ali", "ali1234", out r, out var rf), r)[0].FirstName);
            // Messages 102 and 103 are then reported read through SendMessage, so the unread count
            // for user 21229 falls to 0.
            Assert.Equal(3, Read<List<MessagesViewModel>>(c.GetMessage(rf, out r, out rf), r).Count);
            Assert.True(c.SendMessage(new SendMessageViewModel { Ids = "102,103," }, rf, out r, out rf));
            Assert.Equal(0, c.GetNumberOfUnreadMessages(21229));
            Assert.Equal(2, Read<List<SelectStudentCareerViewModel>>(c.GetStudentCareer(rf, out r, out rf), r).Count);
            Assert.Equal(3, Read<List<GradeGetByStudentViewModel>>(c.GetGradeByStudent(rf, out r, out rf), r).Count);
            Assert.Equal(3, Read<List<GetSpecialServiceViewModel>>(c.GetSpecialService(rf, out r, out rf), r).Count);
            Assert.Equal(33, Read<List<StoreGetByServiceIdViewModel>>(c.GetByServiceId("2", rf, out r, out rf), r).Single().SpecialServiceID);
            Assert.Equal(2, Read<List<HistoryTrackingViewModel>>(c.GetHistoryTracking(rf, out r, out rf), r).Count);
            Assert.Equal(3, Read<List<CareerSelectViewModel>>(c.GetCareerSelect(rf, out r, out rf), r).Count);
            Assert.Equal(3, Read<List<InstallmentSelectViewModel>>(c.GetInstallmentSelect(rf, out r, out rf), r).Count);
            Assert.Equal(1, c.GetNumberOfUnreadContactUs(21229, out var ids));
            Assert.Equal("201,", ids);
            // The new question makes three in the list, and GetAllContactUs marks answers seen, so
            // the unread count then drops from 1 to 0.
            Assert.True(c.SendContactUs(new ContactUsViewModel { Subject = "s", Text = "سوال تازه" }, rf, out r, out rf));
            Assert.Equal(3, Read<List<GetAllContactUsViewModel>>(c.GetAllContactUs(rf, out r, out rf), r).Count);
            Assert.Equal(0, c.GetNumberOfUnreadContactUs(21229, out _));
            var course = Read<List<DrpGetCareerSelectedByStudentID>>(c.GetDrpCareer(rf, out r, out rf), r)[1];
            Assert.Equal(3, Read<List<RollCallForEachStudentViewModel>>(c.GetRollCallForEachStudent(course.ID, rf, out r, out rf), r).Count);

            var poll = Read<ListActivePollViewModel>(c.GetListActivePoll(rf, "", out r, out rf), r);
            Assert.False(poll.IsAnswered);
            Assert.True(c.SendPollVote(rf, new AddPollVoteViewModel { PollItemID = long.Parse(poll.Answers["عالی"]) }, out r, out rf));
            // A second vote by the same voter is refused.
            Assert.False(c.SendPollVote(rf, new AddPollVoteViewModel { PollItemID = long.Parse(poll.Answers["عالی"]) }, out r, out rf));
            Assert.Equal(2, Read<List<VoteResultViewModel>>(c.GetListVoteResult(rf, out r, out rf), r).Single(v => v.ItemText == "عالی").NumVote);

            string guid = Guid.NewGuid().ToString("D");
            // Saving product 31 and then product 33 gives one line and then two; after 31 is
            // deleted, only 33 remains, with a quantity of "2".
            Assert.Single(Read<List<StoreGetBasketViewModel>>(c.SendSaveBasket(guid, "31", "1", rf, out r, out rf), r));
            Assert.Equal(2, Read<List<StoreGetBasketViewModel>>(c.SendSaveBasket(guid, "33", "2", rf, out r, out rf), r).Count);
            Assert.True(c.SendDeleteBasket(new DeleteBasketViewModel { Guid = guid, SpecialServiceID = "31" }, rf, out r, out rf));
            Assert.Equal("2", Read<List<StoreGetBasketViewModel>>(c.GetBasket(guid, rf, out r, out rf), r).Single().Number);
            Assert.True(c.SendBeforeSpecialService("33,", rf, out s, out f, out rf));
            Assert.Equal(2000000, JsonConvert.DeserializeObject<List<FactorViewModel>>(f)[0].Amount);
            Assert.True(c.SendFinalPaymentSpecialService("33,", 2000000, rf, out var url, out rf));
            Assert.Contains("/gateway?poID=", url);
            Assert.True(c.SendAllDeleteBasket(new DeleteBasketViewModel { Guid = guid, SpecialServiceID = "33," }, rf, out r, out rf));
            // Once the basket is emptied, GetBasket reports failure instead of an empty list.
            Assert.False(c.GetBasket(guid, rf, out r, out rf));

            Assert.True(c.SendBeforePaymentCareer("14,16,", rf, out s, out f, out rf));
            Assert.Equal(2, JsonConvert.DeserializeObject<List<SummaryViewModel>>(s).Count);
            Assert.Equal(3500000, JsonConvert.DeserializeObject<List<FactorViewModel>>(f)[0].Amount);
            Assert.True(c.SendFinalPaymentCareer("14,16,", 3500000, rf, out url, out rf));
            Assert.EndsWith("&cost=3500000", url);
            // One order came from the store payment and one from the course payment.
            Assert.Equal(2, phone.Store.Orders.Count);

            Assert.True(c.Logout());
            // After Logout, the old refresh token is refused and the result asks for a fresh
            // login.
            Assert.False(c.GetMessage(rf, out r, out rf));
            Assert.Equal("login", r);
        }

        [Fact]
        public void ClientsCode_reads_404_as_no_data_and_500_as_failure_refreshes_on_401_and_asks_for_login_when_it_cannot()
        {
            using var phone = new Phone();
            var c = new ClientsCode(PortalName);
            // An empty refresh token cannot be refreshed, so the result is "login"; a wrong
            // password yields "invalid_grant".
            Assert.False(c.GetGradeByStudent("", out var r, out _));
            Assert.Equal("login", r);
            Assert.False(c.CheckLogin("sara", "wrong", out r, out _));
            Assert.Equal("invalid_grant", r);
            Assert.True(c.CheckLogin("sara", "sara5678", out _, out var rf));
            // The refresh token from before the restart still works with a new ClientsCode, and
            // every grade returned belongs to student 21230.
            phone.Restart();
            Assert.True(new ClientsCode(PortalName).GetGradeByStudent(rf, out r, out rf), r);
            Assert.All(JsonConvert.DeserializeObject<List<GradeGetByStudentViewModel>>(r), g => Assert.Equal(21230, g.StudentID));
            // A throwaway server on port 5081 answers every request with 500, so the call must
            // report failure.
            var failing = Microsoft.AspNetCore.Builder.WebApplication.Create(new[] { "--urls", "http://localhost:5081" });
            Microsoft.AspNetCore.Builder.RunExtensions.Run(failing, x => { x.Response.StatusCode = 500; return Task.CompletedTask; });
            failing.StartAsync().Wait();
            Assert.False(new ClientsCode("http://localhost:5081").GetGradeByStudent(rf, out r, out _));
            failing.StopAsync().Wait();
            // Course 16 has no roll-call rows for this student, and an empty course list has no
            // invoice; both come back as "no data".
            Assert.False(c.GetRollCallForEachStudent(16, rf, out r, out _));
            Assert.Equal("no data", r);
            Assert.False(c.SendBeforePaymentCareer("", rf, out var s, out var f, out _));
            Assert.Equal("no data", f);

            // The token lifetime is counted from issue, so after 1.5 s a 1 s lifetime has expired;
            // the call must refresh and return a different refresh token.
            phone.Store.AccessTokenSeconds = 1;
            Thread.Sleep(1500);
            Assert.True(c.GetGradeByStudent(rf, out r, out var refreshed));
            Assert.NotEqual(rf, refreshed);

            // The restarted portal refuses the refreshed token, so the result is "login". With the
            // portal down, login reports "error" and Logout returns false.
            phone.StopPortal();
            phone.StartPortal();
            Assert.False(c.GetGradeByStudent(refreshed, out r, out _));
            Assert.Equal("login", r);
            phone.StopPortal();
            Assert.False(c.CheckLogin("sara", "sara5678", out r, out _));
            Assert.Equal("error", r);
            Assert.False(c.Logout());
        }
    }
}
