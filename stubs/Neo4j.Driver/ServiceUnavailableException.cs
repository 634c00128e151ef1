// Stand-in for the Neo4j.Driver package: the server could not be reached.
namespace Neo4j.Driver
{
    public class ServiceUnavailableException : Neo4jException
    {
        public ServiceUnavailableException(string message) : base(message)
        {
        }
    }
}
