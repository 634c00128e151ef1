// Stand-in for the AWSSDK.Athena package: the default database and catalog of a query.
using Amazon.Runtime;

namespace Amazon.Athena.Model
{
    public class QueryExecutionContext
    {
        public string Database { get; set; }
        public string Catalog { get; set; }
    }
}
