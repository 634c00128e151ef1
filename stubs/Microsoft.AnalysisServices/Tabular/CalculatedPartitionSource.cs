// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a partition computed by a DAX expression. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class CalculatedPartitionSource : PartitionSource
    {
        public string Expression { get; set; }
    }
}
