// Stand-in for the CassandraCSharpDriver package: a cluster the program connects to.
using System;

namespace Cassandra
{
    public interface ICluster : IDisposable
    {
        void Shutdown(int timeoutMs = System.Threading.Timeout.Infinite);
    }
}
