// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): where a data item takes its values from.
namespace Microsoft.AnalysisServices
{
    public abstract class Binding
    {
    }
}
