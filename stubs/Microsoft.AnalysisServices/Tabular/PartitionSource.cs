// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): where a partition's rows come from. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public abstract class PartitionSource
    {
        public Partition Partition { get; set; }
    }
}
