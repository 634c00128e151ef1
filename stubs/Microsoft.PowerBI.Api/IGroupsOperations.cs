// Stand-in for the Microsoft.PowerBI.Api package: the workspace operations of the client.
namespace Microsoft.PowerBI.Api
{
    public interface IGroupsOperations
    {
        PowerBIClient Client { get; }
    }
}
