// Stand-in for the Microsoft.PowerBI.Api package: the dataset operations of the client.
namespace Microsoft.PowerBI.Api
{
    public interface IDatasetsOperations
    {
        PowerBIClient Client { get; }
    }
}
