/*
 * Holds an Ids string and an integer UserId, unlike the string UserId in other models.
 */
namespace DomainClasses
{
    public class SendMessageViewModel
    {
        public string Ids { get; set; }
        public int UserId { get; set; }
    }
}
