// Stand-in for the Neo4j.Driver package: the base of the driver's errors.
using System;

namespace Neo4j.Driver
{
    public class Neo4jException : Exception
    {
        public Neo4jException(string message) : base(message)
        {
        }
    }
}
