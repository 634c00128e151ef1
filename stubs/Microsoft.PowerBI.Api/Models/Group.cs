// Stand-in for the Microsoft.PowerBI.Api package: a workspace as the REST API lists it.
namespace Microsoft.PowerBI.Api.Models
{
    public class Group
    {
        public System.Guid Id { get; set; }
        public string Name { get; set; }
    }
}
