// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>A data factory.</summary>
    public class Factory : Resource
    {
    }
}
