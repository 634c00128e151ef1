// Stand-in for the Microsoft.PowerBI.Api package: a dataset (semantic model) as the REST API lists it.
namespace Microsoft.PowerBI.Api.Models
{
    public class Dataset
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
