// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): a data source of a database.
namespace Microsoft.AnalysisServices
{
    public class DataSource : MajorObject
    {
        public Database Parent { get; set; }
        public string ConnectionString { get; set; }
    }
}
