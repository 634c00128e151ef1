// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a partition read by a query on a data source. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class QueryPartitionSource : PartitionSource
    {
        public string Query { get; set; }
        public DataSource DataSource { get; set; }
    }
}
