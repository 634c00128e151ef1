// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a data source reached through a provider and connection string. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class ProviderDataSource : DataSource
    {
        public string ConnectionString { get; set; }
        public string Provider { get; set; }
    }
}
