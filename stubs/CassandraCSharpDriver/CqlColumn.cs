// Stand-in for the CassandraCSharpDriver package: a column of a result.
namespace Cassandra
{
    public class CqlColumn
    {
        public string Name { get; set; }
    }
}
