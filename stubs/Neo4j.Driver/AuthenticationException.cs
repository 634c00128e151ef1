// Stand-in for the Neo4j.Driver package: the server refused the credentials.
namespace Neo4j.Driver
{
    public class AuthenticationException : Neo4jException
    {
        public AuthenticationException(string message) : base(message)
        {
        }
    }
}
