/*
 * Pairs a Question string with an Answer string.
 */
namespace DomainClasses
{
    public class GetAllContactUsViewModel
    {
        public string Answer { get; set; }
        public string Question { get; set; }
    }
}
