// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a data source described by structured connection details. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class StructuredDataSource : DataSource
    {
        public ConnectionDetails ConnectionDetails { get; set; } = new ConnectionDetails();
    }
}
