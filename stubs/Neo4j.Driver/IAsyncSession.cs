// Stand-in for the Neo4j.Driver package: a session that runs queries.
using System;
using System.Threading.Tasks;

namespace Neo4j.Driver
{
    public interface IAsyncSession : IAsyncDisposable
    {
        Task<IResultCursor> RunAsync(string query);

        Task CloseAsync();
    }
}
