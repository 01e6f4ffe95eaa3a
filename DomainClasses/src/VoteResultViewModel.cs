/*
 * One poll result row: an item's text and its vote count.
 */
namespace DomainClasses
{
    public class VoteResultViewModel
    {
        public string ItemText { get; set; }
        public int NumVote { get; set; }
    }
}
