// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): an attribute (column) of a dimension.
namespace Microsoft.AnalysisServices
{
    public class DimensionAttribute : NamedComponent
    {
        public Dimension Parent { get; set; }
        public AttributeType Type { get; set; }
        public DataItem NameColumn { get; set; }
        public ModelComponentCollectionOfDataItems KeyColumns { get; } = new ModelComponentCollectionOfDataItems();
    }
}
