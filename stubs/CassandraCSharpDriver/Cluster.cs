// Stand-in for the CassandraCSharpDriver package: no Cassandra node can be reached from here, so Connect
// and ConnectAsync throw NoHostAvailableException.
using System.Threading.Tasks;

namespace Cassandra
{
    public class Cluster : ICluster
    {
        private readonly Builder builder;

        internal Cluster(Builder builder)
        {
            this.builder = builder;
        }

        public static Builder Builder()
        {
            return new Builder();
        }

        public ISession Connect()
        {
            throw new NoHostAvailableException("No Cassandra host is reachable: this build carries a stand-in for the CassandraCSharpDriver client, which cannot connect to a cluster.");
        }

        public Task<ISession> ConnectAsync()
        {
            return Task.FromException<ISession>(new NoHostAvailableException("No Cassandra host is reachable: this build carries a stand-in for the CassandraCSharpDriver client, which cannot connect to a cluster."));
        }

        /// <summary>
        /// This does nothing here, while the driver's Shutdown closes the cluster's sessions and
        /// connections.
        /// </summary>
        public void Shutdown(int timeoutMs = System.Threading.Timeout.Infinite)
        {
        }

        public void Dispose()
        {
        }
    }
}
