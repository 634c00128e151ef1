// Stand-in for the Neo4j.Driver package: a driver that opens sessions on a server.
using System;

namespace Neo4j.Driver
{
    public interface IDriver : IDisposable
    {
        IAsyncSession AsyncSession(Action<SessionConfigBuilder> action);
    }
}
