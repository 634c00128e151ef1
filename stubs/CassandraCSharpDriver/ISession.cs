// Stand-in for the CassandraCSharpDriver package: an open session on a cluster.
using System;

namespace Cassandra
{
    public interface ISession : IDisposable
    {
        ICluster Cluster { get; }

        RowSet Execute(IStatement statement);
    }
}
