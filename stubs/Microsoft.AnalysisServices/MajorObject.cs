// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): an object stored on its own on the server.
namespace Microsoft.AnalysisServices
{
    public abstract class MajorObject : NamedComponent
    {
    }
}
