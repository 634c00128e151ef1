// Stand-in for the Neo4j.Driver package: credentials for a driver.
namespace Neo4j.Driver
{
    public interface IAuthToken
    {
    }
}
