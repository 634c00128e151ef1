// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): one command of a cube's MDX script.
namespace Microsoft.AnalysisServices
{
    public class Command : ModelComponent
    {
        public string Text { get; set; }
    }
}
