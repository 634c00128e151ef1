// Stand-in for the CassandraCSharpDriver package: a statement to run on a session.
namespace Cassandra
{
    public interface IStatement
    {
        IStatement SetReadTimeoutMillis(int timeout);
    }
}
