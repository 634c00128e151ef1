// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a partition read by an M expression. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class MPartitionSource : PartitionSource
    {
        public string Expression { get; set; }
    }
}
