// Stand-in for the Microsoft.PowerBI.Api package: the administrator operations of the client.
namespace Microsoft.PowerBI.Api
{
    public interface IAdminOperations
    {
        PowerBIClient Client { get; }
    }
}
