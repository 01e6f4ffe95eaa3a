/*
 * Holds one poll vote: an IP string and a long PollItemID.
 */
namespace DomainClasses
{
    public class AddPollVoteViewModel
    {
        public string IP { get; set; }
        public long PollItemID { get; set; }
    }
}
