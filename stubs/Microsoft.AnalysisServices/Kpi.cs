// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): a key performance indicator of a cube.
namespace Microsoft.AnalysisServices
{
    public class Kpi : NamedComponent
    {
        public string DisplayFolder { get; set; }
        public string Value { get; set; }
        public string Goal { get; set; }
        public string Status { get; set; }
        public string Trend { get; set; }
    }
}
