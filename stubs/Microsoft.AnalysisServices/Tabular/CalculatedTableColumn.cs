// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a column of a calculated table. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class CalculatedTableColumn : Column
    {
        public CalculatedTableColumn() { Type = ColumnType.CalculatedTableColumn; }
        public string SourceColumn { get; set; }
    }
}
