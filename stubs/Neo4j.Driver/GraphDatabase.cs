// Stand-in for the Neo4j.Driver package: creates drivers.
namespace Neo4j.Driver
{
    public static class GraphDatabase
    {
        public static IDriver Driver(string uri, IAuthToken authToken)
        {
            return new StandInDriver(uri);
        }
    }
}
