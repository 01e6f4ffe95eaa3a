/*
 * Data holder with a single string property named body.
 */
using DomainClasses;
using Newtonsoft.Json;
namespace DordeVan
{
    public class MessageSample
    {
        public string body { get; set; }
    }
}
