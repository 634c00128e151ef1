// Stand-in for the CassandraCSharpDriver package: a CQL statement given as text.
namespace Cassandra
{
    public class SimpleStatement : IStatement
    {
        public SimpleStatement(string query)
        {
            QueryString = query;
        }

        public string QueryString { get; }

        public int ReadTimeoutMillis { get; private set; }

        public IStatement SetReadTimeoutMillis(int timeout)
        {
            ReadTimeoutMillis = timeout;
            return this;
        }
    }
}
