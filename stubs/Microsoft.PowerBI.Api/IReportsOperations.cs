// Stand-in for the Microsoft.PowerBI.Api package: the report operations of the client.
namespace Microsoft.PowerBI.Api
{
    public interface IReportsOperations
    {
        PowerBIClient Client { get; }
    }
}
