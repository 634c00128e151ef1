// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a column read from the source. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class DataColumn : Column
    {
        public DataColumn() { Type = ColumnType.Data; }
        public string SourceColumn { get; set; }
    }
}
