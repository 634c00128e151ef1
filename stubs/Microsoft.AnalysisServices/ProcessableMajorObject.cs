// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): an object the server processes (loads with data).
namespace Microsoft.AnalysisServices
{
    public abstract class ProcessableMajorObject : MajorObject
    {
    }
}
