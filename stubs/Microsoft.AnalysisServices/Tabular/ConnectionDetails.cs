// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): the connection details of a structured data source. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class ConnectionDetails
    {
        public string Protocol { get; set; }
        public ConnectionAddress Address { get; set; } = new ConnectionAddress();
        public string Path { get; set; }
    }
}
