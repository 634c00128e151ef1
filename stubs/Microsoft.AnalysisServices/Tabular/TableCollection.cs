// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): the tables of a model. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class TableCollection : NamedMetadataObjectCollection<Table>
    {
    }
}
