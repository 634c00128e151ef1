// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): a bound column of an attribute or a measure.
namespace Microsoft.AnalysisServices
{
    public class DataItem
    {
        public Binding Source { get; set; }
    }
}
