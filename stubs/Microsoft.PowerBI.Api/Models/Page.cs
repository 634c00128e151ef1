// Stand-in for the Microsoft.PowerBI.Api package: a report page as the REST API lists it.
namespace Microsoft.PowerBI.Api.Models
{
    public class Page
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public int? Order { get; set; }
    }
}
