// Stand-in for the Microsoft.PowerBI.Api package: the dashboard operations of the client.
namespace Microsoft.PowerBI.Api
{
    public interface IDashboardsOperations
    {
        PowerBIClient Client { get; }
    }
}
