/*
 * Declares the portal calls that the activities make from worker threads. Most calls take the
 * current refresh token as refresh_Old and report success as a bool. The payload or a failure word
 * comes back in result, and a replacement token in refreshNew. The callers shown copy the
 * replacement over the old token only when the call returns true, and they go back to the splash
 * screen when the failure word is "login".
 */
namespace CodeClient
{
    /// <summary>
    /// The portal client's public calls, as ClientsCode carries them out.
    /// </summary>
    public interface IClientsCode
    {
        /// <summary>
        /// This is the one call here that gives out a token (refresh) without taking one.
        /// </summary>
        bool CheckLogin(string username, string password, out string result, out string refresh);
        bool GetMessage(string refresh_Old, out string result, out string refreshNew);
        bool GetStudentCareer(string refresh_Old, out string result, out string refreshNew);
        bool GetGradeByStudent(string refresh_Old, out string result, out string refreshNew);
        bool GetSpecialService(string refresh_Old, out string result, out string refreshNew);
        bool GetByServiceId(string id, string refresh_Old, out string result, out string refreshNew);
        bool GetHistoryTracking(string refresh_Old, out string result, out string refreshNew);
        bool GetCareerSelect(string refresh_Old, out string result, out string refreshNew);
        bool GetBasket(string guid, string refresh_Old, out string result, out string refreshNew);
        bool GetInstallmentSelect(string refresh_Old, out string result, out string refreshNew);
        bool GetAllContactUs(string refresh_Old, out string result, out string refreshNew);
        bool GetDrpCareer(string refresh_Old, out string result, out string refreshNew);
        /// <summary>
        /// careerid is the ID of a course from the list GetDrpCareer returns, as the roll-call
        /// screen passes it.
        /// </summary>
        bool GetRollCallForEachStudent(int careerid, string refresh_Old, out string result, out string refreshNew);
        /// <summary>
        /// Unlike the other token calls, refresh_Old comes before another input (ip) here;
        /// SendPollVote also puts it before its view model.
        /// </summary>
        bool GetListActivePoll(string refresh_Old, string ip, out string result, out string refreshNew);
        bool GetListVoteResult(string refresh_Old, out string result, out string refreshNew);
        /// <summary>
        /// These two counters and Logout take no token and give none back.
        /// </summary>
        int GetNumberOfUnreadMessages(int userid);
        int GetNumberOfUnreadContactUs(int userid, out string ids);
        bool Logout();
        bool SendMessage(DomainClasses.SendMessageViewModel obj, string refresh_Old, out string result, out string refreshNew);
        bool SendBeforePaymentCareer(string ids, string refresh_Old, out string summery, out string factor, out string refreshNew);
        bool SendBeforeSpecialService(string ids, string refresh_Old, out string summery, out string factor, out string refreshNew);
        bool SendSaveBasket(string guid, string id, string num, string refresh_Old, out string result, out string refreshNew);
        bool SendDeleteBasket(DomainClasses.DeleteBasketViewModel obj, string refresh_Old, out string result, out string refreshNew);
        bool SendAllDeleteBasket(DomainClasses.DeleteBasketViewModel obj, string refresh_Old, out string result, out string refreshNew);
        bool SendContactUs(DomainClasses.ContactUsViewModel obj, string refresh_Old, out string result, out string refreshNew);
        bool SendFinalPaymentCareer(string ids, long amount, string refresh_Old, out string url, out string refreshNew);
        bool SendFinalPaymentSpecialService(string ids, long amount, string refresh_Old, out string url, out string refreshNew);
        bool SendPollVote(string refresh_Old, DomainClasses.AddPollVoteViewModel obj, out string result, out string refreshNew);
    }
}
