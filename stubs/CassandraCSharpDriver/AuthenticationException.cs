// Stand-in for the CassandraCSharpDriver package: the cluster refused the credentials.
using System;

namespace Cassandra
{
    public class AuthenticationException : Exception
    {
        public AuthenticationException(string message) : base(message)
        {
        }
    }
}
