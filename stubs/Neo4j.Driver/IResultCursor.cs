// Stand-in for the Neo4j.Driver package: the result of a query.
using System.Threading.Tasks;

namespace Neo4j.Driver
{
    public interface IResultCursor
    {
        Task<IResultSummary> ConsumeAsync();
    }
}
