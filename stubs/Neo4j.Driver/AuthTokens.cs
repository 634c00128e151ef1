// Stand-in for the Neo4j.Driver package: builds credentials for a driver.
namespace Neo4j.Driver
{
    public static class AuthTokens
    {
        private sealed class BasicAuthToken : IAuthToken
        {
            public BasicAuthToken(string username, string password)
            {
                Username = username;
                Password = password;
            }

            public string Username { get; }
            public string Password { get; }
        }

        public static IAuthToken Basic(string username, string password)
        {
            return new BasicAuthToken(username, password);
        }
    }
}
