// Stand-in for the Neo4j.Driver package: no Neo4j server can be reached from here, so every query fails with
// ServiceUnavailableException.
using System;
using System.Threading.Tasks;

namespace Neo4j.Driver
{
    internal sealed class StandInDriver : IDriver
    {
        private readonly string uri;

        public StandInDriver(string uri)
        {
            this.uri = uri;
        }

        public IAsyncSession AsyncSession(Action<SessionConfigBuilder> action)
        {
            var builder = new SessionConfigBuilder();
            action?.Invoke(builder);
            // The config built by action is ignored in this stub, unlike the driver, which applies
            // settings such as the database to use.
            return new StandInSession(uri);
        }

        public void Dispose()
        {
        }

        private sealed class StandInSession : IAsyncSession
        {
            private readonly string uri;

            public StandInSession(string uri)
            {
                this.uri = uri;
            }

            public Task<IResultCursor> RunAsync(string query)
            {
                return Task.FromException<IResultCursor>(new ServiceUnavailableException(
                    $"The Neo4j server at {uri} is not reachable: this build carries a stand-in for the Neo4j.Driver client, which cannot connect to a server."));
            }

            public Task CloseAsync() => Task.CompletedTask;

            public ValueTask DisposeAsync() => ValueTask.CompletedTask;
        }
    }
}
