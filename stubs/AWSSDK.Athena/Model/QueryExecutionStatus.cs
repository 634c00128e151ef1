// Stand-in for the AWSSDK.Athena package: the state of a query execution.
using Amazon.Runtime;

namespace Amazon.Athena.Model
{
    public class QueryExecutionStatus
    {
        public QueryExecutionState State { get; set; }
        public string StateChangeReason { get; set; }
    }
}
