// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): an object with a name and an id.
namespace Microsoft.AnalysisServices
{
    public abstract class NamedComponent : ModelComponent
    {
        public string Name { get; set; }
        public string ID { get; set; }
        public string Description { get; set; }
    }
}
