// Stand-in for the CassandraCSharpDriver package: no host of the cluster could be reached.
using System;

namespace Cassandra
{
    public class NoHostAvailableException : Exception
    {
        public NoHostAvailableException(string message) : base(message)
        {
        }
    }
}
