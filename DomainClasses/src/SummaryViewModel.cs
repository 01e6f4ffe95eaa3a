/*
 * Holds an integer Id, an Ids string, and Name, Tuition and DisCount as text.
 */
namespace DomainClasses
{
    public class SummaryViewModel
    {
        public int Id { get; set; } 
        public string Ids { get; set; }
        public string Name { get; set; }
        public string Tuition { get; set; }
        public string DisCount { get; set; }

    }
}
