// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>An ordering option for listing runs.</summary>
    public class RunQueryOrderBy
    {
        public string OrderBy { get; set; }

        public string Order { get; set; }
    }
}
