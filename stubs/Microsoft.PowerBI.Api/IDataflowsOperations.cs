// Stand-in for the Microsoft.PowerBI.Api package: the dataflow operations of the client.
namespace Microsoft.PowerBI.Api
{
    public interface IDataflowsOperations
    {
        PowerBIClient Client { get; }
    }
}
