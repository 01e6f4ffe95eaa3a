/*
 * Pairs an ID and a Name, both kept as strings.
 */
namespace DomainClasses
{
    public class GetSpecialServiceViewModel
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }
}
