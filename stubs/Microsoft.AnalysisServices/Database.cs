// Stand-in for the Microsoft.AnalysisServices package: a database on a server.
namespace Microsoft.AnalysisServices
{
    public class Database
    {
        public string Name { get; set; }

        public Tabular.Model Model { get; set; }
    }
}
