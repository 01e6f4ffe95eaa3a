/*
 * Carries Guid, UserId and SpecialServiceID, all kept as strings.
 */
namespace DomainClasses
{
    public class DeleteBasketViewModel
    {
        public string Guid{get;set;}
        public string UserId{get;set;}
        public string SpecialServiceID{get;set;}
    }
}
