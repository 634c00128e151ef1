// Stand-in for the Neo4j.Driver package: the summary of a finished query.
namespace Neo4j.Driver
{
    public interface IResultSummary
    {
    }
}
