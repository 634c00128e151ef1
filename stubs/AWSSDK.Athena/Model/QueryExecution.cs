// Stand-in for the AWSSDK.Athena package: one query execution.
using Amazon.Runtime;

namespace Amazon.Athena.Model
{
    public class QueryExecution
    {
        public QueryExecutionStatus Status { get; set; }
    }
}
