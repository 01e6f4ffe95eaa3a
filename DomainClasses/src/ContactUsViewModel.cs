/*
 * Holds a contact message: subject, body text and a string user ID.
 */
namespace DomainClasses
{
    public class ContactUsViewModel
    {
        public string Subject { get; set; }
        public string Text { get; set; }
        public string UserId { get; set; }
    }
}
