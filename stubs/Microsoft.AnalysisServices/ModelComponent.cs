// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): the base of every object of a database.
namespace Microsoft.AnalysisServices
{
    public abstract class ModelComponent
    {
    }
}
