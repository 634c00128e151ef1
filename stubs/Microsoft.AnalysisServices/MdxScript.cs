// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): the MDX script of a cube (its calculations).
namespace Microsoft.AnalysisServices
{
    public class MdxScript : MajorObject
    {
        public ModelComponentCollection<Command> Commands { get; } = new ModelComponentCollection<Command>();
    }
}
