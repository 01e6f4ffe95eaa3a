/*
 * Pairs a text Name with an integer ID.
 */
namespace DomainClasses
{
    public class DrpGetCareerSelectedByStudentID
    {
        public string Name { set; get; }
        public int ID  { set; get; }
    }
}
